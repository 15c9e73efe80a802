// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.Painters), written from this program's calls.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Events;

namespace DevExpress.XtraVerticalGrid.Painters {
	public partial class DrawnCellInfo {
		public Rectangle Bounds { get; set; }
	}

	/// <summary>What the painter is drawing now: the grid and the cell in hand.</summary>
	public partial class PaintEventHelper {
		public DrawnCellInfo DrawnCell { get; } = new DrawnCellInfo();
	}

	public partial class DrawInfo {
		public GraphicsCache Cache { get; set; }
	}

	/// <summary>Draws a grid. The stand-in grid draws its rows itself; a painter keeps the hooks derived painters override.</summary>
	public partial class VGridPainter {
		public VGridPainter(PaintEventHelper eventHelper) { EventHelper = eventHelper; }
		public PaintEventHelper EventHelper { get; }
		public DrawInfo DrawInfo { get; } = new DrawInfo();
		protected virtual void DrawFocusRect(CustomDrawRowHeaderCellEventArgs e) { }
		protected virtual void DrawBackground(BaseEditViewInfo bvi) { }
	}
}
