// Stand-in for the DevExpress control library (DevExpress.XtraGauges.Win), written from this program's calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace DevExpress.XtraGauges.Win {
	using DevExpress.XtraGauges.Base;

	public partial class GaugeCollection : Collection<IGauge> { }

	/// <summary>Holds gauges. The stand-in draws the name and value of each circular gauge's scale as text.</summary>
	public partial class GaugeControl : BaseControl, IGaugeContainer {
		public GaugeControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
		public GaugeCollection Gauges { get; } = new GaugeCollection();
		public DevExpress.XtraGauges.Core.Base.Thickness LayoutPadding { get; set; }
		public bool ForceClearOnRestore { get; set; }
		/// <summary>Writes the gauges' names and bounds as XML.</summary>
		public void SaveLayoutToStream(Stream stream) {
			var root = new XElement("Gauges");
			foreach(var g in Gauges)
				root.Add(new XElement("Gauge", new XAttribute("Type", g.GetType().FullName), new XAttribute("Name", g.Name ?? string.Empty),
					new XAttribute("Bounds", string.Format("{0},{1},{2},{3}", g.Bounds.X, g.Bounds.Y, g.Bounds.Width, g.Bounds.Height))));
			root.Save(stream);
		}
		/// <summary>
		/// Only resizes gauges already present whose name matches, and ignores ForceClearOnRestore,
		/// whereas the real control rebuilds the gauges from the layout.
		/// </summary>
		public void RestoreLayoutFromStream(Stream stream) {
			XElement root;
			try { root = XElement.Load(stream); } catch { return; }
			foreach(var el in root.Elements("Gauge")) {
				foreach(var g in Gauges) {
					if(g.Name != (string)el.Attribute("Name")) continue;
					var parts = ((string)el.Attribute("Bounds") ?? string.Empty).Split(',');
					if(parts.Length == 4) g.Bounds = new Rectangle(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
				}
			}
			Invalidate();
		}
		/// <summary>
		/// Style is neither saved nor applied here, whereas the real control stores its style and
		/// applies it on restore.
		/// </summary>
		public void SaveStyleToStream(Stream stream) { new XElement("GaugeStyle").Save(stream); }
		public void RestoreStyleFromStream(Stream stream) { Invalidate(); }
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			foreach(var g in Gauges) {
				var cg = g as DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge;
				if(cg == null) continue;
				var r = cg.Bounds.IsEmpty ? ClientRectangle : cg.Bounds;
				e.Graphics.DrawEllipse(SystemPens.ControlDark, r);
				string text = cg.Labels.Count > 0 ? cg.Labels[0].Text : (cg.Scales.Count > 0 ? cg.Scales[0].Value.ToString() : cg.Name);
				TextRenderer.DrawText(e.Graphics, text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}
	}
}
