/*
 * Tab form painter that keeps the skin's default appearance but swaps in the font of the control
 * it paints.
 */
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.Utils;
using SkinEditor.ViewModel;
using DevExpress.Utils.Paint;
using DevExpress.Skins.Info;
using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;

namespace SkinEditor
{
    public class SkinTabFormPainter : TabFormPainter
    {
        public SkinTabFormPainter(Control owner, ISkinProvider provider)
            : base(owner, provider)
        {
        }
        public override AppearanceDefault GetDefaultAppearance()
        {
            AppearanceDefault result = base.GetDefaultAppearance();
            // Tab captions therefore follow the owner control's font rather than the skin's
            // default font.
            result.Font = this.Owner.Font;
            return result;
        }
    }
}
