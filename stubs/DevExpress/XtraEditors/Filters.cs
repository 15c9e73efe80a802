// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors {
	public enum FilterControlAllowAggregateEditing { No, Aggregate }

	/// <summary>A filter editor: it edits the filter of its source control.</summary>
	public partial interface IFilterControl {
		object SourceControl { get; set; }
	}

	public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);
	public partial class FilterChangedEventArgs : EventArgs {
	}

	/// <summary>How a filter panel shows a criterion.</summary>
	public partial interface IFilterPanelDisplayOptions {
		bool Statefull { get; }
		bool UseGlyphsForGroupOperatorType { get; }
		bool UseGlyphsForBinaryOperatorType { get; }
		bool Compact { get; }
	}

	/// <summary>A panel showing a filter criterion as text.</summary>
	public partial class FilterPanelControl : Control {
		CriteriaOperator filterCriteria;
		public FilterPanelControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }
		public virtual CriteriaOperator FilterCriteria {
			get { return filterCriteria; }
			set { filterCriteria = value; LayoutChangedCore(true); }
		}
		protected virtual void LayoutChangedCore(bool force) {
			if(Dock == DockStyle.Top || Dock == DockStyle.Bottom) {
				int h = ReferenceEquals(filterCriteria, null) ? 0 : Font.Height + 8;
				if(Height != h) Height = h;
			}
			Invalidate();
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if(ReferenceEquals(filterCriteria, null)) return;
			TextRenderer.DrawText(e.Graphics, filterCriteria.ToString(), Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
