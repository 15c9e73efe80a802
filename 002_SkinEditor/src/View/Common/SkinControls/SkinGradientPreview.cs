/*
 * Control that draws a preview of a skin gradient. On every paint it rebuilds an SVG linear
 * gradient from the Stops list, fills the client rectangle with a brush made from it and draws a
 * translucent border. The gradient runs left to right across the bounding box, from x 0% to 100%
 * at y 0%. Nothing beyond the base paint happens while Gradient or Stops is null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using SkinEditor.ViewModel;

namespace SkinEditor.View.Common.SkinControls
{
	public class SkinGradientPreview : Control
	{
		private Pen BorderPen = new Pen(Color.FromArgb(90, Color.Black)) { Width = 2 };

		public SkinGradientPreview()
		{
			this.Gradient = SvgLinearGradient.Create(DevExpress.Utils.Svg.SvgCoordinateUnits.ObjectBoundingBox, DevExpress.Utils.Svg.SvgGradientSpreadMethod.Pad, new SvgUnit(SvgUnitType.Percentage, 0), new SvgUnit(SvgUnitType.Percentage, 100), new SvgUnit(SvgUnitType.Percentage, 0), new SvgUnit(SvgUnitType.Percentage, 0));
			// These styles let OnPaint do all the painting, double buffered, and repaint on each
			// resize so the gradient stretches with the bounds.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DevExpress.Utils.Svg.SvgGradient Gradient { get; set; }
		public virtual BindingList<SkinGradientStop> Stops { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Gradient == null || this.Stops == null)
				return;
			// Both lists are cleared first so that stops from the previous paint do not pile up on
			// the shared Gradient object.
			this.Gradient.Elements.Clear();
			this.Gradient.Stops.Clear();
			foreach (SkinGradientStop stop in this.Stops)
			{
				// Offset is read as a percentage, so a stop with Offset 50 sits halfway across;
				// the colour is passed in as an HTML colour string.
				this.Gradient.AddElement((DevExpress.Utils.Svg.SvgElement)DevExpress.Utils.Svg.SvgGradientStop.Create(new SvgUnit(SvgUnitType.Percentage, stop.Offset), ColorTranslator.ToHtml(stop.Color), new double?()));
			}
			SvgLinearGradientWrapper linearGradientWrapper = new SvgLinearGradientWrapper(Gradient);
			IDxGraphicsPath gdiPath = new GdiPath();
			gdiPath.AddRectangle(ClientRectangle);
			// The brush is disposed right after the fill; the path covers exactly ClientRectangle.
			using (Brush brush = ((SvgElementWrapper)linearGradientWrapper).GetBrush((ISvgGraphics)null, (DevExpress.Utils.Svg.SvgElement)Gradient, 1.0, "", new double?(), false, (IDxGraphicsPath)gdiPath))
				e.Graphics.FillPath(brush, gdiPath.Path);
			e.Graphics.DrawRectangle(BorderPen, ClientRectangle);
		}
	}
}
