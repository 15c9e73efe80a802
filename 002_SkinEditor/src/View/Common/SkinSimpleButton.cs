/*
 * Bold, non-focusable push button that never shrinks below 100 by 30. Its maximum size equals its
 * minimum, so layout cannot stretch it beyond what its content needs.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SkinEditor.Common;

namespace SkinEditor.View.Common
{
    public class SkinSimpleButton : SimpleButton
    {
        public static readonly Size DefaultMinSize = new Size(100, 30);

        public SkinSimpleButton()
        {
            Padding = new Padding(20, 0, 20, 0);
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
            // The base content size is raised per dimension. For example, 80x23 becomes 100x30,
            // and 130x23 becomes 130x30.
            Size size = base.CalcSizeableMinSize();
            size.Height = System.Math.Max(size.Height, DefaultMinSize.Height);
            size.Width = System.Math.Max(size.Width, DefaultMinSize.Width);

            return size;
        }
    }
}
