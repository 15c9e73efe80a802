// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors {
	/// <summary>Carries the font and colours an appearance object uses over to the plain control.</summary>
	static class AppearanceApplier {
		public static void Bind(Control control, AppearanceObject appearance) {
			// A back colour the appearance gave is taken back when the appearance's is cleared.
			bool backColorGiven = false;
			appearance.Changed += (s, e) => {
				if(backColorGiven && appearance.BackColor.IsEmpty) control.ResetBackColor();
				backColorGiven = appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty;
				Apply(control, appearance);
			};
		}
		public static void Apply(Control control, AppearanceObject appearance) {
			if(appearance.Options.UseFont && appearance.Font != null && !Equals(control.Font, appearance.Font)) control.Font = appearance.Font;
			if(appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) control.ForeColor = appearance.ForeColor;
			if(appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty) {
				try { control.BackColor = appearance.BackColor; }
				catch(ArgumentException) { control.BackColor = Color.FromArgb(255, appearance.BackColor); }
			}
			Label label = control as Label;
			if(label != null && appearance.Options.UseTextOptions) {
				HorzAlignment h = appearance.TextOptions.HAlignment;
				VertAlignment v = appearance.TextOptions.VAlignment;
				int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
				int row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
				ContentAlignment[] map = { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight, ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight, ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight };
				label.TextAlign = map[row * 3 + col];
			}
		}
	}

	/// <summary>Something that lends its look to the editors placed on it (a layout control, a style controller).</summary>
	public partial interface IStyleController {
	}

	/// <summary>Common base of the editor controls: a plain Control with look-and-feel, tooltips and a style source.</summary>
	public partial class BaseControl : Control, ISupportInitialize {
		UserLookAndFeel lookAndFeel;
		public BaseControl() { }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public virtual IStyleController StyleController { get; set; }
		public virtual SuperToolTip SuperTip { get; set; }
		public virtual ToolTipController ToolTipController { get; set; }
		public virtual BorderStyles BorderStyle { get; set; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public partial class XtraForm : Form {
		UserLookAndFeel lookAndFeel;
		public XtraForm() { AppearanceApplier.Bind(this, Appearance); }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public virtual FormBorderEffect FormBorderEffect { get; set; }
		public virtual bool AllowFormSkin { get; set; } = true;
	}

	public enum FormBorderEffect { Default, Shadow }
	public enum Alignment { Default, Near, Far }

	public partial class XtraUserControl : UserControl {
		UserLookAndFeel lookAndFeel;
		public XtraUserControl() { AppearanceApplier.Bind(this, Appearance); }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public new virtual BorderStyles BorderStyle { get; set; }
	}

	public partial class XtraScrollableControl : ScrollableControl {
		UserLookAndFeel lookAndFeel;
		public XtraScrollableControl() { AutoScroll = true; }
		public virtual bool AllowTouchScroll { get; set; }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		protected override void OnMouseWheel(MouseEventArgs e) { OnMouseWheelCore(e); }
		protected virtual void OnMouseWheelCore(MouseEventArgs ev) { base.OnMouseWheel(ev); }
	}

	public partial class PanelControl : Panel, ISupportInitialize {
		UserLookAndFeel lookAndFeel;
		public PanelControl() { AppearanceApplier.Bind(this, Appearance); }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		BorderStyles borderStyle;
		/// <summary>NoBorder removes the frame; the other styles draw the base panel's single line.</summary>
		public new virtual BorderStyles BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
		public virtual void LayoutChanged() { PerformLayout(); Invalidate(); }
	}

	public partial class GroupControl : PanelControl {
		public GroupControl() { }
		/// <summary>Fills the caption drawing state from the control's settings.</summary>
		protected virtual void UpdateViewInfoProperties(DevExpress.Utils.Drawing.GroupObjectInfoArgs info) { }
		protected virtual void OnPropertiesChanged() { LayoutChanged(); }
		int CaptionHeight { get { return Font.Height + 6; } }
		/// <summary>The client area below the caption.</summary>
		public override Rectangle DisplayRectangle {
			get { Rectangle r = base.DisplayRectangle; int h = CaptionHeight; return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h)); }
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
			DevExpress.Utils.Drawing.GroupObjectInfoArgs info = new DevExpress.Utils.Drawing.GroupObjectInfoArgs { Caption = Text, CaptionBounds = caption, ClientBounds = DisplayRectangle, Expanded = true };
			UpdateViewInfoProperties(info);
			e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
			TextRenderer.DrawText(e.Graphics, info.Caption, Font, new Rectangle(4, 0, Math.Max(1, Width - 8), caption.Height), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
	}


	public partial class SidePanel : Panel {
		public SidePanel() { }
		public virtual bool AllowSnap { get; set; } = true;
	}

	public enum SplitFixedPanel { None, Panel1, Panel2 }

	/// <summary>A panel of a SplitContainerControl.</summary>
	public partial class SplitGroupPanel : PanelControl {
		public SplitGroupPanel() { }
		public virtual bool ShowCaption { get; set; }
	}

	/// <summary>
	/// Two panels and a splitter between them. Horizontal puts them side by side; the fixed panel keeps its size
	/// when the control is resized, and SplitterPosition is the size of the fixed panel.
	/// </summary>
	public partial class SplitContainerControl : ScrollableControl, ISupportInitialize {
		UserLookAndFeel lookAndFeel;
		readonly Splitter splitter = new Splitter();
		bool horizontal = true;
		SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
		SplitPanelVisibility panelVisibility;
		int splitterPosition = 100;
		public SplitContainerControl() {
			Panel1 = new SplitGroupPanel { Text = "Panel1" };
			Panel2 = new SplitGroupPanel { Text = "Panel2" };
			splitter.SplitterMoved += (s, e) => { splitterPosition = SizeOf(fixedPanel == SplitFixedPanel.Panel2 ? Panel2 : Panel1); };
			Size = new Size(400, 200);
			Arrange();
		}
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public SplitGroupPanel Panel1 { get; private set; }
		public SplitGroupPanel Panel2 { get; private set; }
		public virtual bool Horizontal { get { return horizontal; } set { horizontal = value; Arrange(); } }
		public virtual SplitFixedPanel FixedPanel { get { return fixedPanel; } set { fixedPanel = value; Arrange(); } }
		public virtual SplitPanelVisibility PanelVisibility { get { return panelVisibility; } set { panelVisibility = value; Arrange(); } }
		public virtual int SplitterPosition { get { return splitterPosition; } set { splitterPosition = Math.Max(0, value); Arrange(); } }
		public virtual void BeginInit() { SuspendLayout(); }
		public virtual void EndInit() { Arrange(); ResumeLayout(true); }
		int SizeOf(Control c) { return horizontal ? c.Width : c.Height; }
		/// <summary>Docks the fixed panel to its side at its size, the splitter next to it and the other panel over the rest.</summary>
		void Arrange() {
			if(Panel1 == null || Panel2 == null) return;
			SuspendLayout();
			Controls.Clear();
			bool fixSecond = fixedPanel == SplitFixedPanel.Panel2;
			SplitGroupPanel docked = fixSecond ? Panel2 : Panel1, filled = fixSecond ? Panel1 : Panel2;
			docked.Dock = horizontal ? (fixSecond ? DockStyle.Right : DockStyle.Left) : (fixSecond ? DockStyle.Bottom : DockStyle.Top);
			splitter.Dock = docked.Dock;
			filled.Dock = DockStyle.Fill;
			int size = splitterPosition;
			if(horizontal) docked.Width = size; else docked.Height = size;
			Panel1.Visible = panelVisibility != SplitPanelVisibility.Panel2;
			Panel2.Visible = panelVisibility != SplitPanelVisibility.Panel1;
			splitter.Visible = panelVisibility == SplitPanelVisibility.Both;
			if(panelVisibility != SplitPanelVisibility.Both) (panelVisibility == SplitPanelVisibility.Panel1 ? Panel1 : Panel2).Dock = DockStyle.Fill;
			Controls.Add(filled);
			Controls.Add(splitter);
			Controls.Add(docked);
			ResumeLayout(true);
		}
	}

	public enum SplitPanelVisibility { Both, Panel1, Panel2 }

	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum ImageAlignToText { None, TopLeft }

	/// <summary>A Label with appearance objects and hyperlink clicks; the text is the base Label's.</summary>
	public partial class LabelControl : Label {
		UserLookAndFeel lookAndFeel;
		LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
		public LabelControl() { base.AutoSize = true; AppearanceApplier.Bind(this, Appearance); }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); AppearanceApplier.Apply(this, Appearance); }
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// Only Appearance is bound to this label, so AppearanceHovered, AppearancePressed and
		/// AppearanceDisabled are stored but never applied in this stub. DevExpress, by contrast,
		/// uses them when the label is in those states.
		/// </summary>
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public virtual IStyleController StyleController { get; set; }
		public virtual bool AllowHtmlString { get; set; }
		public virtual ImageAlignToText ImageAlignToText { get; set; }
		public virtual int IndentBetweenImageAndText { get; set; }
		public new virtual BorderStyles BorderStyle { get; set; }
		public virtual LabelAutoSizeMode AutoSizeMode {
			get { return autoSizeMode; }
			set {
				autoSizeMode = value;
				base.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				if(value == LabelAutoSizeMode.Vertical) FitHeight();
			}
		}
		public event HyperlinkClickEventHandler HyperlinkClick;
		protected virtual void RaiseHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }

		/// <summary>The text without its markup tags, with the character ranges and targets of its &lt;href=...&gt; links.</summary>
		void ParseHtml(out string plain, out System.Collections.Generic.List<Tuple<int, int, string>> links) {
			links = new System.Collections.Generic.List<Tuple<int, int, string>>();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string text = Text ?? string.Empty;
			int linkStart = -1; string target = null;
			for(int i = 0; i < text.Length; i++) {
				if(text[i] == '<') {
					int end = text.IndexOf('>', i);
					if(end > i) {
						string tag = text.Substring(i + 1, end - i - 1);
						string lower = tag.ToLowerInvariant();
						if(lower == "br" || lower == "br/") sb.Append('\n');
						else if(lower.StartsWith("href", StringComparison.Ordinal)) { linkStart = sb.Length; int eq = tag.IndexOf('='); target = eq >= 0 ? tag.Substring(eq + 1).Trim().Trim('"', '\'') : string.Empty; }
						else if(lower == "/href" && linkStart >= 0) { links.Add(Tuple.Create(linkStart, sb.Length - linkStart, target)); linkStart = -1; }
						i = end;
						continue;
					}
				}
				sb.Append(text[i]);
			}
			plain = sb.ToString();
		}
		/// <summary>
		/// Every tag other than br and href is dropped, and the whole text is drawn in one font and
		/// colour, links included, in this stub. DevExpress, by contrast, renders formatting tags
		/// such as b, i and color.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if(!AllowHtmlString) { base.OnPaint(e); return; }
			OnPaintBackground(e);
			string plain; System.Collections.Generic.List<Tuple<int, int, string>> links;
			ParseHtml(out plain, out links);
			using(SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
				e.Graphics.DrawString(plain, Font, brush, new RectangleF(Padding.Left, Padding.Top, Math.Max(1, Width - Padding.Horizontal), Math.Max(1, Height - Padding.Vertical)));
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			if(!AllowHtmlString || e.Button != MouseButtons.Left) return;
			string plain; System.Collections.Generic.List<Tuple<int, int, string>> links;
			ParseHtml(out plain, out links);
			if(links.Count == 0) return;
			RectangleF layout = new RectangleF(Padding.Left, Padding.Top, Math.Max(1, Width - Padding.Horizontal), Math.Max(1, Height - Padding.Vertical));
			using(Graphics g = CreateGraphics())
			using(StringFormat format = new StringFormat()) {
				foreach(var link in links) {
					if(link.Item2 <= 0) continue;
					format.SetMeasurableCharacterRanges(new[] { new CharacterRange(link.Item1, link.Item2) });
					foreach(Region region in g.MeasureCharacterRanges(plain, Font, layout, format)) {
						bool hit = region.IsVisible(e.Location);
						region.Dispose();
						if(hit) {
							RaiseHyperlinkClick(new HyperlinkClickEventArgs(link.Item3, plain.Substring(link.Item1, link.Item2)) { MouseArgs = e });
							return;
						}
					}
				}
			}
		}
		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			if(autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			if(autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
		}
		bool fitting;
		void FitHeight() {
			if(fitting || Width <= 0) return;
			fitting = true;
			try {
				Size s = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
				int h = s.Height + Padding.Vertical;
				if(h > 0 && h != Height) Height = h;
			}
			finally { fitting = false; }
		}
	}

	public enum DropDownArrowStyle { Default, Show, Hide }
	public enum ImageLocation { Default, MiddleCenter }

	/// <summary>A Button with appearance objects, a style source and image options.</summary>
	public partial class SimpleButton : Button, ISupportInitialize {
		UserLookAndFeel lookAndFeel;
		public SimpleButton() {
			ImageOptions.Changed += (s, e) => base.Image = ImageOptions.Image;
			AppearanceApplier.Bind(this, Appearance);
		}
		public virtual UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new UserLookAndFeel(this)); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public virtual IStyleController StyleController { get; set; }
		public virtual SuperToolTip SuperTip { get; set; }
		public virtual bool AllowFocus { get; set; } = true;
		public virtual DevExpress.XtraEditors.SimpleButtonImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.SimpleButtonImageOptions();
		protected override void OnClick(EventArgs e) { base.OnClick(e); }
		protected virtual Size CalcSizeableMaxSize() { return MaximumSize; }
		protected virtual Size CalcSizeableMinSize() { return MinimumSize; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}


	/// <summary>Image, SVG image and image-list settings shared by the editors' image options.</summary>
	public partial class EditorImageOptionsBase {
		Image image;
		public virtual Image Image { get { return image; } set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
		internal event EventHandler Changed;
		public virtual DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}

	public partial class SimpleButtonImageOptions : EditorImageOptionsBase {
		public SimpleButtonImageOptions() { }
		public virtual ImageLocation Location { get; set; }
	}

	/// <summary>A button that stays pressed: Checked toggles on click and raises CheckedChanged.</summary>
	public partial class CheckButton : SimpleButton {
		bool isChecked;
		public CheckButton() { }
		public virtual int GroupIndex { get; set; } = -1;
		public virtual bool Checked {
			get { return isChecked; }
			set {
				if(isChecked == value) return;
				isChecked = value;
				if(value && GroupIndex >= 0 && Parent != null) {
					foreach(Control c in Parent.Controls) {
						CheckButton other = c as CheckButton;
						if(other != null && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
					}
				}
				OnCheckedChanged(EventArgs.Empty);
				Invalidate();
			}
		}
		public event EventHandler CheckedChanged;
		protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }
		/// <summary>
		/// A click leaves Checked unchanged in this stub, so only code that sets Checked raises
		/// CheckedChanged. In DevExpress, clicking a CheckButton toggles Checked.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
		}
	}

	/// <summary>A button with a drop-down arrow part; a click on the arrow (the right edge) raises ArrowButtonClick instead of Click.</summary>
	public partial class DropDownButton : SimpleButton {
		bool arrowClicked;
		public DropDownButton() { }
		public virtual DropDownArrowStyle DropDownArrowStyle { get; set; }
		public virtual Padding DropDownButtonPadding { get; set; }
		public event EventHandler ArrowButtonClick;
		protected override void OnMouseUp(MouseEventArgs mevent) {
			arrowClicked = DropDownArrowStyle != DropDownArrowStyle.Hide && mevent.Button == MouseButtons.Left && mevent.X >= Width - 16;
			base.OnMouseUp(mevent);
		}
		protected override void OnClick(EventArgs e) {
			if(arrowClicked) {
				arrowClicked = false;
				ArrowButtonClick?.Invoke(this, EventArgs.Empty);
				return;
			}
			base.OnClick(e);
		}
	}

	/// <summary>A thin separating line.</summary>
	public partial class SeparatorControl : Control {
		public SeparatorControl() { }
		public virtual Color LineColor { get; set; }
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			using(Pen pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor)) {
				if(Width >= Height) e.Graphics.DrawLine(pen, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
				else e.Graphics.DrawLine(pen, Width / 2, Padding.Top, Width / 2, Height - Padding.Bottom);
			}
		}
	}

	/// <summary>Message boxes; all of them are the system MessageBox.</summary>
	public static partial class XtraMessageBox {
		/// <summary>
		/// Both overloads show the system MessageBox in this stub. DevExpress's XtraMessageBox
		/// instead shows its own skinned dialog that follows the application's look and feel.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
	}
}
