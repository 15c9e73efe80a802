/*
 * A label control styled as a white, bold hyperlink that is underlined when hovered or pressed.
 * Its pressed and disabled states take SkinAppearance.LabelAndCaptionInLayoutColor. All styling
 * sits in the constructor and runs only when DesignMode is false.
 */
using DevExpress.XtraEditors;
using SkinEditor.Common;
using System.Drawing;

namespace SkinEditor.View
{
    public class SkinHyperlinkMenu : LabelControl
    {
        public SkinHyperlinkMenu()
        {
            if (!DesignMode)
            {
                Appearance.ForeColor = Color.White;
                AppearanceHovered.ForeColor = Color.White;
                AppearancePressed.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
                Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                AppearanceHovered.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
                // The explicit underlined font is paired with an Underline style delta and UseFont
                // so the hovered state shows the underline.
                AppearanceHovered.FontStyleDelta = FontStyle.Underline;
                AppearanceHovered.Options.UseFont = true;
                AppearancePressed.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
                AppearancePressed.FontStyleDelta = FontStyle.Underline;
                AppearancePressed.Options.UseFont = true;
                AppearancePressed.Options.UseForeColor = true;
                AppearanceDisabled.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                AppearanceDisabled.Options.UseFont = true;
                AppearanceDisabled.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
                AppearanceDisabled.Options.UseForeColor = true;
                // This runs after the fonts above are set, so SkinAppearance.ApplyFont gets the
                // last say on the normal, hovered and pressed appearances. The disabled appearance
                // is not passed here and keeps the bold font set above.
                SkinAppearance.ApplyFont(Appearance);
                SkinAppearance.ApplyFont(AppearanceHovered);
                SkinAppearance.ApplyFont(AppearancePressed);
            }
        }
    }
}
