// Stand-in for the DevExpress control library (DevExpress.XtraReports.UI), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI {
	public partial class StyleUsing {
		public bool UseBackColor { get; set; } = true;
	}

	/// <summary>A control placed on a report band.</summary>
	public partial class XRControl : Component {
		public XRControl() { }
		[Category("Design")] public string Name { get; set; } = string.Empty;
		[Category("Appearance")] public Color BackColor { get; set; } = Color.Transparent;
		[Category("Appearance")] public Color ForeColor { get; set; } = Color.Black;
		[Category("Appearance")] public Color BorderColor { get; set; } = Color.Black;
		[Category("Appearance")] public BorderDashStyle BorderDashStyle { get; set; }
		[Category("Appearance")] public BorderSide Borders { get; set; }
		[Category("Appearance")] public float BorderWidth { get; set; } = 1;
		[Category("Appearance")] public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9.75f);
		[Category("Appearance")] public PaddingInfo Padding { get; set; }
		[Category("Appearance")] public TextAlignment TextAlignment { get; set; }
		[Category("Data")] public virtual string Text { get; set; } = string.Empty;
		[Category("Data")] public string NullValueText { get; set; } = string.Empty;
		[Category("Data")] public string TextFormatString { get; set; } = string.Empty;
		[Category("Data")] public string XlsxFormatString { get; set; } = string.Empty;
		[Category("Data")] public object Tag { get; set; }
		[Category("Layout")] public Point Location { get; set; }
		[Category("Layout")] public Size Size { get; set; } = new Size(100, 23);
		[Category("Layout")] public PaddingInfo SnapLineMargin { get; set; }
		[Browsable(false)] public StyleUsing ParentStyleUsing { get; } = new StyleUsing();
		[Browsable(false)] public StyleUsing StylePriority { get { return ParentStyleUsing; } }
		[Browsable(false)] public XRControlCollection Controls { get; } = new XRControlCollection();
	}

	public partial class XRControlCollection : Collection<XRControl> {
		public void AddRange(XRControl[] controls) { foreach(var c in controls) Add(c); }
	}

	public partial class XRLabel : XRControl {
		public XRLabel() { }
		[Category("Behavior")] public bool CanGrow { get; set; } = true;
		[Category("Behavior")] public bool CanShrink { get; set; }
		[Category("Behavior")] public bool Multiline { get; set; }
		[Category("Behavior")] public bool WordWrap { get; set; } = true;
		[Category("Data")] public string[] Lines { get { return (Text ?? string.Empty).Split('\n'); } set { Text = value == null ? string.Empty : string.Join("\n", value); } }
		[Category("Data")] public string Summary { get; set; } = string.Empty;
	}

	public partial class Band : XRControl {
		public int Height { get; set; }
		public BandCollection Bands { get; } = new BandCollection();
	}
	public partial class BandCollection : Collection<Band> {
		public void AddRange(Band[] bands) { foreach(var b in bands) Add(b); }
	}
	public partial class DetailBand : Band { }
	public partial class PageHeaderBand : Band { }
	public partial class DetailReportBand : Band { }

	/// <summary>A report: its bands and their controls.</summary>
	public partial class XtraReport : Band, ISupportInitialize {
		public XtraReport() { }
		public void BeginInit() { }
		public void EndInit() { }
	}
}
