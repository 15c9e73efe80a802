/*
 * Holds the focused navigation item, the list of selected items, and whether a message should be
 * raised for this selection. That flag is false when the right mouse button was down.
 */
using SkinEditor.Model;
using System.Collections.Generic;
using System.Linq;

namespace SkinEditor.ViewModel {
    public class Selection {
        ItemNavigationWrapper focusedItem;
        List<ItemNavigationWrapper> selectedItems;
        /// <summary>
        /// Chains to the parameterless constructor so the list exists before the items are copied
        /// in.
        /// </summary>
        public Selection(ItemNavigationWrapper focusedItem, IEnumerable<ItemNavigationWrapper> selectedItems, bool isRightMouseButtonDown) : this() {
            this.focusedItem = focusedItem;
            this.SelectedItems.AddRange(selectedItems.ToArray());
            this.ShouldRaiseMessage = !isRightMouseButtonDown;
        }
        public Selection() {
            this.selectedItems = new List<ItemNavigationWrapper>();
        }
        public ItemNavigationWrapper FocusedItem {
            get { return focusedItem; }
            // Setting the focused item replaces the whole selection with that single item.
            set {
                SelectedItems.Clear();
                selectedItems.Add(value);
                focusedItem = value;
            }
        }
        public List<ItemNavigationWrapper> SelectedItems {
            get { return selectedItems; }
        }
        public bool ShouldRaiseMessage { get; protected set; }
    }
}
