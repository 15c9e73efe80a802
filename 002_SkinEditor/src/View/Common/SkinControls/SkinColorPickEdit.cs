/*
 * Defines a ColorPickEdit variant that registers itself with the DevExpress editor registry under
 * the name "SkinColorPickEdit". The registration ties together the editor, its repository item, a
 * view-info class and a painter. Both the editor's and the repository item's static constructors
 * call it.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace SkinEditor.View.Common.SkinControls {
    /// <summary>
    /// Colour editor of the palette and property editors; it shows system colours by their skin name
    /// (see <see cref="RepositoryItemSkinColorPickEdit"/>).
    /// </summary>
    [ToolboxItem(true)]
    public class SkinColorPickEdit : ColorPickEdit {
        /// <summary>
        /// Registers the editor before the first instance is created, so its EditorTypeName can be
        /// resolved in the registry.
        /// </summary>
        static SkinColorPickEdit() {
            RepositoryItemSkinColorPickEdit.RegisterSkinColorPickEdit();
        }
        public override string EditorTypeName {
            get { return RepositoryItemSkinColorPickEdit.CustomEditName; }
        }
        /// <summary>
        /// Hides the base Properties with the derived repository type; the as cast gives null if
        /// the base item is of another type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSkinColorPickEdit Properties {
            get { return base.Properties as RepositoryItemSkinColorPickEdit; }
        }
    }

    [UserRepositoryItem("RegisterSkinColorPickEdit")]
    public class RepositoryItemSkinColorPickEdit : RepositoryItemSkinGradientColorPickEdit {
        /// <summary>
        /// Hides the base class constant, so EditorTypeName and the registry entry use this name.
        /// </summary>
        public new const string CustomEditName = "SkinColorPickEdit";

        static RepositoryItemSkinColorPickEdit() {
            RegisterSkinColorPickEdit();
        }
        public static void RegisterSkinColorPickEdit() {
            // Links the name to the editor, repository item, view-info and painter types; the
            // painter instance here is the one registered.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(SkinColorPickEdit), typeof(RepositoryItemSkinColorPickEdit), typeof(SkinColorPickEditViewInfo), new SkinColorPickEditPainter(), true, null));
        }
        public override string EditorTypeName {
            get { return CustomEditName; }
        }
    }

    /// <summary>
    /// Adds nothing to ColorEditViewInfo; it exists so the registration has its own view-info type.
    /// </summary>
    public class SkinColorPickEditViewInfo : ColorEditViewInfo {
        public SkinColorPickEditViewInfo(RepositoryItem item) : base(item) {
        }
    }

    public class SkinColorPickEditPainter : ColorEditPainter {
    }
}
