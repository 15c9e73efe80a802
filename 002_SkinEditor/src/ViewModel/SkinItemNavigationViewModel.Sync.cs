/*
 * Keeps this navigation tree in step with the other views of the same skin project by way of the
 * DevExpress messenger. RegisterMessenger ties each handler to a token: the parent view model, the
 * SkinProjectViewModel or MainViewModel above it, this instance, or a shared string such as
 * "SyncRenameElement". The create, rename, group, ungroup and drop handlers get wrappers from the
 * tree where the edit was made. They find the matching nodes here by product id and by
 * '→'-separated group paths, then replay the edit, passing false where the replay method takes
 * that flag. Sync requests and responses copy focus, selection and expansion from one model to
 * another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// The token limits which senders reach a handler. String messages are registered under
        /// three tokens (the project view model, the parent and this instance), so
        /// ParseStringMessage receives each. Handlers under the shared string tokens are reached by
        /// any sender using those strings, which is why each of them checks whether the edit came
        /// from this tree.
        /// </summary>
        void RegisterMessenger() {
            ParentViewModel.Do(x => Messenger.Default.Register<SkinElement>(this, x.GetParentViewModel<SkinProjectViewModel>(), OnSkinElementImageChanged));
            ParentViewModel.Do(x => Messenger.Default.Register<string>(this, x.GetParentViewModel<SkinProjectViewModel>(), ParseStringMessage));
            ParentViewModel.Do(x => Messenger.Default.Register<NavigationSyncInfo>(this, x.GetParentViewModel<SkinProjectViewModel>(), SyncOnStartupByArgs));
            Messenger.Default.Register<string>(this, ParentViewModel, ParseStringMessage);
            Messenger.Default.Register<string>(this, this, ParseStringMessage);
            ParentViewModel.Do(x => Messenger.Default.Register<SkinHitTestInfo>(this, x.GetParentViewModel<SkinProjectViewModel>(), NavigateByHitTest));
            Messenger.Default.Register<FindEverythingItemWrapper>(this, ParentViewModel, NavigateByFindEverything);
            Messenger.Default.Register<NavigationSyncRequest>(this, ParentViewModel, OnNavigationSyncRequest);
            Messenger.Default.Register<NavigationSyncResponse>(this, ParentViewModel, OnNavigationSyncResponse);
            Messenger.Default.Register<SkinElementPasteInfo>(this, ParentViewModel, OnPasteNewSkinElement);
            Messenger.Default.Register<ItemNavigationWrapper>(this, "SyncRenameElement", SyncOnItemRename);
            Messenger.Default.Register<string>(this, "SyncRenameGroup", SyncOnGroupRename);
            Messenger.Default.Register<ItemNavigationWrapper[]>(this, "SyncGroupElement", SyncOnItemsGroup);
            Messenger.Default.Register<ItemNavigationWrapper>(this, "SyncUnGroupElement", SyncOnItemsUngroup);
            Messenger.Default.Register<ItemNavigationWrapper[]>(this, "SyncDragDropElement", SyncOnItemsDrop);
            Messenger.Default.Register<ItemNavigationWrapper>(this, "SyncCreateNewElement", SyncOnCreateNew);
            Messenger.Default.Register<ActivateCollection<SkinElement>>(this, ParentViewModel, OnActivateSkinElements);
            Messenger.Default.Register<ActivateCollection<SkinElement>>(this, this.GetParentViewModel<MainViewModel>(true), OnActivateTemplatedSkinElements);
            Messenger.Default.Register<DeactivateInfo>(this, ParentViewModel, OnDeactivate);
            Messenger.Default.Register<DuplicateSkinElementInfo>(this, ParentViewModel, OnDuplicateSkinElement);
        }

        /// <summary>
        /// Answers with a snapshot of this tree's focused item, selection and expanded nodes. The
        /// request's from and to models are copied into the response so SyncHelper can route it
        /// back.
        /// </summary>
        void OnNavigationSyncRequest(NavigationSyncRequest request) {
            NavigationSyncInfo syncInfo = new NavigationSyncInfo(FocusedItemWrapper, Selection, ExpandedItems);
            NavigationSyncResponse response = new NavigationSyncResponse(request.RequestFromModel, request.ResponseToModel, syncInfo);
            SyncHelper.SendResponse(response);
        }

        /// <summary>
        /// Each synced item is mapped to a node of this tree with FindItemForSync. Selected or
        /// expanded items with no match are dropped, but the focused item is assigned even when no
        /// match is found. Change notifications are raised by hand because the collections are
        /// refilled in place. Focus messages go out only when the focused node is a different
        /// object, and the property grid sync and preview refreshes follow after.
        /// </summary>
        void OnNavigationSyncResponse(NavigationSyncResponse response) {
            ItemNavigationWrapper previous = FocusedItemWrapper;
            FocusedItemWrapper = response.SyncInfo.FocusedItem.FindItemForSync(Items);
            SelectedItems.Clear();
            SelectedItems.AddRange(response.SyncInfo.Selection.SelectedItems.Select(x => x.FindItemForSync(Items)).Where(x => x != null));
            ExpandedItems.Clear();
            ExpandedItems.AddRange(response.SyncInfo.Expansion.Select(x => x.FindItemForSync(Items)).Where(x => x != null));
            this.RaisePropertyChanged(x => x.Selection);
            this.RaisePropertyChanged(x => x.ExpandedItems);
            if(!ReferenceEquals(previous, FocusedItemWrapper)) {
                Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
                Messenger.Default.Send(FocusedItemWrapper, (object)null);
            }
            SyncHelper.SendRequest(new PropertyGridSyncRequest(response.ResponseFromModel, response.ResponseToModel));
            Messenger.Default.Send<string>("UpdateAfterUndoRedo", ParentViewModel);
            Messenger.Default.Send<string>("UpdateLivePreview", ParentViewModel);
        }

        void SyncOnCreateNew(ItemNavigationWrapper item) {
            // The tree that made the edit already holds the new element.
            if(ReferenceEquals(item.SkinItem, Item))
                return;
            var element = item.Item as SkinElement;
            Skin rootSkin = Item.Container.GetSkin(element.Owner.ProductId);
            // Nothing is added if this container's skin for the product already has an element of
            // that name.
            if(rootSkin.Elements[element.ElementName] != null)
                return;
            // Settings give the group path (empty if absent) and the display name (the element
            // name if absent).
            string groupName = SettingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName).Do(x => x.Value, string.Empty);
            string displayName = SettingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName).Do(x => x.Value, element.ElementName);
            // New elements enter this tree wrapped as hidden elements.
            HiddenSkinElement hidden = new HiddenSkinElement(element);
            var group = Items.FirstOrDefault(x => x.ProductID == item.ProductID);
            if(!string.IsNullOrWhiteSpace(groupName)) {
                // Unlike the other handlers, this path is not reversed: "A→B" walks from the
                // product node to its child A, then to A's child B.
                var splitPath = groupName.Split('→').ToArray();
                var productGroup = group;
                for(int i = 0; i < splitPath.Length && group != null; i++)
                    group = Items.FirstOrDefault(x => x.ParentID == group.ID && x.Name == splitPath[i]);
                // A group of the path missing from this tree is made, as the tree does when it is
                // filled.
                if(group == null)
                    group = NavigationHelper.GetGroupWrapper(Item, Items, element, productGroup, SettingService);
            }
            ItemNavigationWrapper wrapper = new ItemNavigationWrapper(Item, hidden, displayName, item.ProductID, Items);
            // With an empty group name, the element goes straight under the product node; that
            // node must exist here for group.ID to be read.
            wrapper.ParentID = group.ID;
            Items.Add(wrapper);
        }

        /// <summary>
        /// The path arrives leaf first with the new name in front. For "New→Old→Root", the reversed
        /// array is [Root, Old, New]. The walk starts at the top-level node "Root", follows "Old",
        /// and stops before the last entry, which becomes the new name.
        /// </summary>
        void SyncOnGroupRename(string groupPath) {
            if(groupPath == null)
                return;
            var splitPath = groupPath.Split('→').Reverse().ToArray();
            string newName = splitPath.Last();
            var group = Items.FirstOrDefault(x => x.ParentID == Guid.Empty && x.Name == splitPath[0]);
            for(int i = 1; i < splitPath.Length - 1 && group != null; i++)
                group = Items.FirstOrDefault(x => x.ParentID == group.ID && x.Name == splitPath[i]);
            if(group != null && group.Name != newName) {
                group.Name = newName;
                // Resetting the row lets bound views show the new name.
                Items.ResetItem(Items.IndexOf(group));
            }
        }

        /// <summary>
        /// The last wrapper stands for the new group, and only its Name is used. Every earlier
        /// wrapper is replaced by this tree's node, found either through its leaf-first group path
        /// string or through FindItemNavigationWrapper. A path that cannot be walked leaves the
        /// incoming wrapper in place.
        /// </summary>
        void SyncOnItemsGroup(ItemNavigationWrapper[] wrappers) {
            if(wrappers.Any(x => ReferenceEquals(x.SkinItem, Item)))
                return;
            // The product node of the first wrapper is the root for all element lookups.
            var presentationGroup = Items.FirstOrDefault(x => x.ProductID == wrappers.First().ProductID);
            for(int i = 0; i < wrappers.Length - 1; i++) {
                ItemNavigationWrapper wrapper = wrappers[i];
                if(wrapper.Item is string) {
                    var splitPath = (wrapper.Item as string).Split('→').Reverse().ToArray();
                    var group = Items.FirstOrDefault(x => x.ParentID == Guid.Empty && x.Name == splitPath[0]);
                    for(int j = 1; j < splitPath.Length && group != null; j++)
                        group = Items.FirstOrDefault(x => x.ParentID == group.ID && x.Name == splitPath[j]);
                    if(group != null)
                        wrappers[i] = group;
                    continue;
                }
                wrappers[i] = FindItemNavigationWrapper(wrapper, presentationGroup);
            }
            Group(wrappers.Take(wrappers.Length - 1), wrappers.Last().Name, false);
        }

        /// <summary>
        /// The last entry is the drop target, and all entries, the target included, are resolved. A
        /// target that is a Skin maps to the product node. A group path with no match leaves null
        /// in itemsInfo.
        /// </summary>
        void SyncOnItemsDrop(ItemNavigationWrapper[] wrappers) {
            if(wrappers.Any(x => ReferenceEquals(x.SkinItem, Item)))
                return;
            var presentationGroup = Items.FirstOrDefault(x => x.ProductID == wrappers.First().ProductID);
            var  itemsInfo = new ItemNavigationWrapper[wrappers.Length];
            for(int i = 0; i < wrappers.Length; i++) {
                ItemNavigationWrapper wrapper = wrappers[i];
                if(wrapper.Item is string) {
                    var splitPath = (wrapper.Item as string).Split('→').Reverse().ToArray();
                    var group = Items.FirstOrDefault(x => x.ParentID == Guid.Empty && x.Name == splitPath[0]);
                    for(int j = 1; j < splitPath.Length && group != null; j++)
                        group = Items.FirstOrDefault(x => x.ParentID == group.ID && x.Name == splitPath[j]);
                    if(group != null) {
                        // The found group keeps the path string as its Item.
                        group.Item = wrapper.Item;
                        itemsInfo[i] = group;
                    }
                    continue;
                }
                if(wrapper.Item is Skin) {
                    itemsInfo[i] = presentationGroup;
                    continue;
                }
                itemsInfo[i] = FindItemNavigationWrapper(wrapper, presentationGroup);
            }
            DragDrop(itemsInfo.Take(itemsInfo.Length - 1).ToArray(), itemsInfo.Last(), false);
        }

        /// <summary>
        /// The renamed element may come as a SkinElement or as a hidden element, so its source
        /// element is taken in either case. The new name is read from settings, falling back to the
        /// element name. The element's group node under the product node is found, and the child
        /// there is matched by ElementName, whether it is shown or hidden. Nothing happens if the
        /// product or the child is missing here.
        /// </summary>
        void SyncOnItemRename(ItemNavigationWrapper elementWrapper) {
            if(ReferenceEquals(elementWrapper.SkinItem, Item))
                return;
            SkinElement element = elementWrapper.Item as SkinElement;
            if(element == null)
                element = (elementWrapper.Item as HiddenSkinElement).SourceElement;
            var container = Items.FirstOrDefault(x => x.ProductID == elementWrapper.ProductID);
            if(container == null)
                return;
            var itemGroup = FindItemGroupWrapper(element, container);
            string newName = SettingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName).Do(x => x.Value, element.ElementName);
            var item = Items.Where(x => x.ParentID == itemGroup.ID).FirstOrDefault(x => {
                SkinElement skinElement = x.Item as SkinElement;
                if(skinElement == null)
                    skinElement = (x.Item as HiddenSkinElement).Get(hidden => hidden.SourceElement);
                return skinElement != null && skinElement.ElementName == element.ElementName;
            });
            if(item != null) {
                item.Name = newName;
                Items.ResetItem(Items.IndexOf(item));
            }
        }

        /// <summary>
        /// A string item is a leaf-first group path walked from a top-level node. Any other item is
        /// looked up under the product node. The ungroup is replayed only when a node is found.
        /// </summary>
        void SyncOnItemsUngroup(ItemNavigationWrapper item) {
            if(ReferenceEquals(item.SkinItem, Item))
                return;
            var presentationGroup = Items.FirstOrDefault(x => x.ProductID == item.ProductID);
            if(presentationGroup == null)
                return;
            if(item.Item is string) {
                var splitPath = (item.Item as string).Split('→').Reverse().ToArray();
                item = Items.FirstOrDefault(x => x.ParentID == Guid.Empty && x.Name == splitPath[0]);
                for(int i = 1; i < splitPath.Length && item != null; i++)
                    item = Items.FirstOrDefault(x => x.ParentID == item.ID && x.Name == splitPath[i]);
            }
            else 
                item = FindItemNavigationWrapper(item, presentationGroup);
            if(item != null)
                UnGroup(item, false);
        }
        public DefaultBoolean ActivateMenuItemVisible { get; private set; }
        /// <summary>
        /// Selected nodes that hold a Skin or no item at all stand for their hidden elements from
        /// the template skin, so those elements are gathered in place of the node. Other selected
        /// nodes are taken as they are.
        /// </summary>
        public void ActivateSelectedItems() {
            var items = new List<ItemNavigationWrapper>();
            foreach(var item in SelectedItems) {
                if(item.Item == null || item.Item is Skin) {
                    items.AddRange(item.GetHiddenElements(Item.TemplateSkinName, true));
                    continue;
                }
                items.Add(item);
            }
            // The flag is true when at least one gathered node wraps a HiddenSkinElement.
            ActivateSelectedItemsCore(items, items.Any(x => x.Item is HiddenSkinElement));
        }
    }
}
