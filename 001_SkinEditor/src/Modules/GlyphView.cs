/*
 * Draws one frame of an element's glyph strip magnified, with each source pixel shown as a
 * zoom-sized square and, when the grid is on, spaced apart to leave room for grid lines. The strip
 * comes from the element's SkinImage when there is one, and from Glyph otherwise. It is cut into
 * GlyphCount equal frames along its layout: GetImageSize gives one frame's size, CalcSize turns
 * that into the control size, and DrawBackground paints the frame chosen by ImageIndex.
 */
namespace SkinEditor.Modules
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Skins;

	/// <summary>
	/// ImageView of the element's glyph: the current frame of the glyph strip drawn pixel by pixel
	/// at the view's zoom (GlyphViewContainer).
	/// </summary>
	public class GlyphView : ImageView
	{
		Bitmap GlyphImage {
			get {
				SkinImage glyph = ElementGlyph;
				if(glyph != null) return glyph.Image as Bitmap;
				return Glyph;
			}
		}
		SkinImageLayout GlyphLayout { get { return ElementGlyph != null ? ElementGlyph.Layout : SkinImageLayout.Vertical; } }
		int GlyphCount { get { return ElementGlyph != null && ElementGlyph.ImageCount > 0 ? ElementGlyph.ImageCount : 1; } }

		protected override Size GetImageSize() {
			Bitmap glyph = GlyphImage;
			if(glyph == null) return Size.Empty;
			// Divides the strip along its layout axis; a horizontal 64×16 strip with 4 frames
			// gives 16×16 per frame.
			return GlyphLayout == SkinImageLayout.Horizontal ? new Size(glyph.Width / GlyphCount, glyph.Height) : new Size(glyph.Width, glyph.Height / GlyphCount);
		}
		protected override Size CalcSize() {
			if(GlyphImage == null) return new Size(50, 50);
			Size imageSize = GetImageSize();
			int zoom = GetZoom();
			int grid = GetShowGrid() ? 2 : 0;
			// Each pixel takes zoom plus 2 when the grid shows, and 7 is added for the margin: 16
			// pixels at zoom 4 with the grid gives 16×6+7 = 103.
			return new Size(imageSize.Width * (zoom + grid) + 7, imageSize.Height * (zoom + grid) + 7);
		}
		protected override void DrawBackground(PaintEventArgs e) {
			using(Brush brush = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(brush, ClientRectangle);
			Bitmap glyph = GlyphImage;
			if(glyph == null) return;
			if(GetShowGrid()) DrawGrid(e.Graphics);
			Size size = GetImageSize();
			int zoom = GetZoom(), step = zoom + (GetShowGrid() ? 2 : 0);
			// An ImageIndex past the last frame falls back to the first frame.
			int index = ImageIndex < GlyphCount ? ImageIndex : 0;
			int frameX = GlyphLayout == SkinImageLayout.Horizontal ? index * size.Width : 0;
			int frameY = GlyphLayout == SkinImageLayout.Horizontal ? 0 : index * size.Height;
			// Keeps one brush per distinct colour, reuses it across pixels, and disposes all of
			// them after the loop.
			Hashtable brushes = new Hashtable();
			for(int x = 0; x < size.Width; x++) {
				for(int y = 0; y < size.Height; y++) {
					Color color = glyph.GetPixel(frameX + x, frameY + y);
					Brush brush = brushes[color] as Brush;
					if(brush == null) {
						brush = new SolidBrush(color);
						brushes[color] = brush;
					}
					e.Graphics.FillRectangle(brush, 3 + x * step, 3 + y * step, zoom, zoom);
				}
			}
			foreach(DictionaryEntry entry in brushes)
				((Brush)entry.Value).Dispose();
		}
	}
}
