// Stand-in for the DevExpress control library (DevExpress.XtraGrid), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;

namespace DevExpress.XtraGrid {
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }

	public partial class ViewRepositoryCollection : Collection<BaseView> {
		public ViewRepositoryCollection(GridControl grid) { Grid = grid; }
		public GridControl Grid { get; }
		public void AddRange(BaseView[] views) { foreach(var v in views) Add(v); }
		protected override void InsertItem(int index, BaseView item) {
			base.InsertItem(index, item);
			if(item != null && item.GridControl == null) item.GridControl = Grid;
		}
	}

	/// <summary>
	/// Shows the rows of its main view in a list: one line per row and one column per visible grid
	/// column (a WinExplorer view shows its text column as large items). Clicks, keys and selection
	/// are handed back to the view, which raises its own events.
	/// </summary>
	public partial class GridControl : BaseControl, ISearchControlClient {
		public const int InvalidRowHandle = int.MinValue + 1;
		public const int NewItemRowHandle = int.MinValue + 2;
		public const int AutoFilterRowHandle = int.MinValue + 3;
		/// <summary>
		/// The rows are shown through this WinForms ListView, using its owner drawing, in this
		/// stub, while DevExpress draws its views itself.
		/// </summary>
		readonly ListView listView;
		readonly Dictionary<string, Func<GridControl, BaseView>> registeredViews = new Dictionary<string, Func<GridControl, BaseView>>();
		BaseView mainView;
		object dataSource;
		bool syncing;
		List<GridColumn> shownColumns = new List<GridColumn>();
		readonly Dictionary<int, string> groupPaths = new Dictionary<int, string>();

		public GridControl() {
			ViewCollection = new ViewRepositoryCollection(this);
			listView = new ListView {
				Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false,
				MultiSelect = false, OwnerDraw = true, BorderStyle = System.Windows.Forms.BorderStyle.None
			};
			listView.DrawColumnHeader += OnDrawColumnHeader;
			listView.DrawItem += (s, e) => { if(listView.View != System.Windows.Forms.View.Details) e.DrawDefault = true; };
			listView.DrawSubItem += OnDrawSubItem;
			listView.SelectedIndexChanged += (s, e) => OnListSelectionChanged();
			listView.MouseDown += (s, e) => { OnMouseDown(e); mainView?.RaiseMouseDown(e); RaiseRowClickAt(e); };
			listView.MouseUp += (s, e) => { OnMouseUp(e); mainView?.RaiseMouseUp(e); };
			listView.MouseMove += (s, e) => { OnMouseMove(e); mainView?.RaiseMouseMove(e); };
			listView.MouseClick += (s, e) => { OnMouseClick(e); };
			listView.Click += (s, e) => { OnClick(e); mainView?.RaiseClick(e); };
			listView.DoubleClick += (s, e) => { OnDoubleClick(e); mainView?.RaiseDoubleClick(e); ShowCellEditor(listView.PointToClient(Control.MousePosition)); };
			listView.KeyDown += (s, e) => { OnKeyDown(e); mainView?.RaiseKeyDown(e); };
			listView.KeyUp += (s, e) => { OnKeyUp(e); mainView?.RaiseKeyUp(e); };
			listView.KeyPress += (s, e) => OnKeyPress(e);
			listView.ColumnClick += OnColumnClick;
			listView.ItemDrag += (s, e) => (mainView as WinExplorerView)?.RaiseItemDrag(e.Button, GetSelectedHandles());
			listView.GotFocus += (s, e) => mainView?.RaiseGotFocus();
			listView.LostFocus += (s, e) => mainView?.RaiseLostFocus();
			listView.ClientSizeChanged += (s, e) => FitColumns();
			Controls.Add(listView);
			RegisterAvailableViewsCore(AvailableViews);
		}
		/// <summary>Focus given to the grid goes on to its rows, so keys reach the view.</summary>
		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			if(listView.CanFocus) listView.Focus();
		}

		public ViewRepositoryCollection ViewCollection { get; }
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public InfoCollection AvailableViews { get; } = new InfoCollection();
		public bool IsLoading { get; private set; }

		bool creatingDefaultView;
		internal BaseView MainViewCore { get { return mainView; } }
		public BaseView MainView {
			get {
				if(mainView == null && !IsLoading && !creatingDefaultView) {
					creatingDefaultView = true;
					try { MainView = CreateDefaultView(); } finally { creatingDefaultView = false; }
				}
				return mainView;
			}
			set {
				if(mainView == value) return;
				mainView = value;
				if(value != null) {
					if(!ViewCollection.Contains(value)) ViewCollection.Add(value);
					value.GridControl = this;
					value.DataChanged();
				}
				RefreshView();
			}
		}
		public object DataSource {
			get { return dataSource; }
			set {
				if(dataSource == value) return;
				if(dataSource is IBindingList oldList) oldList.ListChanged -= OnListChanged;
				dataSource = value;
				if(dataSource is IBindingList newList) newList.ListChanged += OnListChanged;
				RefreshDataSource();
				foreach(var v in ViewCollection) v.RaiseDataSourceChanged();
				DataSourceChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public event EventHandler DataSourceChanged;
		void OnListChanged(object sender, ListChangedEventArgs e) {
			if(e.ListChangedType == ListChangedType.ItemChanged) RefreshView();
			else RefreshDataSource();
		}
		public void RefreshDataSource() {
			foreach(var v in ViewCollection) v.DataChanged();
			if(mainView != null && !ViewCollection.Contains(mainView)) mainView.DataChanged();
			RefreshView();
		}

		/// <summary>Filters the main view's rows by the text typed in a search control.</summary>
		public void ApplyFindFilter(string text) { (MainView as ColumnView)?.ApplyFindFilter(text); }

		#region views
		protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }
		public BaseView CreateView(string name) {
			Func<GridControl, BaseView> factory;
			if(registeredViews.TryGetValue(name ?? string.Empty, out factory)) return factory(this);
			foreach(BaseInfoRegistrator info in AvailableViews)
				if(info.ViewName == name) return info.CreateView(this);
			return new GridView(this);
		}
		protected virtual void RegisterAvailableViewsCore(InfoCollection collection) {
			collection.Add(new GridInfoRegistrator());
			collection.Add(new WinExplorerViewInfoRegistrator());
		}
		public override void BeginInit() { IsLoading = true; base.BeginInit(); }
		public override void EndInit() { IsLoading = false; base.EndInit(); RefreshDataSource(); }
		#endregion

		#region list display
		internal void RefreshView() {
			if(IsLoading || IsDisposed) return;
			var view = mainView as ColumnView;
			syncing = true;
			try {
				listView.BeginUpdate();
				listView.Items.Clear();
				listView.Groups.Clear();
				listView.Columns.Clear();
				shownColumns = new List<GridColumn>();
				if(view == null) return;
				if(view is WinExplorerView wev) { FillExplorer(wev); return; }
				foreach(var c in view.Columns) if(c.Visible && c.VisibleIndex >= 0) shownColumns.Add(c);
				shownColumns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
				var gv = view as GridView;
				listView.View = System.Windows.Forms.View.Details;
				listView.OwnerDraw = true;
				listView.HeaderStyle = gv != null && !gv.OptionsView.ShowColumnHeaders ? ColumnHeaderStyle.None : ColumnHeaderStyle.Clickable;
				listView.GridLines = gv != null && gv.OptionsView.ShowHorizontalLines != DefaultBoolean.False && gv.OptionsView.ShowVerticalLines != DefaultBoolean.False;
				listView.MultiSelect = view.OptionsSelection.MultiSelect;
				var groupColumns = view.GetGroupColumns();
				foreach(var gc in groupColumns) shownColumns.Remove(gc);
				foreach(var c in shownColumns) listView.Columns.Add(c.Caption, c.Width);
				listView.ShowGroups = false;
				groupPaths.Clear();
				int count = view.RowCount;
				var items = new List<ListViewItem>(count);
				string[] previous = null;
				int hiddenFrom = int.MaxValue;
				int groupHandle = -1;
				for(int h = 0; h < count; h++) {
					if(groupColumns.Count > 0) {
						// A group row opens where a grouping value changes; rows under a collapsed group are hidden.
						var keys = new string[groupColumns.Count];
						for(int i = 0; i < keys.Length; i++) keys[i] = view.GetRowCellDisplayText(h, groupColumns[i]);
						int changed = 0;
						while(previous != null && changed < keys.Length && keys[changed] == previous[changed]) changed++;
						for(int level = changed; level < keys.Length; level++) {
							if(level <= hiddenFrom) hiddenFrom = int.MaxValue;
							if(hiddenFrom != int.MaxValue) continue;
							string path = string.Join("\u0001", keys, 0, level + 1);
							int handle = groupHandle--;
							groupPaths[handle] = path;
							bool collapsed = view.IsGroupCollapsed(path);
							var header = new ListViewItem { Tag = handle, Text = new string(' ', level * 4) + (collapsed ? "+ " : "- ") + groupColumns[level].Caption + ": " + keys[level] };
							for(int i = 1; i < shownColumns.Count; i++) header.SubItems.Add(string.Empty);
							items.Add(header);
							if(collapsed) hiddenFrom = level;
						}
						previous = keys;
						if(hiddenFrom != int.MaxValue) continue;
					}
					var item = new ListViewItem { Tag = h };
					for(int i = 0; i < shownColumns.Count; i++) {
						string text = view.GetRowCellDisplayText(h, shownColumns[i]);
						if(i == 0) item.Text = text; else item.SubItems.Add(text);
					}
					if(shownColumns.Count == 0) item.Text = Convert.ToString(view.GetRow(h));
					items.Add(item);
				}
				listView.Items.AddRange(items.ToArray());
				SyncFocusCore(view);
			} finally {
				listView.EndUpdate();
				syncing = false;
			}
			FitColumns();
		}
		static readonly int DefaultColumnWidth = new GridColumn().Width;
		/// <summary>Columns the designer gave no width share the list's width, as the grid's automatic column width does.</summary>
		void FitColumns() {
			int count = listView.Columns.Count, width = listView.ClientSize.Width;
			// Columns are resized only when every shown column still has the default width, and
			// then they get equal shares. With column auto width on, DevExpress instead scales the
			// widths that were set, in proportion, to fill the view.
			if(listView.View != System.Windows.Forms.View.Details || count == 0 || shownColumns.Exists(c => c.Width != DefaultColumnWidth)) return;
			if(listView.Items.Count > 0 && listView.Items[listView.Items.Count - 1].Bounds.Bottom > listView.ClientSize.Height) width -= SystemInformation.VerticalScrollBarWidth;
			for(int i = 0; i < count; i++) listView.Columns[i].Width = width * (i + 1) / count - width * i / count;
		}
		void FillExplorer(WinExplorerView view) {
			listView.View = System.Windows.Forms.View.LargeIcon;
			listView.OwnerDraw = false;
			listView.MultiSelect = view.OptionsSelection.MultiSelect;
			var images = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth32Bit };
			int count = view.RowCount;
			for(int h = 0; h < count; h++) {
				var item = new ListViewItem { Tag = h };
				var textColumn = view.ColumnSet.TextColumn;
				item.Text = textColumn != null ? view.GetRowCellDisplayText(h, textColumn) : string.Empty;
				var imageColumn = view.ColumnSet.ExtraLargeImageColumn ?? view.ColumnSet.LargeImageColumn ?? view.ColumnSet.MediumImageColumn ?? view.ColumnSet.SmallImageColumn;
				var img = imageColumn != null ? ToImage(view.GetRowCellValue(h, imageColumn)) : null;
				if(img != null) {
					images.Images.Add(img);
					item.ImageIndex = images.Images.Count - 1;
				}
				listView.Items.Add(item);
			}
			listView.LargeImageList = images;
			SyncFocusCore(view);
		}
		/// <summary>An image cell value as a picture: images as they are, SVG images drawn.</summary>
		static Image ToImage(object value) {
			if(value is Image image) return image;
			if(value is DevExpress.Utils.Svg.SvgImage svg) {
				try { return DevExpress.Utils.Svg.SvgBitmap.Create(svg).Render(null); }
				catch(Exception ex) when(ex is ArgumentException || ex is InvalidOperationException || ex is NullReferenceException) { return null; }
			}
			return null;
		}
		internal void SyncFocus() {
			if(syncing || !(mainView is ColumnView view)) return;
			syncing = true;
			try { SyncFocusCore(view); } finally { syncing = false; }
		}
		void SyncFocusCore(ColumnView view) {
			var sel = new HashSet<int>(view.GetSelectedRows());
			foreach(ListViewItem item in listView.Items) {
				int h = (int)item.Tag;
				bool s = sel.Contains(h);
				if(item.Selected != s) item.Selected = s;
				if(h == view.FocusedRowHandle) { item.Focused = true; }
			}
		}
		List<int> GetSelectedHandles() {
			var list = new List<int>();
			foreach(ListViewItem item in listView.SelectedItems) if((int)item.Tag >= 0) list.Add((int)item.Tag);
			return list;
		}
		void OnListSelectionChanged() {
			if(syncing || !(mainView is ColumnView view)) return;
			syncing = true;
			try {
				var handles = GetSelectedHandles();
				int focused = listView.FocusedItem != null && (int)listView.FocusedItem.Tag >= 0 ? (int)listView.FocusedItem.Tag : (handles.Count > 0 ? handles[0] : InvalidRowHandle);
				if(handles.Count > 0 && !handles.Contains(focused)) focused = handles[0];
				view.SetSelectionFromControl(handles, focused);
			} finally { syncing = false; }
		}
		void RaiseRowClickAt(MouseEventArgs e) {
			var item = listView.GetItemAt(e.X, e.Y);
			if(item == null) return;
			int h = (int)item.Tag;
			if(h < 0 && mainView is ColumnView groupView && groupPaths.TryGetValue(h, out string groupPath)) {
				(mainView as GridView)?.RaiseRowClick(new RowClickEventArgs(e, h));
				// Pressing any mouse button anywhere on a group line expands or collapses it in
				// this stub. DevExpress does this from the group's expand button or a double
				// click.
				groupView.ToggleGroup(groupPath);
				return;
			}
			if(mainView is GridView gv) {
				GridColumn column = null;
				var sub = item.GetSubItemAt(e.X, e.Y);
				if(sub != null) { int i = item.SubItems.IndexOf(sub); if(i >= 0 && i < shownColumns.Count) column = shownColumns[i]; }
				if(e.Button == MouseButtons.Left && e.Clicks == 1 && CanEdit(gv, column) && IsCheckColumn(gv, column)) {
					// The check box of the cell takes the click, as an in-place editor would: the row click is not raised.
					object value = gv.GetRowCellValue(h, column);
					gv.SetRowCellValue(h, column, !(value is bool b && b));
					return;
				}
				gv.RaiseRowCellClick(new RowCellClickEventArgs(e, h, column, column != null ? gv.GetRowCellValue(h, column) : null));
				gv.RaiseRowClick(new RowClickEventArgs(e, h));
			}
		}
		static bool CanEdit(ColumnView view, GridColumn column) {
			return column != null && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
		}
		static bool IsCheckColumn(ColumnView view, GridColumn column) {
			return column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit || view.GetColumnType(column) == typeof(bool);
		}
		TextBox cellEditor;
		/// <summary>Edits the text of a cell in place; Enter or leaving the box writes it, Escape drops it.</summary>
		void ShowCellEditor(Point pt) {
			var item = listView.GetItemAt(pt.X, pt.Y);
			if(item == null || !(item.Tag is int h)) return;
			ShowCellEditor(h, GetShownColumnAt(pt.X));
		}
		/// <summary>
		/// This stub always opens a plain TextBox over the cell, whatever the column's ColumnEdit,
		/// and never edits check columns this way. DevExpress opens the column's repository editor
		/// in place.
		/// </summary>
		internal void ShowCellEditor(int h, GridColumn column) {
			if(!(mainView is ColumnView view) || !view.IsValidRowHandle(h)) return;
			if(column == null) foreach(var c in shownColumns) if(CanEdit(view, c) && !IsCheckColumn(view, c)) { column = c; break; }
			if(!CanEdit(view, column) || IsCheckColumn(view, column)) return;
			int index = shownColumns.IndexOf(column);
			ListViewItem item = null;
			foreach(ListViewItem i in listView.Items) if(i.Tag is int t && t == h) item = i;
			if(item == null || index < 0 || index >= item.SubItems.Count) return;
			CloseCellEditor(false);
			var editor = new TextBox { Bounds = item.SubItems[index].Bounds, Text = Convert.ToString(view.GetRowCellValue(h, column)), Font = listView.Font };
			editor.KeyDown += (s, e) => {
				if(e.KeyCode == Keys.Enter) { CloseCellEditor(true); e.Handled = true; }
				else if(e.KeyCode == Keys.Escape) { CloseCellEditor(false); e.Handled = true; }
			};
			editor.Leave += (s, e) => CloseCellEditor(true);
			editor.Tag = new object[] { h, column };
			cellEditor = editor;
			listView.Controls.Add(editor);
			editor.Focus();
			editor.SelectAll();
		}
		internal void CloseCellEditorCore(bool post) { CloseCellEditor(post); }
		void CloseCellEditor(bool post) {
			var editor = cellEditor;
			if(editor == null) return;
			cellEditor = null;
			if(post && mainView is ColumnView view && editor.Tag is object[] info) {
				int h = (int)info[0];
				var column = (GridColumn)info[1];
				object value = editor.Text;
				var type = view.GetColumnType(column);
				try {
					if(type != typeof(string) && type != typeof(object)) {
						var conv = TypeDescriptor.GetConverter(type);
						if(conv != null && conv.CanConvertFrom(typeof(string))) value = conv.ConvertFromString(editor.Text);
					}
					if(!Equals(value, view.GetRowCellValue(h, column))) view.SetRowCellValue(h, column, value);
				} catch(Exception ex) when(ex is FormatException || ex is NotSupportedException || ex is ArgumentException) {
				}
			}
			listView.Controls.Remove(editor);
			editor.Dispose();
		}
		void OnColumnClick(object sender, ColumnClickEventArgs e) {
			if(!(mainView is GridView gv)) return;
			int x = 0;
			for(int i = 0; i < e.Column && i < listView.Columns.Count; i++) x += listView.Columns[i].Width;
			x += e.Column < listView.Columns.Count ? listView.Columns[e.Column].Width / 2 : 0;
			// A header click only raises the view's mouse events at the middle of the header, at y
			// 1. It does not sort the column, which DevExpress does by default.
			var args = new MouseEventArgs(MouseButtons.Left, 1, x, 1, 0);
			gv.RaiseMouseDown(args);
			gv.RaiseMouseUp(args);
		}
		internal GridColumn GetShownColumnAt(int x) {
			int left = 0;
			for(int i = 0; i < shownColumns.Count && i < listView.Columns.Count; i++) {
				int w = listView.Columns[i].Width;
				if(x >= left && x < left + w) return shownColumns[i];
				left += w;
			}
			return null;
		}
		internal int HeaderHeight {
			get {
				if(listView.HeaderStyle == ColumnHeaderStyle.None || listView.View != System.Windows.Forms.View.Details) return 0;
				if(listView.Items.Count > 0) return Math.Max(0, listView.Items[0].Bounds.Top);
				return Font.Height + 8;
			}
		}
		internal ListViewItem GetItemAt(Point pt) { return listView.GetItemAt(pt.X, pt.Y); }
		internal void InvalidateHeader() { listView.Invalidate(); }
		void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
			var gv = mainView as GridView;
			GridColumn column = e.ColumnIndex < shownColumns.Count ? shownColumns[e.ColumnIndex] : null;
			if(gv != null && column != null) {
				var args = new ColumnHeaderCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.Bounds, column, () => e.DrawDefault = true, e);
				gv.RaiseCustomDrawColumnHeader(args);
				if(args.Handled) return;
				args.DefaultDraw();
				return;
			}
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics, e.Header != null ? e.Header.Text : string.Empty, listView.Font, Rectangle.Inflate(e.Bounds, -3, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}
		void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
			var view = mainView as ColumnView;
			int h = e.Item.Tag is int t ? t : InvalidRowHandle;
			GridColumn column = e.ColumnIndex < shownColumns.Count ? shownColumns[e.ColumnIndex] : null;
			if(view == null || column == null) {
				e.DrawBackground();
				TextRenderer.DrawText(e.Graphics, e.SubItem.Text, listView.Font, e.Bounds, listView.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				return;
			}
			if(h < 0) {
				if(e.ColumnIndex != 0) return;
				var rowBounds = e.Item.Bounds;
				using(var back = new SolidBrush(SystemColors.Control)) e.Graphics.FillRectangle(back, rowBounds);
				using(var bold = new Font(listView.Font, FontStyle.Bold))
					TextRenderer.DrawText(e.Graphics, e.Item.Text, bold, rowBounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				return;
			}
			var appearance = new AppearanceObject();
			bool selected = Array.IndexOf(view.GetSelectedRows(), h) >= 0;
			appearance.BackColor = selected ? SystemColors.Highlight : listView.BackColor;
			appearance.ForeColor = selected ? SystemColors.HighlightText : listView.ForeColor;
			var args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.Bounds, appearance, h, column, view.GetRowCellValue(h, column), e.SubItem.Text);
			args.Cell = new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo { Column = column, RowHandle = h, Bounds = e.Bounds, CellValue = args.CellValue };
			view.RaiseCustomDrawCell(args);
			if(args.Handled) return;
			using(var b = new SolidBrush(appearance.BackColor.IsEmpty ? listView.BackColor : appearance.BackColor)) e.Graphics.FillRectangle(b, e.Bounds);
			string text = args.DisplayText ?? string.Empty;
			// A cell whose editor draws HTML shows its text without the tags.
			if(column.ColumnEdit != null && column.ColumnEdit.AllowHtmlDraw == DefaultBoolean.True) text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
			TextRenderer.DrawText(e.Graphics, text, appearance.Font ?? listView.Font, e.Bounds, appearance.ForeColor.IsEmpty ? listView.ForeColor : appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}
		#endregion

		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); RefreshView(); }
	}
}
