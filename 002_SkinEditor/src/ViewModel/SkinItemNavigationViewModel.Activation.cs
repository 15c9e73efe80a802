/*
 * Activates and deactivates skin elements for the selected navigation items, and sets whether the
 * Activate and Deactivate menu items are shown, hidden or left at Default. Activation collects the
 * real elements behind hidden placeholders. Deactivation collects active elements and skins. Both
 * send the result through the messenger, either to the parent view model or, when Shift is held,
 * to each skin picked in a selection dialog. OnActivateSkinElementsCore handles an activation
 * collection by deep-copying each element into this item's skin. The splashScreenLock counter
 * pairs the wait image the sender shows with the handler that closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

using DevExpress.Utils;
using DevExpress.Skins;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Localization;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        #region Activate
        /// <summary>
        /// Each wrapper must hold a HiddenSkinElement; the Cast throws otherwise and the catch
        /// below reports it. updateSelection travels with the collection so the handling side knows
        /// whether to select the new items.
        /// </summary>
        void ActivateSelectedItemsCore(IEnumerable<ItemNavigationWrapper> items, bool updateSelection) {
            try {
                var collection = new ActivateCollection<SkinElement>(updateSelection);
                foreach(var hiddenSkinElement in items.Select(x => x.Item).Cast<HiddenSkinElement>()) {
                    SkinElement sourceElement = hiddenSkinElement.SourceElement;
                    collection.Add(sourceElement);
                }
                // With Shift held, the user picks other skins in the project to receive the same
                // elements, plus an optional skin to copy them from.
                if (Control.ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift)) {
                    var selector = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>()
                        .Do(x => x.SetParentViewModel(this.ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                    
                    selector.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Activate);
                    selector.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.ActivateSkinElementDescriptionText);
                    // ToArray takes a snapshot, so targets can be removed from selector.Collection
                    // inside the loop.
                    foreach(var wrapper in selector.Collection.ToArray()) {
                        Skin skin = wrapper.SkinItem.Container.GetSkin(Enum.Parse(typeof(SkinProductId), this.FocusedItemWrapper.ProductID, true));
                        // A target stays in the list only if some element being activated is
                        // missing from its skin; a target that already declares every element is
                        // removed. Elements are looked up by name in the focused product's skin.
                        bool lack = collection.All(sourceElement =>
                            skin.Elements.Get(elements => elements.Elements, null)
                                         .Get(declaredElements => declaredElements[sourceElement.ElementName], null) != null);
                        if(lack) {
                            selector.Collection.Remove(wrapper);
                        }
                    }
                    selector.ShowSourceSkinSelector = true;
                    
                    // Candidate source skins are registered containers that declare every element
                    // being activated. The container named SkinEditor is skipped, and so is any
                    // container with no skin for the focused product.
                    selector.SourceSkins = new BindingList<ActivateElementSourceSkin>();
                    foreach(SkinContainer skinContainer in SkinManager.Default.Skins) {
                        if(skinContainer.SkinName == "SkinEditor") continue;
                        Skin skin = skinContainer.GetSkin(Enum.Parse(typeof(SkinProductId), this.FocusedItemWrapper.ProductID, true));
                        if(skin == null) continue;
                        var lack = collection.All(element => skin.Elements[element.ElementName] != null);
                        if(lack) {
                            var element = new ActivateElementSourceSkin(skinContainer.SkinName);
                            selector.SourceSkins.Add(element);
                        }
                    }
                    // The first candidate is preselected. With no candidates this is null, and
                    // OnActivateSkinElementsCore then copies from the hidden source elements
                    // themselves.
                    selector.SelectedSourceSkin = selector.SourceSkins?.FirstOrDefault();

                    // Cancel returns before any view model is created or any counter is set.
                    if(DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogActivateSkinElement), "FilterSkinItemCollectionView", selector) == MessageResult.Cancel)
                        return;
                    collection.PreferredSourceSkin = selector.SelectedSourceSkin;
                    MainViewModel mainViewModel = this.GetParentViewModel<MainViewModel>(true);
                    // View models are created for chosen targets that lack one, so each result can
                    // be looked up in SkinItemViewModelCollection below.
                    CreateSkinItemViewModelIfNeed(selector.Result.Select(x => x.SkinItem), false);
                    List<SkinItemViewModel> unDocumentedViewModels = new List<SkinItemViewModel>();
                    List<SkinItemViewModel> documentViewModels = new List<SkinItemViewModel>();
                    foreach(var wrapper in selector.Result) {
                        var skin = mainViewModel.SkinItemViewModelCollection.FirstOrDefault(x => x.Key == wrapper.SkinItem)
                            .Get(x => x.Value, null);
                        // A target with no DocumentOwner gets the elements as a pending list in
                        // PreActivatedSkinElements instead of a message. Targets with a document
                        // get the collection through the messenger.
                        if(skin.DocumentOwner == null) {
                            unDocumentedViewModels.Add(skin);
                        }
                        else
                            documentViewModels.Add(skin);
                    }
                    // The counter equals the number of documents messaged, and the wait image is
                    // shown only if that is above zero. For example, three open and two closed
                    // targets set it to 3, and OnActivateSkinElements closes the image after its
                    // third decrement.
                    splashScreenLock = documentViewModels.Count;
                    if(splashScreenLock > 0) {
                        SkinSplashScreenManager.ShowSkinWaitImage("ACTIVATING");
                    }
                    foreach(var doc in unDocumentedViewModels) {
                        foreach(var sourceElement in collection) {
                            doc.PreActivatedSkinElements.Add(sourceElement);
                        }
                        // The chosen source skin goes with the pending elements too, so they copy
                        // from the same skin as the messaged documents.
                        doc.PreActivatedSkinElements.PreferredSourceSkin = selector.SelectedSourceSkin;
                    }
                    foreach(var doc in documentViewModels) {
                        Messenger.Default.Send(collection, doc);
                    }
                }
                else {
                    // Without Shift only the parent is messaged, so a single decrement closes the
                    // wait image.
                    splashScreenLock = 1;
                    SkinSplashScreenManager.ShowSkinWaitImage("ACTIVATING");
                    Messenger.Default.Send(collection, this.ParentViewModel);
                }
            }
            catch(Exception) { MessageBoxService.Show("Unable to activate skin element: " + this.FocusedItemWrapper.Name); }
        }

        /// <summary>
        /// Sets ActivateMenuItemVisible as well as returning whether activation can run. Only a
        /// selection made entirely of placeholders, or entirely of skins and null group items, is
        /// examined further. An empty selection hides the item, a mixed one leaves it at Default,
        /// and both return false.
        /// </summary>
        protected bool CanActivateSelectedItems() {
            if((this.SelectedItems.Count > 0 && this.SelectedItems.All(selected => selected.Item is HiddenSkinElement)) ||
               (this.SelectedItems.Count > 0 && this.SelectedItems.All(selected => selected.Item is Skin || selected.Item == null))) {
                // The source list gathers placeholders that could be activated. The destination
                // list gathers every element under the selection, which tells "all already active"
                // apart from other cases.
                var allSourceElements = new List<ItemNavigationWrapper>();
                var allDestElements = new List<ItemNavigationWrapper>();
                foreach(var item in SelectedItems) {
                    if(item.Item == null || item.Item is Skin) {
                        allSourceElements.AddRange(item.GetHiddenElements(Item.TemplateSkinName));
                        allDestElements.AddRange(item.GetAllElements());
                    }
                    else {
                        allDestElements.Add(item);
                        allSourceElements.Add(item);
                    }
                    // The state is recomputed after each item from the growing lists, so the final
                    // value reflects the whole selection, and once any source exists it stays
                    // True. Example: one group whose elements are all active gives no sources and
                    // only SkinElements as destinations, so False.
                    if(allSourceElements.Count > 0) {
                        this.ActivateMenuItemVisible = DefaultBoolean.True;
                    }
                    else if(allDestElements.Count > 0) {
                        if(allDestElements.All(x => x.Item is SkinElement)) {
                            this.ActivateMenuItemVisible = DefaultBoolean.False;
                            continue;
                        }   
                        this.ActivateMenuItemVisible = DefaultBoolean.Default;
                    }
                    else
                        this.ActivateMenuItemVisible = DefaultBoolean.Default;
                }
                
                this.RaisePropertyChanged(x => x.ActivateMenuItemVisible);
                // Only True enables the command; Default and False both return false.
                return ActivateMenuItemVisible == DefaultBoolean.True;
            }
            this.ActivateMenuItemVisible = this.SelectedItems.Count == 0 ? DefaultBoolean.False : DefaultBoolean.Default;
            this.RaisePropertyChanged(x => x.ActivateMenuItemVisible);
            return false;
        }
        #endregion

        /// <summary>
        /// Does the same work as OnActivateSkinElements but leaves splashScreenLock and the wait
        /// image alone. It records the change on the undo stack, then asks the owning
        /// SkinItemViewModel to refresh its undo/redo state.
        /// </summary>
        void OnActivateTemplatedSkinElements(ActivateCollection<SkinElement> collection) {
            OnActivateSkinElementsCore(collection);
            UndoManagerService.AddToUndoStack(Item, "Activate elements");
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        void OnActivateSkinElements(ActivateCollection<SkinElement> collection) {
            OnActivateSkinElementsCore(collection);
            UndoManagerService.AddToUndoStack(Item, "Activate elements");
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            // Each handled collection releases one count taken by ActivateSelectedItemsCore, and
            // the wait image closes only when the count reaches zero.
            splashScreenLock--;
            if(splashScreenLock == 0) {
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }
        void OnActivateSkinElementsCore(ActivateCollection<SkinElement> collection) {
            LockUIUpdate();
            var newItems = new List<ItemNavigationWrapper>();
            // When a source skin was chosen, copies come from that skin, whose container
            // SkinManager looks up by name, instead of from the source elements.
            var isOtherContainer = collection.PreferredSourceSkin != null;
            var otherContainer = collection.PreferredSourceSkin.Get(skin => SkinManager.Default.Skins[skin.SkinName], null);
            foreach(SkinElement sourceElement in collection) {
                // The product id comes from the source element's own skin, so each copy lands in
                // the matching product skin of this item's container.
                object currentProductId = sourceElement.Owner.ProductId;
                Skin ownSkin = this.Item.Container.GetSkin(currentProductId);
                var hiddenElements = this.Items.Where(x => x.ProductID == currentProductId.ToString()).Where(x => x.Item is HiddenSkinElement);
                // The placeholder is matched by element name, ignoring case, within the same
                // product, and removed so the new element's wrapper can replace it.
                ItemNavigationWrapper hiddenElement = hiddenElements.FirstOrDefault(x => String.Compare(sourceElement.ElementName, (x.Item as HiddenSkinElement).SourceElement.ElementName, true) == 0);
                if(hiddenElement != null) {
                    Items.Remove(hiddenElement);
                }
                SkinElement newElement;
                if(isOtherContainer) {
                    Skin destinationSkin = otherContainer.GetSkin(currentProductId);
                    // This relies on the chosen skin declaring the element, which the candidate
                    // filter checked for the focused product.
                    var sourceSkinElement = destinationSkin.Elements[sourceElement.ElementName];
                    newElement = sourceSkinElement.DeepCopy(ownSkin, sourceElement.ElementName);
                }
                else
                    newElement = sourceElement.DeepCopy(ownSkin, sourceElement.ElementName);
                RenameSkinElementImages(newElement, sourceElement.ElementName);
                // The group name is read before AddElement, keyed by the copy's property key; a
                // missing setting yields an empty string.
                SkinEditorSetting elementGroupName = this.SettingService.GetProperty(newElement.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName);
                string gName = elementGroupName.Get(x => x.Value, string.Empty);
                ownSkin.AddElement(newElement);
                // Image display names are stored per property key. When the copy's key differs
                // from the source's key, the source setting is copied across.
                if(sourceElement.GetPropertyKey() != newElement.GetPropertyKey()) {
                    var imageDisplayName = this.SettingService.GetProperty(sourceElement.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames);
                    imageDisplayName.Do(x => this.SettingService.AddProperty(newElement.GetPropertyKey(), SkinEditorSettingType.SkinImageDisplayNames, x.Value));
                }
                ImageAndGlyphHelper.UpdateScaledInfoTotal(newElement);
                newItems.Add(CreateSkinElementItemWrapper(ownSkin, newElement, gName));
            }
            // Selects all new wrappers and focuses the one first by Name, so the collection must
            // hold at least one element. The focus is then sent to the parent and again with a
            // null token.
            if(collection.UpdateSelection) {
                this.Selection = new Selection(newItems.OrderBy(item => item.Name).First(), newItems, false);
                this.RaisePropertyChanged(x => x.Selection);
                Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
                Messenger.Default.Send(FocusedItemWrapper, null);
            }
            UnlockUIUpdate();
        }
        /// <summary>
        /// Both triggers are toggled rather than set, so every call changes the value whatever it
        /// was before.
        /// </summary>
        void UnlockUIUpdate() {
            UnlockUIUpdateTrigger = !UnlockUIUpdateTrigger;
        }
        void LockUIUpdate() {
            LockUIUpdateTrigger = !LockUIUpdateTrigger;
        }

        #region Properties
        public DefaultBoolean DeactivateMenuItemVisible {
            get;
            private set;
        }
        #endregion
        #region Deactivate
        /// <summary>
        /// Gathers what to remove. A group or skin contributes its active elements through
        /// GetElements, and a Skin node is added itself as well. SkinElement items are taken as
        /// they are, and hidden placeholders are skipped.
        /// </summary>
        public void DeactivateSelectedItems() {
            LockUIUpdate();
            var itemWrappers = new List<ItemNavigationWrapper>();
            foreach(var selected in this.SelectedItems) {
                if(selected.Item == null || selected.Item is Skin) {
                    itemWrappers.AddRange(selected.GetElements());
                    if(selected.Item is Skin) {
                        itemWrappers.Add(selected);
                    }
                }
                else if(selected.Item is SkinElement)
                    itemWrappers.Add(selected);
            }
            DeactivateSelectedItemsCore(itemWrappers);
            UnlockUIUpdate();
        }
        void DeactivateSelectedItemsCore(IEnumerable<ItemNavigationWrapper> items) {
            // Shift is read before the modal confirmation, because the key may be released by the
            // time the box closes.
            bool shiftKeyDown = Control.ModifierKeys.HasFlag(Keys.Shift);
            if(MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveElementConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != System.Windows.Forms.DialogResult.Yes) {
                return;
            }
            // Items are split by type; anything that is neither a SkinElement nor a Skin is
            // dropped.
            var info = new DeactivateInfo();
            foreach(var item in items) {
                (item.Item as SkinElement).Do(x => info.SkinElements.Add(x));
                (item.Item as Skin).Do(x => info.Skins.Add(x));
            }
            if(shiftKeyDown) {
                var selector = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>()
                    .Do(x => x.SetParentViewModel(this.ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                
                selector.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Delete);
                selector.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.DeleteSkinElementDescriptionText);
                // A target stays only if each element being removed exists in its matching product
                // skin and is owned by that skin. A missing element, or one whose owner has
                // another name, removes the target.
                foreach(var wrapper in selector.Collection.ToArray()) {
                    foreach(var deleteElement in info.SkinElements) {
                        var currentSkin = wrapper.SkinItem.Container.GetSkin(deleteElement.Owner.ProductId);
                        SkinElement element = currentSkin.Elements.Get(c => c[deleteElement.ElementName], null);
                        if(element.Get(x => x.Owner.Name, null) != currentSkin.Name) {
                            selector.Collection.Remove(wrapper);
                        }
                    }   
                }
                if(DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogDeleteSkinElement), "FilterSkinItemCollectionView", selector) == MessageResult.Cancel)
                    return;
                MainViewModel mainViewModel = this.GetParentViewModel<MainViewModel>(true);
                CreateSkinItemViewModelIfNeed(selector.Result.Select(x => x.SkinItem), true);
                // Unlike activation, every result is looked up among open documents and counted,
                // and the wait image is always shown.
                splashScreenLock = selector.Result.Count;
                SkinSplashScreenManager.ShowSkinWaitImage("DEACTIVATING");
                foreach(var wrapper in selector.Result) {
                    var skin = mainViewModel.DocumentManagerService.Documents.FirstOrDefault(x => (x.Content as SkinItemViewModel).Item == wrapper.SkinItem)
                        .Get(x => x.Content as SkinItemViewModel, null);
                    Messenger.Default.Send(info, skin);
                }
            }
            else {
                // Same single-recipient path as activation: one count and one message to the
                // parent.
                splashScreenLock = 1;
                SkinSplashScreenManager.ShowSkinWaitImage("DEACTIVATING");
                Messenger.Default.Send(info, ParentViewModel);
            }
        }
        /// <summary>
        /// Mirrors CanActivateSelectedItems for removal. The result is True when the selection
        /// reaches at least one active element. It is False when nothing is selected or everything
        /// reached is a hidden placeholder, and Default otherwise. Only True enables the command.
        /// </summary>
        protected bool CanDeactivateSelectedItems() {
            if(this.SelectedItems.Count == 0) {
                DeactivateMenuItemVisible = DefaultBoolean.False;
            }
            else {
                var actualSelected = new List<ItemNavigationWrapper>();
                var marksSelected = new List<ItemNavigationWrapper>();
                foreach(var wrapper in this.SelectedItems) {
                    if(wrapper.Item == null || wrapper.Item is Skin) {
                        actualSelected.AddRange(wrapper.GetElements());
                        marksSelected.AddRange(wrapper.GetAllElements());
                    }
                    else {
                        marksSelected.Add(wrapper);
                        if(wrapper.Item is SkinElement)
                            actualSelected.Add(wrapper);
                    }
                }
                if(actualSelected.Count > 0) {
                    DeactivateMenuItemVisible = DefaultBoolean.True;
                }
                else if(marksSelected.Count > 0) {
                    if(marksSelected.All(x => x.Item is HiddenSkinElement)) {
                        DeactivateMenuItemVisible = DefaultBoolean.False;
                    }
                    else
                        DeactivateMenuItemVisible = DefaultBoolean.Default;
                }
                else
                    DeactivateMenuItemVisible = DefaultBoolean.Default;
            }
            this.RaisePropertyChanged(x => x.DeactivateMenuItemVisible);
            return DeactivateMenuItemVisible == DefaultBoolean.True;
        }
        #endregion
    }
}
