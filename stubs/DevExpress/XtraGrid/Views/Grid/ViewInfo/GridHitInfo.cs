// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Views.Grid.ViewInfo), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	/// <summary>
	/// Holds only part of the library's hit-test kinds, so finer ones such as a column edge are
	/// never reported.
	/// </summary>
	public enum GridHitTest { None, Column, ColumnPanel, Row, RowCell, RowIndicator, GroupPanel, EmptyRow, Footer, FilterPanel }

	public partial class GridHitInfo {
		public Point HitPoint { get; set; }
		public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
		public GridHitTest HitTest { get; set; }
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public bool InColumn { get { return HitTest == GridHitTest.Column; } }
	}

	public partial class GridCellInfo {
		public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; }
		public Rectangle Bounds { get; set; }
		public object CellValue { get; set; }
	}
}
