/*
 * Keeps navigation items as a flat Items list whose tree shape comes from each wrapper's ParentID,
 * where a wrapper with a null Item acts as a group. Group, UnGroup and DragDrop rewrite parent
 * links, call Items.ResetItem on each moved entry, and store each element's group path as a
 * SkinElementGroupName setting, or remove it when the path is empty. When needSync is true, each
 * of them snapshots the affected wrappers with GetSyncItemNavigationWrapper before changing
 * anything and sends the snapshots through Messenger under its own token. It also pastes SVG
 * palettes from the clipboard into the selected items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// Only a SkinElement or a Skin in the focused wrapper yields a palette; any other item
        /// type returns null.
        /// </summary>
        SvgPaletteDictionary GetIconSVGPaletteFromFocusedElement() {

            SvgPaletteDictionary svgPalettes = null;

            var skinElement = FocusedItemWrapper.Item as SkinElement;
            if(skinElement != null) { // skinElement
                svgPalettes = MayBe.Get(skinElement, x => x.SvgPalettes, null);
            } else {
                var skin = FocusedItemWrapper.Item as Skin;
                if(skin != null) // skin
                    svgPalettes = MayBe.Get(skin, x => x.SvgPalettes, null);
            }

            return svgPalettes;
        }
        public void PasteIconSvgPalette() {
            // Shift sends the paste down the skins-wide path and skips the per-selection path
            // entirely.
            if((ModifierKeys).HasFlag(Keys.Shift)) {
                PasteIconSvgPaletteToSkins();
                return;
            }

            // If any selected Skin has a ProductId reading "Common" (compared case-insensitively),
            // the user must answer Yes; any other answer cancels the whole paste.
            if(SelectedItems.Any(x => x.Item is Skin && string.Compare("Common", ((Skin)x.Item).ProductId.ToString(), true) == 0)
                && MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxPasteToCommonPalette), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes),
                SkinEditorLocalizer.GetString(SkinEditorStringId.No), string.Empty, false, true) != DialogResult.Yes) {
                return;
            }

            // The custom clipboard format must hold a ClipboardSvgPaletteDictionary; anything
            // else, or nothing, makes the paste do nothing.
            var data = Clipboard.GetData("CF_SvgPaletteDictionary") as ClipboardSvgPaletteDictionary;
            if(data != null) {
                var svgPalettes = data.ToSvgPaletteDictionary();
                // Every selected item receives the same converted dictionary; the as-casts leave
                // skinElement or commonSkin null, or both, depending on the item type.
                foreach(var element in SelectedItems) {
                    var skin = element.SkinItem;
                    var skinElement = element.Item as SkinElement;
                    var commonSkin = element.Item as Skin;
                    PasteIconSvgPaletteCore(svgPalettes, skin, skinElement, commonSkin, this.GetParentViewModel<SkinItemViewModel>(true));
                }
            }
        }
        /// <summary>
        /// Builds a "→"-separated chain of ancestor names that stops before the Skin ancestor,
        /// ending with the group's name when the group is not the item's parent. Example: an item
        /// under B, B under A, A under a Skin, with a new group G gives "G", then "B→G", then
        /// "A→B→G". If G is the parent, the chain starts empty, giving "G→", then "A→G→", trimmed
        /// to "A→G".
        /// </summary>
        string GetPropertyValue(ItemNavigationWrapper item, ItemNavigationWrapper group = null) {
            string propertyValue = (group == null || item.ParentID == group.ID) ? string.Empty : group.Name;
            var parent = this.Items.Where(x => x.ID == item.ParentID).FirstOrDefault();
            // An item with no parent in Items gets the starting value back untrimmed.
            if(parent == null) return propertyValue;

            while(parent != null && !(parent.Item is Skin)) {
                propertyValue = parent.Name + '→' + propertyValue;
                parent = this.Items.Where(x => x.ID == parent.ParentID).FirstOrDefault();
            }

            return propertyValue.TrimEnd('→');
        }
        void Group(IEnumerable<ItemNavigationWrapper> skinElements, string groupName, bool needSync = true) {
            ItemNavigationWrapper[] syncItems = null;
            // Snapshots are taken before any item moves, and one extra slot is kept for the new
            // group, which is filled after GroupCore runs.
            if(needSync) {
                syncItems = new ItemNavigationWrapper[skinElements.Count() + 1];
                for(int i = 0; i < skinElements.Count(); i++)
                    syncItems[i] = GetSyncItemNavigationWrapper(skinElements.ElementAt(i));
            }
            // First throws on an empty sequence, so callers must pass at least one item; the new
            // group takes that item's parent.
            Guid parentID = skinElements.First().ParentID;
            ItemNavigationWrapper groupWrapper = new ItemNavigationWrapper(skinElements.First().SkinItem, null, groupName, skinElements.First().ProductID, Items) { ParentID = parentID };
            // The group must be in Items before GroupCore runs, because nested children walk up
            // through it when their paths are rebuilt.
            Items.Add(groupWrapper);

            GroupCore(skinElements, groupWrapper);

            if(needSync) {
                syncItems[syncItems.Length - 1] = GetSyncItemNavigationWrapper(groupWrapper);
                Messenger.Default.Send(syncItems, "SyncGroupElement");
            }

        }
        /// <summary>
        /// Each path is computed before the item is reparented, so it is the item's old ancestor
        /// chain plus the new group's name; for example, an element under A, grouped into G, gets
        /// "A→G".
        /// </summary>
        void GroupCore(IEnumerable<ItemNavigationWrapper> skinElements, ItemNavigationWrapper groupWrapper) {
            foreach(ItemNavigationWrapper item in skinElements) {
                if(item.Item != null) {
                    SkinElement skinElement = item.Item as SkinElement;
                    // Items that are not a SkinElement are treated as a HiddenSkinElement, and its
                    // source element supplies the setting key.
                    if(skinElement == null)
                        skinElement = (item.Item as HiddenSkinElement).SourceElement;
                    string key = skinElement.GetPropertyKey();
                    string propertyValue = GetPropertyValue(item, groupWrapper);
                    if(!string.IsNullOrWhiteSpace(propertyValue)) {
                        SettingService.AddProperty(key, SkinEditorSettingType.SkinElementGroupName, propertyValue);
                    }
                    else {
                        SettingService.RemoveProperty(key, SkinEditorSettingType.SkinElementGroupName);
                    }
                    // ResetItem is called only when the parent really changes.
                    if(item.ParentID != groupWrapper.ID) {
                        item.ParentID = groupWrapper.ID;
                        Items.ResetItem(Items.IndexOf(item));
                    }
                }
                else {
                    // A nested group is moved under the new group first, and then its own children
                    // are processed with it as their group; their parent is that group, so their
                    // paths start empty and now run through the new group.
                    item.ParentID = groupWrapper.ID;
                    Items.ResetItem(Items.IndexOf(item));
                    GroupCore(Items.Where(x => x.ParentID == item.ID), item);
                }
            }
        }
        /// <summary>
        /// A group (null Item) is dissolved by moving its children up to the group's parent; an
        /// element instead moves to its parent's parent, and that parent is removed if nothing is
        /// left under it.
        /// </summary>
        void UnGroup(ItemNavigationWrapper groupItem, bool needSync = true) {
            ItemNavigationWrapper syncItem = null;
            if(needSync) {
                syncItem = GetSyncItemNavigationWrapper(groupItem);
            }
            var parent = Items.Where(x => x.ID == groupItem.ParentID).FirstOrDefault();
            List<ItemNavigationWrapper> wrappers = new List<ItemNavigationWrapper>();
            if(groupItem.Item == null) {
                // ToArray fixes the child set so that changing ParentID inside the loop does not
                // change the sequence being enumerated.
                ItemNavigationWrapper[] dragItems = Items.Where(x => x.ParentID == groupItem.ID).ToArray();
                foreach(ItemNavigationWrapper item in dragItems) {
                    item.ParentID = parent.ID;
                    wrappers.Add(item);
                }
                // Each moved child is reset and its stored path rebuilt; the group itself is
                // removed once no item points at it, and Selection is raised when syncing.
                if(!Items.Any(e => e.ParentID == groupItem.ID)) {
                    foreach(var child in wrappers) {
                        Items.ResetItem(Items.IndexOf(child));
                        UpdateItemProperties(child);
                    }
                    Items.Remove(groupItem);
                    groupItem = null;
                    if(needSync)
                        this.RaisePropertyChanged(x => x.Selection);
                }
                else {
                    foreach(var child in wrappers) {
                        Items.ResetItem(Items.IndexOf(child));
                        UpdateItemProperties(child);
                    }
                }
            }
            else {
                // An element needs an existing parent here, because that parent's ParentID becomes
                // the element's new parent.
                groupItem.ParentID = parent.ParentID;
                Items.ResetItem(Items.IndexOf(groupItem));
                UpdateItemProperties(groupItem);
                if(!Items.Any(e => e.ParentID == parent.ID))
                    Items.Remove(parent);
            }

            if(needSync)
                Messenger.Default.Send<ItemNavigationWrapper>(syncItem, "SyncUnGroupElement");
        }
        /// <summary>
        /// For a group, recurses down to its elements; for an element, it rewrites the
        /// SkinElementGroupName setting from the current ancestors, and removes the setting when
        /// the path is empty.
        /// </summary>
        void UpdateItemProperties(ItemNavigationWrapper item) {
            if(item.Item == null) {
                ItemNavigationWrapper[] children = Items.Where(x => x.ParentID == item.ID).ToArray();
                foreach(ItemNavigationWrapper child in children)
                    UpdateItemProperties(child);
                return;
            }
            var skinElement = item.Item as SkinElement;
            if(skinElement == null)
                skinElement = MayBe.Get(MayBe.Get(item, x => x.Item as HiddenSkinElement, null), x => x.SourceElement, null);
            if(skinElement == null) {
                // A non-empty string Item is rebuilt as its own name followed by each ancestor up
                // to the root, the reverse of GetPropertyValue's order; X under A under Skin S
                // becomes "X→A→S".
                if(!string.IsNullOrEmpty(item.Item as string)) {
                    string value = item.Name;
                    ItemNavigationWrapper wrapper = Items.FirstOrDefault(e => e.ID == item.ParentID);
                    while(wrapper != null) {
                        value += '→' + wrapper.Name;
                        wrapper = Items.FirstOrDefault(e => e.ID == wrapper.ParentID);
                    }
                    item.Item = value;
                }
                return;
            }
            string key = skinElement.GetPropertyKey();
            var parent = Items.Where(x => x.ID == item.ParentID).FirstOrDefault();
            string propertyValue = GetPropertyValue(item, parent);
            if(!string.IsNullOrWhiteSpace(propertyValue)) {
                SettingService.AddProperty(key, SkinEditorSettingType.SkinElementGroupName, propertyValue);
                return;
            }
            SettingService.RemoveProperty(key, SkinEditorSettingType.SkinElementGroupName);
        }
        void DragDropCore(ItemNavigationWrapper item, ItemNavigationWrapper target) {
            // Dropping an item onto itself is ignored; any other target becomes the parent,
            // whether it is a group or an element.
            if(item.ID == target.ID) return;
            item.ParentID = target.ID;
            Items.ResetItem(Items.IndexOf(item));
            UpdateItemProperties(item);
        }
        /// <summary>
        /// Removes each group that has no children and then starts over, because removing a group
        /// can leave its own parent group empty.
        /// </summary>
        void ClearEmptyGroups() {
            ItemNavigationWrapper[] emptyGroups = Items.Where(x => x.Item == null).ToArray();
            foreach(ItemNavigationWrapper group in emptyGroups) {
                if(!Items.Any(x => x.ParentID == group.ID)) {
                    Items.Remove(group);
                    ClearEmptyGroups();
                }
            }
        }
        public virtual void GroupSelectedItems() {
            // The menu caption chooses the action: a caption starting with "Group" groups the
            // selection, and any other caption ungroups the focused wrapper.
            if(GroupMenuItemCaption.StartsWith("Group")) {
                if(SelectedItems != null) {
                    if(SelectedItems.Count == 0)
                        return;
                    // The query runs lazily, so each Contains check looks at the current groups
                    // that share the first selected item's parent.
                    var groupNames = Items.Where(x => x.Item == null && x.ParentID == SelectedItems.First().ParentID).Select(x => x.Name);
                    string groupName = string.Empty;
                    MessageResult result = MessageResult.None;
                    // The dialog is shown again while the result is None; a duplicate name shows a
                    // warning and resets the result to None, Cancel ends the loop, and OK with a
                    // new name creates the group.
                    while(result == MessageResult.None) {
                        var parameters = RenameViewModel.GetDialogParameters(null, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNullValueText),
                                SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupName), textBoxCaptionVisible: false, applyButtonCaption: SkinEditorLocalizer.GetString(SkinEditorStringId.Create));
                        result = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNew), "RenameEditor", parameters, this);
                        if(result == MessageResult.OK) {
                            groupName = parameters[0] as string;
                            if(groupNames.Contains(groupName)) {
                                result = MessageResult.None;
                                MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameGroupWarning), groupName));
                            }
                            else {
                                Group(SelectedItems, groupName, true);
                            }
                        }
                    }
                }
            }
            else {
                UnGroup(FocusedItemWrapper, true);
            }
        }
        /// <summary>
        /// A null target cancels the drop; the sync array lists the dragged items first and the
        /// drop target last, all snapshotted before any move.
        /// </summary>
        public void DragDrop(ItemNavigationWrapper[] dragItems, ItemNavigationWrapper dropToItem, bool needSync = true) {
            if(dropToItem == null)
                return;
            ItemNavigationWrapper[] syncItems = null;

            if(needSync) {
                syncItems = new ItemNavigationWrapper[dragItems.Length + 1];
                for(int i = 0; i < dragItems.Length; i++)
                    syncItems[i] = GetSyncItemNavigationWrapper(dragItems[i]);
                syncItems[dragItems.Length] = GetSyncItemNavigationWrapper(dropToItem);
            }

            // Null entries are skipped, and ClearEmptyGroups afterwards removes any group the move
            // left empty.
            foreach(ItemNavigationWrapper dragItem in dragItems) {
                if(dragItem != null)
                    DragDropCore(dragItem, dropToItem);
            }
            ClearEmptyGroups();

            if(needSync)
                Messenger.Default.Send(syncItems, "SyncDragDropElement");
        }
    }
}
