// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid {
	public enum RowChangeTypeEnum { Add, Delete, Expanded, Caption, Value, Visible, Height, Index, Options, PropertiesAdded, PropertiesDeleted, FieldName }
	public enum HitInfoTypeEnum { None, Row, HeaderCell, ValueCell, Category, Expanding, Border, Empty, GripPlace, RowEdge, HeaderSeparator, CustomizationForm }
	public enum RowDragEffect { None, InsertBefore, InsertAfter, MoveChild, MoveToEnd }
	public enum TreeButtonStyle { Default, TreeView, ExplorerBar }
	public enum MultiSelectMode { RowSelect, CellSelect }
	public enum FindPanelVisibility { Default, Always, Never }
	public enum FindPanelLocation { Default, Top, Bottom }
	public enum CategoryLevelIndentStyle { Default, TreeView, Category }
	public enum PropertyGridView { Classic, Office }

	/// <summary>Where a point of a vertical grid falls.</summary>
	public partial class VGridHitInfo {
		public BaseRow Row { get; set; }
		public HitInfoTypeEnum HitInfoType { get; set; } = HitInfoTypeEnum.None;
		public Point PtMouse { get; set; }
		public int RecordIndex { get; set; } = -1;
	}

	public partial class VGridAppearanceCollection {
		public AppearanceObject BandBorder { get; } = new AppearanceObject();
		public AppearanceObject Category { get; } = new AppearanceObject();
		public AppearanceObject CategoryExpandButton { get; } = new AppearanceObject();
		public AppearanceObject DisabledRow { get; } = new AppearanceObject();
		public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject ExpandButton { get; } = new AppearanceObject();
		public AppearanceObject FixedLine { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
		public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
		public AppearanceObject PressedRow { get; } = new AppearanceObject();
		public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
		public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
		public AppearanceObject RecordValue { get; } = new AppearanceObject();
		public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject SelectedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRecord { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject SelectedCategory { get; } = new AppearanceObject();
		public AppearanceObject VertLine { get; } = new AppearanceObject();
	}

	public partial class VGridOptionsView {
		public int MinRowAutoHeight { get; set; } = 16;
		public CategoryLevelIndentStyle CategoryLevelIndentStyle { get; set; }
		public bool ShowFocusedFrame { get; set; } = true;
		public bool ShowButtons { get; set; } = true;
	}

	public partial class VGridOptionsBehavior {
		public PropertySort PropertySort { get; set; } = PropertySort.CategorizedAlphabetical;
		public bool Editable { get; set; } = true;
		public bool DragRowHeaders { get; set; }
		/// <summary>
		/// None of these three resize options is read. This stub offers no mouse resizing of the
		/// header panel, row headers or row values, while the library lets users drag them when the
		/// options are on.
		/// </summary>
		public bool ResizeHeaderPanel { get; set; } = true;
		public bool ResizeRowHeaders { get; set; } = true;
		public bool ResizeRowValues { get; set; } = true;
	}

	public partial class VGridOptionsMenu {
		public bool EnableContextMenu { get; set; } = true;
	}

	public partial class VGridOptionsFind {
		public string FindFilterColumns { get; set; } = "*";
		public FindPanelVisibility Visibility { get; set; }
		public FindPanelLocation Location { get; set; }
	}

	public partial class VGridOptionsLayoutColumns {
		public bool AddNewColumns { get; set; }
		public bool RemoveOldColumns { get; set; }
	}

	public partial class VGridOptionsLayout {
		public VGridOptionsLayoutColumns Columns { get; } = new VGridOptionsLayoutColumns();
	}

	public partial class VGridOptionsSelectionAndFocus {
		public bool MultiSelect { get; set; }
		/// <summary>
		/// MultiSelectMode is not read here, so selection always goes by row through
		/// RowSelectedManager. The library selects cells when it is CellSelect.
		/// </summary>
		public MultiSelectMode MultiSelectMode { get; set; }
	}

	/// <summary>
	/// A vertical grid: a tree of rows, each row a caption and a value. It lays its visible rows out
	/// top to bottom, draws caption and value as plain text, keeps focus and selection, expands and
	/// collapses rows and edits a value in a text box or drop-down list.
	/// </summary>
	public partial class VGridControlBase : BaseControl {
		readonly VGridRows rows;
		readonly List<BaseRow> selectedRows = new List<BaseRow>();
		readonly System.Windows.Forms.VScrollBar vScroll = new System.Windows.Forms.VScrollBar();
		Control activeEditControl;
		BaseRow activeEditRow;
		BaseRow focusedRow;
		BaseViewInfo viewInfo;
		SelectedManager selectedManager;
		VGridRowsIterator rowsIterator;
		Control findPanel;
		bool hasEditingValue;
		object editingValue;
		int topVisibleIndex;
		string findText = string.Empty;

		public VGridControlBase() {
			rows = new VGridRows(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			vScroll.Dock = DockStyle.Right;
			vScroll.Visible = false;
			vScroll.ValueChanged += (s, e) => { topVisibleIndex = vScroll.Value; LayoutChangedCore(); };
			Controls.Add(vScroll);
			BackColor = SystemColors.Window;
		}

		#region options
		public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
		public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
		public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
		public VGridOptionsMenu OptionsMenu { get; } = new VGridOptionsMenu();
		public VGridOptionsFind OptionsFind { get; } = new VGridOptionsFind();
		public VGridOptionsLayout OptionsLayout { get; } = new VGridOptionsLayout();
		public VGridOptionsSelectionAndFocus OptionsSelectionAndFocus { get; } = new VGridOptionsSelectionAndFocus();
		/// <summary>
		/// This stub never reads DefaultEditors. The library uses the editors listed here for
		/// values of the matching type.
		/// </summary>
		public DefaultEditors DefaultEditors { get; } = new DefaultEditors();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public IDXMenuManager MenuManager { get; set; }
		/// <summary>
		/// TreeButtonStyle is not read here, so expand buttons are always drawn as a plain box with
		/// a minus, plus a vertical stroke when collapsed. In the library this option changes their
		/// look.
		/// </summary>
		public TreeButtonStyle TreeButtonStyle { get; set; }
		public bool AutoGenerateRows { get; set; } = true;
		/// <summary>
		/// RecordWidth is not read by this stub, unlike the library, which sizes record value cells
		/// by it.
		/// </summary>
		public int RecordWidth { get; set; } = 100;
		public int RowHeaderWidth { get; set; } = 100;
		#endregion

		#region rows
		public VGridRows Rows { get { return rows; } }
		public VGridRowsIterator RowsIterator { get { return rowsIterator ?? (rowsIterator = new VGridRowsIterator(this)); } }
		/// <summary>The rows a user can see now: visible rows whose parents are all expanded, in display order.</summary>
		public List<BaseRow> VisibleRows {
			get {
				var list = new List<BaseRow>();
				CollectVisible(rows, list);
				if(VisibleRowsComparer != null && list.Count > 1) {
					var sorted = new List<BaseRow>();
					SortVisible(rows, sorted);
					return sorted;
				}
				return list;
			}
		}
		void CollectVisible(VGridRows rs, List<BaseRow> list) {
			foreach(BaseRow r in rs) {
				if(!r.Visible || !MatchesFind(r)) continue;
				list.Add(r);
				if(r.Expanded && r.HasChildren) CollectVisible(r.ChildRows, list);
			}
		}
		void SortVisible(VGridRows rs, List<BaseRow> list) {
			var level = new List<BaseRow>();
			foreach(BaseRow r in rs) if(r.Visible && MatchesFind(r)) level.Add(r);
			var cmp = VisibleRowsComparer;
			try { level.Sort((a, b) => cmp.Compare(a, b)); } catch(InvalidOperationException) { }
			foreach(var r in level) {
				list.Add(r);
				if(r.Expanded && r.HasChildren) SortVisible(r.ChildRows, list);
			}
		}
		protected virtual IComparer VisibleRowsComparer { get { return null; } }

		public BaseRow GetRowByFieldName(string fieldName) { return GetRowByFieldName(fieldName, true); }
		public BaseRow GetRowByFieldName(string fieldName, bool recursive) {
			return FindRow(rows, r => !(r is CategoryRow) && r.Properties.FieldName == fieldName, recursive);
		}
		public BaseRow GetRowByName(string name) { return FindRow(rows, r => r.Name == name, true); }
		static BaseRow FindRow(VGridRows rs, Predicate<BaseRow> match, bool recursive) {
			foreach(BaseRow r in rs) {
				if(match(r)) return r;
				if(recursive && r.HasChildren) {
					var found = FindRow(r.ChildRows, match, true);
					if(found != null) return found;
				}
			}
			return null;
		}
		public void ExpandAllRows() { SetExpanded(rows, true); LayoutChangedCore(); }
		public void CollapseAllRows() { SetExpanded(rows, false); LayoutChangedCore(); }
		void SetExpanded(VGridRows rs, bool value) {
			foreach(BaseRow r in rs) {
				if(r.HasChildren) { r.Expanded = value; SetExpanded(r.ChildRows, value); }
			}
		}
		public void MoveRow(BaseRow source, BaseRow dest, RowDragEffect effect) {
			if(source == null || dest == null || source == dest || dest.HasAsParent(source)) return;
			switch(effect) {
				case RowDragEffect.MoveChild:
					dest.ChildRows.Add(source);
					break;
				case RowDragEffect.InsertBefore:
				case RowDragEffect.InsertAfter: {
					var target = dest.ParentRow != null ? dest.ParentRow.ChildRows : rows;
					if(source.ParentRow == dest.ParentRow && target.Contains(source)) target.Remove(source);
					int i = target.IndexOf(dest);
					target.Insert(effect == RowDragEffect.InsertAfter ? i + 1 : i, source);
					break;
				}
				case RowDragEffect.MoveToEnd:
					rows.Add(source);
					break;
			}
			LayoutChangedCore();
		}
		internal void RaiseRowChanged(BaseRow row, RowChangeTypeEnum changeType) {
			OnRowChanged(row, row != null ? row.OwnerRows : rows, row != null ? row.Properties : null, changeType);
		}
		protected virtual void OnRowChanged(BaseRow row, VGridRows rows, RowProperties rowProperties, RowChangeTypeEnum changeType) {
			if(changeType == RowChangeTypeEnum.Delete && row != null) {
				if(focusedRow != null && (focusedRow == row || focusedRow.HasAsParent(row))) focusedRow = null;
				selectedRows.RemoveAll(r => r == row || r.HasAsParent(row));
			}
			LayoutChangedCore();
		}
		#endregion

		#region data
		object dataSource;
		public virtual object DataSource {
			get { return dataSource; }
			set {
				if(dataSource == value) return;
				dataSource = value;
				OnDataSourceChanged();
			}
		}
		public event EventHandler DataSourceChanged;
		protected virtual void OnDataSourceChanged() {
			if(AutoGenerateRows) RetrieveFields(true);
			DataSourceChanged?.Invoke(this, EventArgs.Empty);
			LayoutChangedCore();
		}
		/// <summary>The object rows read their values from for a record.</summary>
		protected internal virtual object GetRecordObject(int recordIndex) {
			var list = GetList();
			if(list == null || list.Count == 0) return null;
			if(recordIndex < 0) recordIndex = FocusedRecord;
			return recordIndex >= 0 && recordIndex < list.Count ? list[recordIndex] : null;
		}
		IList GetList() {
			var ds = dataSource;
			if(ds is IListSource ls) ds = ls.GetList();
			if(ds is IList l) return l;
			return ds == null ? null : new object[] { ds };
		}
		public int FocusedRecord { get; set; }
		protected virtual PropertyDescriptorCollection GetSourceProperties(object obj) {
			if(obj == null) return PropertyDescriptorCollection.Empty;
			var list = GetList();
			if(list is ITypedList tl) return tl.GetItemProperties(null);
			return TypeDescriptor.GetProperties(obj, new Attribute[] { BrowsableAttribute.Yes });
		}
		/// <summary>Builds the rows anew from the properties of the source object, grouped in category rows.</summary>
		public virtual void RetrieveFields(bool forceRetrieve) {
			CloseEditor();
			selectedRows.Clear();
			focusedRow = null;
			rows.Clear();
			object obj = GetRecordObject(-1);
			if(obj == null) { LayoutChangedCore(); return; }
			var props = GetSourceProperties(obj);
			var categories = new Dictionary<string, CategoryRow>();
			var list = new List<PropertyDescriptor>();
			foreach(PropertyDescriptor pd in props) if(pd.IsBrowsable) list.Add(pd);
			var sort = OptionsBehavior.PropertySort;
			// In this stub, Alphabetical sorting still leaves rows grouped under category rows,
			// because grouping depends only on UseCategories. The library's Alphabetical mode
			// shows a flat list without categories.
			if(UseCategories && (sort == PropertySort.Alphabetical || sort == PropertySort.CategorizedAlphabetical))
				list.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCulture));
			bool categorized = UseCategories;
			foreach(var pd in list) {
				BaseRow row = CreateRowFor(pd, pd.Name, 0);
				if(row == null) continue;
				if(categorized) {
					string cat = string.IsNullOrEmpty(pd.Category) ? "Misc" : pd.Category;
					CategoryRow catRow;
					if(!categories.TryGetValue(cat, out catRow)) {
						catRow = new CategoryRow(cat) { Name = "category" + cat };
						categories.Add(cat, catRow);
						rows.Add(catRow);
					}
					catRow.ChildRows.Add(row);
				} else rows.Add(row);
			}
			LayoutChangedCore();
		}
		protected virtual bool UseCategories { get { return false; } }
		BaseRow CreateRowFor(PropertyDescriptor pd, string fieldName, int depth) {
			BaseRow row = CreateEditorRow(pd) ?? CreateEditorRow();
			row.Properties.FieldName = fieldName;
			row.Properties.Caption = pd.DisplayName;
			row.Properties.Descriptor = pd;
			row.Name = "row" + fieldName.Replace(".", "_");
			var args = new CustomRowCreatedEventArgs(row, pd);
			RaiseCustomRowCreated(args);
			if(args.Row != row && args.Row != null) {
				var replaced = args.Row;
				if(string.IsNullOrEmpty(replaced.Properties.FieldName)) replaced.Properties.FieldName = fieldName;
				replaced.Properties.Caption = pd.DisplayName;
				replaced.Properties.Descriptor = pd;
				row = replaced;
			}
			if(depth < 3) {
				TypeConverter conv = null;
				try { conv = pd.Converter; } catch { }
				if(conv != null && conv.GetPropertiesSupported() && !pd.PropertyType.IsPrimitive && pd.PropertyType != typeof(string)) {
					object value = null;
					try { value = GetCellValue(fieldName); } catch { }
					if(value != null) {
						PropertyDescriptorCollection children = null;
						try { children = conv.GetProperties(value); } catch { }
						if(children != null) {
							foreach(PropertyDescriptor child in children) {
								if(!child.IsBrowsable) continue;
								var childRow = CreateRowFor(child, fieldName + "." + child.Name, depth + 1);
								if(childRow != null) row.ChildRows.Add(childRow);
							}
							if(row.HasChildren) row.Expanded = false;
						}
					}
				}
			}
			return row;
		}
		protected virtual BaseRow CreateEditorRow() { return new EditorRow(); }
		/// <summary>A row made for values of the property's type (null: the usual editor row).</summary>
		protected virtual BaseRow CreateEditorRow(PropertyDescriptor pd) { return null; }
		public event CustomRowCreatedEventHandler CustomRowCreated;
		protected virtual void RaiseCustomRowCreated(CustomRowCreatedEventArgs e) { CustomRowCreated?.Invoke(this, e); }

		object GetCellValue(string fieldName) { return ResolvePath(GetRecordObject(-1), fieldName, out _); }
		static object ResolvePath(object obj, string path, out PropertyDescriptor last) {
			last = null;
			if(obj == null || string.IsNullOrEmpty(path)) return null;
			string[] parts = path.Split('.');
			object current = obj;
			for(int i = 0; i < parts.Length; i++) {
				if(current == null) return null;
				var pd = FindProperty(current, parts[i]);
				if(pd == null) return null;
				last = pd;
				current = pd.GetValue(current);
			}
			return current;
		}
		static PropertyDescriptor FindProperty(object owner, string name) {
			var props = TypeDescriptor.GetProperties(owner);
			var pd = props[name];
			if(pd == null) {
				var conv = TypeDescriptor.GetConverter(owner);
				if(conv != null && conv.GetPropertiesSupported()) {
					try { pd = conv.GetProperties(owner)?[name]; } catch { }
				}
			}
			return pd;
		}
		public object GetCellValue(BaseRow row, int recordIndex) {
			if(row == null || row is CategoryRow) return null;
			return ResolvePath(GetRecordObject(recordIndex), row.Properties.FieldName, out _);
		}
		public string GetCellDisplayText(BaseRow row, int recordIndex) {
			object value = GetCellValue(row, recordIndex);
			if(value == null) return string.Empty;
			try {
				var pd = GetPropertyDescriptor(row);
				var conv = pd != null ? pd.Converter : TypeDescriptor.GetConverter(value);
				if(conv != null && conv.CanConvertTo(typeof(string))) return conv.ConvertToString(value);
			} catch { }
			return value.ToString();
		}
		public void SetCellValue(BaseRow row, int recordIndex, object value) {
			if(row == null || row is CategoryRow) return;
			var source = GetRecordObject(recordIndex);
			if(source == null) return;
			if(!SetPath(source, row.Properties.FieldName.Split('.'), 0, value)) return;
			RaiseCellValueChanged(new CellValueChangedEventArgs(row, recordIndex < 0 ? FocusedRecord : recordIndex, 0, value));
			Invalidate();
		}
		static bool SetPath(object owner, string[] parts, int index, object value) {
			var pd = FindProperty(owner, parts[index]);
			if(pd == null) return false;
			if(index == parts.Length - 1) {
				if(pd.IsReadOnly) return false;
				pd.SetValue(owner, ConvertValue(pd, owner, value));
				return true;
			}
			object child = pd.GetValue(owner);
			if(child == null) return false;
			if(!SetPath(child, parts, index + 1, value)) return false;
			if(child.GetType().IsValueType && !pd.IsReadOnly) pd.SetValue(owner, child);
			return true;
		}
		static object ConvertValue(PropertyDescriptor pd, object owner, object value) {
			if(value == null || pd.PropertyType.IsInstanceOfType(value)) return value;
			var conv = pd.Converter;
			if(value is string s && conv != null && conv.CanConvertFrom(typeof(string))) return conv.ConvertFrom(new RowDescriptorContext(pd, owner), System.Globalization.CultureInfo.CurrentCulture, s);
			if(conv != null && conv.CanConvertFrom(value.GetType())) return conv.ConvertFrom(value);
			return Convert.ChangeType(value, pd.PropertyType);
		}
		public PropertyDescriptor GetPropertyDescriptor(BaseRow row) {
			if(row == null) return null;
			if(row.Properties.Descriptor != null) return row.Properties.Descriptor;
			ResolvePath(GetRecordObject(-1), row.Properties.FieldName, out PropertyDescriptor pd);
			return pd;
		}
		protected bool CanResetDefaultValue(RowProperties properties) {
			if(properties == null || properties.Row == null) return false;
			var pd = GetPropertyDescriptor(properties.Row);
			var owner = GetOwnerObject(properties.Row);
			if(pd == null || owner == null || pd.IsReadOnly) return false;
			try { return pd.CanResetValue(owner); } catch { return false; }
		}
		protected void ResetDefaultValue(BaseRow row) {
			if(row == null || !CanResetDefaultValue(row.Properties)) return;
			var pd = GetPropertyDescriptor(row);
			var owner = GetOwnerObject(row);
			pd.ResetValue(owner);
			RaiseCellValueChanged(new CellValueChangedEventArgs(row, FocusedRecord, 0, pd.GetValue(owner)));
			Invalidate();
		}
		object GetOwnerObject(BaseRow row) {
			string field = row.Properties.FieldName;
			int i = field.LastIndexOf('.');
			object source = GetRecordObject(-1);
			return i < 0 ? source : ResolvePath(source, field.Substring(0, i), out _);
		}
		public virtual void UpdateRows() { LayoutChangedCore(); }
		public void RestoreDefaultStyles() { Invalidate(); }
		#endregion

		#region focus and selection
		public BaseRow FocusedRow {
			get { return focusedRow; }
			set {
				if(focusedRow == value) return;
				CloseEditor();
				var old = focusedRow;
				focusedRow = value;
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(value, old));
				Invalidate();
			}
		}
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public void SelectRow(BaseRow row) { if(row != null && !selectedRows.Contains(row)) { selectedRows.Add(row); Invalidate(); } }
		public void ClearSelection() { selectedRows.Clear(); Invalidate(); }
		public BaseRow[] GetSelectedRows() {
			var list = new List<BaseRow>(selectedRows);
			if(list.Count == 0 && focusedRow != null && !OptionsSelectionAndFocus.MultiSelect) list.Add(focusedRow);
			return list.ToArray();
		}
		internal bool IsRowSelected(BaseRow row) { return selectedRows.Contains(row); }
		internal void AddSelectedRow(BaseRow row) { if(row != null && !selectedRows.Contains(row)) selectedRows.Add(row); }
		internal void RemoveSelectedRow(BaseRow row) { selectedRows.Remove(row); }
		internal void ClearSelectedRows() { selectedRows.Clear(); }
		public void MakeRowVisible(BaseRow row) {
			if(row == null) return;
			for(var p = row.ParentRow; p != null; p = p.ParentRow) p.Expanded = true;
			int i = VisibleRows.IndexOf(row);
			if(i >= 0 && (i < topVisibleIndex || i >= topVisibleIndex + Math.Max(1, ClientSize.Height / Math.Max(1, DefaultRowHeight)) - 1))
				topVisibleIndex = Math.Max(0, i);
			LayoutChangedCore();
		}
		protected virtual SelectedManager CreateSelectedManager() { return new SelectedManager(this); }
		public SelectedManager SelectedManager { get { return selectedManager ?? (selectedManager = CreateSelectedManager()); } }
		#endregion

		#region find
		public CriteriaOperator FindFilterCriteria { get; private set; }
		public string FindFilterText {
			get { return findText; }
			set {
				value = value ?? string.Empty;
				if(findText == value) return;
				findText = value;
				FindFilterCriteria = value.Length == 0 ? null : CriteriaOperator.Parse("Contains([Caption], ?)", value);
				FilterCriteriaChanged();
				LayoutChangedCore();
			}
		}
		protected virtual void FilterCriteriaChanged() { }
		bool MatchesFind(BaseRow row) {
			if(findText.Length == 0) return true;
			if(Contains(row)) return true;
			for(var p = row.ParentRow; p != null; p = p.ParentRow) if(p is EditorRow && Contains(p)) return true;
			return HasMatchingChild(row);
		}
		bool Contains(BaseRow row) { return row.Properties.Caption.IndexOf(findText, StringComparison.CurrentCultureIgnoreCase) >= 0; }
		bool HasMatchingChild(BaseRow row) {
			foreach(BaseRow c in row.ChildRows) if(Contains(c) || HasMatchingChild(c)) return true;
			return false;
		}
		protected virtual IFindPanel CreateFindPanelCore() { return new DevExpress.XtraVerticalGrid.Internal.FindControl(this); }
		void EnsureFindPanel() {
			if(findPanel != null || OptionsFind.Visibility != FindPanelVisibility.Always) return;
			findPanel = CreateFindPanelCore() as Control;
			if(findPanel == null) return;
			// The find panel is always docked at the top. OptionsFind.Location is not read here,
			// while the library can place the panel at the bottom.
			findPanel.Dock = DockStyle.Top;
			Controls.Add(findPanel);
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); EnsureFindPanel(); }
		#endregion

		#region view info, painting and hit testing
		protected virtual BaseViewInfo CreateViewInfo(bool isPrinting) { return new BaseViewInfo(this, isPrinting); }
		public BaseViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = CreateViewInfo(false)); } }
		protected virtual VGridPainter CreatePainterCore(PaintEventHelper eventHelper) { return new VGridPainter(eventHelper); }
		int DefaultRowHeight { get { return Math.Max(OptionsView.MinRowAutoHeight, Font.Height + 6); } }
		internal int GetRowHeight(BaseRow row) { return Math.Max(row.Height > 0 ? row.Height : 0, DefaultRowHeight); }
		internal Rectangle RowsBounds {
			get {
				var r = ClientRectangle;
				if(findPanel != null && findPanel.Visible) { r.Y += findPanel.Height; r.Height -= findPanel.Height; }
				if(vScroll.Visible) r.Width -= vScroll.Width;
				return r;
			}
		}
		internal void CalcViewInfo() {
			var vi = ViewInfo;
			var visible = VisibleRows;
			var bounds = RowsBounds;
			int total = 0;
			foreach(var r in visible) total += GetRowHeight(r);
			bool needScroll = total > bounds.Height && bounds.Height > 0;
			if(needScroll != vScroll.Visible) { vScroll.Visible = needScroll; bounds = RowsBounds; }
			if(!needScroll) topVisibleIndex = 0;
			else {
				vScroll.Maximum = Math.Max(0, visible.Count - 1);
				vScroll.LargeChange = Math.Max(1, bounds.Height / Math.Max(1, DefaultRowHeight));
				topVisibleIndex = Math.Max(0, Math.Min(topVisibleIndex, visible.Count - 1));
				if(vScroll.Value != topVisibleIndex) vScroll.Value = Math.Min(topVisibleIndex, vScroll.Maximum);
			}
			vi.RowsViewInfo.Clear();
			int y = bounds.Y;
			for(int i = topVisibleIndex; i < visible.Count && y < bounds.Bottom; i++) {
				var row = visible[i];
				var info = row.CreateViewInfo() ?? new BaseRowViewInfo(row);
				int h = GetRowHeight(row);
				info.Calc(new Rectangle(bounds.X, y, bounds.Width, h), row.Level * 14, RowHeaderWidth > 0 ? Math.Max(RowHeaderWidth, bounds.Width / 2) : bounds.Width / 2);
				vi.RowsViewInfo.Add(info);
				y += h;
			}
			vi.ViewRects.Client = bounds;
			vi.IsReady = true;
		}
		public void LayoutChangedCore() {
			if(viewInfo != null) viewInfo.IsReady = false;
			Invalidate();
		}
		public VGridHitInfo CalcHitInfo(Point pt) {
			if(!ViewInfo.IsReady) CalcViewInfo();
			var hit = new VGridHitInfo { PtMouse = pt };
			foreach(BaseRowViewInfo info in ViewInfo.RowsViewInfo) {
				if(!info.RowRect.Contains(pt)) continue;
				hit.Row = info.Row;
				if(info.Row.HasChildren && info.ExpandButtonRect.Contains(pt)) hit.HitInfoType = HitInfoTypeEnum.Expanding;
				else if(info.Row is CategoryRow) hit.HitInfoType = HitInfoTypeEnum.Category;
				else if(info.ValueRect.Contains(pt)) { hit.HitInfoType = HitInfoTypeEnum.ValueCell; hit.RecordIndex = FocusedRecord; }
				else hit.HitInfoType = HitInfoTypeEnum.HeaderCell;
				return hit;
			}
			hit.HitInfoType = RowsBounds.Contains(pt) ? HitInfoTypeEnum.Empty : HitInfoTypeEnum.None;
			return hit;
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if(!ViewInfo.IsReady) CalcViewInfo();
			var g = e.Graphics;
			var font = Font;
			using(var bold = new Font(font, FontStyle.Bold))
			using(var linePen = new Pen(SystemColors.ControlLight)) {
				foreach(BaseRowViewInfo info in ViewInfo.RowsViewInfo) {
					var row = info.Row;
					bool selected = IsRowSelected(row) || row == focusedRow;
					if(row is CategoryRow) {
						var app = selected ? Appearance.SelectedCategory : Appearance.Category;
						var back = !app.BackColor.IsEmpty ? app.BackColor : (selected ? SystemColors.Highlight : SystemColors.Control);
						var fore = !app.ForeColor.IsEmpty ? app.ForeColor : (selected ? SystemColors.HighlightText : SystemColors.ControlText);
						using(var b = new SolidBrush(back)) g.FillRectangle(b, info.RowRect);
						TextRenderer.DrawText(g, row.Properties.Caption, app.Options.UseFont ? app.Font : bold, info.HeaderRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
					} else {
						if(selected) using(var b = new SolidBrush(SystemColors.Highlight)) g.FillRectangle(b, info.HeaderRect);
						var fore = row.Enabled ? (selected ? SystemColors.HighlightText : ForeColor) : SystemColors.GrayText;
						TextRenderer.DrawText(g, row.Properties.Caption, font, info.HeaderRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
						object value = null;
						try { value = GetCellValue(row, FocusedRecord); } catch { }
						string text = null;
						try { text = GetCellDisplayText(row, FocusedRecord); } catch { text = string.Empty; }
						var args = new CustomDrawRowValueCellEventArgs(row, value, text, info.ValueRect, new GraphicsCache(e));
						RaiseCustomDrawRowValueCell(args);
						if(!args.Handled) {
							var valueRect = info.ValueRect;
							if(value is Color c) {
								var sw = new Rectangle(valueRect.X + 2, valueRect.Y + 3, 14, Math.Max(4, valueRect.Height - 6));
								using(var b = new SolidBrush(c)) g.FillRectangle(b, sw);
								g.DrawRectangle(Pens.Gray, sw);
								valueRect.X += 18; valueRect.Width -= 18;
							}
							bool ro = row.Properties.ReadOnly == true || row.Properties.IsSourceReadOnly;
							TextRenderer.DrawText(g, args.CellText ?? string.Empty, font, valueRect, ro ? SystemColors.GrayText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
						}
						g.DrawLine(linePen, info.ValueRect.X - 1, info.RowRect.Y, info.ValueRect.X - 1, info.RowRect.Bottom);
					}
					if(row.HasChildren && OptionsView.ShowButtons) {
						var br = info.ExpandButtonRect;
						g.DrawRectangle(SystemPens.ControlDarkDark, br.X, br.Y, br.Width - 1, br.Height - 1);
						g.DrawLine(SystemPens.ControlText, br.X + 2, br.Y + br.Height / 2, br.Right - 3, br.Y + br.Height / 2);
						if(!row.Expanded) g.DrawLine(SystemPens.ControlText, br.X + br.Width / 2, br.Y + 2, br.X + br.Width / 2, br.Bottom - 3);
					}
					g.DrawLine(linePen, info.RowRect.X, info.RowRect.Bottom - 1, info.RowRect.Right, info.RowRect.Bottom - 1);
				}
			}
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); CloseEditor(); LayoutChangedCore(); }
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			topVisibleIndex = Math.Max(0, topVisibleIndex - Math.Sign(e.Delta) * 3);
			CloseEditor();
			LayoutChangedCore();
		}
		#endregion

		#region mouse and keyboard
		BaseRow dragRow;
		Point dragStart;
		bool dragging;
		RowDragEffect dragEffect;
		protected override void OnMouseDown(MouseEventArgs e) {
			if(!Focused) Focus();
			var hit = CalcHitInfo(e.Location);
			dragRow = null;
			if(e.Button == MouseButtons.Left && OptionsBehavior.DragRowHeaders && hit.Row != null && (hit.HitInfoType == HitInfoTypeEnum.HeaderCell || hit.HitInfoType == HitInfoTypeEnum.Category)) {
				dragRow = hit.Row;
				dragStart = e.Location;
			}
			if(e.Button == MouseButtons.Left) {
				if(hit.HitInfoType == HitInfoTypeEnum.Expanding) { hit.Row.Expanded = !hit.Row.Expanded; LayoutChangedCore(); }
				else if(hit.Row != null) {
					FocusedRow = hit.Row;
					if(OptionsSelectionAndFocus.MultiSelect) SelectedManager.OnMouseDown(e);
					else { selectedRows.Clear(); selectedRows.Add(hit.Row); }
				}
			}
			base.OnMouseDown(e);
			Invalidate();
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			if(dragging) {
				dragging = false;
				Capture = false;
				Cursor = Cursors.Default;
				var row = dragRow;
				dragRow = null;
				RaiseEndDragRow(new EndDragRowEventArgs(row, PointToScreen(e.Location), dragEffect, dragEffect == RowDragEffect.None));
				LayoutChangedCore();
				base.OnMouseUp(e);
				return;
			}
			dragRow = null;
			if(e.Button == MouseButtons.Left && OptionsSelectionAndFocus.MultiSelect) SelectedManager.OnMouseUp(e);
			base.OnMouseUp(e);
			Invalidate();
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			if(dragRow != null && e.Button == MouseButtons.Left) {
				var drag = SystemInformation.DragSize;
				if(!dragging && (Math.Abs(e.X - dragStart.X) > drag.Width || Math.Abs(e.Y - dragStart.Y) > drag.Height)) {
					dragging = true;
					Capture = true;
					dragEffect = RowDragEffect.None;
					RaiseStartDragRow(new StartDragRowEventArgs(dragRow, PointToScreen(e.Location), RowDragEffect.None));
				}
				if(dragging) {
					var args = new DragRowEventArgs(dragRow, PointToScreen(e.Location), RowDragEffect.None);
					RaiseProcessDragRow(args);
					dragEffect = args.Effect;
					Cursor = dragEffect == RowDragEffect.None ? Cursors.No : Cursors.Hand;
					base.OnMouseMove(e);
					return;
				}
			}
			if(OptionsSelectionAndFocus.MultiSelect) SelectedManager.OnMouseMove(e);
			base.OnMouseMove(e);
		}
		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			base.OnMouseDoubleClick(e);
			var hit = CalcHitInfo(e.Location);
			if(hit.Row == null) return;
			if(hit.HitInfoType == HitInfoTypeEnum.ValueCell) ShowEditor();
			else if(hit.Row.HasChildren && hit.HitInfoType != HitInfoTypeEnum.Expanding) { hit.Row.Expanded = !hit.Row.Expanded; LayoutChangedCore(); }
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			var hit = CalcHitInfo(e.Location);
			if(e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoTypeEnum.ValueCell && hit.Row == focusedRow) ShowEditor();
		}
		protected override bool IsInputKey(Keys keyData) {
			switch(keyData & Keys.KeyCode) {
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter: return true;
			}
			return base.IsInputKey(keyData);
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.Handled) return;
			var visible = VisibleRows;
			int i = focusedRow == null ? -1 : visible.IndexOf(focusedRow);
			switch(e.KeyCode) {
				case Keys.Up: if(i > 0) FocusedRow = visible[i - 1]; MakeRowVisible(FocusedRow); break;
				case Keys.Down: if(i < visible.Count - 1) FocusedRow = visible[i + 1]; MakeRowVisible(FocusedRow); break;
				case Keys.Home: if(visible.Count > 0) FocusedRow = visible[0]; MakeRowVisible(FocusedRow); break;
				case Keys.End: if(visible.Count > 0) FocusedRow = visible[visible.Count - 1]; MakeRowVisible(FocusedRow); break;
				case Keys.Left: if(focusedRow != null && focusedRow.HasChildren) focusedRow.Expanded = false; LayoutChangedCore(); break;
				case Keys.Right: if(focusedRow != null && focusedRow.HasChildren) focusedRow.Expanded = true; LayoutChangedCore(); break;
				case Keys.Enter: case Keys.F2: ShowEditor(); break;
			}
			if(OptionsSelectionAndFocus.MultiSelect) SelectedManager.OnKeyDown(e);
			else if(focusedRow != null) { selectedRows.Clear(); selectedRows.Add(focusedRow); }
			Invalidate();
		}
		protected override void OnKeyUp(KeyEventArgs e) {
			base.OnKeyUp(e);
			if(OptionsSelectionAndFocus.MultiSelect) SelectedManager.OnKeyUp(e);
		}
		#endregion

		#region editing
		/// <summary>
		/// Always null in this stub, because editing uses a plain TextBox or ComboBox that is never
		/// exposed as a BaseEdit. The library returns the open editor while a cell is edited. As a
		/// result, the RaiseShownEditor call at the end of ShowEditor is never reached.
		/// </summary>
		public BaseEdit ActiveEditor { get { return null; } }
		public object EditingValue {
			get { return hasEditingValue ? editingValue : (activeEditControl != null ? (object)activeEditControl.Text : GetCellValue(focusedRow, FocusedRecord)); }
			set { editingValue = value; hasEditingValue = true; if(activeEditControl != null && value != null) activeEditControl.Text = Convert.ToString(value); }
		}
		public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;
		public event GetCustomRowCellEditEventHandler CustomRecordCellEditForEditing;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;
		protected virtual void RaiseCellValueChanged(CellValueChangedEventArgs e) { CellValueChanged?.Invoke(this, e); }
		protected virtual void RaiseCustomDrawRowValueCell(CustomDrawRowValueCellEventArgs e) { CustomDrawRowValueCell?.Invoke(this, e); }
		protected virtual void RaiseShownEditor() { }
		public void ShowEditor() {
			var row = focusedRow;
			if(row == null || row is CategoryRow || !OptionsBehavior.Editable || !row.Enabled) return;
			if(row.Properties.ReadOnly == true || row.Properties.IsSourceReadOnly) return;
			CloseEditor();
			if(!ViewInfo.IsReady) CalcViewInfo();
			BaseRowViewInfo info = null;
			foreach(BaseRowViewInfo vi in ViewInfo.RowsViewInfo) if(vi.Row == row) info = vi;
			if(info == null) return;
			// The editor that CustomRecordCellEdit handlers set on these arguments, and
			// Properties.RowEdit itself, are ignored when the editor control is built below. The
			// library opens the repository item they name.
			var editArgs = new GetCustomRowCellEditEventArgs(row, FocusedRecord, 0, row.Properties.RowEdit);
			CustomRecordCellEdit?.Invoke(this, editArgs);
			CustomRecordCellEditForEditing?.Invoke(this, editArgs);
			var pd = GetPropertyDescriptor(row);
			string text = GetCellDisplayText(row, FocusedRecord);
			Control editor;
			TypeConverter conv = null;
			try { conv = pd?.Converter; } catch { }
			if(conv != null && conv.GetStandardValuesSupported()) {
				var combo = new ComboBox { DropDownStyle = conv.GetStandardValuesExclusive() ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
				try { foreach(var v in conv.GetStandardValues()) combo.Items.Add(conv.ConvertToString(v)); } catch { }
				combo.Text = text;
				if(combo.DropDownStyle == ComboBoxStyle.DropDownList) combo.SelectedItem = text;
				combo.SelectionChangeCommitted += (s, e) => PostEditor();
				editor = combo;
			} else editor = new TextBox { Text = text, BorderStyle = System.Windows.Forms.BorderStyle.None };
			editor.Bounds = Rectangle.Inflate(info.ValueRect, 0, -2);
			editor.Font = Font;
			editor.KeyDown += (s, e) => {
				if(e.KeyCode == Keys.Enter) { PostEditor(); CloseEditor(); e.Handled = true; Focus(); }
				else if(e.KeyCode == Keys.Escape) { CloseEditor(); e.Handled = true; Focus(); }
			};
			editor.Leave += (s, e) => { PostEditor(); CloseEditor(); };
			activeEditControl = editor;
			activeEditRow = row;
			hasEditingValue = false;
			Controls.Add(editor);
			editor.Focus();
			if(ActiveEditor != null) RaiseShownEditor();
		}
		/// <summary>Writes the editing value (set by code or typed in the editor) to the focused row.</summary>
		public bool PostEditor() {
			var row = activeEditRow ?? focusedRow;
			if(row == null) return false;
			object value;
			if(hasEditingValue) value = editingValue;
			else if(activeEditControl != null) value = activeEditControl.Text;
			else return false;
			hasEditingValue = false;
			try {
				if(value is string s && GetCellDisplayText(row, FocusedRecord) == s) return true;
				SetCellValue(row, FocusedRecord, value);
				return true;
			} catch(Exception) {
				return false;
			}
		}
		public void CloseEditor() {
			var editor = activeEditControl;
			if(editor == null) return;
			activeEditControl = null;
			activeEditRow = null;
			Controls.Remove(editor);
			editor.Dispose();
			Invalidate();
		}
		public virtual void CopyToClipboard() {
			if(focusedRow == null) return;
			string text = GetCellDisplayText(focusedRow, FocusedRecord);
			if(!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
		}
		#endregion

		#region drag rows
		public event DragRowEventHandler ProcessDragRow;
		public event StartDragRowEventHandler StartDragRow;
		public event EndDragRowEventHandler EndDragRow;
		protected virtual void RaiseProcessDragRow(DragRowEventArgs e) { ProcessDragRow?.Invoke(this, e); }
		protected virtual void RaiseStartDragRow(StartDragRowEventArgs e) { StartDragRow?.Invoke(this, e); }
		protected virtual void RaiseEndDragRow(EndDragRowEventArgs e) { EndDragRow?.Invoke(this, e); }
		#endregion

		#region layout
		/// <summary>Saves the expansion of every row, by name, as XML.</summary>
		public void SaveLayoutToStream(Stream stream) {
			var root = new XElement("VGridLayout");
			RowsIterator.DoOperation(new LayoutSaver(root));
			root.Save(stream);
		}
		public void RestoreLayoutFromStream(Stream stream) {
			XElement root;
			try { root = XElement.Load(stream); } catch { return; }
			foreach(var el in root.Elements("Row")) {
				var row = GetRowByName((string)el.Attribute("Name"));
				if(row != null) row.Expanded = (bool?)el.Attribute("Expanded") ?? row.Expanded;
			}
			LayoutChangedCore();
		}
		class LayoutSaver : RowOperation {
			readonly XElement root;
			public LayoutSaver(XElement root) { this.root = root; }
			public override void Execute(BaseRow row) {
				root.Add(new XElement("Row", new XAttribute("Name", row.Name ?? string.Empty), new XAttribute("Expanded", row.Expanded)));
			}
		}
		#endregion

		protected override void Dispose(bool disposing) {
			if(disposing) CloseEditor();
			base.Dispose(disposing);
		}
	}

	/// <summary>Tells a converter which row's property a typed text is for.</summary>
	sealed class RowDescriptorContext : ITypeDescriptorContext {
		public RowDescriptorContext(PropertyDescriptor pd, object owner) { PropertyDescriptor = pd; Instance = owner; }
		public PropertyDescriptor PropertyDescriptor { get; }
		public object Instance { get; }
		public IContainer Container { get { return null; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
		public object GetService(Type serviceType) { return null; }
	}

	/// <summary>Vertical grid bound to a data source: one row per field, values of the focused record.</summary>
	public partial class VGridControl : VGridControlBase {
		public VGridControl() { }
	}

	/// <summary>Vertical grid showing the properties of <see cref="SelectedObject"/>.</summary>
	public partial class PropertyGridControl : VGridControlBase {
		public PropertyGridControl() { }
		public object SelectedObject {
			get { return DataSource; }
			set { DataSource = value; }
		}
		/// <summary>
		/// ActiveViewType is stored but never read, so Classic and Office look the same here. The
		/// library switches the grid's layout with it.
		/// </summary>
		public PropertyGridView ActiveViewType { get; set; }
		public Attribute[] BrowsableAttributes { get; set; }
		protected override bool UseCategories { get { return true; } }
		protected override BaseRow CreateEditorRow() { return new PGridEditorRow(); }
		protected override BaseRow CreateEditorRow(PropertyDescriptor pd) {
			CreateRowEditor factory;
			return pd != null && OfficeRowStore.UserStore.TryGetValue(pd.PropertyType, out factory) && factory != null ? factory() : null;
		}
		protected override PropertyDescriptorCollection GetSourceProperties(object obj) {
			if(obj == null) return PropertyDescriptorCollection.Empty;
			return BrowsableAttributes != null ? TypeDescriptor.GetProperties(obj, BrowsableAttributes) : TypeDescriptor.GetProperties(obj);
		}
		protected internal override object GetRecordObject(int recordIndex) { return SelectedObject; }
	}
}
