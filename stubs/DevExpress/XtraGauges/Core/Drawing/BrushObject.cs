// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Core.Drawing), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Core.Drawing {
	public partial class BrushObject {
		public static readonly BrushObject Empty = new BrushObject();
	}
	public partial class TextSpec {
		public Font Font { get; set; }
		public BrushObject TextBrush { get; set; }
	}
}
