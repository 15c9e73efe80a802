// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Base), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Base {
	/// <summary>Something that holds gauges and reads them back from a layout.</summary>
	public partial interface IGaugeContainer {
		bool ForceClearOnRestore { get; set; }
	}
	public partial interface IGauge {
		string Name { get; set; }
		Rectangle Bounds { get; set; }
	}
}
