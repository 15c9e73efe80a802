// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.Grid), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid {
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
	public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
	public enum GroupDrawMode { Default, Standard, Office, Office2003 }

	public partial class GridOptionsView : ColumnViewOptionsView {
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowPreview { get; set; }
		public bool ShowGroupPanelColumnsAsSingleRow { get; set; }
		public bool AutoCalcPreviewLineCount { get; set; }
		public DefaultBoolean ShowHorizontalLines { get; set; }
		public DefaultBoolean ShowVerticalLines { get; set; }
		public GroupDrawMode GroupDrawMode { get; set; }
	}

	public partial class GridOptionsSelection : ColumnViewOptionsSelection {
		public GridMultiSelectMode MultiSelectMode { get; set; }
		public bool UseIndicatorForSelection { get; set; } = true;
	}

	public partial class GridOptionsCustomization {
		public bool AllowGroup { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowSort { get; set; } = true;
	}

	/// <summary>The table view: rows of cells under column headers.</summary>
	public partial class GridView : ColumnView {
		readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		public GridView() { }
		public GridView(GridControl grid) : this() { GridControl = grid; }
		protected override ColumnViewOptionsSelection OptionsSelectionCore { get { return optionsSelection; } }
		public new GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
		readonly GridOptionsView optionsView = new GridOptionsView();
		protected override ColumnViewOptionsView OptionsViewCore { get { return optionsView; } }
		public new GridOptionsView OptionsView { get { return optionsView; } }
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
		public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
		public int RowHeight { get; set; } = -1;
		public int GroupRowHeight { get; set; } = -1;
		public void ExpandAllGroups() { SetAllGroupsCollapsed(false); }
		public void CollapseAllGroups() { SetAllGroupsCollapsed(true); }
		public void ClearGrouping() { foreach(var c in Columns) c.GroupIndex = -1; SortInfo.GroupCount = 0; DataChanged(); }
		/// <summary>
		/// The column argument is ignored here and the whole header strip is repainted, whereas
		/// DevExpress repaints only that column's header, and all headers only when given null.
		/// </summary>
		public void InvalidateColumnHeader(GridColumn column) { GridControl?.InvalidateHeader(); }

		/// <summary>What lies under a point of the grid control: the header of a column or a cell of a row.</summary>
		public GridHitInfo CalcHitInfo(Point pt) {
			// Hit results here come only from the header height and the list items, so they are
			// limited to Column, ColumnPanel, RowCell, Row and EmptyRow; DevExpress also reports
			// areas such as the row indicator, group panel and footer.
			var hit = new GridHitInfo { HitPoint = pt, View = this };
			var grid = GridControl;
			if(grid == null) return hit;
			int header = grid.HeaderHeight;
			if(pt.Y >= 0 && pt.Y < header) {
				hit.Column = grid.GetShownColumnAt(pt.X);
				hit.HitTest = hit.Column != null ? GridHitTest.Column : GridHitTest.ColumnPanel;
				return hit;
			}
			var item = grid.GetItemAt(pt);
			if(item != null && item.Tag is int h) {
				hit.RowHandle = h;
				var sub = item.GetSubItemAt(pt.X, pt.Y);
				int i = sub != null ? item.SubItems.IndexOf(sub) : -1;
				hit.Column = i >= 0 ? grid.GetShownColumnAt(pt.X) : null;
				hit.HitTest = hit.Column != null ? GridHitTest.RowCell : GridHitTest.Row;
			} else hit.HitTest = GridHitTest.EmptyRow;
			return hit;
		}

		public event RowClickEventHandler RowClick;
		public event RowCellClickEventHandler RowCellClick;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		/// <summary>
		/// Nothing in this stub raises CalcPreviewText, unlike DevExpress, which raises it for each
		/// row's preview text when ShowPreview is on.
		/// </summary>
		public event CalcPreviewTextEventHandler CalcPreviewText;
		internal void RaiseRowClick(RowClickEventArgs e) { RowClick?.Invoke(this, e); }
		internal void RaiseRowCellClick(RowCellClickEventArgs e) { RowCellClick?.Invoke(this, e); }
		internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); }
	}

	public partial class GridGroupSummaryItem {
		public GridGroupSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat) {
			SummaryType = summaryType; FieldName = fieldName; ShowInGroupColumnFooter = showInColumn; DisplayFormat = displayFormat;
		}
		public DevExpress.Data.SummaryItemType SummaryType { get; set; }
		public string FieldName { get; set; } = string.Empty;
		public string DisplayFormat { get; set; } = string.Empty;
		public GridColumn ShowInGroupColumnFooter { get; set; }
	}
	public partial class GridGroupSummaryItemCollection : System.Collections.ObjectModel.Collection<GridGroupSummaryItem> {
		public GridGroupSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName) { return Add(summaryType, fieldName, null, string.Empty); }
		public GridGroupSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat) {
			var item = new GridGroupSummaryItem(summaryType, fieldName, showInColumn, displayFormat);
			Add(item);
			return item;
		}
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
	public partial class RowClickEventArgs : MouseEventArgs {
		public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
		public int RowHandle { get; }
	}

	public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
	public partial class RowCellClickEventArgs : MouseEventArgs {
		public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) {
			RowHandle = rowHandle; Column = column; CellValue = cellValue;
		}
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
	}

	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
	public partial class ColumnHeaderCustomDrawEventArgs : EventArgs {
		readonly Action defaultDraw;
		readonly System.Windows.Forms.DrawListViewColumnHeaderEventArgs source;
		internal ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, GridColumn column, Action defaultDraw, System.Windows.Forms.DrawListViewColumnHeaderEventArgs source) {
			Cache = cache; Bounds = bounds; Column = column; this.defaultDraw = defaultDraw; this.source = source;
		}
		public GraphicsCache Cache { get; }
		public Graphics Graphics { get { return Cache != null ? Cache.Graphics : null; } }
		public Rectangle Bounds { get; }
		public GridColumn Column { get; }
		public bool Handled { get; set; }
		/// <summary>Draws the header the usual way now, so a handler can draw over it.</summary>
		public void DefaultDraw() {
			// Only the background and the caption are drawn, in system colors and with no sort or
			// filter glyphs, and nothing is drawn without a source; DevExpress paints the full
			// skinned header.
			if(source != null) source.DrawBackground();
			if(source != null && Column != null)
				TextRenderer.DrawText(source.Graphics, Column.Caption, source.Font, Rectangle.Inflate(Bounds, -3, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}
	}

	public delegate void CalcPreviewTextEventHandler(object sender, CalcPreviewTextEventArgs e);
	public partial class CalcPreviewTextEventArgs : EventArgs {
		/// <summary>
		/// With no setter or constructor here, RowHandle always reads 0.
		/// </summary>
		public int RowHandle { get; }
		public string PreviewText { get; set; }
	}

	public delegate void FilterPopupExcelEventHandler(object sender, FilterPopupExcelEventArgs e);
	public partial class FilterPopupExcelEventArgs : EventArgs {
		public FilterPopupExcelEventArgs(GridColumn column, bool isRadioMode) { Column = column; IsRadioMode = isRadioMode; }
		public GridColumn Column { get; }
		public bool IsRadioMode { get; set; }
	}

	public delegate void FilterPopupExcelCustomizeTemplateEventHandler(object sender, FilterPopupExcelCustomizeTemplateEventArgs e);
	public partial class FilterPopupExcelCustomizeTemplateEventArgs : EventArgs {
		public FilterPopupExcelCustomizeTemplateEventArgs(GridColumn column, Control template) { Column = column; Template = template; }
		public GridColumn Column { get; }
		public Control Template { get; }
	}
}
