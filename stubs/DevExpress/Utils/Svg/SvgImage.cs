// Stand-in for the DevExpress control library (DevExpress.Utils.Svg), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Utils.Svg {
	public enum SvgUnitType { None, Pixel, Percentage, Percentile }
	public enum SvgCoordinateUnits { ObjectBoundingBox, UserSpaceOnUse }
	public enum SvgGradientSpreadMethod { Pad, Reflect, Repeat }

	public partial struct SvgUnit {
		public SvgUnit(SvgUnitType type, double value) { UnitType = type; UnitValue = value; }
		public SvgUnitType UnitType { get; private set; }
		public double UnitValue { get; private set; }
		internal string ToSvg() {
			string v = UnitValue.ToString(CultureInfo.InvariantCulture);
			return (UnitType == SvgUnitType.Percentage || UnitType == SvgUnitType.Percentile) ? v + "%" : v;
		}
		internal static SvgUnit Parse(string text) {
			if(string.IsNullOrEmpty(text)) return new SvgUnit(SvgUnitType.None, 0);
			text = text.Trim();
			SvgUnitType type = SvgUnitType.None;
			if(text.EndsWith("%")) { type = SvgUnitType.Percentage; text = text.Substring(0, text.Length - 1); }
			else if(text.EndsWith("px")) { type = SvgUnitType.Pixel; text = text.Substring(0, text.Length - 2); }
			double v;
			double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
			return new SvgUnit(type, v);
		}
		public override string ToString() { return ToSvg(); }
	}

	/// <summary>One element of an SVG document: its tag, attributes and child elements.</summary>
	public partial class SvgElement {
		readonly List<SvgElement> elements = new List<SvgElement>();
		readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		public SvgElement() : this("g") { }
		protected SvgElement(string tagName) { TagName = tagName; }
		internal string TagName { get; set; }
		internal string Text { get; set; }
		internal Dictionary<string, string> Attributes { get { return attributes; } }
		public List<SvgElement> Elements { get { return elements; } }
		/// <summary>The palette style the element is drawn with (its "class").</summary>
		public string StyleName { get { return GetAttribute("class"); } set { SetAttribute("class", value); } }
		public string Fill { get { return GetAttribute("fill"); } set { SetAttribute("fill", value); } }
		public object Tag { get; set; }
		internal SvgElement Parent { get; private set; }
		internal string GetAttribute(string name) {
			string res;
			return attributes.TryGetValue(name, out res) ? res : null;
		}
		internal void SetAttribute(string name, string value) {
			if(value == null) attributes.Remove(name);
			else attributes[name] = value;
		}
		public void AddElement(SvgElement element) {
			if(element == null) return;
			element.Parent = this;
			elements.Add(element);
			OnElementAdded(element);
		}
		protected virtual void OnElementAdded(SvgElement element) { }
		internal IEnumerable<SvgElement> Flatten() {
			yield return this;
			foreach(SvgElement child in elements)
				foreach(SvgElement e in child.Flatten()) yield return e;
		}
		/// <summary>A copy of the element and its children; the generator may supply values (such as "Tag") for each copied element.</summary>
		internal SvgElement CloneCore(Action<SvgElement, Hashtable> valueGenerator) {
			SvgElement res = SvgLoader.CreateElement(TagName);
			foreach(KeyValuePair<string, string> pair in attributes) res.attributes[pair.Key] = pair.Value;
			res.Text = Text;
			res.Tag = Tag;
			res.CopyFrom(this);
			if(valueGenerator != null) {
				Hashtable values = new Hashtable();
				valueGenerator(res, values);
				if(values.ContainsKey("Tag")) res.Tag = values["Tag"];
			}
			foreach(SvgElement child in elements) res.AddElement(child.CloneCore(valueGenerator));
			return res;
		}
		protected virtual void CopyFrom(SvgElement source) { }
		public override string ToString() { return TagName; }
	}
	public partial class SvgRoot : SvgElement {
		public SvgRoot() : base("svg") { }
	}
	public partial class SvgGroup : SvgElement {
		public SvgGroup() : base("g") { }
	}
	public partial class SvgGradientStop : SvgElement {
		public SvgGradientStop() : base("stop") { }
		public SvgUnit Offset { get { return SvgUnit.Parse(GetAttribute("offset")); } set { SetAttribute("offset", value.ToSvg()); } }
		public string StopColor { get { return GetAttribute("stop-color"); } set { SetAttribute("stop-color", value); } }
		internal double? StopOpacity {
			get {
				double v;
				string s = GetAttribute("stop-opacity");
				return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : (double?)null;
			}
			set { SetAttribute("stop-opacity", value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : null); }
		}
		public static SvgGradientStop Create(SvgUnit offset, string stopColor, double? stopOpacity = null) {
			SvgGradientStop res = new SvgGradientStop();
			res.Offset = offset;
			res.StopColor = stopColor;
			res.StopOpacity = stopOpacity;
			return res;
		}
	}
	public partial class SvgGradient : SvgElement {
		readonly List<SvgGradientStop> stops = new List<SvgGradientStop>();
		protected SvgGradient(string tagName) : base(tagName) { }
		public List<SvgGradientStop> Stops { get { return stops; } }
		internal SvgCoordinateUnits GradientUnits {
			get { return GetAttribute("gradientUnits") == "userSpaceOnUse" ? SvgCoordinateUnits.UserSpaceOnUse : SvgCoordinateUnits.ObjectBoundingBox; }
			set { SetAttribute("gradientUnits", value == SvgCoordinateUnits.UserSpaceOnUse ? "userSpaceOnUse" : "objectBoundingBox"); }
		}
		internal SvgGradientSpreadMethod SpreadMethod {
			get {
				string s = GetAttribute("spreadMethod");
				return s == "reflect" ? SvgGradientSpreadMethod.Reflect : s == "repeat" ? SvgGradientSpreadMethod.Repeat : SvgGradientSpreadMethod.Pad;
			}
			set { SetAttribute("spreadMethod", value.ToString().ToLowerInvariant()); }
		}
		protected override void OnElementAdded(SvgElement element) {
			SvgGradientStop stop = element as SvgGradientStop;
			if(stop != null) stops.Add(stop);
		}
		protected override void CopyFrom(SvgElement source) { }
	}
	public partial class SvgLinearGradient : SvgGradient {
		public SvgLinearGradient() : base("linearGradient") { }
		internal SvgUnit X1 { get { return SvgUnit.Parse(GetAttribute("x1")); } set { SetAttribute("x1", value.ToSvg()); } }
		internal SvgUnit Y1 { get { return SvgUnit.Parse(GetAttribute("y1")); } set { SetAttribute("y1", value.ToSvg()); } }
		internal SvgUnit X2 { get { return SvgUnit.Parse(GetAttribute("x2")); } set { SetAttribute("x2", value.ToSvg()); } }
		internal SvgUnit Y2 { get { return SvgUnit.Parse(GetAttribute("y2")); } set { SetAttribute("y2", value.ToSvg()); } }
		public static SvgLinearGradient Create(SvgCoordinateUnits units, SvgGradientSpreadMethod spreadMethod, SvgUnit? x1, SvgUnit? y1, SvgUnit? x2, SvgUnit? y2) {
			SvgLinearGradient res = new SvgLinearGradient();
			res.GradientUnits = units;
			res.SpreadMethod = spreadMethod;
			if(x1.HasValue) res.X1 = x1.Value;
			if(y1.HasValue) res.Y1 = y1.Value;
			if(x2.HasValue) res.X2 = x2.Value;
			if(y2.HasValue) res.Y2 = y2.Value;
			return res;
		}
	}

	/// <summary>An SVG document read with System.Xml; it keeps the whole document so it saves back unchanged.</summary>
	public partial class SvgImage {
		SvgRoot root;
		public SvgImage() { root = new SvgRoot(); }
		public SvgImage(Stream stream) : this() { if(stream != null) Load(stream); }
		internal SvgImage(SvgRoot root) { this.root = root ?? new SvgRoot(); }
		internal SvgRoot Root { get { return root; } }
		public double Width { get { return Length("width", 1); } set { root.SetAttribute("width", value.ToString(CultureInfo.InvariantCulture)); } }
		public double Height { get { return Length("height", 2); } set { root.SetAttribute("height", value.ToString(CultureInfo.InvariantCulture)); } }
		double Length(string name, int viewBoxIndex) {
			SvgUnit unit = SvgUnit.Parse(root.GetAttribute(name));
			if(unit.UnitValue > 0 && unit.UnitType != SvgUnitType.Percentage) return unit.UnitValue;
			double v = ViewBoxPart(viewBoxIndex + 1);
			return v > 0 ? v : 32;
		}
		double ViewBoxPart(int index) {
			string vb = root.GetAttribute("viewBox");
			if(string.IsNullOrEmpty(vb)) return 0;
			string[] parts = vb.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			double v;
			if(index < parts.Length && double.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
			return 0;
		}
		void Load(Stream stream) {
			XDocument doc = XDocument.Load(stream);
			root = SvgLoader.Read(doc.Root) as SvgRoot ?? new SvgRoot();
		}
		public static SvgImage FromFile(string fileName) {
			using(FileStream stream = File.OpenRead(fileName)) return new SvgImage(stream);
		}
		public void Save(string fileName) {
			string dir = Path.GetDirectoryName(fileName);
			if(!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			using(FileStream stream = File.Create(fileName)) Save(stream);
		}
		public void Save(Stream stream) {
			XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null), SvgLoader.Write(root));
			doc.Save(stream);
		}
		public SvgImage Clone() { return new SvgImage((SvgRoot)root.CloneCore(null)); }
		public SvgImage Clone(Action<SvgElement, Hashtable> valueGenerator) { return new SvgImage((SvgRoot)root.CloneCore(valueGenerator)); }
	}

	/// <summary>Reads and writes the element tree.</summary>
	public static partial class SvgLoader {
		internal const string SvgNamespace = "http://www.w3.org/2000/svg";
		public static SvgImage LoadFromStream(Stream stream) { return new SvgImage(stream); }
		internal static SvgElement CreateElement(string tagName) {
			switch(tagName) {
				case "svg": return new SvgRoot();
				case "g": return new SvgGroup();
				case "linearGradient": return new SvgLinearGradient();
				case "stop": return new SvgGradientStop();
				default: return new SvgGenericElement(tagName);
			}
		}
		internal static SvgElement Read(XElement node) {
			SvgElement res = CreateElement(node.Name.LocalName);
			foreach(XAttribute a in node.Attributes()) {
				if(a.IsNamespaceDeclaration) continue;
				string name = a.Name.Namespace == XNamespace.None ? a.Name.LocalName : (a.Name.Namespace == XNamespace.Xml ? "xml:" + a.Name.LocalName : a.Name.ToString());
				res.Attributes[name] = a.Value;
			}
			if(!node.HasElements && !string.IsNullOrEmpty(node.Value)) res.Text = node.Value;
			foreach(XElement child in node.Elements()) res.AddElement(Read(child));
			return res;
		}
		internal static XElement Write(SvgElement element) {
			XNamespace ns = SvgNamespace;
			XElement res = new XElement(ns + element.TagName);
			foreach(KeyValuePair<string, string> pair in element.Attributes) {
				if(pair.Key.StartsWith("{")) res.SetAttributeValue(XName.Get(pair.Key), pair.Value);
				else if(pair.Key.StartsWith("xml:")) res.SetAttributeValue(XNamespace.Xml + pair.Key.Substring(4), pair.Value);
				else res.SetAttributeValue(pair.Key, pair.Value);
			}
			if(element.Text != null) res.Add(new XText(element.Text));
			foreach(SvgElement child in element.Elements) res.Add(Write(child));
			return res;
		}
	}
	internal partial class SvgGenericElement : SvgElement {
		internal SvgGenericElement(string tagName) : base(tagName) { }
	}

	public partial interface ISvgGraphics { }
	public partial interface IDxGraphicsPath {
		GraphicsPath Path { get; }
		void AddRectangle(Rectangle rect);
	}
	public partial class GdiPath : IDxGraphicsPath, IDisposable {
		readonly GraphicsPath path = new GraphicsPath();
		public GraphicsPath Path { get { return path; } }
		public void AddRectangle(Rectangle rect) { path.AddRectangle(rect); }
		public void Dispose() { path.Dispose(); }
	}

	/// <summary>An element of a rendered SVG image, as a selectable item.</summary>
	public partial class SvgElementWrapper {
		public SvgElementWrapper(SvgElement element) { Element = element; }
		public SvgElement Element { get; private set; }
		/// <summary>A brush for the element: a linear gradient from its stops, or a solid brush of its fill.</summary>
		public virtual Brush GetBrush(ISvgGraphics graphics, SvgElement element, double opacity, string styleName, double? fillOpacity, bool isStroke, IDxGraphicsPath path) {
			RectangleF bounds = path != null ? path.Path.GetBounds() : new RectangleF(0, 0, 1, 1);
			if(bounds.Width <= 0 || bounds.Height <= 0) bounds = new RectangleF(bounds.X, bounds.Y, Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
			SvgLinearGradient gradient = element as SvgLinearGradient;
			if(gradient != null && gradient.Stops.Count > 0) {
				float x1 = Pos(gradient.GetAttribute("x1") == null ? 0 : gradient.X1.UnitValue), x2 = Pos(gradient.GetAttribute("x2") == null ? 100 : gradient.X2.UnitValue);
				float y1 = Pos(gradient.GetAttribute("y1") == null ? 0 : gradient.Y1.UnitValue), y2 = Pos(gradient.GetAttribute("y2") == null ? 0 : gradient.Y2.UnitValue);
				PointF p1 = new PointF(bounds.X + bounds.Width * x1, bounds.Y + bounds.Height * y1);
				PointF p2 = new PointF(bounds.X + bounds.Width * x2, bounds.Y + bounds.Height * y2);
				if(p1 == p2) p2 = new PointF(p1.X + 1, p1.Y);
				LinearGradientBrush brush = new LinearGradientBrush(p1, p2, Color.Black, Color.White);
				List<SvgGradientStop> stops = gradient.Stops.OrderBy(s => s.Offset.UnitValue).ToList();
				List<float> positions = new List<float>();
				List<Color> colors = new List<Color>();
				if(Pos(stops[0].Offset.UnitValue) > 0) { positions.Add(0); colors.Add(ToColor(stops[0].StopColor, opacity)); }
				foreach(SvgGradientStop stop in stops) { positions.Add(Math.Max(positions.Count == 0 ? 0 : positions[positions.Count - 1], Pos(stop.Offset.UnitValue))); colors.Add(ToColor(stop.StopColor, opacity)); }
				if(positions[positions.Count - 1] < 1) { positions.Add(1); colors.Add(colors[colors.Count - 1]); }
				positions[0] = 0;
				positions[positions.Count - 1] = 1;
				ColorBlend blend = new ColorBlend(positions.Count);
				blend.Positions = positions.ToArray();
				blend.Colors = colors.ToArray();
				brush.InterpolationColors = blend;
				return brush;
			}
			return new SolidBrush(ToColor(element == null ? null : element.Fill, opacity));
		}
		static float Pos(double percent) { return (float)Math.Max(0, Math.Min(1, percent / 100d)); }
		static Color ToColor(string html, double opacity) {
			Color c = Color.Black;
			try { if(!string.IsNullOrEmpty(html)) c = ColorTranslator.FromHtml(html); } catch { }
			return Color.FromArgb((int)Math.Round(Math.Max(0, Math.Min(1, opacity)) * c.A), c);
		}
	}
	public partial class SvgLinearGradientWrapper : SvgElementWrapper {
		public SvgLinearGradientWrapper(SvgGradient gradient) : base(gradient) { }
	}

	/// <summary>An SVG image prepared for drawing at a size.</summary>
	public partial class SvgBitmap {
		readonly SvgImage svgImage;
		List<SvgElementWrapper> elements;
		public SvgBitmap(SvgImage svgImage) { this.svgImage = svgImage ?? new SvgImage(); }
		public double Width { get { return svgImage.Width; } }
		public double Height { get { return svgImage.Height; } }
		public List<SvgElementWrapper> Elements {
			get {
				if(elements == null) elements = svgImage.Root.Flatten().Select(e => new SvgElementWrapper(e)).ToList();
				return elements;
			}
		}
		public static SvgBitmap Create(Size size) {
			SvgImage image = new SvgImage();
			image.Width = Math.Max(1, size.Width);
			image.Height = Math.Max(1, size.Height);
			image.Root.SetAttribute("viewBox", string.Format(CultureInfo.InvariantCulture, "0 0 {0} {1}", image.Width, image.Height));
			return new SvgBitmap(image);
		}
		public static SvgBitmap Create(SvgImage image) { return new SvgBitmap(image); }
		/// <summary>The image drawn at a scale; styled shapes take their colours from the palette.</summary>
		public Image Render(ISvgPaletteProvider palette, double scaleFactor) {
			return Render(palette, scaleFactor, DefaultBoolean.Default, DefaultBoolean.Default);
		}
		public Image Render(ISvgPaletteProvider palette) { return Render(palette, 1d); }
		/// <summary>
		/// This stub ignores highQuality and antialias and always passes no skin palette to the
		/// internal overload. In DevExpress these two arguments choose the rendering quality and
		/// the antialiasing of the drawn image.
		/// </summary>
		public Image Render(ISvgPaletteProvider palette, double scaleFactor, DefaultBoolean highQuality, DefaultBoolean antialias) { return Render(palette, scaleFactor, null); }
		/// <summary>The image drawn at a scale; palette colours with a skin colour id take their colour from the skin palette.</summary>
		internal Image Render(ISvgPaletteProvider palette, double scaleFactor, SvgPalette skinPalette) {
			if(scaleFactor <= 0) scaleFactor = 1;
			int w = Math.Max(1, (int)Math.Round(Width * scaleFactor)), h = Math.Max(1, (int)Math.Round(Height * scaleFactor));
			Bitmap res = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			using(Graphics g = Graphics.FromImage(res)) {
				try {
					SvgRenderer.Draw(g, svgImage, palette as SvgPalette, (float)scaleFactor, (float)scaleFactor, skinPalette);
				} catch(ArgumentException) {
				} catch(OutOfMemoryException) {
				}
			}
			return res;
		}
		/// <summary>The topmost styled shape at the point of the image drawn at the scales.</summary>
		internal SvgElement HitTest(PointF point, double scaleX, double scaleY) { return SvgRenderer.HitTest(svgImage, (float)scaleX, (float)scaleY, point); }
		public void Save(string fileName) { svgImage.Save(fileName); }
		public void Save(Stream stream) { svgImage.Save(stream); }
		public SvgBitmap Clone() { return new SvgBitmap(svgImage.Clone()); }
	}
}
