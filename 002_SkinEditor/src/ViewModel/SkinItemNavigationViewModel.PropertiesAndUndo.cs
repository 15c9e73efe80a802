/*
 * Backs the skin item navigator: it refreshes the enabled state of the navigator's commands, runs
 * undo and redo for the focused entry, and rebuilds the Items list from the parent view model's
 * skin container. Undo and redo go through UndoManagerService and then broadcast
 * "UpdateAfterUndoRedo" to the parent SkinItemViewModel before recomputing undo/redo availability.
 * Items is filled by NavigationHelper between LockUIUpdate and UnlockUIUpdate. The private helpers
 * edit Items in place: they remove or find hidden-element entries by product and source element
 * name, and remove an existing element before a pasted one replaces it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Gesture;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Services;
using DevExpress.XtraEditors;
using SkinEditor.Controls;
using DevExpress.Utils.DragDrop;
using System.Windows.Forms;
using System.ComponentModel;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// Re-queries the enablement of each navigator command so bound menu items and buttons
        /// update; call it after anything that changes focus, selection or undo history.
        /// </summary>
        public void RaiseCanExecuteChanged() {
            this.RaiseCanExecuteChanged(x => x.GroupSelectedItems());
            this.RaiseCanExecuteChanged(x => x.RenameFocusedItem());
            this.RaiseCanExecuteChanged(x => x.HideSelectedItems());
            this.RaiseCanExecuteChanged(x => x.DeactivateSelectedItems());
            this.RaiseCanExecuteChanged(x => x.ActivateSelectedItems());
            this.RaiseCanExecuteChanged(x => x.PasteItem());
            this.RaiseCanExecuteChanged(x => x.CopyElementName());
            this.RaiseCanExecuteChanged(x => x.CopyFocusedItem());
            this.RaiseCanExecuteChanged(x => x.CopyFocusedItemImage());
            this.RaiseCanExecuteChanged(x => x.CopyFocusedItemGlyph());
            this.RaiseCanExecuteChanged(x => x.CopyFocusedItemGraphics());
            this.RaiseCanExecuteChanged(x => x.CreateNewElement());
            this.RaiseCanExecuteChanged(x => x.PasteItemGraphics());
            this.RaiseCanExecuteChanged(x => x.UndoSelectedItem());
            CanUndoFocusedItem();
            this.RaiseCanExecuteChanged(x => x.RedoSelectedItem());
            CanRedoFocusedItem();
            this.RaiseCanExecuteChanged(x => x.OpenImagesLocation());
            this.RaiseCanExecuteChanged(x => x.EditImageAndGlyph());
            this.RaiseCanExecuteChanged(x => x.CopyFocusedItemStyle());
            this.RaiseCanExecuteChanged(x => x.PasteItemStyle());
            this.RaiseCanExecuteChanged(x => x.DuplicateFocusedItem());
            this.RaiseCanExecuteChanged(x => x.EditSvgImageAndGlyphStates());
            this.RaiseCanExecuteChanged(x => x.EditIconSvgPalette());
            this.RaiseCanExecuteChanged(x => x.CopyIconSvgPalette());
            this.RaiseCanExecuteChanged(x => x.PasteIconSvgPalette());
            this.RaiseCanExecuteChanged(x => x.ShowElementAccessCode());
            this.RaiseCanExecuteChanged(x => x.ClearIconSvgPalette());
        }
        /// <summary>
        /// Does nothing without a focused wrapper. The redo runs before the message is sent, so
        /// listeners refresh against the redone state, and UpdateCanUndoRedo runs last so
        /// availability reflects the new history position.
        /// </summary>
        public void RedoSelectedItem() {
            if(FocusedItemWrapper == null) return;
            UndoManagerService.Redo(FocusedItemWrapper.Item);
            // The parent SkinItemViewModel is the message token, so only recipients registered for
            // that parent react.
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            UpdateCanUndoRedo();
        }
        /// <summary>
        /// A wrapper with a null Item stands for a group, so it is renamed as a group; anything
        /// else is renamed as an element. FocusedItemWrapper is dereferenced unchecked and must be
        /// non-null.
        /// </summary>
        public void RenameFocusedItem() {
            if(FocusedItemWrapper.Item == null) {
                RenameGroup(FocusedItemWrapper);
                return;
            }
            RenameElement(FocusedItemWrapper);
        }
        /// <summary>
        /// Casts the focused item to SkinElement and reads its ElementName, so the focused item
        /// must be a skin element. The product ID is passed as a string.
        /// </summary>
        public void ShowElementAccessCode() {
            var skinElement = FocusedItemWrapper.Item as SkinElement;
            var viewModel = ViewModelSource.Create(() => new ElementAccessCodeViewModel(skinElement.ElementName, FocusedItemWrapper.ProductID.ToString()));
            // Setting the parent lets the dialog view model reach this navigator.
            viewModel.SetParentViewModel(this);
            if(DialogService.ShowDialog(MessageButton.OK, "ELEMENT ACCESS CODE", "ElementAccessCodeView", viewModel) == MessageResult.OK) {
                // The clipboard can throw when another process holds it; failures are swallowed so
                // closing the dialog still succeeds.
                try {
                    Clipboard.Clear();
                    Clipboard.SetText(viewModel.SnippetText.Text);
                }
                catch { }
            }
        }
        /// <summary>
        /// Mirror of RedoSelectedItem with the same ordering of undo, message and availability
        /// refresh.
        /// </summary>
        public void UndoSelectedItem() {
            if(FocusedItemWrapper == null) return;
            UndoManagerService.Undo(FocusedItemWrapper.Item);
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            UpdateCanUndoRedo();
        }
        public void UpdateItems() {
            LockUIUpdate();
            // MayBe.Get yields null at any missing link, so a parent that is not a
            // SkinItemViewModel, a null Item or a null Container all leave skins null.
            Item = MayBe.Get(ParentViewModel as SkinItemViewModel, x => x.Item, null);
            List<Skin> skins = MayBe.Get(MayBe.Get(Item, x => x.Container, null), x => x.GetSkins().ToList(), null);
            // The list is created once and afterwards cleared and refilled in place, so views
            // bound to the same BindingList instance stay attached.
            if(Items == null) {
                Items = new BindingList<ItemNavigationWrapper>();
            }
            else {
                Items.Clear();
            }
            // Returning here releases the UI lock taken by LockUIUpdate first; the list has
            // already been cleared, so the navigator shows nothing.
            if(skins == null) {
                UnlockUIUpdate();
                return;
            }
            // Items is rebuilt for the current item, using SettingService.
            NavigationHelper.PopulateNavigationItems(Item, skins, Items, SettingService);
            // Only the change matters, not the value; flipping the flag raises a property change
            // that tells the view to refresh inactive groups.
            UpdateInactiveGroupTrigger = !UpdateInactiveGroupTrigger;
            UnlockUIUpdate();
        }
        /// <summary>
        /// Virtual auto-properties let the DevExpress POCO view model source generate change
        /// notifications for them.
        /// </summary>
        public virtual ContextItem ContextItemClicked { get; set; }
        public virtual bool Focused { get; set; }
        public DefaultBoolean CreateElementMenuItemVisible { get; private set; }
        public DefaultBoolean CopyElementNameMenuItemVisible { get; private set; }
        public DefaultBoolean CopyImageMenuItemVisible { get; private set; }
        public DefaultBoolean CopyMenuItemVisible { get; private set; }
        public DefaultBoolean CopyStyleMenuItemVisible { get; private set; }
        public DefaultBoolean DuplicateMenuItemVisible { get; private set; }
        public DefaultBoolean EditSvgImageAndGlyphItemVisible { get; private set; }
        public DefaultBoolean EditSvgPaletteItemVisible { get; private set; }
        public string GroupMenuItemCaption { get; private set; }
        public DefaultBoolean GroupMenuItemVisible { get; private set; }
        public DefaultBoolean HideMenuItemVisible { get; private set; }
        public SkinItem Item { get; private set; }
        public virtual BindingList<ItemNavigationWrapper> Items { get; set; }
        public virtual Keys ModifierKeys { get; set; }
        public DefaultBoolean OpenImagesMenuItemVisible { get; private set; }
        public DefaultBoolean OpenInEditorMenuItemVisible { get; private set; }
        public DefaultBoolean PasteMenuItemVisible { get; private set; }
        public DefaultBoolean RenameMenuItemVisible { get; private set; }
        public virtual object ParentViewModel { get; set; }
        public virtual Selection Selection { get; set; }
        public virtual List<ItemNavigationWrapper> ExpandedItems { get; set; }
        /// <summary>
        /// These three flags act as signals: each toggle notifies the view, and the stored true or
        /// false carries no meaning.
        /// </summary>
        public virtual bool UpdateInactiveGroupTrigger { get; set; }
        public virtual bool LockUIUpdateTrigger { get; set; }
        public virtual bool UnlockUIUpdateTrigger { get; set; }
        /// <summary>
        /// When info carries a list of property names, each name present in the hash returned by
        /// newElement.Properties.GetHash() is removed from it.
        /// </summary>
        void RemoveCustomProperties(IRemoveCustomPropertiesSupport info, SkinElement newElement) {
            info.RemoveCustomProperties.Do(x => {
                var hash = newElement.Properties.GetHash();
                foreach(string property in x) {
                    if(hash.Contains(property)) {
                        hash.Remove(property);
                    }
                }
            });
        }
        /// <summary>
        /// Matches hidden entries by the product ID's string form and by the source element name,
        /// ignoring case. ToArray takes a snapshot first, because removing from Items while the
        /// lazy query is still enumerating it would throw.
        /// </summary>
        void RemoveHiddenElementsForSkinElement(string elementName, object productID) {
            var hiddenItems = Items.Where(x => x.ProductID == productID.ToString()).Where(x => x.Item is HiddenSkinElement);
            var currentItems = hiddenItems.Where(x => string.Compare(elementName, (x.Item as HiddenSkinElement).SourceElement.ElementName, true) == 0).ToArray();
            foreach(var hiddenItem in currentItems) {
                Items.Remove(hiddenItem);
            }
        }
        /// <summary>
        /// Uses the same matching as RemoveHiddenElementsForSkinElement but returns the first hit,
        /// or null when none exists.
        /// </summary>
        ItemNavigationWrapper GetHiddenElementForSkinElement(string elementName, object productID) {
            var hiddenItems = Items.Where(x => x.ProductID == productID.ToString()).Where(x => x.Item is HiddenSkinElement);
            return hiddenItems.FirstOrDefault(x => string.Compare(elementName, (x.Item as HiddenSkinElement).SourceElement.ElementName, true) == 0);
        }
        /// <summary>
        /// Looks for an element whose name equals info.NewElementName ignoring case, so "Button"
        /// matches "button". If that element has a navigator entry, the entry is removed from Items
        /// and the element is removed from the skin. If no entry is found, nothing is removed.
        /// </summary>
        void ReplaceSkinElement(SkinElementPasteInfo info, Skin skin) {
            var undoWrapper = default(ItemNavigationWrapper);
            SkinElement undoElement = null;
            foreach(SkinElement skinElement in skin.GetElements()) {
                if(string.Compare(info.NewElementName, skinElement.ElementName, true) == 0) {
                    undoElement = skinElement;
                    undoWrapper = Items.FirstOrDefault(x => x.Item == skinElement);
                    break;
                }
            }
            undoWrapper.Do(item => {
                var sourceGroupName = MayBe.Get(SettingService.GetProperty(MayBe.Get(undoElement, x => x.GetPropertyKey(), null), SkinEditorSettingType.SkinElementGroupName), x => x.Value, null);
                // If the removed entry was focused, focus moves to the entry whose ID equals its
                // ParentID, or to null when there is none.
                if(FocusedItemWrapper == item) {
                    FocusedItemWrapper = Items.FirstOrDefault(x => x.ID == item.ParentID);
                }
                Items.Remove(item);
                skin.RemoveElement(info.NewElementName);
                });
        }
    }
}
