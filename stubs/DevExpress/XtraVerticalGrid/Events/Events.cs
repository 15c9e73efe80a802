// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.Events), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events {
	public partial class RowEventArgs : EventArgs {
		public RowEventArgs(BaseRow row) { Row = row; }
		public BaseRow Row { get; set; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public partial class CellValueChangedEventArgs : RowEventArgs {
		public CellValueChangedEventArgs(BaseRow row, int recordIndex, int cellIndex, object value) : base(row) {
			RecordIndex = recordIndex; CellIndex = cellIndex; Value = value;
		}
		public int RecordIndex { get; }
		public int CellIndex { get; }
		public object Value { get; }
	}

	public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
	public partial class GetCustomRowCellEditEventArgs : RowEventArgs {
		public GetCustomRowCellEditEventArgs(BaseRow row, int recordIndex, int cellIndex, RepositoryItem item) : base(row) {
			RecordIndex = recordIndex; CellIndex = cellIndex; RepositoryItem = item;
		}
		public int RecordIndex { get; }
		public int CellIndex { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);
	public partial class CustomDrawRowValueCellEventArgs : RowEventArgs {
		public CustomDrawRowValueCellEventArgs(BaseRow row, object cellValue, string cellText, Rectangle bounds, GraphicsCache cache) : base(row) {
			CellValue = cellValue; CellText = cellText; Bounds = bounds; Cache = cache;
		}
		public object CellValue { get; }
		public string CellText { get; set; }
		public Rectangle Bounds { get; }
		public GraphicsCache Cache { get; }
		public bool Handled { get; set; }
	}

	/// <summary>Arguments of the header cell draw; the painter hands them to DrawFocusRect.</summary>
	public partial class CustomDrawRowHeaderCellEventArgs : RowEventArgs {
		public CustomDrawRowHeaderCellEventArgs(BaseRow row) : base(row) { }
	}

	public delegate void CustomRowCreatedEventHandler(object sender, CustomRowCreatedEventArgs e);
	/// <summary>Raised for every row the grid builds from a property; a handler may put another row in its place.</summary>
	public partial class CustomRowCreatedEventArgs : RowEventArgs {
		public CustomRowCreatedEventArgs(BaseRow row, PropertyDescriptor descriptor) : base(row) { PropertyDescriptor = descriptor; }
		public PropertyDescriptor PropertyDescriptor { get; }
		public bool Handled { get; set; }
	}

	public delegate void CustomDrawRowBrickEventHandler(object sender, CustomDrawRowBrickEventArgs e);
	public partial class RowBrickInfo {
		public bool HasSkinElement { get; set; }
		public DevExpress.Skins.SkinElementInfo ElementInfo { get; set; }
	}
	public partial class CustomDrawRowBrickEventArgs : RowEventArgs {
		public CustomDrawRowBrickEventArgs(BaseRow row, Rectangle brickBounds, GraphicsCache cache) : base(row) { BrickBounds = brickBounds; Cache = cache; }
		public Rectangle BrickBounds { get; }
		public GraphicsCache Cache { get; }
		public RowBrickInfo RowBrickInfo { get; } = new RowBrickInfo();
	}

	public delegate void DragRowEventHandler(object sender, DragRowEventArgs e);
	public partial class DragRowEventArgs : RowEventArgs {
		public DragRowEventArgs(BaseRow row, Point screenLocation, RowDragEffect effect) : base(row) { ScreenLocation = screenLocation; Effect = effect; }
		public Point ScreenLocation { get; }
		public RowDragEffect Effect { get; set; }
	}
	public delegate void StartDragRowEventHandler(object sender, StartDragRowEventArgs e);
	public partial class StartDragRowEventArgs : DragRowEventArgs {
		public StartDragRowEventArgs(BaseRow row, Point screenLocation, RowDragEffect effect) : base(row, screenLocation, effect) { }
	}
	public delegate void EndDragRowEventHandler(object sender, EndDragRowEventArgs e);
	public partial class EndDragRowEventArgs : DragRowEventArgs {
		public EndDragRowEventArgs(BaseRow row, Point screenLocation, RowDragEffect effect, bool canceled) : base(row, screenLocation, effect) { Canceled = canceled; }
		public bool Canceled { get; }
	}
}
