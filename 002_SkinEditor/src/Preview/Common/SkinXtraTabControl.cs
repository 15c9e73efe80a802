/*
 * Defines the preview's tab control, whose page headers use bold 8.25pt Segoe UI in the shared
 * label caption color.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.Painters;
using DevExpress.XtraTab.ViewInfo;
using SkinEditor.Common;

namespace SkinEditor.Preview.Common {
    public class SkinXtraTabControl : DevExpress.XtraTab.XtraTabControl, IXtraTab {
        public SkinXtraTabControl() {
            AppearancePage.Header.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            AppearancePage.Header.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            // Without these use flags, the header font and color set above would not take effect.
            AppearancePage.Header.Options.UseFont = true;
            AppearancePage.Header.Options.UseForeColor = true;
        }

        /// <summary>
        /// This explicit IXtraTab member reports the application-wide default look and feel rather
        /// than the control's own LookAndFeel.
        /// </summary>
        UserLookAndFeel IXtraTab.LookAndFeel {
            get { return UserLookAndFeel.Default; }
        }
    }
}
