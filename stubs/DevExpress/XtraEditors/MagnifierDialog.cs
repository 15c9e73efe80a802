// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors {
	/// <summary>What the magnifier returns: its last zoom factor and the picked colour (null when cancelled).</summary>
	public partial class MagnifierDialogResult {
		public MagnifierDialogResult(float zoomFactor, Color? selectedColor) { ZoomFactor = zoomFactor; SelectedColor = selectedColor; }
		public float ZoomFactor { get; private set; }
		public Color? SelectedColor { get; private set; }
	}

	/// <summary>
	/// A screen colour picker: the screen is shown frozen with a zoomed lens at the mouse; a click picks the pixel
	/// under the mouse, the wheel changes the zoom, Enter accepts the last pick and Esc cancels.
	/// </summary>
	public static partial class MagnifierDialog {
		public static MagnifierDialogResult ShowDialog(IWin32Window owner, float zoomFactor, bool closeOnMouseClick, bool showCursorColor, ColorFormat colorFormat, bool showColorValue) {
			using(MagnifierForm form = new MagnifierForm(Math.Max(1f, zoomFactor), closeOnMouseClick, showCursorColor, colorFormat, showColorValue)) {
				DialogResult result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
				return new MagnifierDialogResult(form.Zoom, result == DialogResult.OK ? form.Picked : null);
			}
		}

		sealed class MagnifierForm : Form {
			readonly Bitmap screen;
			readonly Rectangle screenBounds;
			readonly bool closeOnMouseClick, showCursorColor, showColorValue;
			readonly ColorFormat colorFormat;
			public float Zoom { get; private set; }
			public Color? Picked { get; private set; }
			public MagnifierForm(float zoom, bool closeOnMouseClick, bool showCursorColor, ColorFormat colorFormat, bool showColorValue) {
				Zoom = zoom;
				this.closeOnMouseClick = closeOnMouseClick;
				this.showCursorColor = showCursorColor;
				this.colorFormat = colorFormat;
				this.showColorValue = showColorValue;
				screenBounds = SystemInformation.VirtualScreen;
				screen = new Bitmap(Math.Max(1, screenBounds.Width), Math.Max(1, screenBounds.Height));
				try { using(Graphics g = Graphics.FromImage(screen)) g.CopyFromScreen(screenBounds.Location, Point.Empty, screenBounds.Size); }
				catch(Exception) { }
				FormBorderStyle = FormBorderStyle.None;
				StartPosition = FormStartPosition.Manual;
				Bounds = screenBounds;
				ShowInTaskbar = false;
				TopMost = true;
				KeyPreview = true;
				Cursor = Cursors.Cross;
				SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			}
			Color ColorAt(Point client) {
				int x = Math.Max(0, Math.Min(screen.Width - 1, client.X)), y = Math.Max(0, Math.Min(screen.Height - 1, client.Y));
				return screen.GetPixel(x, y);
			}
			string FormatColor(Color c) {
				switch(colorFormat) {
					case ColorFormat.Hex: return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
					case ColorFormat.RGB: return string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
					case ColorFormat.HSB: {
						int max = Math.Max(c.R, Math.Max(c.G, c.B)), min = Math.Min(c.R, Math.Min(c.G, c.B));
						return string.Format("{0:0}, {1:0}%, {2:0}%", c.GetHue(), max == 0 ? 0 : (max - min) * 100.0 / max, max * 100.0 / 255);
					}
					case ColorFormat.HSL: return string.Format("{0:0}, {1:0}%, {2:0}%", c.GetHue(), c.GetSaturation() * 100, c.GetBrightness() * 100);
					default: return string.Format("{0}, {1}, {2}, {3}", c.A, c.R, c.G, c.B);
				}
			}
			protected override void OnPaint(PaintEventArgs e) {
				Graphics g = e.Graphics;
				g.DrawImageUnscaled(screen, 0, 0);
				Point p = PointToClient(Cursor.Position);
				const int lens = 160;
				int src = Math.Max(1, (int)(lens / Zoom));
				Rectangle lensRect = new Rectangle(p.X + 16, p.Y + 16, lens, lens);
				if(lensRect.Right > ClientSize.Width) lensRect.X = p.X - 16 - lens;
				if(lensRect.Bottom > ClientSize.Height) lensRect.Y = p.Y - 16 - lens;
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage(screen, lensRect, new Rectangle(p.X - src / 2, p.Y - src / 2, src, src), GraphicsUnit.Pixel);
				g.DrawRectangle(Pens.Black, lensRect);
				Color c = ColorAt(p);
				int y = lensRect.Bottom + 2;
				if(showCursorColor) {
					using(SolidBrush b = new SolidBrush(c)) g.FillRectangle(b, lensRect.X, y, 24, 16);
					g.DrawRectangle(Pens.Black, lensRect.X, y, 24, 16);
				}
				if(showColorValue) TextRenderer.DrawText(g, FormatColor(c), Font, new Point(lensRect.X + 28, y), Color.Black, Color.White);
			}
			protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Invalidate(); }
			protected override void OnMouseWheel(MouseEventArgs e) {
				base.OnMouseWheel(e);
				Zoom = Math.Max(1f, Math.Min(32f, Zoom + (e.Delta > 0 ? 1f : -1f)));
				Invalidate();
			}
			protected override void OnMouseClick(MouseEventArgs e) {
				base.OnMouseClick(e);
				if(e.Button == MouseButtons.Right) { DialogResult = DialogResult.Cancel; return; }
				Picked = ColorAt(e.Location);
				if(closeOnMouseClick) DialogResult = DialogResult.OK;
			}
			protected override void OnKeyDown(KeyEventArgs e) {
				base.OnKeyDown(e);
				if(e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
				else if(e.KeyCode == Keys.Enter && Picked.HasValue) DialogResult = DialogResult.OK;
			}
			protected override void Dispose(bool disposing) {
				if(disposing) screen.Dispose();
				base.Dispose(disposing);
			}
		}
	}
}
