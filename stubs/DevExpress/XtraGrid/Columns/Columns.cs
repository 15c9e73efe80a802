// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Columns), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns {
	public partial class OptionsColumn {
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
	}


	public partial class FormatInfo {
		public string FormatString { get; set; } = string.Empty;
	}

	/// <summary>A column of a grid view: the field it shows, its caption, its place and its sort and group order.</summary>
	public partial class GridColumn : Component {
		string caption;
		int visibleIndex = -1;
		bool visible;
		public GridColumn() { }
		public ColumnView View { get; internal set; }
		public string Name { get; set; } = string.Empty;
		public string FieldName { get; set; } = string.Empty;
		public string Caption { get { return caption ?? FieldName; } set { caption = value; } }
		public bool Visible {
			get { return visible; }
			set {
				if(visible == value) return;
				visible = value;
				if(value && visibleIndex < 0) visibleIndex = View != null ? View.Columns.NextVisibleIndex() : 0;
				if(!value) visibleIndex = -1;
				View?.LayoutChanged();
			}
		}
		public int VisibleIndex {
			get { return visibleIndex; }
			set { visibleIndex = value; visible = value >= 0; View?.LayoutChanged(); }
		}
		public int Width { get; set; } = 75;
		public int MinWidth { get; set; } = 20;
		public int MaxWidth { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public string UnboundExpression { get; set; } = string.Empty;
		public bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }
		/// <summary>
		/// Setting SortOrder or GroupIndex here only stores the value and leaves the view's
		/// SortInfo unchanged, whereas the real column sorts or groups its view.
		/// </summary>
		public ColumnSortOrder SortOrder { get; set; }
		public ColumnSortMode SortMode { get; set; }
		public int GroupIndex { get; set; } = -1;
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public override string ToString() { return Caption; }
	}


	public partial class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable {
		readonly List<GridColumn> list = new List<GridColumn>();
		public GridColumnCollection(ColumnView view) { View = view; }
		public ColumnView View { get; }
		public int Count { get { return list.Count; } }
		public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
		public GridColumn ColumnByFieldName(string fieldName) { return list.Find(c => c.FieldName == fieldName); }
		internal int NextVisibleIndex() { int max = -1; foreach(var c in list) if(c.VisibleIndex > max) max = c.VisibleIndex; return max + 1; }
		public void Add(GridColumn column) {
			if(column == null || list.Contains(column)) return;
			column.View = View;
			list.Add(column);
			View?.LayoutChanged();
		}
		public void AddRange(GridColumn[] columns) { foreach(var c in columns) Add(c); }
		public void Clear() { list.Clear(); View?.LayoutChanged(); }
		public IEnumerator<GridColumn> GetEnumerator() { return new List<GridColumn>(list).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public partial class GridColumnSortInfo {
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
		public GridColumn Column { get; set; }
		public ColumnSortOrder SortOrder { get; set; }
	}

	/// <summary>The sort order of a view; the first <see cref="GroupCount"/> entries are its grouping.</summary>
	public partial class GridColumnSortInfoCollection : Collection<GridColumnSortInfo> {
		public GridColumnSortInfoCollection(ColumnView view) { View = view; }
		public ColumnView View { get; }
		public int GroupCount { get; set; }
		public void AddRange(GridColumnSortInfo[] sortInfos) { foreach(var s in sortInfos) Add(s); }
		public GridColumnSortInfo FirstOrDefaultFor(GridColumn column) { foreach(var s in this) if(s.Column == column) return s; return null; }
		protected override void InsertItem(int index, GridColumnSortInfo item) {
			base.InsertItem(index, item);
			if(item != null && item.Column != null) item.Column.SortOrder = item.SortOrder;
			View?.LayoutChanged();
		}
		protected override void ClearItems() { base.ClearItems(); View?.LayoutChanged(); }
	}
}
