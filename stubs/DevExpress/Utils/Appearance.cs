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
	}

	/// <summary>Text layout settings of an appearance.</summary>
	public partial class TextOptions {
		public TextOptions() { }
		/// <summary>
		/// The owner is ignored in this stub, so changing an alignment, wrap or trimming setting
		/// here does not raise the owning AppearanceObject's Changed event, unlike DevExpress,
		/// where a change to TextOptions notifies its appearance.
		/// </summary>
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

		public Font GetFont() {
			Font f = Font;
			if(FontStyleDelta != FontStyle.Regular || FontSizeDelta != 0)
				f = new Font(f.FontFamily, Math.Max(1f, f.Size + FontSizeDelta), f.Style | FontStyleDelta);
			return f;
		}
		public Color GetForeColor() { return ForeColor.IsEmpty ? (ParentAppearance != null ? ParentAppearance.GetForeColor() : SystemColors.ControlText) : ForeColor; }
		public Color GetBackColor() { return BackColor.IsEmpty ? (ParentAppearance != null ? ParentAppearance.GetBackColor() : SystemColors.Control) : BackColor; }
		public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }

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
		public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) {
			if(cache == null) return;
			using(SolidBrush brush = new SolidBrush(GetBackColor()))
				cache.Graphics.FillRectangle(brush, bounds);
		}
		public virtual void Dispose() { IsDisposed = true; }
		public override string ToString() { return Name ?? base.ToString(); }
	}

	/// <summary>Default colours and layout an appearance starts from.</summary>
	public partial class AppearanceDefault {
		public AppearanceDefault() { }
		public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get; set; }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public LinearGradientMode GradientMode { get; set; }
	}
}
