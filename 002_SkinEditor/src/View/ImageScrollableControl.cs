using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace SkinEditor.View
{
    /// <summary>
    /// The wheel override stays empty, so the wheel never scrolls this panel.
    /// </summary>
    public class ImageScrollableControl : XtraScrollableControl
    {
        // XtraScrollableControl scrolls left and right when the mouse wheel is used,
        // so the wheel handling is suppressed here.
        protected override void OnMouseWheelCore(MouseEventArgs ev)
        {

        }
    }
}
