// Stand-in for the DevExpress control library (DevExpress.XtraTreeList), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList {
	public partial class TreeListOptionsBehavior {
		/// <summary>
		/// These behavior, selection and view options are only stored. The stub shows a TreeView
		/// with no column headers, grid lines, indicator or cell editor, unlike DevExpress, where
		/// they change the look and editing.
		/// </summary>
		public bool Editable { get; set; } = true;
	}
	public partial class TreeListOptionsSelection {
		public bool EnableAppearanceFocusedCell { get; set; } = true;
	}
	public partial class TreeListOptionsView {
		public bool ShowColumns { get; set; } = true;
		public bool ShowFocusedFrame { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public partial class NodeEventArgs : EventArgs {
		public NodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}
	public partial class FocusedNodeChangedEventArgs : NodeEventArgs {
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
		public TreeListNode OldNode { get; }
	}

	/// <summary>
	/// A tree of records shown in a TreeView. Bound to a list, it links each record to the one whose
	/// <see cref="KeyFieldName"/> equals its <see cref="ParentFieldName"/>; records whose parent is
	/// <see cref="RootValue"/> (or not found) are at the top.
	/// </summary>
	public partial class TreeList : BaseControl {
		readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
		readonly Dictionary<TreeNode, TreeListNode> nodeMap = new Dictionary<TreeNode, TreeListNode>();
		object dataSource;
		TreeListNode focusedNode;
		int lockReload;
		bool syncing;
		public TreeList() {
			Nodes = new TreeListNodes(this, null);
			Columns = new TreeListColumnCollection(this);
			Controls.Add(treeView);
			treeView.AfterSelect += (s, e) => {
				if(syncing) return;
				TreeListNode node;
				if(e.Node != null && nodeMap.TryGetValue(e.Node, out node)) FocusedNode = node;
			};
			treeView.AfterExpand += (s, e) => { if(!syncing && nodeMap.TryGetValue(e.Node, out var n)) n.SetExpanded(true); };
			treeView.AfterCollapse += (s, e) => { if(!syncing && nodeMap.TryGetValue(e.Node, out var n)) n.SetExpanded(false); };
			treeView.MouseDown += (s, e) => OnMouseDown(e);
			treeView.MouseUp += (s, e) => OnMouseUp(e);
			treeView.DoubleClick += (s, e) => OnDoubleClick(e);
			treeView.KeyDown += (s, e) => OnKeyDown(e);
		}
		public TreeListNodes Nodes { get; }
		public TreeListColumnCollection Columns { get; }
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public string KeyFieldName { get; set; } = "ID";
		public string ParentFieldName { get; set; } = "ParentID";
		public object RootValue { get; set; } = 0;
		public object DataSource {
			get { return dataSource; }
			set { dataSource = value; if(value is IBindingList bl) bl.ListChanged += (s, e) => RefreshDataSource(); RefreshDataSource(); }
		}
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public TreeListNode FocusedNode {
			get { return focusedNode; }
			set {
				if(focusedNode == value) return;
				var old = focusedNode;
				focusedNode = value;
				syncing = true;
				try { treeView.SelectedNode = value != null ? value.TreeNode : null; } finally { syncing = false; }
				FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
			}
		}
		public void BeginUpdate() { treeView.BeginUpdate(); }
		public void EndUpdate() { treeView.EndUpdate(); }
		public void LockReloadNodes() { lockReload++; }
		public void UnlockReloadNodes() { if(--lockReload <= 0) { lockReload = 0; RefreshDataSource(); } }
		public void ExpandAll() { treeView.ExpandAll(); }
		IList GetList() {
			var ds = dataSource;
			if(ds is IListSource ls) ds = ls.GetList();
			return ds as IList;
		}
		public object GetDataRecordByNode(TreeListNode node) {
			var list = GetList();
			if(node == null || list == null || node.Id < 0 || node.Id >= list.Count) return null;
			return list[node.Id];
		}
		static object GetField(object record, string field) {
			if(record == null || string.IsNullOrEmpty(field)) return null;
			var pd = TypeDescriptor.GetProperties(record).Find(field, true);
			return pd != null ? pd.GetValue(record) : null;
		}
		public object GetNodeValue(TreeListNode node, TreeListColumn column) { return GetField(GetDataRecordByNode(node), column != null ? column.FieldName : null); }
		public TreeListNode FindNodeByKeyID(object keyID) {
			TreeListNode found = null;
			Nodes.Walk(n => { if(found == null && Equals(GetField(GetDataRecordByNode(n), KeyFieldName), keyID)) found = n; });
			return found;
		}
		/// <summary>Builds the nodes anew from the data source.</summary>
		public void RefreshDataSource() {
			if(lockReload > 0) return;
			var list = GetList();
			var focusedKey = focusedNode != null ? GetField(GetDataRecordByNode(focusedNode), KeyFieldName) : null;
			syncing = true;
			try {
				treeView.BeginUpdate();
				treeView.Nodes.Clear();
				nodeMap.Clear();
				Nodes.ClearCore();
				focusedNode = null;
				if(list == null) return;
				if(Columns.Count == 0 && list.Count > 0 && list[0] != null) {
					int index = 0;
					foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(list[0])) {
						if(!pd.IsBrowsable || pd.Name == KeyFieldName || pd.Name == ParentFieldName) continue;
						Columns.Add(new TreeListColumn { Name = "col" + pd.Name, FieldName = pd.Name, Caption = pd.DisplayName, VisibleIndex = index++ });
					}
				}
				var byKey = new Dictionary<object, TreeListNode>();
				var all = new List<TreeListNode>();
				for(int i = 0; i < list.Count; i++) {
					var node = new TreeListNode(this, i);
					all.Add(node);
					var key = GetField(list[i], KeyFieldName);
					if(key != null && !byKey.ContainsKey(key)) byKey.Add(key, node);
				}
				for(int i = 0; i < all.Count; i++) {
					var parentKey = GetField(list[i], ParentFieldName);
					TreeListNode parent;
					if(parentKey != null && !Equals(parentKey, RootValue) && byKey.TryGetValue(parentKey, out parent) && parent != all[i]) parent.Nodes.AddCore(all[i]);
					else Nodes.AddCore(all[i]);
				}
				Nodes.Walk(n => {
					// Each node shows only the value of the visible column with the lowest
					// VisibleIndex, or the record itself when no column is visible, unlike
					// DevExpress, which shows a cell for every visible column.
					var tn = new TreeNode(Convert.ToString(GetDisplayValue(n))) { Tag = n };
					n.TreeNode = tn;
					nodeMap[tn] = n;
					if(n.ParentNode == null) treeView.Nodes.Add(tn); else n.ParentNode.TreeNode.Nodes.Add(tn);
				});
			} finally {
				treeView.EndUpdate();
				syncing = false;
			}
			if(focusedKey != null) FocusedNode = FindNodeByKeyID(focusedKey);
			else if(Nodes.Count > 0) FocusedNode = Nodes[0];
		}
		object GetDisplayValue(TreeListNode node) {
			TreeListColumn column = null;
			foreach(var c in Columns) if(c.Visible && (column == null || c.VisibleIndex < column.VisibleIndex)) column = c;
			return column != null ? GetNodeValue(node, column) : GetDataRecordByNode(node);
		}
		internal void SyncExpanded(TreeListNode node) {
			if(node.TreeNode == null) return;
			syncing = true;
			try { if(node.Expanded) node.TreeNode.Expand(); else node.TreeNode.Collapse(); } finally { syncing = false; }
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if(treeView.Nodes.Count == 0 && dataSource != null) RefreshDataSource(); }
	}
}
