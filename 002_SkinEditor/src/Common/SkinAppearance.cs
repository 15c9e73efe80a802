using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace SkinEditor.Common {
    /// <summary>
    /// The editor's own text look: every font keeps its size and style but takes the editor's face
    /// (WindowsFormsSettings.DefaultFont, set at start-up), and captions in layouts share one colour.
    /// </summary>
    public static class SkinAppearance {
        public static Color LabelAndCaptionInLayoutColor {
            get { return Color.FromArgb(0x6E, 0x6E, 0x6E); }
        }
        public static Font GetSkinFont(this Font font) {
            Font defaultFont = WindowsFormsSettings.DefaultFont;
            if(font == null)
                return defaultFont;
            if(defaultFont == null)
                return font;
            return new Font(defaultFont.FontFamily, font.Size, font.Style, font.Unit);
        }
        /// <summary>
        /// With bold, the bold style is added to the font the appearance already has.
        /// </summary>
        public static void ApplyFont(this AppearanceObject appearance, bool bold = false) {
            if(appearance == null)
                return;
            Font font = GetSkinFont(appearance.Font);
            if(bold && font != null && !font.Bold)
                font = new Font(font, font.Style | FontStyle.Bold);
            appearance.Font = font;
            appearance.Options.UseFont = true;
        }
    }
}
