// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace DevExpress.Skins {
	// The products after UnknownProduct are those the program's navigation and previews name; a skin.xml may hold them.
	public enum SkinProductId { Common, Editors, Bars, Ribbon, Grid, VGrid, Docking, Tab, Scheduler, NavBar, NavPane, Reports, Printing, Form, UnknownProduct,
		AccordionControl, Chart, Dashboard, Diagram, GanttControl, Gauges, HamburgerMenu, Map, MetroUI, NavigationPane, PdfViewer, RichEdit, Sankey, Sparkline, Spreadsheet, TreeMap }
	public enum SkinImageLayout { Horizontal, Vertical }
	public enum SkinImageStretch { None, Stretch, Tile }
	public enum SkinImageColorizationMode { Original, Color1, Color2, Color3 }
	public enum SkinColorizationMode { Default, None, Color, Hue }
	public enum SvgStateLayout { Horizontal, Vertical }
	public enum SkinOffsetKind { Default, Near, Center, Far }

	/// <summary>Reads and writes the value types as "a, b, c, d" strings and shows them expanded in a property grid.</summary>
	internal class SkinValueConverter : ExpandableObjectConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			ISkinTextValue text = value as ISkinTextValue;
			if(destinationType == typeof(string) && text != null) return text.ToText();
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			string s = value as string;
			if(s != null && context != null && context.PropertyDescriptor != null) {
				// Typed text is refused unless every part is a number; skin.xml is read leniently by SkinValueParser.
				foreach(string part in s.Split(',', ';'))
					if(!int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int number)) throw new FormatException(string.Format("'{0}' is not a list of numbers.", s));
				object res = SkinValueParser.Parse(context.PropertyDescriptor.PropertyType, s);
				if(res != null) return res;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
	internal interface ISkinTextValue { string ToText(); void FromText(string text); }
	internal static class SkinValueParser {
		internal static int[] Ints(string text, int count) {
			int[] res = new int[count];
			if(string.IsNullOrEmpty(text)) return res;
			string[] parts = text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < count && i < parts.Length; i++) {
				int v;
				if(int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) res[i] = v;
			}
			return res;
		}
		internal static object Parse(Type type, string text) {
			if(type == null || !typeof(ISkinTextValue).IsAssignableFrom(type)) return null;
			ISkinTextValue res = Activator.CreateInstance(type) as ISkinTextValue;
			res.FromText(text);
			return res;
		}
	}

	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinPaddingEdges : ICloneable, ISkinTextValue {
		int left, top, right, bottom;
		public SkinPaddingEdges() { }
		public SkinPaddingEdges(int all) { All = all; }
		public SkinPaddingEdges(int left, int top, int right, int bottom) {
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
		}
		protected void OnChanged() { }
		[RefreshProperties(RefreshProperties.All)]
		public int All {
			get { return (left == top && top == right && right == bottom) ? left : -1; }
			set {
				if(value < 0) return;
				left = top = right = bottom = value;
				OnChanged();
			}
		}
		[RefreshProperties(RefreshProperties.All)]
		public int Left { get { return left; } set { left = value; OnChanged(); } }
		[RefreshProperties(RefreshProperties.All)]
		public int Top { get { return top; } set { top = value; OnChanged(); } }
		[RefreshProperties(RefreshProperties.All)]
		public int Right { get { return right; } set { right = value; OnChanged(); } }
		[RefreshProperties(RefreshProperties.All)]
		public int Bottom { get { return bottom; } set { bottom = value; OnChanged(); } }
		[Browsable(false)]
		public int Width { get { return Left + Right; } }
		[Browsable(false)]
		public int Height { get { return Top + Bottom; } }
		[Browsable(false)]
		public bool IsEmpty { get { return Left == 0 && Top == 0 && Right == 0 && Bottom == 0; } }
		public virtual void Assign(SkinPaddingEdges source) {
			if(source == null) return;
			left = source.Left; top = source.Top; right = source.Right; bottom = source.Bottom;
			OnChanged();
		}
		internal void Assign(int left, int top, int right, int bottom) {
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
			OnChanged();
		}
		public virtual object Clone() {
			SkinPaddingEdges res = (SkinPaddingEdges)Activator.CreateInstance(GetType());
			res.Assign(this);
			return res;
		}
		public override bool Equals(object obj) {
			SkinPaddingEdges p = obj as SkinPaddingEdges;
			return p != null && p.GetType() == GetType() && p.Left == Left && p.Top == Top && p.Right == Right && p.Bottom == Bottom;
		}
		public override int GetHashCode() { return Left ^ (Top << 8) ^ (Right << 16) ^ (Bottom << 24); }
		public override string ToString() { return ToText(); }
		internal string ToText() { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", Left, Top, Right, Bottom); }
		internal void FromText(string text) {
			int[] v = SkinValueParser.Ints(text, 4);
			Assign(v[0], v[1], v[2], v[3]);
		}
		string ISkinTextValue.ToText() { return ToText(); }
		void ISkinTextValue.FromText(string text) { FromText(text); }
	}

	/// <summary>Margins used in compact mode; a side left at -1 is computed from the normal margins.</summary>
	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinCompactPaddingEdges : SkinPaddingEdges {
		const int DefaultValue = -1;
		public SkinCompactPaddingEdges() : base(DefaultValue, DefaultValue, DefaultValue, DefaultValue) { }
		public static SkinPaddingEdges ScaleToCompact(SkinPaddingEdges margins, float scaleFactor) {
			if(margins == null) return new SkinPaddingEdges();
			return new SkinPaddingEdges(Scale(margins.Left, scaleFactor), Scale(margins.Top, scaleFactor), Scale(margins.Right, scaleFactor), Scale(margins.Bottom, scaleFactor));
		}
		static int Scale(int value, float scaleFactor) { return (int)Math.Round(value * scaleFactor); }
		public SkinPaddingEdges GetMarginWithoutDefaultValue(SkinPaddingEdges margins, float scaleFactor) {
			SkinPaddingEdges scaled = ScaleToCompact(margins, scaleFactor);
			return new SkinPaddingEdges(Left == DefaultValue ? scaled.Left : Left, Top == DefaultValue ? scaled.Top : Top,
				Right == DefaultValue ? scaled.Right : Right, Bottom == DefaultValue ? scaled.Bottom : Bottom);
		}
	}

	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinOffset : ICloneable, ISkinTextValue {
		public SkinOffset() { }
		public SkinOffset(SkinOffsetKind kind, int x, int y) { Kind = kind; Offset = new Point(x, y); }
		public SkinOffsetKind Kind { get; set; }
		public Point Offset { get; set; }
		public void Assign(SkinOffset source) {
			if(source == null) return;
			Kind = source.Kind; Offset = source.Offset;
		}
		object ICloneable.Clone() { return new SkinOffset(Kind, Offset.X, Offset.Y); }
		public override bool Equals(object obj) {
			SkinOffset o = obj as SkinOffset;
			return o != null && o.Kind == Kind && o.Offset == Offset;
		}
		public override int GetHashCode() { return Kind.GetHashCode() ^ Offset.GetHashCode(); }
		public override string ToString() { return ToText(); }
		internal string ToText() { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", (int)Kind, Offset.X, Offset.Y); }
		internal void FromText(string text) {
			int[] v = SkinValueParser.Ints(text, 3);
			Kind = (SkinOffsetKind)v[0]; Offset = new Point(v[1], v[2]);
		}
		string ISkinTextValue.ToText() { return ToText(); }
		void ISkinTextValue.FromText(string text) { FromText(text); }
	}

	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinSize : ICloneable, ISkinTextValue {
		public SkinSize() { }
		public SkinSize(Size minSize, bool allowHGrow, bool allowVGrow) {
			MinSize = minSize; AllowHGrow = allowHGrow; AllowVGrow = allowVGrow;
		}
		protected SkinSize(SkinSize source) {
			if(source != null) { MinSize = source.MinSize; AllowHGrow = source.AllowHGrow; AllowVGrow = source.AllowVGrow; }
			else { AllowHGrow = AllowVGrow = true; }
		}
		public Size MinSize { get; set; }
		public bool AllowHGrow { get; set; } = true;
		public bool AllowVGrow { get; set; } = true;
		public void Assign(SkinSize source) {
			if(source == null) return;
			MinSize = source.MinSize; AllowHGrow = source.AllowHGrow; AllowVGrow = source.AllowVGrow;
		}
		object ICloneable.Clone() {
			SkinSize res = (SkinSize)Activator.CreateInstance(GetType());
			res.Assign(this);
			return res;
		}
		public override bool Equals(object obj) {
			SkinSize s = obj as SkinSize;
			return s != null && s.GetType() == GetType() && s.MinSize == MinSize && s.AllowHGrow == AllowHGrow && s.AllowVGrow == AllowVGrow;
		}
		public override int GetHashCode() { return MinSize.GetHashCode() ^ (AllowHGrow ? 1 : 0) ^ (AllowVGrow ? 2 : 0); }
		public override string ToString() { return ToText(); }
		internal string ToText() { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", MinSize.Width, MinSize.Height, AllowHGrow ? 1 : 0, AllowVGrow ? 1 : 0); }
		internal void FromText(string text) {
			int[] v = SkinValueParser.Ints(text, 4);
			MinSize = new Size(v[0], v[1]); AllowHGrow = v[2] != 0; AllowVGrow = v[3] != 0;
		}
		string ISkinTextValue.ToText() { return ToText(); }
		void ISkinTextValue.FromText(string text) { FromText(text); }
	}
	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinSizeTouch : SkinSize {
		public SkinSizeTouch() { }
		public SkinSizeTouch(SkinSize source) : base(source) { }
	}
	[TypeConverter(typeof(SkinValueConverter))]
	public partial class SkinSizeCompact : SkinSize {
		public SkinSizeCompact() { }
		public SkinSizeCompact(SkinSize source) : base(source) { }
	}

	/// <summary>The colours of an element; its public properties are the rows the property grid shows.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class SkinColor {
		public SkinColor() { }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color EmptySpaceColor { get; set; }
		public Color SolidImageCenterColor { get; set; }
		public Color SolidImageCenterColor2 { get; set; }
		public Color GetBackColor() { return BackColor; }
		public virtual void Assign(SkinColor source) {
			if(source == null) return;
			ForeColor = source.ForeColor; BackColor = source.BackColor; BackColor2 = source.BackColor2;
			EmptySpaceColor = source.EmptySpaceColor; SolidImageCenterColor = source.SolidImageCenterColor;
			SolidImageCenterColor2 = source.SolidImageCenterColor2;
		}
		public override bool Equals(object obj) {
			SkinColor c = obj as SkinColor;
			return c != null && c.ForeColor == ForeColor && c.BackColor == BackColor && c.BackColor2 == BackColor2 && c.EmptySpaceColor == EmptySpaceColor &&
				c.SolidImageCenterColor == SolidImageCenterColor && c.SolidImageCenterColor2 == SolidImageCenterColor2;
		}
		public override int GetHashCode() { return ForeColor.GetHashCode() ^ BackColor.GetHashCode(); }
		public override string ToString() { return string.Empty; }
	}

	/// <summary>The border colours and thickness of an element.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class SkinBorder {
		Color left, top, right, bottom;
		public SkinBorder() { }
		[RefreshProperties(RefreshProperties.All)]
		public Color All {
			get { return (left == top && top == right && right == bottom) ? left : Color.Empty; }
			set { left = top = right = bottom = value; }
		}
		[RefreshProperties(RefreshProperties.All)]
		public Color Left { get { return left; } set { left = value; } }
		[RefreshProperties(RefreshProperties.All)]
		public Color Top { get { return top; } set { top = value; } }
		[RefreshProperties(RefreshProperties.All)]
		public Color Right { get { return right; } set { right = value; } }
		[RefreshProperties(RefreshProperties.All)]
		public Color Bottom { get { return bottom; } set { bottom = value; } }
		public virtual void Assign(SkinBorder source) {
			if(source == null) return;
			left = source.Left; top = source.Top; right = source.Right; bottom = source.Bottom;
		}
		public override bool Equals(object obj) {
			SkinBorder b = obj as SkinBorder;
			return b != null && b.Left == Left && b.Top == Top && b.Right == Right && b.Bottom == Bottom;
		}
		public override int GetHashCode() { return left.GetHashCode() ^ top.GetHashCode(); }
		public override string ToString() { return string.Empty; }
	}
}
