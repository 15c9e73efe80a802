/*
 * A DevExpress vertical grid subclass that adds nothing to the base VGridControl.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid;
using System.Windows.Forms;

namespace SkinEditor.View
{
    public class CompareVGridControl : VGridControl
    {
        public CompareVGridControl()
            : base()
        {
        }
    }
}
