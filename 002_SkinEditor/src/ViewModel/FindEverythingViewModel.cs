/*
 * Offers a searchable list of skin element and property aliases and sends a navigation request for
 * the chosen one. The list starts from stored display-name settings, then gains one entry per skin
 * element of the parent item's skins that has no stored alias yet. Navigate splits the selected
 * key into product, element and property parts and broadcasts them through the default messenger,
 * using the parent view model as the token.
 */
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using SkinEditor.Services;
using System.ComponentModel;
using DevExpress.Skins;

namespace SkinEditor.ViewModel
{
    public class FindEverythingViewModel : ISupportParentViewModel
    {
        public FindEverythingViewModel()
        {
            // Only settings of the element display-name and property display-name kinds are kept
            // as searchable aliases.
            this.AliasElements = new BindingList<SkinEditorSetting>(SkinEditorSettingService.SettingList.Where(e => e.SettingType == SkinEditorSettingType.SkinElementDisplayName || e.SettingType == SkinEditorSettingType.PropertyDisplayNameAttribute).ToList());
        }
        public BindingList<SkinEditorSetting> AliasElements { get; set; }
        public virtual object ParentViewModel { get; set; }
        public ISkinEditorSettingService SettingService { get { return this.GetService<ISkinEditorSettingService>(); } }
        public SkinEditorSetting SelectedElement { get; set; }
        /// <summary>
        /// Serves as the execute guard for the Navigate command, so nothing is sent without a
        /// selection.
        /// </summary>
        public bool CanNavigate() {
            return SelectedElement != null;
        }
        protected void OnParentViewModelChanged()
        {
            SkinItemViewModel skinProject = this.GetParentViewModel<SkinItemViewModel>();
            // Elements are added only when the parent is a SkinItemViewModel; any other parent
            // leaves the list as loaded.
            if (skinProject == null) return;
            // List-change events are suppressed during the bulk add so bound views are not
            // notified once per element, then re-enabled below.
            this.AliasElements.RaiseListChangedEvents = false;
            foreach (var skin in skinProject.Item.Container.GetSkins())
            {
                foreach (SkinElement element in skin.GetElements())
                {
                    // An element whose key already has a display-name entry is skipped, which also
                    // stops the same key from repeating across several skins.
                    if (this.AliasElements.FirstOrDefault(e => e.Key == element.GetPropertyKey() && e.SettingType == SkinEditorSettingType.SkinElementDisplayName) == null)
                    this.AliasElements.Add(new SkinEditorSetting() { Key = element.GetPropertyKey(), Value = element.ElementName, SettingType = SkinEditorSettingType.SkinElementDisplayName });
                }
            }
            
            this.AliasElements.RaiseListChangedEvents = true;
        }

        public void Navigate() {
            string productId = SelectedElement.Key.GetSkinProductIdFromKey();
            string elementName = SelectedElement.Key.GetSkinElementProductIdFromKey();
            string propertyName = SelectedElement.Key.GetSkinAdditionalKey(true);
            // When ParentViewModel is not a SkinItemViewModel, the token passed on is null.
            NavigateCore(productId, elementName, propertyName, ParentViewModel as SkinItemViewModel, true);
        }

        public static void NavigateCore(string skinProductIdFromKey, string skinElementProductIdFromKey, string skinAdditionalKey, SkinItemViewModel model, bool showWarning) {
            var wrapper = new FindEverythingItemWrapper(skinProductIdFromKey, skinElementProductIdFromKey, skinAdditionalKey) { ShowFindEverythingWarning = showWarning };
            // Only recipients registered for this token receive the message, so the request goes
            // to the matching item view model.
            Messenger.Default.Send(wrapper, model);
        }
    }

    public class FindEverythingItemWrapper
    {
        /// <summary>
        /// Defaults to true; NavigateCore overwrites it with its showWarning argument.
        /// </summary>
        internal bool ShowFindEverythingWarning = true;
        public FindEverythingItemWrapper(string productId, string elementName, string propertyName) {
            PropertyName = propertyName;
            ElementName = elementName;
            ProductId = productId;
        }
        public string ProductId { get; set; }
        public string ElementName { get; set; }
        public string PropertyName { get; set; }
    }
}
