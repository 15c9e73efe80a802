/*
 * Builds a navigation tree as a flat list. Each wrapper gets a fresh random ID and points to its
 * parent by ParentID, and OwnerCollection is the list used to resolve those links. A null Item
 * marks a group node, and an empty ParentID marks a root, looked up per product id. The extensions
 * walk the tree by repeated ID lookups: they build name paths, find the same node in another list
 * by its path, and collect element descendants through group nodes.
 */
using DevExpress.Skins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkinEditor.Model {
    public class ItemNavigationWrapper {
        public ItemNavigationWrapper(SkinItem owner, object item, string name, string productId, IEnumerable<ItemNavigationWrapper> ownerCollection = null) {
            // IDs are new on every construction, so two trees built from the same data never share
            // IDs. Matching across lists has to go by names.
            ID = Guid.NewGuid();
            SkinItem = owner;
            Item = item;
            Name = name;
            ProductID = productId;
            OwnerCollection = ownerCollection;
        }
        public SkinItem SkinItem { get; private set; }
        public string ProductID { get; private set; }
        public virtual Guid ID { get; set; }
        public virtual Guid ParentID { get; set; }
        public object Item { get; internal set; }
        public string Name { get; set; }
        internal bool ShouldUpdateProperties { get; set; }
        public IEnumerable<ItemNavigationWrapper> OwnerCollection { get; private set; }
        public bool IsParent(ItemNavigationWrapper parent) {
            if(parent == null) return false;
            return ParentID == parent.ID;
        }
        public bool IsGroupWrapper {
            get { return Item == null; }
        }
        public bool IsHiddenSkinElementWrapper {
            get { return Item is SkinEditor.Common.HiddenSkinElement; }
        }
        public bool IsRootGroupWrapper {
            get { return ParentID == Guid.Empty; }
        }
        public bool IsSkinWrapper {
            get { return Item is Skin; }
        }
        public bool IsSkinElementWrapper {
            get { return Item is SkinElement; }
        }
    }

    public static class ItemNavigationWrapperExtensions {
        /// <summary>
        /// Matches by position, not by ID. It records names from the node upward, excluding the
        /// root, then starts at the target's root with the same ProductID and descends one
        /// case-insensitive name per level. A node at root→"Group"→"Button" gives the path
        /// ["Group", "Button"]. A missing level returns null, and a root node maps to the target's
        /// root.
        /// </summary>
        public static ItemNavigationWrapper FindItemForSync(this ItemNavigationWrapper sourceItem, IEnumerable<ItemNavigationWrapper> collection) {
            if(sourceItem == null) return null;
            var path = new List<string>();
            var item = sourceItem;
            while(item != null && item.ParentID != Guid.Empty) {
                path.Add(item.Name);
                item = item.OwnerCollection.FirstOrDefault(x => x.ID == item.ParentID);
            }
            path.Reverse();
            item = collection.FirstOrDefault(x => x.ParentID == Guid.Empty && x.ProductID == sourceItem.ProductID);
            for(int i = 0; item != null && i < path.Count; i++) {
                item = collection.FirstOrDefault(x => x.ParentID == item.ID && string.Compare(x.Name, path[i], true) == 0);
            }
            return item;
        }
        /// <summary>
        /// Prefixes each parent's name with '→' until no item has the current ParentID, so the root
        /// name is included, as in "Root→Group→Button".
        /// </summary>
        public static string GetItemPath(this ItemNavigationWrapper item) {
            string result = item.Name;
            ItemNavigationWrapper temp = item.OwnerCollection.FirstOrDefault(x => x.ID == item.ParentID);
            while(temp != null) {
                result = temp.Name + "→" + result;
                temp = temp.OwnerCollection.FirstOrDefault(x => x.ID == temp.ParentID);
            }
            return result;
        }
        /// <summary>
        /// Returns null when there is no OwnerCollection. Direct children with an Item are taken
        /// first. The contents of group children are appended after them by recursion, and the
        /// group wrappers themselves are never returned. With recursive false, only direct
        /// non-group children are returned.
        /// </summary>
        public static List<ItemNavigationWrapper> GetAllElements(this ItemNavigationWrapper wrapper, bool recursive = true) {
            if(wrapper.OwnerCollection == null) return null;
            var result = new List<ItemNavigationWrapper>(wrapper.OwnerCollection.Where(x => x.ParentID == wrapper.ID));
            var result2 = new List<ItemNavigationWrapper>(result.Where(x => x.Item != null));
            if(recursive) {
                var result3 = new List<ItemNavigationWrapper>(result.Where(x => x.Item == null));
                foreach(var wrap in result3) {
                    result2.AddRange(GetAllElements(wrap, recursive));
                }
            }
            return result2;
        }
        public static List<ItemNavigationWrapper> GetElements(this ItemNavigationWrapper wrapper, bool recursive = true) {
            return new List<ItemNavigationWrapper>(wrapper.GetAllElements(recursive).Where(x => x.Item is SkinElement));
        }
        public static List<ItemNavigationWrapper> GetHiddenElements(this ItemNavigationWrapper wrapper, bool recursive = true) {
            return new List<ItemNavigationWrapper>(wrapper.GetAllElements(recursive).Where(x => x.Item is SkinEditor.Common.HiddenSkinElement));
        }
        /// <summary>
        /// Keeps a hidden element when its source has no owner skin or already belongs to the
        /// template skin. Otherwise it is kept only if the template skin of the same product, taken
        /// from SkinManager.Default, has an element with that name.
        /// </summary>
        public static List<ItemNavigationWrapper> GetHiddenElements(this ItemNavigationWrapper wrapper, string templateSkinName, bool recursive = true) {
            return new List<ItemNavigationWrapper>(wrapper.GetHiddenElements(recursive).Where(hiddenItem => {
                var hiddenSkinElement = hiddenItem.Item as SkinEditor.Common.HiddenSkinElement;
                if(hiddenSkinElement.SourceElement.Owner != null) {
                    if(hiddenSkinElement.SourceElement.Owner.Name != templateSkinName) {
                        var sourceSkin = SkinManager.Default.GetSkin(hiddenSkinElement.SourceElement.Owner.ProductId, templateSkinName);
                        return sourceSkin != null && sourceSkin[hiddenSkinElement.SourceElement.ElementName] != null;
                    }
                }

                return true;

            }));
        }
    }
}
