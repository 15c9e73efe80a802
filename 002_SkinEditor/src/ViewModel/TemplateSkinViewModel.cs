/*
 * Describes one template skin option with its name, display category and selection flag. The
 * constructor takes the category of the first entry in SkinCollectionHelper.OrderedSkins whose
 * name matches exactly, and otherwise falls back to the category of DefaultCategoryInfo. When the
 * selection changes, a NewSkinProjectViewModel parent is asked to recheck whether a new project
 * can be created.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;

namespace SkinEditor.ViewModel {
    public class TemplateSkinViewModel : ISupportParentViewModel {
        /// <summary>
        /// Both "Custom" entries use SkinCategory.None, so the constructor's fallback category is
        /// the same whichever one is read.
        /// </summary>
        public static SkinObject DefaultCategoryInfo = new SkinObject("Custom", SkinType.User, SkinCategory.None, 999);
        public static SkinObject DefaultCategoryInfoInvertOrder = new SkinObject("Custom", SkinType.User, SkinCategory.None, -1);
        public TemplateSkinViewModel(string skinName) {
            SkinName = skinName;

            foreach (SkinObject skinObject in SkinCollectionHelper.OrderedSkins)
            {
                if (skinName == skinObject.SkinName)
                {
                    Category = skinObject.SkinCategory.GetDisplayName();
                    return;
                }
            }
            Category = DefaultCategoryInfo.SkinCategory.GetDisplayName();
        }

        /// <summary>
        /// Callback for a Selected change; parents of any other type are ignored.
        /// </summary>
        protected virtual void OnSelectedChanged() {
            NewSkinProjectViewModel parent = ParentViewModel as NewSkinProjectViewModel;
            if(parent != null)
                parent.InvalidateAllowCreateNewProject();
        }

        public virtual object ParentViewModel { get; set; }
        public virtual string Category { get; set; }
        public virtual bool Selected { get; set; }
        public virtual string SkinName { get; set; }
    }
}
