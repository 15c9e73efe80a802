// Stand-in for the DevExpress control library (DevExpress.XtraTreeList.Nodes), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes {
	public partial class TreeListNode {
		bool expanded;
		internal TreeListNode(TreeList treeList, int id) { TreeList = treeList; Id = id; Nodes = new TreeListNodes(treeList, this); }
		public TreeList TreeList { get; }
		public int Id { get; }
		public TreeListNodes Nodes { get; }
		public TreeListNode ParentNode { get; internal set; }
		public object Tag { get; set; }
		internal System.Windows.Forms.TreeNode TreeNode { get; set; }
		public bool Expanded { get { return expanded; } set { expanded = value; TreeList.SyncExpanded(this); } }
		internal void SetExpanded(bool value) { expanded = value; }
		public object GetValue(TreeListColumn column) { return TreeList.GetNodeValue(this, column); }
		/// <summary>
		/// GetDisplayText here is the plain ToString of the value with no column format or editor
		/// applied, unlike DevExpress, which returns the text as the cell shows it.
		/// </summary>
		public string GetDisplayText(TreeListColumn column) { return Convert.ToString(GetValue(column)); }
	}

	public partial class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable {
		readonly List<TreeListNode> list = new List<TreeListNode>();
		internal TreeListNodes(TreeList treeList, TreeListNode parent) { TreeList = treeList; ParentNode = parent; }
		public TreeList TreeList { get; }
		public TreeListNode ParentNode { get; }
		public int Count { get { return list.Count; } }
		public TreeListNode this[int index] { get { return list[index]; } }
		public int IndexOf(TreeListNode node) { return list.IndexOf(node); }
		internal void AddCore(TreeListNode node) { node.ParentNode = ParentNode; list.Add(node); }
		internal void ClearCore() { list.Clear(); }
		internal void Walk(Action<TreeListNode> action) { foreach(var n in list) { action(n); n.Nodes.Walk(action); } }
		public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
