namespace SkinEditor.Modules
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Skins;
	using DevExpress.Utils;
	using DevExpress.Utils.Svg;
	using SkinEditor.ViewModel;

	/// <summary>
	/// The image panel of the current editor (SkinElementImageView) uses ImageView to show the
	/// selected state of an element: its image and glyph scaled into the view, on a transparency
	/// grid, with the sizing margins, and a placeholder picture with a caption where there is no
	/// image or glyph. Clicking a caption or a placeholder raises OverlayImageClick or
	/// OverlayGlyphClick. This mode is on once ParentView is set; the older editor keeps the
	/// pixel-grid mode above.
	/// </summary>
	public partial class ImageView {
		SkinItemStateImageViewModel stateImage;
		bool showImage = true, showGlyph = true, showMargin = true, allowDrawBorder = true;
		Padding contentPadding;
		Point locationOffset;
		Color gridLineColor2;
		Image picForImage, picForGlyph;
		SvgImage picForImageSvg, picForGlyphSvg;
		string textForImage, textForGlyph;
		readonly AppearanceObject appearanceText = new AppearanceObject();
		readonly AppearanceObject appearanceHoverText = new AppearanceObject();
		Rectangle imageTextBounds, glyphTextBounds, imageBounds, glyphBounds;
		bool imageOverlayActive, glyphOverlayActive;
		int hotText;

		public event EventHandler OverlayImageClick;
		public event EventHandler OverlayGlyphClick;

		float MinZoom { get { return IsStateImageMode ? 0.1f : 1; } }
		bool IsStateImageMode { get { return ParentView != null; } }

		/// <summary>The panel that shows this view; setting it switches to the state image mode.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Control ParentView { get; set; }

		/// <summary>The state whose image and glyph are shown.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public SkinItemStateImageViewModel StateImage {
			get { return stateImage; }
			set {
				stateImage = value;
				OnStateImageChanged();
			}
		}
		[DefaultValue(true)]
		public bool ShowImage { get { return showImage; } set { if(showImage == value) return; showImage = value; OnStateImageChanged(); } }
		[DefaultValue(true)]
		public bool ShowGlyph { get { return showGlyph; } set { if(showGlyph == value) return; showGlyph = value; OnStateImageChanged(); } }
		[DefaultValue(true)]
		public bool ShowMargin { get { return showMargin; } set { if(showMargin == value) return; showMargin = value; Invalidate(); } }
		[DefaultValue(true)]
		public bool AllowDrawBorder { get { return allowDrawBorder; } set { allowDrawBorder = value; Invalidate(); } }
		/// <summary>Set when the view was resized for a new zoom; the next paint renders anew.</summary>
		public bool ShouldUpdateBitmap { get; set; }
		public Padding ContentPadding { get { return contentPadding; } set { contentPadding = value; Invalidate(); } }
		/// <summary>Shift of the drawn content relative to the client area.</summary>
		public Point LocationOffset { get { return locationOffset; } set { locationOffset = value; Invalidate(); } }
		/// <summary>Second colour of the transparency grid (GridLineColor is the first).</summary>
		public Color GridLineColor2 { get { return gridLineColor2; } set { gridLineColor2 = value; Invalidate(); } }
		/// <summary>Placeholder shown where the state has no image.</summary>
		public SvgImage PicForImage { get { return picForImageSvg; } set { picForImageSvg = value; picForImage = null; Invalidate(); } }
		/// <summary>Placeholder shown where the state has no glyph.</summary>
		public SvgImage PicForGlyph { get { return picForGlyphSvg; } set { picForGlyphSvg = value; picForGlyph = null; Invalidate(); } }
		/// <summary>Caption under the image (its size, or a hint).</summary>
		public string TextForImage { get { return textForImage; } set { textForImage = value; Invalidate(); } }
		/// <summary>Caption under the glyph (its size, or a hint).</summary>
		public string TextForGlyph { get { return textForGlyph; } set { textForGlyph = value; Invalidate(); } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject AppearanceText { get { return appearanceText; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject AppearanceHoverText { get { return appearanceHoverText; } }

		/// <summary>Listeners read StateImage, so Changed is raised only while a state is shown.</summary>
		void OnStateImageChanged() {
			Invalidate();
			if(changed != null && StateImage != null) changed(this, EventArgs.Empty);
		}

		static Image RenderPlaceholder(SvgImage svg, ref Image cache) {
			if(cache == null && svg != null) {
				try { cache = new SvgBitmap(svg).Render(null); }
				catch { cache = null; }
			}
			return cache;
		}

		void PaintStateImage(PaintEventArgs e) {
			ShouldUpdateBitmap = false;
			Graphics g = e.Graphics;
			using(Brush back = new SolidBrush(BackColor))
				g.FillRectangle(back, ClientRectangle);
			Rectangle content = new Rectangle(ClientRectangle.X + ContentPadding.Left + LocationOffset.X, ClientRectangle.Y + ContentPadding.Top + LocationOffset.Y,
				ClientRectangle.Width - ContentPadding.Horizontal, ClientRectangle.Height - ContentPadding.Vertical);
			if(AllowDrawBorder) {
				using(Pen pen = new Pen(ForeColor))
					g.DrawRectangle(pen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
			}
			imageBounds = glyphBounds = imageTextBounds = glyphTextBounds = Rectangle.Empty;
			if(content.Width <= 0 || content.Height <= 0) return;
			Image image = StateImage != null ? StateImage.Image : null;
			Image glyph = StateImage != null ? StateImage.Glyph : null;
			bool drawImage = ShowImage, drawGlyph = ShowGlyph;
			if(!drawImage && !drawGlyph) return;
			// Image and glyph share the area side by side when both are shown.
			Rectangle imageArea = content, glyphArea = content;
			if(drawImage && drawGlyph) {
				imageArea.Width = content.Width / 2;
				glyphArea.X = imageArea.Right;
				glyphArea.Width = content.Width - imageArea.Width;
			}
			if(drawImage) {
				imageOverlayActive = image == null;
				PaintPart(g, imageArea, image, RenderPlaceholder(picForImageSvg, ref picForImage), TextForImage, 0, true, out imageBounds, out imageTextBounds);
			}
			if(drawGlyph) {
				glyphOverlayActive = glyph == null;
				PaintPart(g, glyphArea, glyph, RenderPlaceholder(picForGlyphSvg, ref picForGlyph), TextForGlyph, 1, false, out glyphBounds, out glyphTextBounds);
			}
		}

		void PaintPart(Graphics g, Rectangle area, Image picture, Image placeholder, string text, int textIndex, bool isImage, out Rectangle pictureBounds, out Rectangle textBounds) {
			AppearanceObject appearance = hotText == textIndex + 1 ? AppearanceHoverText : AppearanceText;
			Font font = appearance.Font ?? Font;
			int textHeight = string.IsNullOrEmpty(text) ? 0 : font.Height + 4;
			Rectangle pictureArea = new Rectangle(area.X + 4, area.Y + 4, area.Width - 8, area.Height - 8 - textHeight);
			Image shown = picture ?? placeholder;
			pictureBounds = Rectangle.Empty;
			if(shown != null && pictureArea.Width > 0 && pictureArea.Height > 0) {
				pictureBounds = FitInto(shown.Size, pictureArea);
				if(picture != null && ShowGrid)
					DrawTransparencyGrid(g, pictureBounds);
				g.DrawImage(shown, pictureBounds);
				if(picture != null && isImage && ShowMargin)
					DrawStateMargins(g, pictureBounds, picture.Size);
			}
			textBounds = Rectangle.Empty;
			if(textHeight > 0) {
				Size textSize = Size.Ceiling(g.MeasureString(text, font));
				textBounds = new Rectangle(area.X + (area.Width - textSize.Width) / 2, area.Bottom - textHeight, textSize.Width, textHeight);
				Color color = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
				using(Brush brush = new SolidBrush(color))
					g.DrawString(text, font, brush, textBounds.X, textBounds.Y + 2);
			}
		}

		static Rectangle FitInto(Size size, Rectangle area) {
			if(size.Width <= 0 || size.Height <= 0) return Rectangle.Empty;
			float scale = Math.Min((float)area.Width / size.Width, (float)area.Height / size.Height);
			int w = Math.Max(1, (int)(size.Width * scale)), h = Math.Max(1, (int)(size.Height * scale));
			return new Rectangle(area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
		}

		void DrawTransparencyGrid(Graphics g, Rectangle bounds) {
			const int cell = 8;
			using(Brush brush1 = new SolidBrush(GridLineColor))
			using(Brush brush2 = new SolidBrush(GridLineColor2)) {
				for(int y = bounds.Top, row = 0; y < bounds.Bottom; y += cell, row++) {
					for(int x = bounds.Left, col = 0; x < bounds.Right; x += cell, col++) {
						Rectangle r = Rectangle.Intersect(new Rectangle(x, y, cell, cell), bounds);
						g.FillRectangle((row + col) % 2 == 0 ? brush1 : brush2, r);
					}
				}
			}
		}

		/// <summary>Draws the sizing margins of the element's image, scaled to the drawn picture.</summary>
		void DrawStateMargins(Graphics g, Rectangle bounds, Size pictureSize) {
			SkinElement element = StateImage == null ? null : StateImage.Element;
			SkinImage skinImage = element == null || element.ActualInfo == null ? null : element.ActualInfo.ImageCore;
			if(skinImage == null || skinImage.SizingMargins == null) return;
			SkinPaddingEdges margins = skinImage.SizingMargins;
			float sx = (float)bounds.Width / pictureSize.Width, sy = (float)bounds.Height / pictureSize.Height;
			using(Pen pen = new Pen(MarginLineColor)) {
				int left = bounds.Left + (int)(margins.Left * sx), right = bounds.Right - (int)(margins.Right * sx);
				int top = bounds.Top + (int)(margins.Top * sy), bottom = bounds.Bottom - (int)(margins.Bottom * sy);
				g.DrawLine(pen, left, bounds.Top, left, bounds.Bottom);
				g.DrawLine(pen, right, bounds.Top, right, bounds.Bottom);
				g.DrawLine(pen, bounds.Left, top, bounds.Right, top);
				g.DrawLine(pen, bounds.Left, bottom, bounds.Right, bottom);
			}
		}

		int HitText(Point p) {
			if(imageTextBounds.Contains(p) || (imageOverlayActive && imageBounds.Contains(p))) return 1;
			if(glyphTextBounds.Contains(p) || (glyphOverlayActive && glyphBounds.Contains(p))) return 2;
			return 0;
		}

		void OnStateImageMouseMove(MouseEventArgs e) {
			int hit = HitText(e.Location);
			Cursor = hit != 0 ? Cursors.Hand : Cursors.Default;
			if(hit == hotText) return;
			hotText = hit;
			Invalidate();
		}

		void OnStateImageMouseDown(MouseEventArgs e) {
			if(e.Button != MouseButtons.Left) return;
			switch(HitText(e.Location)) {
				case 1:
					if(OverlayImageClick != null) OverlayImageClick(this, EventArgs.Empty);
					break;
				case 2:
					if(OverlayGlyphClick != null) OverlayGlyphClick(this, EventArgs.Empty);
					break;
			}
		}
	}
}
