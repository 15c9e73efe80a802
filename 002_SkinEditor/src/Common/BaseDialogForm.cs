/*
 * Base dialog form that paints a title band across its top and reserves room for it. When the
 * title, image, caption padding or font changes, UpdateTitleBand sets the form's top Padding to
 * TitleBandHeight, so docked children lay out below the band, and then repaints. OnPaint fills the
 * band and draws the image, then Title in a font half again as large, with SubTitle beneath it.
 * Derived dialogs supply SubTitle by override and set processEscKey to make Esc cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SkinEditor.Common {
    /// <summary>
    /// Base of the editor's dialogs: a form with a title band at the top that shows TitleImage,
    /// Title and SubTitle on BackTitleColor, inset by CaptionPadding. The band is kept free through
    /// the form's top padding, so docked content starts below it. Esc closes the dialog with
    /// Cancel when processEscKey is set.
    /// </summary>
    public class BaseDialogForm : XtraForm {
        /// <summary>
        /// When true, ProcessCmdKey turns Esc into DialogResult.Cancel and closes the form.
        /// </summary>
        protected bool processEscKey;
        string title = string.Empty;
        Image titleImage;
        Padding captionPadding = new Padding(12);
        Color backTitleColor = Color.Empty;
        bool allowResize = true;

        public BaseDialogForm() {
            StartPosition = FormStartPosition.CenterParent;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            // Runs before any derived constructor body, so OnLoad computes the band again to count
            // a SubTitle override that depends on derived state.
            UpdateTitleBand();
        }
        public string Title {
            get { return title; }
            set {
                title = value ?? string.Empty;
                UpdateTitleBand();
            }
        }
        public virtual string SubTitle { get { return string.Empty; } }
        public virtual Image TitleImage {
            get { return titleImage; }
            set {
                titleImage = value;
                UpdateTitleBand();
            }
        }
        public Padding CaptionPadding {
            get { return captionPadding; }
            set {
                captionPadding = value;
                UpdateTitleBand();
            }
        }
        public Color BackTitleColor {
            get { return backTitleColor; }
            set {
                backTitleColor = value;
                // The colour does not affect the band height, so a repaint is all that is needed.
                Invalidate();
            }
        }
        public bool AllowResize {
            get { return allowResize; }
            set {
                allowResize = value;
                // True gives a sizable border with maximize; false gives a fixed dialog border
                // without maximize.
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                MaximizeBox = value;
            }
        }
        public bool ShowCloseButton {
            get { return ControlBox; }
            set { ControlBox = value; }
        }
        /// <summary>
        /// Zero when there is neither an image nor text. Otherwise it is the taller of the text and
        /// the image, plus the vertical caption padding; the text height is the title font's
        /// height, plus the body font's height when SubTitle is set. With a title font of 20, a
        /// body font of 13, an image of 32 and a padding of 12, it gives max(33, 32) + 24 = 57.
        /// </summary>
        protected int TitleBandHeight {
            get {
                Image image = TitleImage;
                bool hasText = !string.IsNullOrEmpty(Title) || !string.IsNullOrEmpty(SubTitle);
                if(image == null && !hasText)
                    return 0;
                int textHeight = hasText ? TitleFont.Height + (string.IsNullOrEmpty(SubTitle) ? 0 : Font.Height) : 0;
                int imageHeight = image != null ? image.Height : 0;
                return Math.Max(textHeight, imageHeight) + CaptionPadding.Vertical;
            }
        }
        Font titleFont;
        /// <summary>
        /// Created on first use at 1.5 times the form font and cached; OnFontChanged disposes it so
        /// the next read builds it anew.
        /// </summary>
        Font TitleFont {
            get {
                if(titleFont == null)
                    titleFont = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Regular);
                return titleFont;
            }
        }
        // The dialog's windows need no message hook of their own here; their messages reach
        // WndProc unchanged.
        protected void CreateSubclasser(Control control) {
        }
        protected void UpdateTitleBand() {
            // Only the top padding is replaced; left, right and bottom keep the values already
            // set.
            Padding = new Padding(Padding.Left, TitleBandHeight, Padding.Right, Padding.Bottom);
            Invalidate();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            UpdateTitleBand();
        }
        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);
            if(titleFont != null) {
                titleFont.Dispose();
                titleFont = null;
            }
            UpdateTitleBand();
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            int height = TitleBandHeight;
            if(height == 0)
                return;
            Rectangle band = new Rectangle(0, 0, ClientSize.Width, height);
            using(Brush brush = new SolidBrush(BackTitleColor.IsEmpty ? BackColor : BackTitleColor))
                e.Graphics.FillRectangle(brush, band);
            int x = CaptionPadding.Left;
            int y = CaptionPadding.Top;
            Image image = TitleImage;
            if(image != null) {
                e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
                // The text starts after the image plus a second left padding, level with the
                // image's top.
                x += image.Width + CaptionPadding.Left;
            }
            if(!string.IsNullOrEmpty(Title)) {
                TextRenderer.DrawText(e.Graphics, Title, TitleFont, new Point(x, y), ForeColor);
                // SubTitle goes on the next line, one title-font height lower.
                y += TitleFont.Height;
            }
            if(!string.IsNullOrEmpty(SubTitle))
                TextRenderer.DrawText(e.Graphics, SubTitle, Font, new Point(x, y), SystemColors.GrayText);
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if(processEscKey && keyData == Keys.Escape) {
                DialogResult = DialogResult.Cancel;
                Close();
                // Returning true marks the key as handled, so it goes no further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
