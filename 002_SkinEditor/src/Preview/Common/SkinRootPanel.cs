/*
 * Provides a scrollable DevExpress panel that is available in the toolbox and has 10-pixel padding
 * on every side by default.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace SkinEditor.Preview.Common {
    [ToolboxItem(true)]
    public class SkinRootPanel : XtraScrollableControl {
        public SkinRootPanel() {
            Padding = new Padding(10);
        }
    }
}
