// Stand-in for the DevExpress control library (DevExpress.Utils.Svg), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;

namespace DevExpress.Utils.Svg {
	/// <summary>Shows an SVG image and its glyph; keeps the selection and palettes the program binds. It draws only the placeholder bitmaps.</summary>
	public partial class SvgImageViewer : Control {
		readonly AppearanceObject appearance = new AppearanceObject();
		SvgBitmap imageSvgBitmap, glyphSvgBitmap;
		Rectangle imageBounds;
		public SvgImageViewer() {
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			Selection = new Hashtable();
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get { return appearance; } }
		public bool AllowDragIcon { get; set; }
		public bool AllowElementSelection { get; set; } = true;
		public bool AllowZoomChange { get; set; } = true;
		public bool SynchronizeViewProperties { get; set; }
		public bool SelectionUpdate { get; set; }
		public Hashtable Selection { get; set; }
		public SvgElement SelectedElement { get; set; }
		public SvgPalette ImageStatePalette { get; set; }
		public SvgPalette GlyphStatePalette { get; set; }
		public SvgPalette SkinPalette { get; set; }
		public event EventHandler SelectionUpdateChanged;
		[Browsable(false)]
		public Skin CommonSkin { get; set; }
		[Browsable(false)]
		public SvgBitmap ImageSvgBitmap { get { return imageSvgBitmap; } set { imageSvgBitmap = value; CalcZoomAndImageBounds(); Invalidate(); } }
		[Browsable(false)]
		public SvgBitmap GlyphSvgBitmap { get { return glyphSvgBitmap; } set { glyphSvgBitmap = value; CalcZoomAndImageBounds(); Invalidate(); } }
		double Zoom { get; set; } = 1d;
		/// <summary>Fits the image (or the glyph) into the client area.</summary>
		public void CalcZoomAndImageBounds() {
			SvgBitmap bitmap = imageSvgBitmap ?? glyphSvgBitmap;
			Rectangle client = ClientRectangle;
			if(bitmap == null || bitmap.Width <= 0 || bitmap.Height <= 0 || client.Width <= 0 || client.Height <= 0) {
				Zoom = 1d;
				imageBounds = Rectangle.Empty;
				return;
			}
			Zoom = Math.Min(client.Width / bitmap.Width, client.Height / bitmap.Height);
			int w = (int)(bitmap.Width * Zoom), h = (int)(bitmap.Height * Zoom);
			imageBounds = new Rectangle(client.X + (client.Width - w) / 2, client.Y + (client.Height - h) / 2, w, h);
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			CalcZoomAndImageBounds();
		}
		protected override void OnPaint(PaintEventArgs e) {
			Color back = appearance.Options.UseBackColor ? appearance.BackColor : BackColor;
			using(SolidBrush brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, ClientRectangle);
			if(!imageBounds.IsEmpty) {
				foreach(SvgBitmap bitmap in new SvgBitmap[] { imageSvgBitmap, glyphSvgBitmap }) {
					if(bitmap == null) continue;
					using(Image img = bitmap.Render(bitmap == imageSvgBitmap ? ImageStatePalette : GlyphStatePalette, Zoom, SkinPalette)) e.Graphics.DrawImage(img, imageBounds);
				}
			}
			base.OnPaint(e);
		}
		/// <summary>A click selects the shape under it (the glyph's before the image's), or clears the selection; the
		/// selection maps the shape's wrapper to whether it is an image shape.</summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if(e.Button != MouseButtons.Left || !AllowElementSelection || imageBounds.IsEmpty) return;
			Selection.Clear();
			foreach(SvgBitmap bitmap in new SvgBitmap[] { glyphSvgBitmap, imageSvgBitmap }) {
				if(bitmap == null) continue;
				SvgElement hit = bitmap.HitTest(new PointF(e.X - imageBounds.X, e.Y - imageBounds.Y), imageBounds.Width / bitmap.Width, imageBounds.Height / bitmap.Height);
				SvgElementWrapper wrapper = hit == null ? null : bitmap.Elements.Find(w => w.Element == hit);
				if(wrapper == null) continue;
				Selection[wrapper] = bitmap == imageSvgBitmap;
				break;
			}
			SelectionUpdate = !SelectionUpdate;
			SelectionUpdateChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}
	}

	/// <summary>The colours of the default icon palette: colour code to colour name.</summary>
	public static partial class DefaultSvgPalette {
		static readonly Dictionary<string, string> colors = new Dictionary<string, string> {
			{ "#727272", "Black" }, { "#FFFFFF", "White" }, { "#D11C1C", "Red" }, { "#039C23", "Green" }, { "#1177D7", "Blue" }, { "#FFB115", "Yellow" },
		};
		public static Dictionary<string, string> Colors { get { return colors; } }
	}
}
