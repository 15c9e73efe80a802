// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.Base), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base {
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public enum FilterCriteriaDisplayStyle { Default, Text, Visual }

	public partial class ColumnViewOptionsView {
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public FilterCriteriaDisplayStyle FilterCriteriaDisplayStyle { get; set; }
		public bool ShowViewCaption { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
	}
	public partial class ColumnViewOptionsBehavior {
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AutoExpandAllGroups { get; set; }
		public EditorShowMode EditorShowMode { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool KeepFocusedRowOnUpdate { get; set; } = true;
	}
	public partial class ColumnViewOptionsSelection {
		public bool MultiSelect { get; set; }
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
		public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
	}
	public partial class ColumnViewOptionsFilter {
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowFilterIncrementalSearch { get; set; } = true;
		public DevExpress.XtraEditors.FilterControlAllowAggregateEditing FilterEditorAggregateEditing { get; set; }
	}
	public partial class ColumnViewOptionsFind {
		public bool HighlightFindResults { get; set; } = true;
		public string FindFilterColumns { get; set; } = "*";
	}
	public partial class ColumnViewOptionsMenu {
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
	}

	public partial class ColumnViewAppearances {
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject GroupPanel { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		public AppearanceObject ItemNormal { get; } = new AppearanceObject();
		public AppearanceObject ItemHovered { get; } = new AppearanceObject();
		public AppearanceObject ItemPressed { get; } = new AppearanceObject();
		public AppearanceObject GroupNormal { get; } = new AppearanceObject();
		public AppearanceObject GroupHovered { get; } = new AppearanceObject();
		public AppearanceObject GroupPressed { get; } = new AppearanceObject();
	}

	/// <summary>A way of showing the data of a grid control.</summary>
	public partial class BaseView : Component, ISupportInitialize {
		BaseViewInfo viewInfo;
		GridControl gridControl;
		public BaseView() { }
		public virtual void BeginInit() { BeginUpdate(); }
		public virtual void EndInit() { EndUpdate(); }
		public GridControl GridControl {
			get { return gridControl; }
			set {
				if(gridControl == value) return;
				gridControl = value;
				OnGridControlChanged();
			}
		}
		protected virtual void OnGridControlChanged() { DataChanged(); }
		protected virtual string ViewName { get { return "BaseView"; } }
		public string Name { get; set; } = string.Empty;
		public virtual object DataSource { get { return GridControl != null ? GridControl.DataSource : null; } }
		public ColumnViewAppearances Appearance { get; } = new ColumnViewAppearances();
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public BaseViewInfo GetViewInfo() { return viewInfo ?? (viewInfo = CreateViewInfo()); }
		protected virtual BaseViewInfo CreateViewInfo() { return new BaseViewInfo(this); }
		int updateCount;
		public virtual void BeginUpdate() { updateCount++; }
		public virtual void EndUpdate() { if(--updateCount <= 0) { updateCount = 0; LayoutChanged(); } }
		public virtual void LayoutChanged() {
			if(updateCount > 0) return;
			if(GridControl != null && GridControl.MainViewCore == this) GridControl.RefreshView();
		}
		/// <summary>The data source changed: rows are read again.</summary>
		protected internal virtual void DataChanged() { LayoutChanged(); }
		public void Invalidate() { GridControl?.Invalidate(); }
		public event EventHandler DataSourceChanged;
		protected internal void RaiseDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;
		protected internal virtual void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
		protected internal virtual void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
		protected internal virtual void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
		protected internal virtual void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
		protected internal virtual void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
		protected internal virtual void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
		protected internal virtual void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
		protected internal virtual void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
		protected internal virtual void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>
	/// A view of columns over the rows of the data source. Rows are read from the data source (an IList,
	/// an IListSource or a single object), sorted by the sort info (custom sort raised through
	/// <see cref="CustomColumnSort"/>), and addressed by row handle: the position in that order.
	/// Unbound columns get their values from <see cref="CustomUnboundColumnData"/>.
	/// </summary>
	public partial class ColumnView : BaseView {
		readonly List<int> order = new List<int>();
		readonly List<int> selected = new List<int>();
		IList list;
		bool dataReady;
		int focusedRowHandle = GridControl.InvalidRowHandle;
		object focusedRow; // the focused row's object as last seen: a list changed in place no longer holds it at its old place
		string activeFilterString = string.Empty;
		public ColumnView() {
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection(this);
		}
		public GridColumnCollection Columns { get; }
		public GridColumnSortInfoCollection SortInfo { get; }
		public ColumnViewOptionsView OptionsView { get { return OptionsViewCore; } }
		protected virtual ColumnViewOptionsView OptionsViewCore { get; } = new ColumnViewOptionsView();
		/// <summary>
		/// Always null in this stub, even while the cell text box is open. DevExpress returns the
		/// in-place editor that is currently active.
		/// </summary>
		public DevExpress.XtraEditors.BaseEdit ActiveEditor { get { return null; } }
		/// <summary>How many of the first sort entries group the rows.</summary>
		public int GroupCount {
			get { return GetGroupColumns().Count; }
			set { SortInfo.GroupCount = value; DataChanged(); }
		}
		bool? groupsCollapsed;
		readonly HashSet<string> toggledGroups = new HashSet<string>();
		/// <summary>Group rows start collapsed unless AutoExpandAllGroups is set; ExpandAllGroups/CollapseAllGroups reset every group.</summary>
		internal bool IsGroupCollapsed(string path) {
			bool collapsedByDefault = groupsCollapsed ?? !OptionsBehavior.AutoExpandAllGroups;
			return collapsedByDefault ^ toggledGroups.Contains(path);
		}
		internal void ToggleGroup(string path) {
			if(!toggledGroups.Remove(path)) toggledGroups.Add(path);
			LayoutChanged();
		}
		protected void SetAllGroupsCollapsed(bool collapsed) {
			groupsCollapsed = collapsed;
			toggledGroups.Clear();
			LayoutChanged();
		}
		/// <summary>The columns that group the rows: those with a group index, then the first GroupCount sort entries.</summary>
		public List<GridColumn> GetGroupColumns() {
			var grouped = new List<GridColumn>();
			foreach(var c in Columns) if(c.GroupIndex >= 0) grouped.Add(c);
			grouped.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
			for(int i = 0; i < SortInfo.GroupCount && i < SortInfo.Count; i++) {
				var c = SortInfo[i].Column;
				if(c != null && !grouped.Contains(c)) grouped.Add(c);
			}
			return grouped;
		}
		public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
		public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
		public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
		public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
		public GridColumn FocusedColumn { get; set; }

		#region data
		IList GetList() {
			var ds = DataSource;
			if(ds is IListSource ls) ds = ls.GetList();
			if(ds is IList l) return l;
			if(ds is IEnumerable e && !(ds is string)) { var copy = new ArrayList(); foreach(var o in e) copy.Add(o); return copy; }
			return ds == null ? null : new object[] { ds };
		}
		protected internal override void DataChanged() {
			int oldFocused = focusedRowHandle;
			object oldRow = focusedRow ?? (dataReady && list != null && oldFocused >= 0 && oldFocused < order.Count && order[oldFocused] < list.Count ? list[order[oldFocused]] : null);
			dataReady = false;
			if(Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumnsCore(false);
			EnsureData();
			if(oldRow != null && OptionsBehavior.KeepFocusedRowOnUpdate) {
				int i = list != null ? list.IndexOf(oldRow) : -1;
				int h = i >= 0 ? order.IndexOf(i) : -1;
				if(h >= 0) focusedRowHandle = h;
			}
			// Handles name other rows now: a single selection is the focused row again before the rows are shown.
			if(!OptionsSelection.MultiSelect) { selected.Clear(); if(IsValidRowHandle(focusedRowHandle)) selected.Add(focusedRowHandle); }
			base.DataChanged();
			focusedRow = GetRow(focusedRowHandle);
			if(oldFocused != focusedRowHandle) RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(oldFocused, focusedRowHandle));
			else if(oldRow != null && GetRow(focusedRowHandle) != oldRow) FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(focusedRowHandle, GetRow(focusedRowHandle)));
		}
		void EnsureData() {
			if(dataReady) return;
			dataReady = true;
			list = GetList();
			order.Clear();
			if(list == null) { focusedRowHandle = GridControl.InvalidRowHandle; selected.Clear(); return; }
			var criteria = ActiveFilterEnabled ? CriteriaOperator.Parse(activeFilterString) : null;
			string find = findFilterText.Trim();
			for(int i = 0; i < list.Count; i++) {
				int index = i;
				if(criteria != null && !criteria.Fit(field => GetListSourceFieldValue(index, field))) continue;
				if(find.Length > 0 && !MatchesFind(index, find)) continue;
				order.Add(i);
			}
			var sorts = GetSorting();
			if(sorts.Count > 0) {
				var keyed = new List<int>(order);
				try { MergeSort(keyed, (a, b) => CompareRows(a, b, sorts)); } catch(InvalidOperationException) { }
				order.Clear();
				order.AddRange(keyed);
			}
			if(focusedRowHandle >= order.Count) focusedRowHandle = order.Count > 0 ? order.Count - 1 : GridControl.InvalidRowHandle;
			if(focusedRowHandle < 0 && order.Count > 0) focusedRowHandle = 0;
			selected.RemoveAll(h => h >= order.Count);
		}
		static void MergeSort(List<int> items, Comparison<int> cmp) {
			if(items.Count < 2) return;
			var left = items.GetRange(0, items.Count / 2);
			var right = items.GetRange(items.Count / 2, items.Count - items.Count / 2);
			MergeSort(left, cmp); MergeSort(right, cmp);
			int i = 0, j = 0, k = 0;
			while(i < left.Count && j < right.Count) items[k++] = cmp(left[i], right[j]) <= 0 ? left[i++] : right[j++];
			while(i < left.Count) items[k++] = left[i++];
			while(j < right.Count) items[k++] = right[j++];
		}
		List<GridColumnSortInfo> GetSorting() {
			var result = new List<GridColumnSortInfo>();
			var grouped = GetGroupColumns();
			foreach(var c in grouped) {
				var s = SortInfo.FirstOrDefaultFor(c);
				result.Add(new GridColumnSortInfo(c, s != null && s.SortOrder != ColumnSortOrder.None ? s.SortOrder : (c.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : c.SortOrder)));
			}
			foreach(var s in SortInfo) if(s.Column != null && !grouped.Contains(s.Column) && s.SortOrder != ColumnSortOrder.None) result.Add(s);
			foreach(var c in Columns) if(c.SortOrder != ColumnSortOrder.None && !result.Exists(s => s.Column == c)) result.Add(new GridColumnSortInfo(c, c.SortOrder));
			return result;
		}
		int CompareRows(int a, int b, List<GridColumnSortInfo> sorts) {
			foreach(var s in sorts) {
				object v1 = GetListSourceRowCellValue(a, s.Column), v2 = GetListSourceRowCellValue(b, s.Column);
				int r;
				if(s.Column.SortMode == ColumnSortMode.Custom) {
					var e = new CustomColumnSortEventArgs(s.Column, v1, v2, a, b, list[a], list[b], s.SortOrder);
					RaiseCustomColumnSort(e);
					r = e.Handled ? e.Result : CompareValues(v1, v2);
				} else if(s.Column.SortMode == ColumnSortMode.DisplayText) {
					r = string.Compare(GetColumnDisplayText(s.Column, v1, a), GetColumnDisplayText(s.Column, v2, b), StringComparison.CurrentCulture);
				} else r = CompareValues(v1, v2);
				if(s.SortOrder == ColumnSortOrder.Descending) r = -r;
				if(r != 0) return r;
			}
			return a.CompareTo(b);
		}
		static int CompareValues(object v1, object v2) {
			if(v1 == null || v1 is DBNull) return v2 == null || v2 is DBNull ? 0 : -1;
			if(v2 == null || v2 is DBNull) return 1;
			if(v1 is IComparable c && v1.GetType() == v2.GetType()) return c.CompareTo(v2);
			return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
		}
		internal Type GetColumnType(GridColumn column) {
			if(column.IsUnbound) {
				switch(column.UnboundType) {
					case UnboundColumnType.Integer: return typeof(int);
					case UnboundColumnType.Decimal: return typeof(decimal);
					case UnboundColumnType.DateTime: return typeof(DateTime);
					case UnboundColumnType.String: return typeof(string);
					case UnboundColumnType.Boolean: return typeof(bool);
				}
				return typeof(object);
			}
			var pd = GetDescriptor(column.FieldName);
			return pd != null ? pd.PropertyType : typeof(object);
		}
		PropertyDescriptorCollection GetItemProperties() {
			var l = list ?? GetList();
			if(l is ITypedList tl) return tl.GetItemProperties(null);
			if(l != null && l.Count > 0 && l[0] != null) return TypeDescriptor.GetProperties(l[0]);
			var t = GetItemType(l);
			return t != null ? TypeDescriptor.GetProperties(t) : PropertyDescriptorCollection.Empty;
		}
		static Type GetItemType(IList l) {
			if(l == null) return null;
			foreach(var i in l.GetType().GetInterfaces())
				if(i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
			return null;
		}
		PropertyDescriptor GetDescriptor(string fieldName) {
			if(string.IsNullOrEmpty(fieldName)) return null;
			return GetItemProperties().Find(fieldName, false);
		}
		object GetListSourceRowCellValue(int listIndex, GridColumn column) {
			EnsureData();
			if(list == null || listIndex < 0 || listIndex >= list.Count || column == null) return null;
			object row = list[listIndex];
			if(column.IsUnbound) {
				var e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
				RaiseCustomUnboundColumnData(e);
				return e.Value;
			}
			return GetFieldValue(row, column.FieldName);
		}
		static object GetFieldValue(object row, string fieldName) {
			if(row == null || string.IsNullOrEmpty(fieldName)) return null;
			object current = row;
			foreach(var part in fieldName.Split('.')) {
				if(current == null) return null;
				var pd = TypeDescriptor.GetProperties(current).Find(part, false);
				if(pd == null) return null;
				current = pd.GetValue(current);
			}
			return current;
		}
		void PopulateColumnsCore(bool force) {
			if(!force && Columns.Count > 0) return;
			var props = GetItemProperties();
			if(props.Count == 0) return;
			Columns.Clear();
			int index = 0;
			foreach(PropertyDescriptor pd in props) {
				if(!pd.IsBrowsable) continue;
				var c = new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name };
				Columns.Add(c);
				c.VisibleIndex = index++;
			}
		}
		public int RowCount { get { EnsureData(); return order.Count; } }
		public bool IsValidRowHandle(int rowHandle) { EnsureData(); return rowHandle >= 0 && rowHandle < order.Count; }
		public virtual bool IsGroupRow(int rowHandle) { return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle && rowHandle != GridControl.NewItemRowHandle && rowHandle != GridControl.AutoFilterRowHandle; }
		public int GetRowHandle(int dataSourceIndex) { EnsureData(); return order.IndexOf(dataSourceIndex); }
		/// <summary>
		/// In this stub a visible index and a row handle are the same number, and group rows are
		/// not counted. In DevExpress, group rows take visible indexes and map to negative handles.
		/// </summary>
		public int GetVisibleRowHandle(int rowVisibleIndex) { return IsValidRowHandle(rowVisibleIndex) ? rowVisibleIndex : GridControl.InvalidRowHandle; }
		public virtual object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? list[order[rowHandle]] : null; }
		public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
		public object GetRowCellValue(int rowHandle, GridColumn column) { return IsValidRowHandle(rowHandle) ? GetListSourceRowCellValue(order[rowHandle], column) : null; }
		public string GetRowCellDisplayText(int rowHandle, GridColumn column) {
			if(!IsValidRowHandle(rowHandle)) return string.Empty;
			return GetColumnDisplayText(column, GetRowCellValue(rowHandle, column), order[rowHandle]);
		}
		internal string GetColumnDisplayText(GridColumn column, object value, int listIndex) {
			string text;
			if(value == null || value is DBNull) text = string.Empty;
			else if(!string.IsNullOrEmpty(column.DisplayFormat.FormatString) && value is IFormattable f) {
				string fmt = column.DisplayFormat.FormatString;
				text = fmt.Contains("{") ? string.Format(fmt, value) : f.ToString(fmt, null);
			} else if(value is bool b) text = b ? "\u2611" : "\u2610";
			else text = value.ToString();
			var e = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex);
			RaiseCustomColumnDisplayText(e);
			return e.DisplayText;
		}
		public void SetRowCellValue(int rowHandle, GridColumn column, object value) {
			if(!IsValidRowHandle(rowHandle) || column == null) return;
			int listIndex = order[rowHandle];
			object row = list[listIndex];
			RaiseCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, value));
			if(column.IsUnbound) {
				RaiseCustomUnboundColumnData(new CustomColumnDataEventArgs(column, listIndex, row, value, false));
			} else {
				var pd = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
				if(pd == null || pd.IsReadOnly) return;
				if(value != null && !pd.PropertyType.IsInstanceOfType(value)) {
					var conv = pd.Converter;
					if(conv != null && conv.CanConvertFrom(value.GetType())) value = conv.ConvertFrom(value);
				}
				pd.SetValue(row, value);
			}
			RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
			RefreshRow(rowHandle);
		}
		/// <summary>
		/// The handle is ignored here and the whole list is rebuilt. DevExpress updates only the
		/// given row.
		/// </summary>
		public void RefreshRow(int rowHandle) { LayoutChanged(); }
		public int FindRow(object row) {
			EnsureData();
			if(list == null) return GridControl.InvalidRowHandle;
			int i = list.IndexOf(row);
			return i < 0 ? GridControl.InvalidRowHandle : order.IndexOf(i);
		}
		#endregion

		#region focus and selection
		public int FocusedRowHandle {
			get { EnsureData(); return focusedRowHandle; }
			set {
				EnsureData();
				int old = focusedRowHandle;
				if(old == value) return;
				focusedRowHandle = value;
				if(!OptionsSelection.MultiSelect) { selected.Clear(); if(IsValidRowHandle(value)) selected.Add(value); }
				RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(old, value));
				GridControl?.SyncFocus();
			}
		}
		public ColumnViewOptionsSelection OptionsSelection { get { return OptionsSelectionCore; } }
		protected virtual ColumnViewOptionsSelection OptionsSelectionCore { get; } = new ColumnViewOptionsSelection();
		public int[] GetSelectedRows() {
			EnsureData();
			if(selected.Count == 0 && !OptionsSelection.MultiSelect && IsValidRowHandle(focusedRowHandle)) return new[] { focusedRowHandle };
			var r = selected.ToArray();
			Array.Sort(r);
			return r;
		}
		public void SelectRow(int rowHandle) {
			if(!IsValidRowHandle(rowHandle) || selected.Contains(rowHandle)) return;
			if(!OptionsSelection.MultiSelect) selected.Clear();
			selected.Add(rowHandle);
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
			GridControl?.SyncFocus();
		}
		internal void SetSelectionFromControl(IList<int> handles, int focused) {
			bool changed = selected.Count != handles.Count || !selected.TrueForAll(handles.Contains);
			selected.Clear();
			selected.AddRange(handles);
			if(focused != focusedRowHandle && IsValidRowHandle(focused)) {
				int old = focusedRowHandle;
				focusedRowHandle = focused;
				RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(old, focused));
			}
			if(changed) RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
		}
		#endregion

		#region filter
		public string ActiveFilterString {
			get { return activeFilterString; }
			set {
				value = value ?? string.Empty;
				if(activeFilterString == value) return;
				activeFilterString = value;
				DataChanged();
				RaiseColumnFilterChanged();
			}
		}
		public CriteriaOperator ActiveFilterCriteria {
			get { return CriteriaOperator.Parse(activeFilterString); }
			set { ActiveFilterString = CriteriaOperator.ToString(value); }
		}
		public bool ActiveFilterEnabled { get; set; } = true;
		string findFilterText = string.Empty;
		/// <summary>Rows whose shown text (in the find columns) contains every word of this text stay visible.</summary>
		public string FindFilterText {
			get { return findFilterText; }
			set {
				value = value ?? string.Empty;
				if(findFilterText == value) return;
				findFilterText = value;
				DataChanged();
			}
		}
		public void ApplyFindFilter(string text) { FindFilterText = text; }
		object GetListSourceFieldValue(int listIndex, string fieldName) {
			var column = Columns.ColumnByFieldName(fieldName);
			if(column != null) return GetListSourceRowCellValue(listIndex, column);
			return GetFieldValue(list[listIndex], fieldName);
		}
		bool MatchesFind(int listIndex, string find) {
			var columns = new List<GridColumn>();
			string filterColumns = OptionsFind.FindFilterColumns;
			foreach(var c in Columns) {
				if(string.IsNullOrEmpty(filterColumns) || filterColumns == "*") { if(c.Visible) columns.Add(c); }
				else if(Array.IndexOf(filterColumns.Split(';'), c.FieldName) >= 0) columns.Add(c);
			}
			foreach(var word in find.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
				bool found = false;
				foreach(var c in columns) {
					string text = GetColumnDisplayText(c, GetListSourceRowCellValue(listIndex, c), listIndex);
					if(text != null && text.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0) { found = true; break; }
				}
				if(!found) return false;
			}
			return true;
		}
		public event EventHandler ColumnFilterChanged;
		protected virtual void RaiseColumnFilterChanged() { ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
		/// <summary>
		/// This stub has no filter editor, so the event is never raised. DevExpress raises it when
		/// the view creates its filter editor.
		/// </summary>
		public event FilterControlEventHandler FilterEditorCreated;
		#endregion

		#region editing
		/// <summary>Opens a text box over the focused cell (the focused column, else the first editable one).</summary>
		public void ShowEditor() { GridControl?.ShowCellEditor(FocusedRowHandle, FocusedColumn); }
		public void CloseEditor() { GridControl?.CloseCellEditorCore(true); }
		/// <summary>
		/// Always returns true in this stub, which has no validation step. DevExpress returns false
		/// when the edited value could not be posted.
		/// </summary>
		public bool PostEditor() { GridControl?.CloseCellEditorCore(true); return true; }
		#endregion

		#region events
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CellValueChangedEventHandler CellValueChanging;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
		protected virtual void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e) {
			focusedRow = GetRow(e.FocusedRowHandle);
			FocusedRowChanged?.Invoke(this, e);
			FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(e.FocusedRowHandle, GetRow(e.FocusedRowHandle)));
		}
		protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e) { SelectionChanged?.Invoke(this, e); }
		protected virtual void RaiseCustomUnboundColumnData(CustomColumnDataEventArgs e) { CustomUnboundColumnData?.Invoke(this, e); }
		protected virtual void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e) { CustomColumnDisplayText?.Invoke(this, e); }
		protected virtual void RaiseCustomColumnSort(CustomColumnSortEventArgs e) { CustomColumnSort?.Invoke(this, e); }
		protected virtual void RaiseCellValueChanged(CellValueChangedEventArgs e) { CellValueChanged?.Invoke(this, e); }
		protected virtual void RaiseCellValueChanging(CellValueChangedEventArgs e) { CellValueChanging?.Invoke(this, e); }
		protected internal virtual void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { CustomDrawCell?.Invoke(this, e); }
		#endregion
	}

	#region event args
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public partial class FocusedRowChangedEventArgs : EventArgs {
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);
	public partial class FocusedRowObjectChangedEventArgs : EventArgs {
		public FocusedRowObjectChangedEventArgs(int focusedRowHandle, object row) { FocusedRowHandle = focusedRowHandle; Row = row; }
		public int FocusedRowHandle { get; }
		public object Row { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public partial class CellValueChangedEventArgs : EventArgs {
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
	public partial class CustomColumnDataEventArgs : EventArgs {
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGet) {
			Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGet;
		}
		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Row { get; }
		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData { get { return !IsGetData; } }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
	public partial class CustomColumnDisplayTextEventArgs : EventArgs {
		public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex) {
			Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
		}
		public GridColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
		public int ListSourceRowIndex { get; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
	public partial class CustomColumnSortEventArgs : EventArgs {
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, object rowObject1, object rowObject2, ColumnSortOrder sortOrder) {
			Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2;
			RowObject1 = rowObject1; RowObject2 = rowObject2; SortOrder = sortOrder;
		}
		public GridColumn Column { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public int ListSourceRowIndex1 { get; }
		public int ListSourceRowIndex2 { get; }
		public object RowObject1 { get; }
		public object RowObject2 { get; }
		public ColumnSortOrder SortOrder { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);
	public partial class FilterControlEventArgs : EventArgs {
		public DevExpress.XtraEditors.IFilterControl FilterEditor { get; set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
	public partial class RowCellCustomDrawEventArgs : EventArgs {
		public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText) {
			Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText;
		}
		public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
		public Rectangle Bounds { get; }
		public AppearanceObject Appearance { get; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public object Cell { get; set; }
		public bool Handled { get; set; }
	}
	#endregion
}
