// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.ViewInfo), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo {
	public partial class ViewRects {
		public Rectangle Client { get; set; }
	}

	/// <summary>Where the rows of a grid are laid out; rebuilt when <see cref="IsReady"/> is false.</summary>
	public partial class BaseViewInfo {
		public BaseViewInfo(VGridControlBase grid, bool isPrinting) { Grid = grid; IsPrinting = isPrinting; }
		public VGridControlBase Grid { get; }
		public bool IsPrinting { get; }
		public bool IsReady { get; set; }
		public List<BaseRowViewInfo> RowsViewInfo { get; } = new List<BaseRowViewInfo>();
		public ViewRects ViewRects { get; } = new ViewRects();
	}

	/// <summary>The bounds of one row: the whole row, its caption part, its value part and its expand button.</summary>
	public partial class BaseRowViewInfo {
		public BaseRowViewInfo(BaseRow row) { Row = row; }
		public BaseRow Row { get; }
		public Rectangle RowRect { get; set; }
		public Rectangle HeaderRect { get; set; }
		public Rectangle ValueRect { get; set; }
		public Rectangle ExpandButtonRect { get; set; }
		internal void Calc(Rectangle bounds, int indent, int headerWidth) {
			RowRect = bounds;
			int btn = Math.Min(11, Math.Max(7, bounds.Height - 8));
			ExpandButtonRect = new Rectangle(bounds.X + indent + 3, bounds.Y + (bounds.Height - btn) / 2, btn, btn);
			int textX = bounds.X + indent + btn + 7;
			if(Row is CategoryRow) {
				HeaderRect = new Rectangle(textX, bounds.Y, Math.Max(0, bounds.Right - textX), bounds.Height);
				ValueRect = Rectangle.Empty;
			} else {
				int split = Math.Min(bounds.X + headerWidth, bounds.Right - 20);
				HeaderRect = new Rectangle(textX, bounds.Y, Math.Max(0, split - textX), bounds.Height);
				ValueRect = new Rectangle(split + 2, bounds.Y, Math.Max(0, bounds.Right - split - 2), bounds.Height);
			}
		}
		protected virtual RepositoryItem GetRepositoryItemCore() { return Row != null ? Row.Properties.RowEdit : null; }
	}

	public partial class PGridTextEditorRowViewInfo : BaseRowViewInfo {
		public PGridTextEditorRowViewInfo(BaseRow row) : base(row) { }
	}
}

namespace DevExpress.XtraVerticalGrid.ViewInfo {
	/// <summary>Layout of a grid that shows one record.</summary>
	public partial class SingleViewInfo : BaseViewInfo {
		public SingleViewInfo(VGridControlBase grid, bool isPrinting) : base(grid, isPrinting) { }
	}
}
