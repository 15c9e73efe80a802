/*
 * Binds the new-image form to NewSkinImageViewModel: image type, frame width and height, frame
 * count and layout. The type combo lists every SkinEditorImageType value, and the layout combo
 * offers only Vertical and Horizontal. Both combos have their text editors disabled, so only
 * listed values reach the bindings. The form runs no command of its own; CREATE and CANCEL only
 * carry the OK and Cancel results.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// New image/glyph dialog: kind (raster or SVG), frame size, frame count and layout.
    /// </summary>
    [ViewType("NewSkinImageView")]
    public class NewSkinImageView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        ComboBoxEdit cbImageType;
        ComboBoxEdit cbLayout;
        SpinEdit seWidth;
        SpinEdit seHeight;
        SpinEdit seImageCount;
        bool isInitialized;

        public NewSkinImageView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(450, 420); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<NewSkinImageViewModel>();
            // The combo items are enum values rather than strings, so EditValue binds straight to
            // the enum-typed properties.
            fluentAPI.SetBinding(cbImageType, x => x.EditValue, x => x.ImageType);
            fluentAPI.SetBinding(cbLayout, x => x.EditValue, x => x.SkinImageLayout);
            fluentAPI.SetBinding(seWidth, x => x.EditValue, x => x.Width);
            fluentAPI.SetBinding(seHeight, x => x.EditValue, x => x.Height);
            fluentAPI.SetBinding(seImageCount, x => x.EditValue, x => x.ImageCount);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Width and height use spin editors created with 1 and 4096, and image count one created
        /// with 1 and 100.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(NewSkinImageViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.cbImageType = DialogLayout.AddField(body, "IMAGE TYPE", new ComboBoxEdit());
            this.cbImageType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach(SkinEditorImageType value in Enum.GetValues(typeof(SkinEditorImageType)))
                this.cbImageType.Properties.Items.Add(value);
            this.seWidth = DialogLayout.AddField(body, "WIDTH", DialogLayout.CreateSpinEdit(1, 4096));
            this.seHeight = DialogLayout.AddField(body, "HEIGHT", DialogLayout.CreateSpinEdit(1, 4096));
            this.seImageCount = DialogLayout.AddField(body, "IMAGE COUNT", DialogLayout.CreateSpinEdit(1, 100));
            this.cbLayout = DialogLayout.AddField(body, "LAYOUT", new ComboBoxEdit());
            this.cbLayout.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbLayout.Properties.Items.Add(SkinImageLayout.Vertical);
            this.cbLayout.Properties.Items.Add(SkinImageLayout.Horizontal);
            DialogLayout.AddButton(bar, "CREATE", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "NewSkinImageView";
            this.Size = new Size(450, 380);
        }
    }
}
