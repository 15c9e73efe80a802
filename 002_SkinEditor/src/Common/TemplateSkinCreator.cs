/*
 * Rebuilds a list of template view models, one for each registered skin except the "SkinEditor"
 * skin.
 */
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using System.ComponentModel;
using SkinEditor.ViewModel;
using DevExpress.Mvvm;

namespace SkinEditor.Common {
    public static class TemplateSkinCreator {
        public static void FillBindingList(BindingList<TemplateSkinViewModel> templateList, object parentViewModel) {
            // The list is cleared first, so repeated calls do not add duplicates.
            templateList.Clear();
            foreach (SkinContainer cnt in SkinManager.Default.Skins) {
                if(cnt.SkinName == "SkinEditor")
                    continue;
                // The view model is created through ViewModelSource and linked to the parent view
                // model.
                TemplateSkinViewModel templateSkin = ViewModelSource.Create(() => new TemplateSkinViewModel(cnt.SkinName));
                templateSkin.SetParentViewModel(parentViewModel);
                templateList.Add(templateSkin);
            }
        }
    }
}
