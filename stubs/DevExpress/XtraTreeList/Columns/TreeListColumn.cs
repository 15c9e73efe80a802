// Stand-in for the DevExpress control library (DevExpress.XtraTreeList.Columns), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns {
	public partial class TreeListColumn : Component {
		int visibleIndex = -1;
		public TreeListColumn() { }
		public string Name { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public string FieldName { get; set; } = string.Empty;
		/// <summary>
		/// Width is only stored, because the stub's tree has no column layout, unlike DevExpress,
		/// which sizes the column by it.
		/// </summary>
		public int Width { get; set; } = 75;
		public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Visible = value >= 0; } }
		public bool Visible { get; set; }
		public int AbsoluteIndex { get; internal set; }
	}

	public partial class TreeListColumnCollection : IEnumerable<TreeListColumn>, IEnumerable {
		readonly List<TreeListColumn> list = new List<TreeListColumn>();
		public TreeListColumnCollection(TreeList treeList) { TreeList = treeList; }
		public TreeList TreeList { get; }
		public int Count { get { return list.Count; } }
		public TreeListColumn this[int index] { get { return list[index]; } }
		public void Add(TreeListColumn column) { column.AbsoluteIndex = list.Count; list.Add(column); }
		public void AddRange(TreeListColumn[] columns) { foreach(var c in columns) Add(c); }
		public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
