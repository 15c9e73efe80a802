// Stand-in for the DevExpress control library (DevExpress.Sparkline), written from this program's calls.
using System.Drawing;

namespace DevExpress.Sparkline {
	/// <summary>How a sparkline is drawn and which of its points are highlighted.</summary>
	public abstract partial class SparklineViewBase {
		public bool HighlightStartPoint { get; set; }
		public bool HighlightEndPoint { get; set; }
		public bool HighlightMaxPoint { get; set; }
		public bool HighlightMinPoint { get; set; }
		public bool HighlightNegativePoints { get; set; }
	}
	public partial class LineSparklineView : SparklineViewBase {
		public bool ShowMarkers { get; set; }
	}
	public partial class AreaSparklineView : LineSparklineView { }
	public partial class BarSparklineView : SparklineViewBase { }
	public partial class WinLossSparklineView : BarSparklineView { }
}
