// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Win.Base), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Win.Base {
	public partial class LabelComponent : DevExpress.XtraGauges.Core.Base.BaseObject {
		public LabelComponent(string name) : base(name) { }
		public DevExpress.XtraGauges.Core.Drawing.TextSpec AppearanceText { get; } = new DevExpress.XtraGauges.Core.Drawing.TextSpec();
		public SizeF Size { get; set; }
		public string Text { get; set; } = string.Empty;
		public int ZOrder { get; set; }
	}
	public partial class LabelComponentCollection : Collection<LabelComponent> {
		public void AddRange(LabelComponent[] items) { foreach(var i in items) Add(i); }
	}
}
