// Stand-in for the DevExpress control library (DevExpress.Utils), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils {
	/// <summary>Which of the appearance values are in use.</summary>
	public partial class AppearanceOptions {
		public bool UseFont { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseImage { get; set; }
		public bool UseImageAlign { get; set; }
		public virtual void Assign(AppearanceOptions source) {
			if(source == null) return;
			UseFont = source.UseFont;
			UseForeColor = source.UseForeColor;
			UseBackColor = source.UseBackColor;
			UseBorderColor = source.UseBorderColor;
			UseTextOptions = source.UseTextOptions;
			UseImage = source.UseImage;
			UseImageAlign = source.UseImageAlign;
		}
		public virtual void Reset() {
			UseFont = UseForeColor = UseBackColor = UseBorderColor = UseTextOptions = UseImage = UseImageAlign = false;
		}
	}

	/// <summary>Text layout settings of an appearance.</summary>
	public partial class TextOptions {
		public TextOptions() { }
		public TextOptions(AppearanceObject owner) { }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
		public Trimming Trimming { get; set; }
		public HKeyPrefix HotkeyPrefix { get; set; }
		public static StringFormat DefaultStringFormat { get { return new StringFormat(StringFormat.GenericDefault); } }
		public virtual void Assign(TextOptions source) {
			if(source == null) return;
			HAlignment = source.HAlignment;
			VAlignment = source.VAlignment;
			WordWrap = source.WordWrap;
			Trimming = source.Trimming;
			HotkeyPrefix = source.HotkeyPrefix;
		}
		public virtual void Reset() {
			HAlignment = HorzAlignment.Default;
			VAlignment = VertAlignment.Default;
			WordWrap = WordWrap.Default;
			Trimming = Trimming.Default;
			HotkeyPrefix = HKeyPrefix.Default;
		}
		public StringFormat GetStringFormat() {
			StringFormat format = new StringFormat();
			format.Alignment = ToAlignment(HAlignment);
			format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
			if(WordWrap == WordWrap.NoWrap) format.FormatFlags |= StringFormatFlags.NoWrap;
			switch(Trimming) {
				case Trimming.None: format.Trimming = StringTrimming.None; break;
				case Trimming.Character: format.Trimming = StringTrimming.Character; break;
				case Trimming.Word: format.Trimming = StringTrimming.Word; break;
				case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
				case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
				default: format.Trimming = StringTrimming.EllipsisCharacter; break;
			}
			return format;
		}
		static StringAlignment ToAlignment(HorzAlignment value) {
			switch(value) {
				case HorzAlignment.Center: return StringAlignment.Center;
				case HorzAlignment.Far: return StringAlignment.Far;
				default: return StringAlignment.Near;
			}
		}
	}

	/// <summary>Colours, font and text layout of a painted part. Setting a value turns its Use... option on.</summary>
	public partial class AppearanceObject : IDisposable, ICloneable {
		Font font;
		Color foreColor, backColor, backColor2, borderColor;
		Image image;
		public AppearanceObject() {
			Options = new AppearanceOptions();
			TextOptions = new TextOptions(this);
		}
		public AppearanceObject(string name) : this() { Name = name; }
		public AppearanceObject(AppearanceObject parentAppearance) : this() { ParentAppearance = parentAppearance; }
		public AppearanceObject(AppearanceDefault appearanceDefault) : this() { Assign(appearanceDefault); }

		public string Name { get; set; }
		[Browsable(false)]
		public AppearanceObject ParentAppearance { get; set; }
		public AppearanceOptions Options { get; private set; }
		public TextOptions TextOptions { get; private set; }
		public Font Font {
			get { return font ?? (ParentAppearance != null ? ParentAppearance.Font : DefaultFont); }
			set { font = value; Options.UseFont = value != null; OnChanged(); }
		}
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
		public Image Image { get { return image; } set { image = value; Options.UseImage = value != null; OnChanged(); } }
		public ContentAlignment ImageAlign { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public FontStyle FontStyleDelta { get; set; }
		public int FontSizeDelta { get; set; }
		public bool IsDisposed { get; private set; }
		public static Font DefaultFont {
			get { return defaultFont ?? System.Windows.Forms.Control.DefaultFont; }
			set { defaultFont = value; }
		}
		static Font defaultFont;

		public event EventHandler Changed;
		protected virtual void OnChanged() {
			if(lockCount == 0 && Changed != null) Changed(this, EventArgs.Empty);
		}
		int lockCount;
		public void BeginUpdate() { lockCount++; }
		public void EndUpdate() { if(--lockCount <= 0) { lockCount = 0; OnChanged(); } }
		public void CancelUpdate() { if(lockCount > 0) lockCount--; }

		public Font GetFont() {
			Font f = Font;
			if(FontStyleDelta != FontStyle.Regular || FontSizeDelta != 0)
				f = new Font(f.FontFamily, Math.Max(1f, f.Size + FontSizeDelta), f.Style | FontStyleDelta);
			return f;
		}
		public Color GetForeColor() { return ForeColor.IsEmpty ? (ParentAppearance != null ? ParentAppearance.GetForeColor() : SystemColors.ControlText) : ForeColor; }
		public Color GetBackColor() { return BackColor.IsEmpty ? (ParentAppearance != null ? ParentAppearance.GetBackColor() : SystemColors.Control) : BackColor; }
		public Image GetImage() { return Image; }
		public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
		public StringFormat GetStringFormat(TextOptions defaultOptions) { return TextOptions.GetStringFormat(); }

		public virtual void Assign(AppearanceObject source) {
			if(source == null) return;
			BeginUpdate();
			try {
				font = source.font;
				foreColor = source.foreColor;
				backColor = source.backColor;
				backColor2 = source.backColor2;
				borderColor = source.borderColor;
				image = source.image;
				ImageAlign = source.ImageAlign;
				GradientMode = source.GradientMode;
				FontStyleDelta = source.FontStyleDelta;
				FontSizeDelta = source.FontSizeDelta;
				Options.Assign(source.Options);
				TextOptions.Assign(source.TextOptions);
			}
			finally { EndUpdate(); }
		}
		public virtual void Assign(AppearanceDefault source) {
			if(source == null) return;
			BeginUpdate();
			try {
				if(!source.ForeColor.IsEmpty) ForeColor = source.ForeColor;
				if(!source.BackColor.IsEmpty) BackColor = source.BackColor;
				if(!source.BackColor2.IsEmpty) BackColor2 = source.BackColor2;
				if(!source.BorderColor.IsEmpty) BorderColor = source.BorderColor;
				if(source.Font != null) Font = source.Font;
				if(source.HAlignment != HorzAlignment.Default) TextOptions.HAlignment = source.HAlignment;
				if(source.VAlignment != VertAlignment.Default) TextOptions.VAlignment = source.VAlignment;
				GradientMode = source.GradientMode;
			}
			finally { EndUpdate(); }
		}
		public void Combine(AppearanceObject source) {
			if(source == null) return;
			if(!Options.UseFont && source.Options.UseFont) Font = source.Font;
			if(!Options.UseForeColor && source.Options.UseForeColor) ForeColor = source.ForeColor;
			if(!Options.UseBackColor && source.Options.UseBackColor) { BackColor = source.BackColor; BackColor2 = source.BackColor2; }
			if(!Options.UseBorderColor && source.Options.UseBorderColor) BorderColor = source.BorderColor;
			if(!Options.UseTextOptions && source.Options.UseTextOptions) TextOptions.Assign(source.TextOptions);
			if(!Options.UseImage && source.Options.UseImage) Image = source.Image;
		}
		public virtual void Reset() {
			BeginUpdate();
			try {
				font = null;
				foreColor = backColor = backColor2 = borderColor = Color.Empty;
				image = null;
				FontStyleDelta = FontStyle.Regular;
				FontSizeDelta = 0;
				Options.Reset();
				TextOptions.Reset();
			}
			finally { EndUpdate(); }
		}
		public virtual object Clone() {
			AppearanceObject result = new AppearanceObject();
			result.Name = Name;
			result.ParentAppearance = ParentAppearance;
			result.Assign(this);
			return result;
		}
		public SizeF CalcTextSize(Graphics g, string text, int width) {
			if(g == null || string.IsNullOrEmpty(text)) return SizeF.Empty;
			return width > 0 ? g.MeasureString(text, GetFont(), width, GetStringFormat()) : g.MeasureString(text, GetFont());
		}
		public SizeF CalcTextSize(DevExpress.Utils.Drawing.GraphicsCache cache, string text, int width) {
			return cache == null ? SizeF.Empty : CalcTextSize(cache.Graphics, text, width);
		}
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds) {
			if(cache == null || string.IsNullOrEmpty(text)) return;
			using(SolidBrush brush = new SolidBrush(GetForeColor()))
				cache.Graphics.DrawString(text, GetFont(), brush, bounds, GetStringFormat());
		}
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format) {
			if(cache == null || string.IsNullOrEmpty(text)) return;
			using(SolidBrush brush = new SolidBrush(GetForeColor()))
				cache.Graphics.DrawString(text, GetFont(), brush, bounds, format ?? GetStringFormat());
		}
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, Brush brush) {
			if(cache == null || string.IsNullOrEmpty(text)) return;
			cache.Graphics.DrawString(text, GetFont(), brush, bounds, GetStringFormat());
		}
		public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) {
			if(cache == null) return;
			using(SolidBrush brush = new SolidBrush(GetBackColor()))
				cache.Graphics.FillRectangle(brush, bounds);
		}
		public virtual void Dispose() { IsDisposed = true; }
		public override string ToString() { return Name ?? base.ToString(); }
	}

	/// <summary>An appearance that keeps extended settings; behaves as a plain appearance here.</summary>
	public partial class AppearanceObjectEx : AppearanceObject {
		public AppearanceObjectEx() { }
	}

	/// <summary>Default colours and layout an appearance starts from.</summary>
	public partial class AppearanceDefault {
		public AppearanceDefault() { }
		public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
		public AppearanceDefault(Color foreColor, Color backColor, Color borderColor) : this(foreColor, backColor) { BorderColor = borderColor; }
		public AppearanceDefault(Color foreColor, Color backColor, Color borderColor, Color backColor2) : this(foreColor, backColor, borderColor) { BackColor2 = backColor2; }
		public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment hAlignment) : this(foreColor, backColor) { HAlignment = hAlignment; }
		public AppearanceDefault(Color foreColor, Color backColor, Font font) : this(foreColor, backColor) { Font = font; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get; set; }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public AppearanceDefault Clone() { return (AppearanceDefault)MemberwiseClone(); }
	}
}
