// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Core.Model), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Core.Model {
	public partial class ArcScale : DevExpress.XtraGauges.Core.Base.BaseObject {
		public ArcScale() { }
		public ArcScale(string name) : base(name) { }
		public DevExpress.XtraGauges.Core.Base.PointF2D Center { get; set; }
		public float StartAngle { get; set; }
		public float EndAngle { get; set; }
		public float MaxValue { get; set; }
		/// <summary>
		/// The value is only stored here, whereas the real scale redraws its gauge when the value
		/// changes.
		/// </summary>
		public float Value { get; set; }
		public int MajorTickCount { get; set; }
		public int MinorTickCount { get; set; }
	}
	public partial class ArcScaleRangeBar : DevExpress.XtraGauges.Core.Base.BaseObject {
		public ArcScaleRangeBar() { }
		public ArcScaleRangeBar(string name) : base(name) { }
		public bool RoundedCaps { get; set; }
		public bool ShowBackground { get; set; }
		public float StartOffset { get; set; }
		public int ZOrder { get; set; }
	}
}
