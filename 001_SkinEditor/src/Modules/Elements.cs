/*
 * Supplies a list of elements, each with an ID, a parent ID, a name and an attached object, in a
 * form that data-bound controls can display and edit. Elements raises ListChanged itself, once for
 * each single insert or removal and as one Reset for bulk filtering. It declines sorting,
 * searching and parameterless AddNew. Element implements IEditableObject so that a cancelled,
 * uncommitted row leaves the list.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace SkinEditor.Modules {
    /// <summary>
    /// Orders any two objects by their ToString text through the default comparer, so "10" sorts
    /// before "9"; a null argument throws.
    /// </summary>
    public class ElementComparer : IComparer {
        #region IComparer Members
        public int Compare(object a, object b) {
            return Comparer.Default.Compare(a.ToString(), b.ToString());
        }
        #endregion
    }
    public class Element : IEditableObject {
        Elements records;
        string id;
        string parentID;
        string name;
        object obj;
        /// <summary>
        /// False until EndEdit is called; while it is false, CancelEdit takes the element out of
        /// its list.
        /// </summary>
        bool committed;
        public Element(Elements records, string id, string parentID, string name, object obj) {
            this.records = records;
            this.id = id;
            this.parentID = parentID;
            this.name = name;
            this.obj = obj;
            this.committed = false;
        }

        public string ID {
            get { return id; }
        }
        public string ParentID {
            get { return parentID; }
        }
        public string Name {
            get { return name; }
        }

        public object ElementObject {
            get { return obj; }
        }

        /// <summary>
        /// Raises ItemChanged at this element's current index, which is -1 if the element is no
        /// longer in the list.
        /// </summary>
        void OnListChanged() {
            int i = records.IndexOf(this);
            records.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, i));
        }

        #region IEditableObject Members

        public void BeginEdit() {
        }

        public void CancelEdit() {
            if (!committed)
                ((IList)records).Remove(this);
        }

        public void EndEdit() {
            committed = true;
        }

        #endregion
    }
    public class Elements : CollectionBase, IBindingList {
        /// <summary>
        /// Both adding paths call EndEdit right away, so a later CancelEdit on these elements
        /// removes nothing.
        /// </summary>
        public void Add(Element record) {
            this.List.Add(record);
            record.EndEdit();
        }
        public Element this[int idx] {
            get { return (Element)this.List[idx]; }
        }
        public int IndexOf(Element record) {
            return this.List.IndexOf(record);
        }

        #region IBindingList Members
        /// <summary>
        /// Parameterless AddNew yields null, in line with AllowNew being false; new elements go
        /// through the overload that takes all values.
        /// </summary>
        public object AddNew() {
            return null;
        }

        public object AddNew(string id, string parentID, string name, object obj) {
            Element element = new Element(this, id, parentID, name, obj);
            this.List.Add(element);
            element.EndEdit();
            return element;
        }

        public bool AllowEdit {
            get { return true; }
        }

        public bool AllowNew {
            get { return false; }
        }

        public bool AllowRemove {
            get { return true; }
        }

        ListChangedEventHandler listChangedHandler;
        public event ListChangedEventHandler ListChanged {
            add { listChangedHandler += value; }
            remove { listChangedHandler -= value; }
        }

        /// <summary>
        /// Keeps only the elements whose ParentID equals parentID and removes the rest. With
        /// parents A, B, A and parentID A, only index 1 is removed. Walking backwards keeps indexes
        /// valid, and removing through InnerList skips the per-item ItemDeleted events, so one
        /// Reset is raised instead.
        /// </summary>
        protected internal void ClearElements(string parentID) {
            for (int i = this.Count - 1; i >= 0; i--) {
                Element element = this[i];
                if (element.ParentID != parentID)
                    this.InnerList.RemoveAt(i);
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        internal void OnListChanged(ListChangedEventArgs args) {
            if (listChangedHandler != null)
                listChangedHandler(this, args);
        }

        /// <summary>
        /// CollectionBase calls these after List changes, so Add, AddNew and IList.Remove each
        /// raise one event carrying the item's index.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value) {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void OnInsertComplete(int index, object value) {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        #endregion

        #region IBindingList Members

        /// <summary>
        /// Indexing, sorting and searching are not offered: these members throw, in line with the
        /// Supports flags below.
        /// </summary>
        public void AddIndex(PropertyDescriptor pd) {
            throw new NotSupportedException();
        }

        public void ApplySort(PropertyDescriptor pd, ListSortDirection dir) { 
            throw new NotSupportedException();
        }

        public int Find(PropertyDescriptor property, object key) {
            throw new NotSupportedException();
        }

        public bool IsSorted {
            get { return false; }
        }

        public void RemoveIndex(PropertyDescriptor pd) {
            throw new NotSupportedException();
        }

        public void RemoveSort() {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection {
            get { throw new NotSupportedException(); }
        }

        public PropertyDescriptor SortProperty {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsChangeNotification {
            get { return true; }
        }

        public bool SupportsSearching {
            get { return false; }
        }

        public bool SupportsSorting {
            get { return false; }
        }

        #endregion
    }    
}
