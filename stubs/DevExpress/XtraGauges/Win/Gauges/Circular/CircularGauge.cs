// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Win.Gauges.Circular), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Win.Gauges.Circular {
	using DevExpress.XtraGauges.Win.Base;

	public partial class ArcScaleComponent : DevExpress.XtraGauges.Core.Model.ArcScale {
		public ArcScaleComponent(string name) : base(name) { }
	}
	public partial class ArcScaleRangeBarComponent : DevExpress.XtraGauges.Core.Model.ArcScaleRangeBar {
		public ArcScaleRangeBarComponent(string name) : base(name) { }
		public ArcScaleComponent ArcScale { get; set; }
	}
	public partial class ArcScaleComponentCollection : Collection<ArcScaleComponent> {
		public void AddRange(ArcScaleComponent[] items) { foreach(var i in items) Add(i); }
	}
	public partial class ArcScaleRangeBarComponentCollection : Collection<ArcScaleRangeBarComponent> {
		public void AddRange(ArcScaleRangeBarComponent[] items) { foreach(var i in items) Add(i); }
	}
	/// <summary>A round gauge: scales, range bars and labels.</summary>
	public partial class CircularGauge : DevExpress.XtraGauges.Base.IGauge {
		public string Name { get; set; } = string.Empty;
		public Rectangle Bounds { get; set; }
		public LabelComponentCollection Labels { get; } = new LabelComponentCollection();
		public ArcScaleComponentCollection Scales { get; } = new ArcScaleComponentCollection();
		public ArcScaleRangeBarComponentCollection RangeBars { get; } = new ArcScaleRangeBarComponentCollection();
	}
}
