/*
 * Holds the editor's message strings and a flat, bindable list of tree elements. Each Element
 * keeps an ID, a ParentID, a display name and a payload object, and points back to the Elements
 * list that owns it. That list is a CollectionBase exposed through IBindingList, so bound controls
 * get ItemAdded and ItemDeleted notices from its insert and remove hooks, and one Reset after
 * ClearElements. Editing follows IEditableObject: a record stays uncommitted until EndEdit, and
 * CancelEdit before that removes it from its list. Sorting, indexing and searching are not
 * offered.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace SkinEditor.Modules {

  public class Messages {
    public const string saveProjectMessage = "Skin project was modified.\r\nDo you want to save changes?";
    public const string saveProjectCaption = "Save Skin Project";
    public const string errorCaption = "Error";
    /// <summary>
    /// Format pattern whose {0} placeholder is filled by string.Format before the text is shown.
    /// </summary>
    public const string importError = "Can't import skin({0}).";
    /// <summary>
    /// Begins with a space so it reads as a suffix after the text it is appended to.
    /// </summary>
    public const string importNoSkin = " isn't skin assembly!";
    public const string propertyExist = "This property name already exists.";
    public const string propertyEmpty = "The name should consist of one or more characters.";
    public const string projectExist = "This project already exists.";
    public const string projectEmpty = "The project name should consist of one or more characters.";
    public const string skinExist = "This skin name already exists.";
    public const string skinEmpty = "The skin name should consist of one or more characters.";
  }
  //-------------------------------------------------------------
  public class ElementComparer : IComparer {
    public int Compare(object a, object b) {
      // Compares the string forms with Comparer.Default, which uses the current culture, so the
      // order is textual: "10" sorts before "9" because '1' comes before '9'.
      return Comparer.Default.Compare(a.ToString(), b.ToString());
    }
  }
  public class Element : IEditableObject {
    Elements records = null;
    string id = null;
    string parentID = null;
    string name = null;
    object obj = null;
    /// <summary>
    /// False until EndEdit is called; while it is false, CancelEdit removes the record from its
    /// list.
    /// </summary>
    bool committed;
    public Element(Elements records, string id, string parentID, string name, object obj) {
      this.records = records;
      this.id = id;
      this.parentID = parentID;
      this.name = name;
      this.obj = obj;
      committed = false;
    }
    public string ID { get { return id; } }
    public string ParentID { get { return parentID; } }
    public string Name { get { return name; } }
    public object ElementObject { get { return obj; } }
    void OnListChanged() {
      int i = records.IndexOf(this);
      records.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, i));
    }
    public void BeginEdit() {
    }
    public void CancelEdit() {
      // Cancelling a record that was never committed undoes its addition. The removal goes through
      // the list's IList path, so OnRemoveComplete raises ItemDeleted; once the record is
      // committed, CancelEdit does nothing.
      if (!committed) {
        ((IList)records).Remove(this);
      }
    }
    public void EndEdit() {
      committed = true;
    }
  }
  public class Elements : CollectionBase, IBindingList {
    ListChangedEventHandler listChangedHandler;
    public void Add(Element record) {
      base.List.Add(record);
    }
    public Element this[int idx] {
      get { return (Element)base.List[idx]; }
    }
    public int IndexOf(Element record) {
      return base.List.IndexOf(record);
    }
    public object AddNew() {
      return null;
    }
    /// <summary>
    /// Creates the record with this list as its owner and adds it through List, so OnInsertComplete
    /// raises ItemAdded with its index; the new record starts uncommitted.
    /// </summary>
    public object AddNew(string id, string parentID, string name, object obj) {
      Element record = new Element(this, id, parentID, name, obj);
      base.List.Add(record);
      return record;
    }
    public bool AllowEdit { get { return true; } }
    public bool AllowNew { get { return true; } }
    public bool AllowRemove { get { return true; } }
    public event ListChangedEventHandler ListChanged {
      add { listChangedHandler += value; }
      remove { listChangedHandler -= value; }
    }
    /// <summary>
    /// Keeps only the elements whose ParentID equals parentID. It walks backwards so removals do
    /// not shift indexes still to be visited. It removes through InnerList, which skips the
    /// OnRemove hooks, so listeners get one Reset instead of an ItemDeleted per element.
    /// </summary>
    protected internal void ClearElements(string parentID) {
      for(int i = base.Count - 1; i >= 0; i--) {
        Element element = this[i];
        if(element.ParentID != parentID) {
          this.InnerList.RemoveAt(i);
        }
      }
      OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }
    /// <summary>
    /// Raises ListChanged only when at least one handler is attached.
    /// </summary>
    internal void OnListChanged(ListChangedEventArgs args) {
      if (listChangedHandler != null) listChangedHandler(this, args);
    }
    protected override void OnRemoveComplete(int index, object value) {
      OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
    }
    protected override void OnInsertComplete(int index, object value) {
      OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
    }
    /// <summary>
    /// The index, sort and search members throw NotSupportedException; SupportsSorting and
    /// SupportsSearching return false, which tells binding clients not to call them.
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
    public bool IsSorted { get { return false; } }
    public void RemoveIndex(PropertyDescriptor pd) {
      throw new NotSupportedException();
    }
    public void RemoveSort() {
      throw new NotSupportedException();
    }
    public ListSortDirection SortDirection { get { throw new NotSupportedException(); } }
    public PropertyDescriptor SortProperty { get { throw new NotSupportedException(); } }
    public bool SupportsChangeNotification { get { return true; } }
    public bool SupportsSearching { get { return false; } }
    public bool SupportsSorting { get { return false; } }
  }

}
