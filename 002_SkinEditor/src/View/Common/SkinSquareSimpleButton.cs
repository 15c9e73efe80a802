/*
 * Bold, non-focusable button with a 30 by 30 minimum. Its maximum size equals that minimum, so
 * layout keeps it at its content size. Unlike SkinSimpleButton, it adds no side padding.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SkinEditor.Common;

namespace SkinEditor.View.Common
{
    public class SkinSquareSimpleButton : SimpleButton
    {
        public static readonly Size DefaultMinSize = new Size(30, 30);

        public SkinSquareSimpleButton()
        {
            Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            SkinAppearance.ApplyFont(Appearance);
            AllowFocus = false;
        }

        protected override Size CalcSizeableMaxSize()
        {
            return CalcSizeableMinSize();
        }

        protected override Size CalcSizeableMinSize()
        {
            // Each dimension is raised separately. For example, a 16x16 content size becomes
            // 30x30, and 45x20 becomes 45x30.
            Size size = base.CalcSizeableMinSize();
            size.Height = System.Math.Max(size.Height, DefaultMinSize.Height);
            size.Width = System.Math.Max(size.Width, DefaultMinSize.Width);

            return size;
        }
    }
}
