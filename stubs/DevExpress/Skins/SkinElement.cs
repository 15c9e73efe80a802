// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins {
	/// <summary>Supplies the bitmap of a SkinImage from somewhere else (the editor loads it from a file it watches).</summary>
	public partial interface ISkinImageProvider {
		Image GetImage();
		bool CheckReload();
		bool Equals(ISkinImageProvider provider);
		void UpdateProviderInfo(string newPath);
		ISkinImageProvider Copy();
		void Clear();
	}

	/// <summary>One skin element: a name in a skin, with its description (images, glyph, colours, margins, properties).</summary>
	public partial class SkinElement {
		Skin owner;
		string elementName;
		SkinBuilderElementInfo info;
		readonly SkinScaledInfoDictionary scaledInfo = new SkinScaledInfoDictionary();
		readonly SvgPaletteDictionary svgPalettes = new SvgPaletteDictionary();
		public SkinElement(Skin owner, string elementName, SkinBuilderElementInfo info) {
			this.owner = owner;
			this.elementName = elementName;
			this.info = info ?? new SkinBuilderElementInfo();
			svgPalettes.GetCommonSkin = () => this.owner == null ? null : this.owner.CommonSkin;
		}
		internal void SetOwner(Skin owner) { this.owner = owner; }
		public Skin Owner { get { return owner; } }
		public string ElementName { get { return elementName; } }
		public SkinBuilderElementInfo Info { get { return info; } }
		/// <summary>The description for the current scale; the element's own one unless a scaled variant matches the owner's DPI.</summary>
		public SkinBuilderElementInfo ActualInfo {
			get {
				float scale = owner != null && owner.DpiProvider != null ? owner.DpiProvider.DpiScaleFactor : 1f;
				SkinBuilderElementInfo res;
				if(scale != 1f && scale > 0 && scaledInfo.TryGetValue(scale, out res) && res != null) return res;
				return info;
			}
		}
		public SkinScaledInfoDictionary ScaledInfo { get { return scaledInfo; } }
		public SkinImage Image { get { return ActualInfo.Image; } }
		public SkinImage ImageCore { get { return info.ImageCore; } }
		public SkinGlyph Glyph { get { return ActualInfo.Glyph; } }
		public SkinGlyph GlyphCore { get { return info.GlyphCore; } }
		public bool HasImage { get { return Image != null; } }
		public SkinProperties Properties { get { return info.Properties; } }
		public SkinColor Color { get { return info.Color; } }
		public SkinBorder Border { get { return info.Border; } }
		/// <summary>The element's own icon palettes (empty unless the element has some).</summary>
		public SvgPaletteDictionary SvgPalettes { get { return svgPalettes; } }
		public bool IsCustomElement { get; set; }
		public bool Highlight { get; set; }
		/// <summary>A copy of this element for another skin, under the same name.</summary>
		public SkinElement Copy(Skin skin) { return DeepCopy(skin, ElementName); }
		/// <summary>A copy of this element with its own copies of every image, value and scaled variant.</summary>
		public SkinElement DeepCopy(Skin skin, string newName) {
			SkinElement res = new SkinElement(skin, newName, info.Clone());
			res.IsCustomElement = IsCustomElement;
			res.svgPalettes.Assign(svgPalettes);
			foreach(KeyValuePair<float, SkinBuilderElementInfo> pair in scaledInfo) {
				SkinBuilderElementInfo clone = pair.Value.Clone();
				clone.OriginalInfo = res.info;
				res.scaledInfo[pair.Key] = clone;
			}
			return res;
		}
		/// <summary>Makes a scaled variant from the element's own description (its images are scaled copies).</summary>
		public void GenerateAndReplaceOwnScaledInfo(float scaleFactor, bool generateImages) {
			SkinBuilderElementInfo res = info.Clone();
			res.ScaleFactor = scaleFactor;
			res.OriginalInfo = info;
			if(generateImages) {
				res.Image = DpiImageHelper.CopySkinImage(info.ImageCore, scaleFactor, true);
				res.Glyph = DpiImageHelper.CopySkinGlyph(info.GlyphCore, scaleFactor, true);
			}
			scaledInfo[scaleFactor] = res;
		}
		public void RefreshScaledInfo(float scaleFactor, bool generateImages) {
			if(!scaledInfo.ContainsKey(scaleFactor)) return;
			SkinBuilderElementInfo scaled = scaledInfo[scaleFactor];
			if(generateImages) {
				if(scaled.ImageCore == null) scaled.Image = DpiImageHelper.CopySkinImage(info.ImageCore, scaleFactor, true);
				if(scaled.GlyphCore == null) scaled.Glyph = DpiImageHelper.CopySkinGlyph(info.GlyphCore, scaleFactor, true);
			}
			ClearColoredImages();
		}
		public void UpdateScaledInfoTotal() {
			foreach(SkinBuilderElementInfo scaled in scaledInfo.Values) {
				if(scaled.ImageCore != null) scaled.ImageCore.ResetRenderedImage();
				if(scaled.GlyphCore != null) scaled.GlyphCore.ResetRenderedImage();
			}
		}
		public void ClearColoredImages() {
			if(info.ImageCore != null) info.ImageCore.ResetRenderedImage();
			if(info.GlyphCore != null) info.GlyphCore.ResetRenderedImage();
		}
		/// <summary>Copies the element's colours into an appearance.</summary>
		public void Apply(DevExpress.Utils.AppearanceDefault appearance) {
			if(appearance == null) return;
			SkinColor color = info.Color;
			if(!color.ForeColor.IsEmpty) appearance.ForeColor = color.ForeColor;
			if(!color.BackColor.IsEmpty) appearance.BackColor = color.BackColor;
			if(!color.BackColor2.IsEmpty) appearance.BackColor2 = color.BackColor2;
		}
		public override string ToString() { return ElementName; }
	}

	/// <summary>The element's descriptions at other scales (HiDPI variants), by scale factor.</summary>
	public partial class SkinScaledInfoDictionary : Dictionary<float, SkinBuilderElementInfo> {
		/// <summary>The element's description at that scale, or null when it has none.</summary>
		public SkinBuilderElementInfo Get(float scaleFactor, SkinElement element) {
			SkinBuilderElementInfo res;
			return TryGetValue(scaleFactor, out res) ? res : null;
		}
	}

	/// <summary>Everything that describes an element at one scale.</summary>
	public partial class SkinBuilderElementInfo {
		public static readonly Color EmptySolidColor = System.Drawing.Color.FromArgb(0, 1, 2, 3);
		public static readonly Color ErrorSolidColor = System.Drawing.Color.FromArgb(0, 3, 2, 1);
		SkinImage image;
		SkinGlyph glyph;
		public SkinBuilderElementInfo() {
			Properties = new SkinProperties();
			Color = new SkinColor();
			Border = new SkinBorder();
			ContentMargins = new SkinPaddingEdges();
			ContentMarginsTouch = new SkinPaddingEdges();
			ContentMarginsCompact = new SkinCompactPaddingEdges();
			Offset = new SkinOffset();
			OffsetTouch = new SkinOffset();
			OffsetCompact = new SkinOffset();
			Size = new SkinSize();
			SizeTouch = new SkinSizeTouch();
			SizeCompact = new SkinSizeCompact();
			ScaleFactor = 1f;
			ShouldUpdateSolidColors = true;
		}
		public SkinImage Image { get { return image; } set { image = value; } }
		public SkinImage ImageCore { get { return image; } set { image = value; } }
		public SkinGlyph Glyph { get { return glyph; } set { glyph = value; } }
		public SkinGlyph GlyphCore { get { return glyph; } set { glyph = value; } }
		public SkinProperties Properties { get; set; }
		public SkinColor Color { get; set; }
		public SkinBorder Border { get; set; }
		public SkinPaddingEdges ContentMargins { get; set; }
		public SkinPaddingEdges ContentMarginsTouch { get; set; }
		public SkinCompactPaddingEdges ContentMarginsCompact { get; set; }
		public SkinOffset Offset { get; set; }
		public SkinOffset OffsetTouch { get; set; }
		public SkinOffset OffsetCompact { get; set; }
		public SkinSize Size { get; set; }
		public SkinSizeTouch SizeTouch { get; set; }
		public SkinSizeCompact SizeCompact { get; set; }
		public float ScaleFactor { get; set; }
		public SkinBuilderElementInfo OriginalInfo { get; set; }
		// The solid-colour optimiser's working state: per image part, per direction, the colour a part is filled with.
		public Color[,] SolidColors { get; set; }
		public bool[] SolidImage { get; set; } = new bool[0];
		public bool ShouldUpdateSolidColors { get; set; }
		public bool AllColors { get; set; }
		/// <summary>Reads the solid colours back from the "DxSolidColor" property the optimiser stores:
		/// "i:W=0xAARRGGBB;" (every part of state image i), "i:k=0x...;" (part k of nine), and an optional "All" suffix.</summary>
		public void FillSolidColorsFromProperties() {
			int count = image == null ? 0 : Math.Max(1, image.ImageCount);
			SolidColors = new Color[count, 9];
			SolidImage = new bool[count];
			for(int i = 0; i < count; i++)
				for(int j = 0; j < 9; j++) SolidColors[i, j] = EmptySolidColor;
			AllColors = false;
			string text = Properties["DxSolidColor"] as string;
			if(!string.IsNullOrEmpty(text)) {
				if(text.EndsWith("All")) {
					AllColors = true;
					text = text.Substring(0, text.Length - 3);
				}
				foreach(string entry in text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
					int colon = entry.IndexOf(':'), eq = entry.IndexOf('=');
					if(colon < 0 || eq < colon) continue;
					int index;
					uint argb;
					string value = entry.Substring(eq + 1).Trim();
					if(value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) value = value.Substring(2);
					if(!int.TryParse(entry.Substring(0, colon), out index) || index < 0 || index >= count) continue;
					if(!uint.TryParse(value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out argb)) continue;
					Color color = System.Drawing.Color.FromArgb(unchecked((int)argb));
					string part = entry.Substring(colon + 1, eq - colon - 1);
					int partIndex;
					if(part == "W") {
						for(int j = 0; j < 9; j++) SolidColors[index, j] = color;
					}
					else if(int.TryParse(part, out partIndex) && partIndex >= 0 && partIndex < 9) SolidColors[index, partIndex] = color;
				}
			}
			for(int i = 0; i < count; i++) {
				bool all = true;
				for(int j = 0; j < 9; j++) if(SolidColors[i, j] == EmptySolidColor) all = false;
				SolidImage[i] = all;
			}
			ShouldUpdateSolidColors = false;
		}
		internal SkinBuilderElementInfo Clone() {
			SkinBuilderElementInfo res = new SkinBuilderElementInfo();
			res.image = image == null ? null : (SkinImage)image.Clone();
			res.glyph = glyph == null ? null : (SkinGlyph)glyph.Clone();
			res.Properties.Assign(Properties);
			res.Color.Assign(Color);
			res.Border.Assign(Border);
			res.ContentMargins.Assign(ContentMargins);
			res.ContentMarginsTouch.Assign(ContentMarginsTouch);
			res.ContentMarginsCompact.Assign(ContentMarginsCompact);
			res.Offset.Assign(Offset);
			res.OffsetTouch.Assign(OffsetTouch);
			res.OffsetCompact.Assign(OffsetCompact);
			res.Size.Assign(Size);
			res.SizeTouch.Assign(SizeTouch);
			res.SizeCompact.Assign(SizeCompact);
			res.ScaleFactor = ScaleFactor;
			res.OriginalInfo = OriginalInfo;
			return res;
		}
	}

	/// <summary>The split parts of a skin image.</summary>
	public partial class SkinImageParts {
		readonly List<Image> images = new List<Image>();
		public List<Image> Images { get { return images; } }
	}

	/// <summary>An element image: a strip of ImageCount state images (raster, or one SVG per state) with its sizing margins.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class SkinImage : ICloneable {
		Image image;
		string imageName;
		int imageCount = 1;
		ISkinImageProvider imageProvider;
		SvgImageDictionary svgImages;
		SvgPaletteDictionary svgPalettes;
		SkinPaddingEdges sizingMargins = new SkinPaddingEdges();
		SkinImageColorizationMode[] imageColorizationModes = new SkinImageColorizationMode[0];
		Size imagePartSize;
		public SkinImage() {
			svgImages = new SvgImageDictionary(this);
			svgPalettes = new SvgPaletteDictionary();
			Stretch = SkinImageStretch.Stretch;
			Layout = SkinImageLayout.Vertical;
		}
		public SkinImage(Image image) : this() { this.image = image; }
		public SkinImage(Image image, string imageName) : this(image) { this.imageName = imageName; }
		public SkinImage(Image image, SkinPaddingEdges sizingMargins) : this(image) { SizingMargins = sizingMargins; }
		public SkinImage(string imageName) : this() { this.imageName = imageName; }
		/// <summary>The bitmap strip: set directly, or supplied by the image provider.</summary>
		[Browsable(false)]
		public Image Image {
			get {
				if(image == null && imageProvider != null) {
					try { return imageProvider.GetImage(); } catch { return null; }
				}
				if(image == null && HasSvgImage) {
					string key = SvgStripKey();
					if(renderedSvg == null || renderedSvgKey != key) { renderedSvg = RenderSvgStrip(); renderedSvgKey = key; }
					return renderedSvg;
				}
				return image;
			}
			set {
				image = value;
				sourceFile = null;
				ResetImagePartSizeCore();
			}
		}
		string sourceFile;
		DateTime sourceFileTime;
		/// <summary>The file the bitmap was last read from or written to, so an unchanged image is not written again.</summary>
		internal string SourceFile { get { return sourceFile; } }
		internal DateTime SourceFileTime { get { return sourceFileTime; } }
		internal void SetSourceFile(string path) {
			sourceFile = path;
			sourceFileTime = path != null && System.IO.File.Exists(path) ? System.IO.File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
		}
		public string ImageName { get { return imageName; } set { imageName = value; } }
		public void SetImageNameCore(string name) { imageName = name; }
		public void SetImage(Image image, string imageName) {
			this.image = image;
			this.imageName = imageName;
			ResetImagePartSizeCore();
		}
		public int ImageCount { get { return imageCount; } set { imageCount = Math.Max(1, value); ResetImagePartSizeCore(); } }
		public SkinImageLayout Layout { get; set; }
		public SkinImageStretch Stretch { get; set; }
		public SkinPaddingEdges SizingMargins { get { return sizingMargins; } set { sizingMargins = value ?? new SkinPaddingEdges(); } }
		public Color TransparentColor { get; set; }
		public bool UseSmartColorization { get; set; }
		public Size SvgImageSize { get; set; }
		public SvgStateLayout? SvgStateLayout { get; set; }
		[Browsable(false)]
		public Size ImageSize { get; set; }
		[Browsable(false)]
		public SkinImageColorizationMode[] ImageColorizationModes {
			get {
				if(imageColorizationModes.Length != Math.Max(1, ImageCount)) Array.Resize(ref imageColorizationModes, Math.Max(1, ImageCount));
				return imageColorizationModes;
			}
			set { imageColorizationModes = value ?? new SkinImageColorizationMode[0]; }
		}
		[Browsable(false)]
		public SvgImageDictionary SvgImages { get { return svgImages; } }
		[Browsable(false)]
		public SvgPaletteDictionary SvgPalettes { get { return svgPalettes; } }
		[Browsable(false)]
		public bool HasSvgImage { get { return svgImages.Count > 0; } }
		[Browsable(false)]
		public ISkinImageProvider ImageProvider { get { return imageProvider; } }
		/// <summary>Asks the image provider whether its source changed; true when the image was reloaded.</summary>
		public bool CheckReload() {
			if(imageProvider == null || !imageProvider.CheckReload()) return false;
			ResetImagePartSizeCore();
			return true;
		}
		public void SetImageProvider(ISkinImageProvider provider) {
			imageProvider = provider;
			image = null;
			ResetImagePartSizeCore();
		}
		/// <summary>The size of one state image in the strip.</summary>
		[Browsable(false)]
		public Size ImagePartSize {
			get {
				if(imagePartSize.IsEmpty) {
					Image img = Image;
					if(img == null) {
						if(HasSvgImage && !SvgImageSize.IsEmpty) return SvgImageSize;
						return Size.Empty;
					}
					int count = Math.Max(1, ImageCount);
					imagePartSize = Layout == SkinImageLayout.Horizontal ? new Size(img.Width / count, img.Height) : new Size(img.Width, img.Height / count);
				}
				return imagePartSize;
			}
		}
		public void ResetImagePartSizeCore() { imagePartSize = Size.Empty; }
		Image renderedSvg;
		string renderedSvgKey;
		string SvgStripKey() {
			return string.Join(";", new object[] { ImageCount, Layout, SvgImageSize }.Concat(svgImages.Select(x => x.Key.Index + ":" + (x.Value == null ? 0 : x.Value.GetHashCode()))));
		}
		/// <summary>An SVG image drawn as a bitmap strip: one part of SvgImageSize (or the first image's size) per state.</summary>
		Image RenderSvgStrip() {
			int count = Math.Max(1, ImageCount);
			SvgBitmap first = svgImages[0] ?? svgImages.Values.FirstOrDefault(x => x != null);
			Size part = !SvgImageSize.IsEmpty ? SvgImageSize : first == null ? new Size(16, 16) : new Size(Math.Max(1, (int)first.Width), Math.Max(1, (int)first.Height));
			Bitmap res = new Bitmap(Layout == SkinImageLayout.Horizontal ? part.Width * count : part.Width, Layout == SkinImageLayout.Horizontal ? part.Height : part.Height * count, PixelFormat.Format32bppArgb);
			using(Graphics g = Graphics.FromImage(res)) {
				for(int i = 0; i < count; i++) {
					SvgBitmap svg = svgImages[i] ?? first;
					if(svg == null) continue;
					using(Image state = svg.Render(null, 1d))
						g.DrawImage(state, Layout == SkinImageLayout.Horizontal ? new Rectangle(part.Width * i, 0, part.Width, part.Height) : new Rectangle(0, part.Height * i, part.Width, part.Height));
				}
			}
			return res;
		}
		public Rectangle GetImageBounds(int index) {
			Size part = ImagePartSize;
			if(part.IsEmpty) return Rectangle.Empty;
			if(index < 0 || index >= Math.Max(1, ImageCount)) index = 0;
			return Layout == SkinImageLayout.Horizontal ? new Rectangle(part.Width * index, 0, part.Width, part.Height) : new Rectangle(0, part.Height * index, part.Width, part.Height);
		}
		/// <summary>The state images, cut out of the strip (or rendered from the SVG images).</summary>
		public SkinImageParts GetImages() {
			SkinImageParts res = new SkinImageParts();
			Image img = Image;
			if(img != null) {
				for(int i = 0; i < Math.Max(1, ImageCount); i++) {
					Rectangle r = GetImageBounds(i);
					Bitmap part = new Bitmap(Math.Max(1, r.Width), Math.Max(1, r.Height), PixelFormat.Format32bppArgb);
					using(Graphics g = Graphics.FromImage(part)) g.DrawImage(img, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);
					res.Images.Add(part);
				}
			}
			else if(HasSvgImage) {
				for(int i = 0; i < Math.Max(1, ImageCount); i++) {
					SvgBitmap svg = svgImages[i];
					res.Images.Add(svg == null ? null : svg.Render(null, 1d));
				}
			}
			return res;
		}
		/// <summary>Reads the SVG state images from the files beside the skin when they have not been read yet.</summary>
		public void LoadSvgImages() { }
		public void ResetRenderedImage() { ResetImagePartSizeCore(); renderedSvg = null; }
		public void ResetPaletteCommonSkin() { }
		public virtual object Clone() {
			SkinImage res = (SkinImage)Activator.CreateInstance(GetType());
			res.Assign(this);
			return res;
		}
		protected internal virtual void Assign(SkinImage source) {
			image = source.image == null ? null : (Image)source.image.Clone();
			imageName = source.imageName;
			imageCount = source.imageCount;
			imageProvider = source.imageProvider == null ? null : source.imageProvider.Copy();
			Layout = source.Layout;
			Stretch = source.Stretch;
			sizingMargins = (SkinPaddingEdges)source.sizingMargins.Clone();
			TransparentColor = source.TransparentColor;
			UseSmartColorization = source.UseSmartColorization;
			SvgImageSize = source.SvgImageSize;
			SvgStateLayout = source.SvgStateLayout;
			ImageSize = source.ImageSize;
			imageColorizationModes = (SkinImageColorizationMode[])source.imageColorizationModes.Clone();
			svgImages.Clear();
			foreach(KeyValuePair<SvgImageNameKey, SvgBitmap> pair in source.svgImages)
				svgImages.Add(new SvgImageNameKey(pair.Key.Name, pair.Key.Index), pair.Value == null ? null : pair.Value.Clone());
			svgPalettes.Assign(source.svgPalettes);
		}
		public override string ToString() { return ImageName ?? string.Empty; }
	}
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class SkinGlyph : SkinImage {
		public SkinGlyph() { }
		public SkinGlyph(Image image) : base(image) { }
		public SkinGlyph(Image image, string imageName) : base(image, imageName) { }
		public SkinGlyph(string imageName) : base(imageName) { }
	}

	/// <summary>Copies of skin images at another scale.</summary>
	public static partial class DpiImageHelper {
		public static SkinImage CopySkinImage(SkinImage source, float scaleFactor, bool scaleImage) {
			if(source == null) return null;
			SkinImage res = (SkinImage)source.Clone();
			ScaleCore(res, scaleFactor, scaleImage);
			return res;
		}
		public static SkinGlyph CopySkinGlyph(SkinGlyph source, float scaleFactor, bool scaleImage) {
			return (SkinGlyph)CopySkinImage(source, scaleFactor, scaleImage);
		}
		static void ScaleCore(SkinImage image, float scaleFactor, bool scaleImage) {
			if(scaleFactor <= 0 || scaleFactor == 1f) return;
			SkinPaddingEdges m = image.SizingMargins;
			image.SizingMargins = new SkinPaddingEdges(Scale(m.Left, scaleFactor), Scale(m.Top, scaleFactor), Scale(m.Right, scaleFactor), Scale(m.Bottom, scaleFactor));
			if(!image.SvgImageSize.IsEmpty) image.SvgImageSize = new Size(Scale(image.SvgImageSize.Width, scaleFactor), Scale(image.SvgImageSize.Height, scaleFactor));
			if(scaleImage && !image.HasSvgImage && image.Image != null) {
				Image src = image.Image;
				Bitmap res = new Bitmap(Math.Max(1, Scale(src.Width, scaleFactor)), Math.Max(1, Scale(src.Height, scaleFactor)), PixelFormat.Format32bppArgb);
				using(Graphics g = Graphics.FromImage(res)) {
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.DrawImage(src, new Rectangle(0, 0, res.Width, res.Height));
				}
				image.Image = res;
				if(!string.IsNullOrEmpty(image.ImageName)) image.ImageName = ScaledName(image.ImageName, scaleFactor);
			}
		}
		static int Scale(int value, float scaleFactor) { return (int)Math.Round(value * scaleFactor); }
		/// <summary>"common\button.png" at 1.5 becomes "common\150dpi_button.png".</summary>
		internal static string ScaledName(string name, float scaleFactor) {
			int slash = name.LastIndexOfAny(new char[] { '\\', '/' });
			string dir = slash >= 0 ? name.Substring(0, slash + 1) : string.Empty;
			string file = slash >= 0 ? name.Substring(slash + 1) : name;
			if(file.Contains("dpi_")) file = file.Substring(file.IndexOf("dpi_") + 4);
			return dir + ((int)Math.Round(scaleFactor * 100)).ToString(System.Globalization.CultureInfo.InvariantCulture) + "dpi_" + file;
		}
	}
}
