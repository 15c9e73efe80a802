// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Presets.PresetManager), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Presets.PresetManager {
	using DevExpress.XtraGauges.Win;

	public partial class GaugePreset {
		public string Name { get; set; } = string.Empty;
		public byte[] LayoutInfo { get; set; } = new byte[0];
	}

	/// <summary>Lets the user pick a gauge preset. The stand-in offers the current layout of the gauge control.</summary>
	public partial class PresetManagerForm : XtraForm {
		readonly GaugeControl gaugeControl;
		public PresetManagerForm(GaugeControl gaugeControl) {
			this.gaugeControl = gaugeControl;
			Text = "Gauge presets";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(320, 140);
			// This form offers only OK and Cancel, whereas the real preset manager shows a gallery
			// of presets to pick from.
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(140, 70) };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(220, 70) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}
		public GaugePreset TargetPreset { get; set; }
		public void InitCurrentPreset(GaugeControl control) {
			var stream = new MemoryStream();
			(control ?? gaugeControl).SaveLayoutToStream(stream);
			TargetPreset = new GaugePreset { Name = "Current", LayoutInfo = stream.ToArray() };
		}
	}
}
