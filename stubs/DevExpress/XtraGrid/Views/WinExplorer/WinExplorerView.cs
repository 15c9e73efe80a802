// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.WinExplorer), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.WinExplorer {
	public enum SelectionDrawMode { Default, Frame, Fill }

	public partial class WinExplorerViewColumns {
		public GridColumn TextColumn { get; set; }
		public GridColumn GroupColumn { get; set; }
		public GridColumn SmallImageColumn { get; set; }
		public GridColumn MediumImageColumn { get; set; }
		public GridColumn LargeImageColumn { get; set; }
		public GridColumn ExtraLargeImageColumn { get; set; }
	}

	public partial class WinExplorerViewStyleOptions {
		public int HorizontalIndent { get; set; }
		public int VerticalIndent { get; set; }
		public SelectionDrawMode SelectionDrawMode { get; set; }
	}

	public partial class WinExplorerViewStyleOptionsCollection {
		/// <summary>
		/// Only the medium style is offered here, while the library also has small, large, extra
		/// large and other view styles.
		/// </summary>
		public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
	}

	public partial class WinExplorerViewOptionsView : ColumnViewOptionsView {
		public DevExpress.Utils.Drawing.ImageLayoutMode ImageLayoutMode { get; set; }
	}

	public partial class WinExplorerViewOptionsSelection : ColumnViewOptionsSelection {
	}

	/// <summary>Shows the rows as large items with a picture and a caption, as a file explorer does.</summary>
	public partial class WinExplorerView : ColumnView {
		readonly WinExplorerViewOptionsSelection optionsSelection = new WinExplorerViewOptionsSelection();
		public WinExplorerView() { }
		public WinExplorerView(GridControl grid) : this() { GridControl = grid; }
		protected override string ViewName { get { return "WinExplorerView"; } }
		protected override ColumnViewOptionsSelection OptionsSelectionCore { get { return optionsSelection; } }
		public new WinExplorerViewOptionsSelection OptionsSelection { get { return optionsSelection; } }
		public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
		readonly WinExplorerViewOptionsView optionsView = new WinExplorerViewOptionsView();
		protected override ColumnViewOptionsView OptionsViewCore { get { return optionsView; } }
		public new WinExplorerViewOptionsView OptionsView { get { return optionsView; } }
		public WinExplorerViewStyleOptionsCollection OptionsViewStyles { get; } = new WinExplorerViewStyleOptionsCollection();
		public int ContentAreaIndent { get; set; }
		/// <summary>
		/// The stub raises these events only through its internal raise methods and has no drag or
		/// filter popup handling of its own, while the library raises them from user actions.
		/// </summary>
		public event WinExplorerViewDragEventHandler ItemDrag;
		public event FilterPopupExcelEventHandler ShowFilterPopupExcel;
		public event FilterPopupExcelCustomizeTemplateEventHandler FilterPopupExcelCustomizeTemplate;
		internal void RaiseShowFilterPopupExcel(FilterPopupExcelEventArgs e) { ShowFilterPopupExcel?.Invoke(this, e); }
		internal void RaiseFilterPopupExcelCustomizeTemplate(FilterPopupExcelCustomizeTemplateEventArgs e) { FilterPopupExcelCustomizeTemplate?.Invoke(this, e); }
		internal void RaiseItemDrag(MouseButtons button, List<int> items) {
			if(items.Count == 0) return;
			ItemDrag?.Invoke(this, new WinExplorerViewDragEventArgs(button, items.ToArray()));
		}
	}

	public delegate void WinExplorerViewDragEventHandler(object sender, WinExplorerViewDragEventArgs e);
	public partial class WinExplorerViewDragEventArgs : EventArgs {
		public WinExplorerViewDragEventArgs(MouseButtons button, int[] items) { Button = button; Items = items; }
		public MouseButtons Button { get; }
		public int[] Items { get; }
	}

}
