/*
 * Supplies the command-availability checks, property-change callbacks and message handlers for the
 * skin item navigation tree. The Can* methods return whether a command may run and also push
 * tri-state menu visibility into bound properties, or undo/redo flags into the parent
 * SkinItemViewModel. Focus and selection changes go out through Messenger, once to the parent view
 * model token and once as a broadcast. String messages from other view models are routed by
 * ParseStringMessage. The duplicate and clear-palette commands run dialog sequences in which
 * holding Shift switches from the current skin to a set of skins picked in a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;
namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// Yields False when nothing is focused, Default for a hidden element and True otherwise.
        /// Only True enables the command. The property change is raised explicitly so the bound
        /// menu item picks up the new state.
        /// </summary>
        protected bool CanOpenImagesLocation() {
            if(FocusedItemWrapper == null || FocusedItemWrapper.SkinItem == null) {
                OpenImagesMenuItemVisible = DefaultBoolean.False;
            }
            else {
                OpenImagesMenuItemVisible = FocusedItemWrapper.Item is HiddenSkinElement ? DefaultBoolean.Default : DefaultBoolean.True;
            }
            this.RaisePropertyChanged(x => x.OpenImagesMenuItemVisible);
            return OpenImagesMenuItemVisible == DefaultBoolean.True;
        }
        /// <summary>
        /// Besides returning availability, this mirrors the result into the parent's RedoEnabled
        /// flag, so each availability query keeps the parent toolbar in step.
        /// </summary>
        protected bool CanRedoFocusedItem() {
            var result = FocusedItemWrapper != null && UndoManagerService.CanRedo(FocusedItemWrapper.Item);
            if(ParentViewModel != null) {
                (ParentViewModel as SkinItemViewModel).RedoEnabled = result;
            }
            return result;
        }
        /// <summary>
        /// Rename is enabled only for exactly one selected item that is not a Skin root. A
        /// multi-selection yields Default rather than False, which keeps a distinct visibility
        /// state from the no-focus and Skin-root cases.
        /// </summary>
        protected bool CanRenameFocusedItem() {
            if(FocusedItemWrapper != null && !(FocusedItemWrapper.Item is Skin)) {
                if(SelectedItems.Count == 1) {
                    RenameMenuItemVisible = DefaultBoolean.True;
                }
                else {
                    RenameMenuItemVisible = DefaultBoolean.Default;
                }
            }
            else {
                RenameMenuItemVisible = DefaultBoolean.False;
            }
            this.RaisePropertyChanged(x => x.RenameMenuItemVisible);
            return RenameMenuItemVisible == DefaultBoolean.True;
        }
        /// <summary>
        /// Only real skin elements qualify; HiddenSkinElement derives from SkinElement, so it is
        /// excluded explicitly.
        /// </summary>
        protected bool CanShowElementAccessCode() {
            return FocusedItemWrapper != null && FocusedItemWrapper.Item is SkinElement && !(FocusedItemWrapper.Item is HiddenSkinElement);
        }
        /// <summary>
        /// Like the redo check, this writes the result into the parent's UndoEnabled flag as a side
        /// effect.
        /// </summary>
        protected bool CanUndoFocusedItem() {
            var result = FocusedItemWrapper != null && UndoManagerService.CanUndo(FocusedItemWrapper.Item);
            if(ParentViewModel != null) {
                (ParentViewModel as SkinItemViewModel).UndoEnabled = result;
            }
            return result;
        }
        /// <summary>
        /// The clicked context item carries its tree node in Tag. The two activate buttons are
        /// matched by Name, and every other action is matched by its ToolTip text, so renaming a
        /// tooltip silently disables that action.
        /// </summary>
        protected void OnContextItemClickedChanged() {
            if(ContextItemClicked == null) return;
            var wrapper = ContextItemClicked.Tag as ItemNavigationWrapper;
            if(wrapper == null) return;
            if(ContextItemClicked.Name == "ContextButtonActivate") {
                FocusedItemWrapper = wrapper;
                ActivateSelectedItemsCore(new ItemNavigationWrapper[] { wrapper }, true);
                return;
            }
            if(ContextItemClicked.Name == "ContextButtonActivateGroup") {
                FocusedItemWrapper = wrapper;
                // Group activation gathers the group's hidden elements for the template skin and
                // passes false where single activation passes true.
                ActivateSelectedItemsCore(wrapper.GetHiddenElements(Item.TemplateSkinName, true), false);
                return;
            }
            switch(ContextItemClicked.ToolTip) {
                case "Rename": {
                        // A wrapper with no Item is a group node, so it goes through the group
                        // rename path.
                        if(wrapper.Item == null) RenameGroup(wrapper);
                        else RenameElement(wrapper);
                        return;
                    }
                case "Copy Original Name": {
                        CopyElementNameCore(wrapper);
                        return;
                    }
                case "Copy Graphics": {
                        CopyFocusedItemGraphicsCore(wrapper.Item as SkinElement);
                        return;
                    }
                case "Copy Style": {
                        CopyFocusedItemStyleCore(wrapper.Item as SkinElement);
                        return;
                    }
                default: return;
            }
        }
        protected void OnFocusedChanged() {
            Messenger.Default.Send(Focused, ParentViewModel);
        }
        /// <summary>
        /// Order matters here: messenger registration and the item rebuild must happen before
        /// pre-activated elements are applied, because activation works on the rebuilt items.
        /// Distinct drops repeated elements. The parent's list is cleared afterwards so the same
        /// elements are not activated again on a later parent change.
        /// </summary>
        protected void OnParentViewModelChanged() {
            RegisterMessenger();
            UpdateItems();
            var skinItemViewModel = ParentViewModel as SkinItemViewModel;
            if((skinItemViewModel != null) && (skinItemViewModel.PreActivatedSkinElements.Count() > 0)) {
                var collection = new ActivateCollection<SkinElement>(false);
                foreach(var item in skinItemViewModel.PreActivatedSkinElements.Distinct()) {
                    collection.Add(item);
                }
                OnActivateSkinElementsCore(collection);
                collection.Clear();
                skinItemViewModel.PreActivatedSkinElements.Clear();
            }
        }
        /// <summary>
        /// The focused wrapper is sent only when the selection asks for it. Command availability is
        /// refreshed on every selection change regardless.
        /// </summary>
        protected void OnSelectionChanged() {
            if(SelectedItems == null) return;
            if(Selection.ShouldRaiseMessage) {
                Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
                Messenger.Default.Send(FocusedItemWrapper);
            }
            RaiseCanExecuteChanged();
        }
        /// <summary>
        /// The work is deferred through the dispatcher. The preview refresh is skipped while the
        /// project is loading files; with no project found, MayBe yields false and the refresh
        /// happens. Editors are re-notified only when the changed element is the focused one.
        /// </summary>
        protected void OnSkinElementImageChanged(SkinElement skinElement) {
            DispatcherService.BeginInvoke(() => {
                if(MayBe.Get(this.GetParentViewModel<SkinProjectViewModel>(true), x => x.IsLoadingFiles, false) == false) {
                    Messenger.Default.Send("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>(true));
                }
                if(FocusedItemWrapper == null || FocusedItemWrapper.Item != skinElement) return;
                Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
            });
        }
        protected void ParseStringMessage(string message) {
            switch(message) {
                // This is the only case that breaks instead of returning; both exit the method the
                // same way.
                case "ShowHiddenSkinElement": {
                        UpdateItems();
                        break;
                    }
                case "CopySelectedItem": {
                        CopyFocusedItem();
                        return;
                    }
                case "PasteItem": {
                        PasteItem();
                        return;
                    }
                case "OpenLocation": {
                        OpenImagesLocation();
                        return;
                    }
                case "UndoSelectedItem": {
                        UndoSelectedItem();
                        return;
                    }
                case "RedoSelectedItem": {
                        RedoSelectedItem();
                        return;
                    }
                case "UpdateUndoRedo": {
                        UpdateCanUndoRedo();
                        return;
                    }
                case "IconSvgPaletteSelectedItemChanged": {
                        EditIconSvgPalette();
                        return;
                    }
                case "FillReopenInfo": {
                        FillReopenInfo();
                        return;
                    }
                case "UpdateInactiveSkinElements": {
                        // A hidden element's node is kept only if some other skin container still
                        // provides a non-custom element of the same name for the same product. The
                        // "SkinEditor" container and the node's own container are ignored in that
                        // search. For example, a hidden "Button" from product P stays if another
                        // container's skin for P has a non-custom "Button"; otherwise the node is
                        // removed.
                        void Removal() {
                            // Materialized with ToArray so Items can be modified inside the loop.
                            var hiddenNavigators = Items.Where(x => x.Item is HiddenSkinElement).ToArray();
                            foreach(var navigator in hiddenNavigators) {
                                var hiddenElement = (navigator.Item as HiddenSkinElement).SourceElement;
                                var productID = hiddenElement.Owner.ProductId;
                                bool noOtherSkinHasElement = true;
                                foreach(SkinContainer container in SkinManager.Default.Skins) {
                                    if(container.SkinName == "SkinEditor") continue;
                                    if(container == navigator.SkinItem.Container) continue;
                                    var skin = container.GetSkin(productID);
                                    if(skin == null) continue;
                                    var refreshElement = skin.Elements[hiddenElement.ElementName];
                                    if(refreshElement == null || refreshElement.IsCustomElement) continue;
                                    noOtherSkinHasElement = false;
                                    break;
                                }
                                if(noOtherSkinHasElement) Items.Remove(navigator);
                            }
                        }
                        Removal();
                        return;
                    }
            }
        }
        /// <summary>
        /// Nothing is applied unless the focused path resolves. Selection and expansion paths that
        /// no longer match any item are silently dropped. The lazy queries run during AddRange,
        /// after the clears.
        /// </summary>
        protected void SyncOnStartupByArgs(NavigationSyncInfo syncInfo) {
            var selectedItems = syncInfo.SelectionPath.Select(path => FindItemByPath(path)).Where(x => x != null);
            var expandedItems = syncInfo.ExpansionPath.Select(path => FindItemByPath(path)).Where(x => x != null);
            var focusedItem = FindItemByPath(syncInfo.FocusedItemPath);
            if(focusedItem != null) {
                FocusedItemWrapper = focusedItem;
                SelectedItems.Clear();
                SelectedItems.AddRange(selectedItems);
                ExpandedItems.Clear();
                ExpandedItems.AddRange(expandedItems);
                this.RaisePropertyChanged(x => x.Selection);
                this.RaisePropertyChanged(x => x.ExpandedItems);
                Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
                Messenger.Default.Send(FocusedItemWrapper);
            }
        }
        /// <summary>
        /// Resolves a '→' separated chain of names level by level, matching names
        /// case-insensitively. For "Common→Button", the root item (ParentID empty) named "Common"
        /// is found first, then its child named "Button" (ParentID equal to the root's ID). Any
        /// missing segment makes the whole result null.
        /// </summary>
        ItemNavigationWrapper FindItemByPath(string path) {
            if(string.IsNullOrEmpty(path)) return null;
            var elements = path.Split('→').ToList();
            if(elements.Count == 0) return null;
            var result = Items.FirstOrDefault(x => x.ParentID == Guid.Empty && String.Compare(x.Name, elements.First(), true) == 0);
            elements.RemoveAt(0);
            while(result != null && elements.Count > 0) {
                result = Items.FirstOrDefault(x => x.ParentID == result.ID && String.Compare(x.Name, elements.First(), true) == 0);
                elements.RemoveAt(0);
            }
            return result;
        }
        /// <summary>
        /// Services are looked up again on each access rather than cached. The dialog service is
        /// the one registered under the "SkinDialogService" key.
        /// </summary>
        protected IDialogService DialogService => this.GetService<IDialogService>("SkinDialogService");
        protected IDispatcherService DispatcherService => this.GetService<IDispatcherService>();
        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        protected ISkinEditorSettingService SettingService { get { return this.GetService<ISkinEditorSettingService>(); } }
        protected IStorageService StorageService { get { return this.GetService<IStorageService>(); } }
        protected IUndoManager UndoManagerService { get { return this.GetService<IUndoManager>(); } }
        /// <summary>
        /// The target skin is taken from the given skin item's container and the product of each
        /// selected item. Elements are matched by name, so a selection made in one skin can clear
        /// the palettes of another. When the item is not an element, or the name is absent, the
        /// skin-level palettes are used. A clone is taken before clearing so the undo stack holds
        /// the old contents next to the live dictionary.
        /// </summary>
        void ClearIconSvgPalette(SkinItem skinItem, SkinItemViewModel skinItemViewModel) {
            foreach(var item in SelectedItems) {
                var skin = skinItem.Container.GetSkin((SkinProductId)Enum.Parse(typeof(SkinProductId), item.ProductID));
                var element = MayBe.Get(item.Item as SkinElement, sourceElement => skin.Elements[sourceElement.ElementName]);
                var palettes = MayBe.Get(element, x => x.SvgPalettes, skin.SvgPalettes);
                if(palettes != null && palettes.Count > 0) {
                    var cloneDictionary = new SvgPaletteDictionary();
                    cloneDictionary.Clone(palettes);
                    if(element == null) {
                        UndoManagerService.AddToUndoStack(skin, "Icon Palette Changed", IconPaletteEditorViewModel.UndoPaletteAction, cloneDictionary, palettes);
                    } else {
                        UndoManagerService.AddToUndoStack(element, "Icon Palette Changed", IconPaletteEditorViewModel.UndoPaletteAction, cloneDictionary, palettes);
                    }
                    MayBe.Do(palettes, x => x.Clear());
                }
            }
            // Tells the affected document to refresh its undo/redo state once all items are
            // processed.
            Messenger.Default.Send("UpdateUndoRedo", skinItemViewModel);
        }
        /// <summary>
        /// Returns true if any selected Skin root has palettes, or if any selected element's
        /// namesake in the given skin has a non-empty palette collection.
        /// </summary>
        bool CanClearPaletteForSelectedItems(Skin skin) {
            return SelectedItems.Any(item => {
                var skinItemOwner = item.Item as Skin;
                if(skinItemOwner != null) {
                    return skinItemOwner.SvgPalettes.Count > 0;
                }
                var itemSkinElement = item.Item as SkinElement;
                return itemSkinElement != null && MayBe.Get(MayBe.Get(MayBe.Get(skin.Elements, collection => collection[itemSkinElement.ElementName]), element => element.SvgPalettes), palettes => palettes.Count > 0, false);
            });
        }
        /// <summary>
        /// With Shift held, the skin picker starts with the project's skin items. Entries whose
        /// skin for the focused product is missing, or that have nothing to clear, are removed
        /// before the dialog is shown. Document view models are created for the chosen skins so
        /// each one can receive its own undo entries and refresh message.
        /// </summary>
        public void ClearIconSvgPalette() {
            if(Control.ModifierKeys.HasFlag(Keys.Shift)) {
                var info = MayBe.Do(ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>(), x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                info.ApplyCaption = "Clear Palette";
                info.DescriptionText = "Clear Palette Desc *TODO*";
                foreach(var collectionItem in info.Collection.ToArray()) {
                    var skin = collectionItem.SkinItem.Container.GetSkin((SkinProductId)Enum.Parse(typeof(SkinProductId), FocusedItemWrapper.ProductID, true));
                    if(skin == null || !CanClearPaletteForSelectedItems(skin)) {
                        info.Collection.Remove(collectionItem);
                    }
                }
                var dialogResult = DialogService.ShowDialog(MessageButton.OKCancel, "Clear Palette", "FilterSkinItemCollectionView", info);
                if(dialogResult == MessageResult.Cancel) return;
                var mainViewModel = this.GetParentViewModel<MainViewModel>(true);
                CreateSkinItemViewModelIfNeed(info.Result.Select(x => x.SkinItem), true);
                foreach(var entry in info.Result.ToArray()) {
                    var entryViewModel = MayBe.Get(mainViewModel.DocumentManagerService.Documents.FirstOrDefault(x => (x.Content as SkinItemViewModel).Item == entry.SkinItem), x => x.Content as SkinItemViewModel);
                    ClearIconSvgPalette(entry.SkinItem, entryViewModel);
                }
            }
            else {
                // Without Shift, only the currently edited skin is affected.
                ClearIconSvgPalette(FocusedItemWrapper.SkinItem, this.GetParentViewModel<SkinItemViewModel>(true));
            }
        }
        /// <summary>
        /// Shift selects duplication into several skins. Each target document receives the
        /// duplicate request through a message addressed to its own SkinItemViewModel, after those
        /// view models have been created. The single-skin path always passes false for using the
        /// target as source.
        /// </summary>
        public void DuplicateFocusedItem() {
            bool isMultiDuplicate = Control.ModifierKeys.HasFlag(Keys.Shift);
            var element = FocusedItemWrapper.Item as SkinElement;
            var dialogResult = ShowDuplicateDialogs(element, isMultiDuplicate);
            if(!dialogResult.Success) return;
            if(isMultiDuplicate) {
                var mainViewModel = this.GetParentViewModel<MainViewModel>(true);
                CreateSkinItemViewModelIfNeed(dialogResult.FilterSkin.Select(x => x.SkinItem), true);
                var info = new DuplicateSkinElementInfo(element, dialogResult.NewElementName, dialogResult.RemoveCustomProperties, dialogResult.UseTargetAsSource);
                foreach(var wrapper in dialogResult.FilterSkin) {
                    var entryViewModel = MayBe.Get(mainViewModel.DocumentManagerService.Documents.FirstOrDefault(x => (x.Content as SkinItemViewModel).Item == wrapper.SkinItem), x => x.Content as SkinItemViewModel);
                    Messenger.Default.Send(info, entryViewModel);
                }
            }
            else {
                var info = new DuplicateSkinElementInfo(element, dialogResult.NewElementName, dialogResult.RemoveCustomProperties, false);
                Messenger.Default.Send(info, ParentViewModel);
            }
        }
        /// <summary>
        /// Dialogs run in a fixed order: new name, then custom-property removal, then (only when
        /// multiple) the skin picker. Cancelling the name or picker dialog returns an unsuccessful
        /// result.
        /// </summary>
        DuplicateDialogResult ShowDuplicateDialogs(SkinElement element, bool multiple = false) {
            string newElementName = null;
            string[] fieldNames = null;
            IList<FilterSkinItemWrapper> filterSkin = null;
            var parameters = RenameViewModel.GetDialogParameters(element.ElementName, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementNameNullValueText), SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementName), true, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
            var result = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementNameNew), "RenameEditor", parameters, this);
            if(result != MessageResult.OK) return new DuplicateDialogResult(false);
            // The rename dialog writes the entered name back into the first slot of the parameters
            // array.
            newElementName = parameters[0] as string;
            fieldNames = ShowRemoveCustomPropertiesDialog(element);
            var useTargetAsSource = false;
            if(multiple) {
                var info = MayBe.Do(ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>(), x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                info.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Paste);
                info.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.DuplicateSkinItemDescriptionText);
                info.ShowUseTargetAsSourceCheckBox = true;
                var dialogResult = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogDuplicateSkinElement), "FilterSkinItemCollectionView", info);
                if(dialogResult == MessageResult.Cancel) return new DuplicateDialogResult(false);
                filterSkin = info.Result;
                useTargetAsSource = info.UseTargetAsSource;
            }
            return new DuplicateDialogResult(newElementName, fieldNames, filterSkin, useTargetAsSource, true);
        }
    }
}
