/*
 * Two controls for editing and previewing a skin element. ImageView shows one frame of a bitmap
 * enlarged pixel by pixel, with an optional grid, and four margin lines that the user drags to set
 * the sizing margins. It caches the background, pixels and grid in a buffer bitmap and draws the
 * margin lines over that buffer on each paint. Its property changes go through OnImageChanged,
 * which drops the buffer, or OnChanged, which resizes, repaints and raises Changed. ImagePreview
 * subscribes to that event, rebuilds or takes over the view's SkinElement, and paints it stretched
 * over its own area, which the user can resize by dragging.
 */
namespace SkinEditor.Modules
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using DevExpress.Utils.Paint;
	using DevExpress.XtraEditors;
	using DevExpress.Skins;
	using DevExpress.Utils.Drawing;
	using DevExpress.Utils;

	public class ImagePreview : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Side in pixels of the square grip in the bottom-right corner, used both to draw the grip
		/// and to hit-test the cursor.
		/// </summary>
		private const int SizerSize = 10;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IImageView viewControl;
		private ImageView imageView;
		/// <summary>
		/// Only read while no ImageView is attached; otherwise the ImageIndex getter returns the
		/// view's index instead.
		/// </summary>
		private int imageIndex = 0; 
		private SkinElement element = null;
		public ImagePreview()
		{
			// ResizeRedraw is needed because the element is stretched to the client area, so any
			// size change must repaint everything; double buffering avoids flicker.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			InitializeComponent();
		}
		[Browsable(true)]
		public IImageView ViewControl { 
			get { return viewControl; }
			set {
				viewControl = value;
				// Going through the ImageView setter moves the Changed subscription to the new
				// view and rebuilds the element.
				ImageView = (value == null ? null : value.View);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ImageView ImageView {
			get { return imageView;}
			set {
				// The early return prevents subscribing twice, and the old view is unhooked first
				// so it no longer drives this preview.
				if(ImageView == value) return;
				if(ImageView != null) ImageView.Changed -= new EventHandler(OnView_Changed);
				imageView = value;
				if(ImageView != null) ImageView.Changed += new EventHandler(OnView_Changed);
				OnChanged();
			}
		}
		/// <summary>
		/// For a 240x192 client area this gives (230, 182, 10, 10).
		/// </summary>
		Rectangle Sizer { get { return new Rectangle(ClientRectangle.Right - SizerSize, ClientRectangle.Bottom - SizerSize, SizerSize, SizerSize); } }
		public int ImageIndex {
			get { return ImageView == null ? imageIndex : ImageView.ImageIndex; }
			set {
				// Only the local field is written, so while an ImageView is attached the value
				// read back does not change.
				imageIndex = value;
				Invalidate();
			}
		}
		public SkinElement Element {
			get { return element; }
			set {
				element = value;
				OnElementChanged();
			}
		}
		protected virtual void OnElementChanged() {
			Invalidate();
		}
		/// <summary>
		/// Clearing element first means a view with neither image nor element leaves the preview
		/// blank. A view that has an element is shown as is; otherwise a temporary element is built
		/// from the view's bitmap, margins, frame count, layout and glyph.
		/// </summary>
		protected void OnChanged() {
			element = null;
			if(ImageView == null || (ImageView.Image == null && ImageView.Element == null)) return;
			if(ImageView.Element != null) {
				Element = ImageView.Element;
				return ;
			}
			SkinBuilder builder = new SkinBuilder("test");
			SkinBuilderElementInfo info = new SkinBuilderElementInfo();
			info.Image = new SkinImage(ImageView.Image, ImageView.SizingMargins);
			info.Image.ImageCount = ImageView.ImageCount;
			info.Image.Layout = ImageView.ImageLayout;
			info.Image.Stretch = (ImageView.Element == null || ImageView.Element.Image == null) ? SkinImageStretch.Stretch : ImageView.Element.Image.Stretch;
			info.Glyph = null;
			if(ImageView.Glyph != null) {
				info.Glyph = new SkinGlyph(ImageView.Glyph);
				info.Glyph.ImageCount = ImageView.ImageCount;
				info.Glyph.Layout = ImageView.ImageLayout;
			}
			// The Element setter triggers OnElementChanged, which repaints.
			Element = builder.CreateElement("Test", info);
		}

		protected void OnView_Changed(object sender, EventArgs e) {
			OnChanged();
		}


		protected override void OnPaint(PaintEventArgs e) {
			GraphicsCache cache;
			using(SolidBrush brush = new SolidBrush(BackColor)) {
				e.Graphics.FillRectangle(brush, ClientRectangle);
				// Returning here also skips the size grip, so an empty preview shows only its
				// background.
				if(element == null) return;
				Rectangle bounds = ClientRectangle;
				// A 240x192 client area gives bounds (3, 3, 228, 180), leaving a 9-pixel strip on
				// the right and bottom for the grip.
				bounds.Offset(3, 3); bounds.Width -= 12; bounds.Height -= 12;
				cache = new GraphicsCache(e);
				try {
					// The flag is set on the shared default painter only for this draw and reset
					// in finally. Any exception thrown while drawing goes to the catch, which
					// shows the red error text instead.
					SkinElementPainter.Default.AllowExceptions = true;
					SkinElementInfo info = new SkinElementInfo( element, bounds);
					info.ImageIndex = ImageIndex;
					ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
					// An element without a background image is drawn with sample text, using the
					// element's appearance applied over white defaults, so that it still shows
					// something.
					if(Element.Image == null || Element.Image.Image == null) {
						AppearanceObject app = new AppearanceObject();
						AppearanceDefault def = new AppearanceDefault(Color.White, Color.White);
						Element.Apply(def);
						app.Assign(def);
						Rectangle rect = ObjectPainter.GetObjectClientRectangle(cache.Graphics, SkinElementPainter.Default, info);
						app.DrawString(cache, "Text", rect);
					}
				}catch {
					using(Font f = new Font(this.Font,  FontStyle.Bold)) {
						cache.DrawString("#Error (margins)", f, Brushes.Red, ClientRectangle, TextOptions.DefaultStringFormat);
					}
				}finally {
					SkinElementPainter.Default.AllowExceptions = false;
				} 
				cache.Dispose();
			}
			ControlPaint.DrawSizeGrip(e.Graphics, BackColor, Sizer);
		}

		bool isSizing = false;
		Point mouseDown = Point.Empty;
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			this.Capture = false;
			this.isSizing = false;
			this.Cursor = Cursors.Default;
			// The control is kept inside the parent's display area and at least 35 pixels each
			// way. For example, with Left 100 and a parent right edge of 300, a Right of 350
			// becomes a Width of 200.
			if(Right > Parent.DisplayRectangle.Right)
				Width = Parent.DisplayRectangle.Right - Left;
			if(Bottom > Parent.DisplayRectangle.Bottom)
				Height = Parent.DisplayRectangle.Bottom - Top;
			Width = Math.Max(35, Width);
			Height = Math.Max(35, Height);
		}


		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove (e);
			// A left-button drag must move more than 5 pixels from mouseDown before sizing starts.
			if(!isSizing && !mouseDown.IsEmpty && e.Button == MouseButtons.Left) {
				if(Math.Abs(mouseDown.X - e.X) > 5 || Math.Abs(mouseDown.Y - e.Y) > 5) {
					isSizing = true;
					return;
				}
			}
			if(isSizing) {
				Cursor.Current = Cursors.SizeNWSE;
				// Mouse coordinates are relative to the control, so setting ClientSize to them
				// makes the bottom-right corner follow the pointer.
				ClientSize = new Size(e.X, e.Y);
				return ;
			}
			if(Sizer.Contains(e.X, e.Y)) Cursor.Current = Cursors.SizeNWSE;
			else Cursor.Current = Cursors.Default;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "ImagePreview";
			this.Size =  new Size(240, 192);

		}
		#endregion
	}
	public partial class ImageView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Grid line width in pixels. When the grid is shown it is added to every pixel cell, and
		/// it is also the margin line thickness.
		/// </summary>
		private const int GridLineThin = 2;
		event EventHandler changed;
		public event EventHandler Changed { add { changed += value; } remove { changed -= value; } }
		private System.ComponentModel.Container components;
		#region Disposing
		protected override void Dispose( bool disposing )
		{
			// Assigning null disposes the cached buffer through the setter, whether or not
			// disposing is true.
			BufferBitmap = null;
			if( disposing ) {
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Properties
		protected override void OnCreateControl() {
			base.OnCreateControl();
			UpdateSize();
		}
		private Bitmap image;
		public Bitmap Image {
			get {
				// An element's image takes precedence over the local field; the result is null if
				// that image is not a Bitmap.
				if(ElementImage != null) return ElementImage.Image as Bitmap;
				return image;
			}
			set {
				if(Image == value) return;
				BufferBitmap = null;
				if(ElementImage == null) {
					image = value;
					// A new standalone bitmap starts with zero margins.
					SizingMargins.All = 0;
				}
				else ElementImage.Image = value;
				OnImageChanged();
			}
		}
		private Bitmap glyph;
		public Bitmap Glyph {
			get { return glyph;  }
			set {
				if(Glyph == value) return;
				glyph = value;
				OnChanged();
			}
		}
		[DefaultValue(0)]
		public int ImageIndex {
			get {
				if(ElementImage != null) {
					// An index past the element's frame count reads as 0; for example, with 3
					// frames an index of 5 gives 0. Without an element there is no upper bound.
					if(Element.Image.ImageCount > imageIndex) return imageIndex;
					return 0;
				}
				return imageIndex;
			}
			set {
				if(value < 0) value = 0;
				imageIndex = value;
				OnImageChanged();
			}
		}
		[DefaultValue(SkinImageLayout.Vertical)]
		public SkinImageLayout ImageLayout {
			get {
				if(ElementImage != null) return ElementImage.Layout;
				return imageLayout;
			}
			set {
				if(ImageLayout == value) return;
				if(ElementImage == null) imageLayout = value;
				else ElementImage.Layout = value;
				OnImageChanged();
			}
		}
		[DefaultValue(1)]
		public int ImageCount {
			get {
				if(ElementImage != null) return ElementImage.ImageCount;
				return imageCount;
			}
			set {
				// At least one frame is kept.
				if(value < 1) value = 1;
				if(ImageCount == value) return;
				if(ElementImage == null) imageCount = value;
				else ElementImage.ImageCount = value;
				OnImageChanged();
			}
		}
		SkinPaddingEdges sizingMargins;
		public SkinPaddingEdges SizingMargins {
			get  {
				if(ElementImage != null) return ElementImage.SizingMargins;
				return sizingMargins;
			}
			set {
				if(ElementImage == null) sizingMargins = value;
				else ElementImage.SizingMargins = value;
				// OnChanged rather than OnImageChanged is called because margins are drawn over
				// the buffer on each paint, so the cached buffer remains valid.
				OnChanged();
			}
		}
		protected int GetZoom() {
			// Images larger than 400 pixels in both dimensions are shown at zoom 2 whatever Zoom
			// is. Otherwise Zoom is rounded with banker's rounding, so 3.6 gives 4 and 2.5 gives
			// 2.
			if(Image != null && Image.Width > 400 && Image.Height > 400) return 2;
			return (int)Math.Round(this.Zoom);
		}
		float zoom;
		int imageCount;
		int imageIndex;
		SkinImageLayout imageLayout;
		[DefaultValue(4)]
		public float Zoom {
			get { return zoom;  }
			set {
				if(value < MinZoom) value = MinZoom;
				if(value > 10) value = 10;
				// The effective zoom and grid state are captured before the change. The buffer is
				// rebuilt only if either one differs afterwards, so a change from 4.2 to 4.4 (both
				// round to 4) does nothing visible.
				int oldZoom = GetZoom();
				bool oldGrid = GetShowGrid();
				if(Zoom == value) return;
				zoom = value;
				if(GetZoom() != oldZoom || GetShowGrid() != oldGrid) OnImageChanged();
			}
		}
		internal void UpdateElement() {
			OnChanged();
		}
		/// <summary>
		/// These defaults are compared by the ShouldSerialize methods, so the designer writes the
		/// colors only when they differ.
		/// </summary>
		Color defaultMarginColor = Color.Cyan, defaultGridLineColor = Color.FromArgb(100, Color.LightGray);
		bool ShouldSerializeGridLineColor() { return GridLineColor != defaultGridLineColor; }
		Color gridLineColor;
		public Color GridLineColor {
			get { return gridLineColor; }
			set {
				if(GridLineColor == value) return;
				gridLineColor = value;
				// The grid is drawn into the buffer, so a new color requires rebuilding it.
				OnImageChanged();
			}
		}
		bool ShouldSerializeMarginLineColor() { return MarginLineColor != defaultMarginColor; }
		Color marginLineColor;
		public Color MarginLineColor {
			get { return marginLineColor; }
			set {
				if(MarginLineColor == value) return;
				marginLineColor = value;
				OnChanged();
			}
		}
		/// <summary>
		/// The grid only appears at an effective zoom above 2, so cells of one or two pixels get no
		/// lines.
		/// </summary>
		protected bool GetShowGrid() { return ShowGrid && GetZoom() > 2; }
		bool showGrid;
		[DefaultValue(true)]
		public bool ShowGrid {
			get { return showGrid; }
			set {
				if(ShowGrid == value) return;
				showGrid = value;
				OnImageChanged();
			}
		}
		//element
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public SkinElement Element { 
			get { return element; }
			set {
				element = value;
				OnImageChanged();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string GlyphName {
			get { return (Element != null && Element.Glyph != null) ? ((SkinImage)Element.Glyph).ImageName : ""; }
			set {
				// A blank or whitespace-only name counts as null. Without a builder the file is
				// loaded straight into Glyph; with one, the glyph on the element's builder info is
				// created, renamed or cleared.
				if(value != null && value.Trim().Length == 0) value = null;
				if(ElementBuilder == null) {
					if(value == null) Glyph = null;
					else Glyph = System.Drawing.Image.FromFile(value) as Bitmap;
				}
				else {
					if(value == null) ElementBuilder.Glyph = null;
					else {
						if(ElementBuilder.Glyph == null) ElementBuilder.Glyph = new SkinGlyph(value);
						else ((SkinImage)ElementBuilder.Glyph).ImageName = value;
					}
					OnImageChanged();
				}
			}
		}
		SkinElement element;
		/// <summary>
		/// Offset is where the first pixel cell starts; MarginsOffset is where the margin lines
		/// start.
		/// </summary>
		Point Offset = new Point(3, 3);
		Point MarginsOffset = new Point(2, 2);

		
		protected SkinBuilderElementInfo ElementBuilder {
			get {
				if(Element == null) return null;
				// Reads the non-public instance field "info" of SkinElement through reflection.
				// The result is null when there is no element or the field does not hold a
				// SkinBuilderElementInfo.
				return typeof(SkinElement).GetField("info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Element) as SkinBuilderElementInfo;
			}
		}
		public void SetImage(Bitmap image, string fileName) {
			// With a builder, the existing SkinImage gets its provider cleared and the new bitmap
			// set in place, or a new SkinImage is created. Without a builder only the change
			// notification happens.
			if(ElementBuilder != null) {
				if(ElementBuilder.Image != null) {
					ElementBuilder.Image.SetImageProvider(null);
					ElementBuilder.Image.SetImage(image, fileName);
				}
				else ElementBuilder.Image = new SkinImage(image, fileName);
			}
			OnImageChanged();
		}
		public void SetGlyph(Bitmap image, string fileName) {
			if(ElementBuilder != null) {
				if(ElementBuilder.Glyph != null) {
					((SkinImage)ElementBuilder.Glyph).SetImageProvider(null);
					((SkinImage)ElementBuilder.Glyph).SetImage(image, fileName);
				}
				else ElementBuilder.Glyph = new SkinGlyph(image, fileName);
			}
			OnImageChanged();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string ImageName {
			get { return (Element != null && Element.Image != null) ? Element.Image.ImageName : ""; }
			set {
				if(value != null && value.Trim().Length == 0) value = null;
				if(ElementBuilder == null) {
					if(value == null) Image = null;
					else Image = System.Drawing.Image.FromFile(value) as Bitmap;
				}
				else {
					if(value == null) ElementBuilder.Image = null;
					else {
						if(ElementBuilder.Image == null) ElementBuilder.Image = new SkinImage(value);
						else ElementBuilder.Image.ImageName = value;
					}
					OnImageChanged();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public SkinImage ElementImage { get { return Element != null ? Element.Image : null; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public SkinImage ElementGlyph { get { return Element != null ? Element.Glyph : null; } }


		#endregion
		#region privates
		/// <summary>
		/// Use this rather than OnChanged whenever anything baked into the buffer changes: pixels,
		/// frame, zoom, grid.
		/// </summary>
		protected internal void OnImageChanged() {
			BufferBitmap = null;
			OnChanged();
		}

		protected internal void OnChanged() {
			UpdateSize();
			Invalidate();
			// In state-image mode, Changed is raised only once StateImage is set.
			if(changed != null && (!IsStateImageMode || StateImage != null)) changed(this, EventArgs.Empty);
		}
		Locations sizingMargin;

		protected void UpdateSize() {
			if(IsStateImageMode) return;
			ClientSize = CalcSize();
		}

		protected virtual Size GetImageSize() {
			if(Image == null) return Size.Empty;
			SkinImage src = new SkinImage(Image);
			src.ImageCount = ImageCount;
			src.Layout = ImageLayout;
			// Frame 0 is measured with the current count and layout, so a strip of frames gives
			// the size of one frame, matching the per-frame offset used in DrawImage.
			return src.GetImageBounds(0).Size;
		}
		protected virtual Size CalcSize() {
			if(Image == null) return new Size(50, 50);
			int zoom = GetZoom();
			Size imageSize = GetImageSize();
			// Each pixel cell is zoom pixels wide, plus GridLineThin when the grid is on. For a
			// 10x10 frame at zoom 4 with the grid: 40 + 4 + 20 = 64, plus 3 for the offset, giving
			// 67x67.
			Size size = new Size(imageSize.Width * zoom + 4 + (imageSize.Width) * (GetShowGrid() ? GridLineThin : 0), 
				imageSize.Height * zoom + 4 + (imageSize.Height) * (GetShowGrid() ? GridLineThin : 0));
			size.Width += Offset.X;
			size.Height += Offset.Y;
			return size;
		}

		protected virtual void DrawGrid(Graphics g) {
			int zoom = GetZoom();
			Size size = GetImageSize();
			Brush brush = new SolidBrush(GridLineColor);
			// Loops run to Height and Width inclusive, so n rows get n+1 bounding lines.
			for(int h = 0; h < size.Height + 1; h ++) {
				Rectangle r = new Rectangle(Offset.X - 1, GetGridLineY(h), size.Width * zoom + (size.Width) * GridLineThin, GridLineThin);
				g.FillRectangle(brush, r);
			}
			for(int w = 0; w < size.Width + 1; w ++) {
				Rectangle r = new Rectangle(GetGridLineX(w), Offset.Y - 1, GridLineThin, size.Height * zoom + (size.Height) * GridLineThin);
				g.FillRectangle(brush, r);
			}
			brush.Dispose();
		}

		private int GetGridLineY(int y) {
			int thin = GetShowGrid() ? GridLineThin : 0;
			return Offset.Y - thin + y * GetZoom() + y * thin;
		}

		private int GetGridLineX(int x) {
			int thin =  GetShowGrid() ? GridLineThin : 0;
			return Offset.X - thin + x * GetZoom() + x * thin;
		}
		DevExpress.Utils.Locations GetHitTest(Point p) {
			// Checked in the order left, top, right, bottom, so where lines cross the first match
			// wins.
			if(GetLeftMargin().Contains(p)) return Locations.Left;
			if(GetTopMargin().Contains(p)) return Locations.Top;
			if(GetRightMargin().Contains(p)) return Locations.Right;
			if(GetBottomMargin().Contains(p)) return Locations.Bottom;
			return Locations.Default;
		}
		Cursor GetCursor(DevExpress.Utils.Locations margin) {
			switch(margin) {
				case Locations.Left: 
				case Locations.Right: return Cursors.SizeWE;
				case Locations.Top:
				case Locations.Bottom: return Cursors.SizeNS;
			}
			return Cursors.Default;
		}
		bool IsSizing { get { return sizingMargin != Locations.Default; } }
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove (e);
			if(IsStateImageMode) { OnStateImageMouseMove(e); return; }
			if(IsSizing) {
				UpdateResizeMargin(new Point(e.X, e.Y));
				return;
			}
			Cursor = GetCursor(GetHitTest(new Point(e.X, e.Y)));
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			if(IsStateImageMode) { OnStateImageMouseDown(e); return; }
			if(e.Button == MouseButtons.Left) {
				// Capture keeps mouse moves arriving while a margin is dragged outside the
				// control.
				this.Capture = true;
				sizingMargin = GetHitTest(new Point(e.X, e.Y));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			sizingMargin = Locations.Default;
		}
		protected void UpdateResizeMargin(Point p) {
			int value = GetMarginPositionByPoint(p, sizingMargin);
			// A negative value only comes back when no margin is grabbed.
			if(value < 0) return;
			switch(sizingMargin) {
				case Locations.Top: SizingMargins.Top = value;break;
				case Locations.Bottom: SizingMargins.Bottom = value;break;
				case Locations.Left: SizingMargins.Left = value; break;
				case Locations.Right: SizingMargins.Right = value; break;
			}
			OnChanged();
		}

		private int GetMarginPositionByPoint(Point p, Locations margin) {
			if(margin == Locations.Default) return -1;
			// size is the pixel pitch: zoom plus 2 with the grid, or zoom alone without it. For
			// example, at zoom 4 with the grid and p.Y = 25, the row is (25 - 1) / 6 = 4.
			int res = 0, size = GetShowGrid() ? GetZoom() + GetMarginThin () : GetMarginThin();
			switch(margin) {
				case Locations.Top:
				case Locations.Bottom:
					p.Y = Math.Max(0, p.Y);
					res = (p.Y - GetGridLineY(0)) / size;
					if(margin == Locations.Bottom) {
						// Bottom and right are counted from the far edge and cannot cross the
						// opposite margin. For height 20, Top 5 and cursor row 3, Bottom becomes
						// 20 - 1 - max(5, 3) = 14.
						res = GetImageSize().Height - 1 - Math.Max(SizingMargins.Top, res);
					}
					else {
						res = Math.Min(GetImageSize().Height - SizingMargins.Bottom - 1, res);
					}
					break;
				case Locations.Left: 
				case Locations.Right:
					p.X = Math.Max(0, p.X);
					res = (p.X - GetGridLineX(0)) / size;
					if(margin == Locations.Right) {
						res = GetImageSize().Width - 1 - Math.Max(SizingMargins.Left, res);
					}
					else {
						res = Math.Min(GetImageSize().Width - SizingMargins.Right - 1, res);
					}
					break;
			}
			return Math.Max(res, 0);
		}
		protected Rectangle GetTopMargin() {
			return new Rectangle(MarginsOffset.X,  GetGridLineY(SizingMargins.Top), 
				GetMarginSize().Width, GetMarginThin());
		}
		protected Rectangle GetBottomMargin() {
			int x = MarginsOffset.X;
			int h = GetImageSize().Height;
			// Without the grid, the line covers the last cell inside the margin instead of the
			// border line after it, so it is shifted back one cell.
			return new Rectangle(x, GetGridLineY(h - (GetShowGrid() ? 0 : 1) - SizingMargins.Bottom), 
				GetMarginSize().Width, GetMarginThin());
		}

		protected Rectangle GetLeftMargin() {
			return new Rectangle(GetGridLineX(SizingMargins.Left), MarginsOffset.Y, 
				GetMarginThin(), GetMarginSize().Height);
		}

		protected Rectangle GetRightMargin() {
			int w = GetImageSize().Width - SizingMargins.Right;
			return new Rectangle(GetGridLineX(w - (GetShowGrid() ? 0 : 1)), MarginsOffset.Y, 
				GetMarginThin(), GetMarginSize().Height);
		}
		private int GetMarginThin() {
			// Without the grid a margin line is as thick as a whole pixel cell.
			if(!GetShowGrid()) return GetZoom();
			return GridLineThin;
		}
		private Size GetMarginSize() {
			return new Size(ClientRectangle.Width - MarginsOffset.X - GridLineThin, ClientRectangle.Height - MarginsOffset.Y - GridLineThin);
		}
		protected virtual void DrawMargins(Graphics g) {
			Brush b = null;
			// Without the grid the lines cover pixel cells, so they are drawn at alpha 100 to let
			// the pixels show through.
			if(GetShowGrid()) b = new SolidBrush(MarginLineColor);
			else b = new SolidBrush(Color.FromArgb(100, MarginLineColor));
			g.FillRectangle(b, GetTopMargin());
			g.FillRectangle(b, GetBottomMargin());
			g.FillRectangle(b, GetRightMargin());
			g.FillRectangle(b, GetLeftMargin());
			b.Dispose();
		}

		protected override void OnResize(EventArgs e) {
			// The buffer matches ClientSize, so it is dropped on every resize.
			this.BufferBitmap = null;
			base.OnResize (e);
		}
		protected virtual void DrawImage(PaintEventArgs e) {
			Rectangle rect = e.ClipRectangle;
			if(rect.IsEmpty) rect = ClientRectangle;
			Graphics g = e.Graphics;
			int zoom = GetZoom();
			Size size, imageSize; 
			imageSize = size = GetImageSize();
			size.Width *= zoom; size.Height *= zoom;
			if(GetShowGrid()) DrawGrid(g);
			// Frames are stacked downward in vertical layout and sideways otherwise. For 16x16
			// frames at index 2 in vertical layout the source origin is (0, 32).
			int imageX = this.ImageIndex * (imageSize.Width  * (ImageLayout == SkinImageLayout.Vertical ? 0 : 1));
			int imageY = this.ImageIndex * (imageSize.Height * (ImageLayout == SkinImageLayout.Vertical ? 1 : 0));
			// One brush per distinct color is cached here and all of them are disposed after the
			// loops.
			System.Collections.Hashtable colors = new System.Collections.Hashtable();
			for(int w = 0; w < imageSize.Width; w ++) {
				for(int h = 0; h < imageSize.Height; h ++) {
					Color color = Image.GetPixel(w + imageX, h + imageY);
					Point p = new Point(w * zoom + w * (GetShowGrid() ? GridLineThin : 0) + Offset.X, 
						h * zoom + Offset.Y + h * (GetShowGrid() ? GridLineThin : 0));
					Brush brush = colors[color] as Brush;
					if(brush == null) {
						brush = new SolidBrush(color);
						colors[color] = brush;
					}
					g.FillRectangle(brush, p.X, p.Y, zoom, zoom);
				}
			}
			foreach(System.Collections.DictionaryEntry b in colors) {
				Brush brush = b.Value as Brush;
				brush.Dispose();
			}
		}
		
		Bitmap bufferBitmap;
		protected Bitmap BufferBitmap {
			get { return bufferBitmap; }
			set {
				if(BufferBitmap == value) return;
				// Replacing the buffer disposes the old bitmap, so no caller may keep a reference
				// to it.
				if(bufferBitmap != null) bufferBitmap.Dispose();
				bufferBitmap = value;
			}
		}
		protected Bitmap GetBufferBitmap() {
			// Built lazily on the first paint after being invalidated.
			if(BufferBitmap == null) bufferBitmap = CreateBitmap();
			return bufferBitmap;
		}
		protected virtual Bitmap CreateBitmap() {
			Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
			Graphics g = Graphics.FromImage(bitmap);
			g.TranslateTransform(ClientRectangle.X, ClientRectangle.Y);
			// The empty clip makes DrawImage work over the whole client area.
			PaintEventArgs e = new PaintEventArgs(g, Rectangle.Empty);
			DrawBackground(e);
			g.ResetTransform();
			g.Dispose();
			return bitmap;
		}
		protected virtual void DrawBackground(PaintEventArgs e) {
			using(Brush brush = new SolidBrush(BackColor)) {
					e.Graphics.FillRectangle(brush, ClientRectangle);
			}
			Rectangle rect = this.ClientRectangle;
			rect.Width -= 1;
			rect.Height -= 1;
			using(Pen pen = new Pen(ForeColor)) {
				e.Graphics.DrawRectangle(pen, rect);
			}
			// With no image only the background and border are drawn.
			if(Image == null) return;
			DrawImage(e);
		}
		protected override void OnPaint(PaintEventArgs e) {
			if(IsStateImageMode) { PaintStateImage(e); return; }
			Rectangle clipRect = e.ClipRectangle;
			if(clipRect.IsEmpty) clipRect = ClientRectangle;
			// Only the clipped part of the buffer is copied. The margin lines are then drawn fresh
			// on top, which is why margin-only changes skip rebuilding the buffer.
			XPaint.Graphics.DrawImage(e.Graphics, this.GetBufferBitmap(), clipRect, new Rectangle(clipRect.X - ClientRectangle.X, clipRect.Y - ClientRectangle.Y, clipRect.Width, clipRect.Height), true);
			DrawMargins(e.Graphics);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
