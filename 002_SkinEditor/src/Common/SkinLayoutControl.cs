using DevExpress.XtraLayout;

namespace SkinEditor.Common {
    /// <summary>
    /// Layout control of the editor's dialogs and panels; items use the editor's skin font.
    /// </summary>
    public class SkinLayoutControl : LayoutControl {
        public SkinLayoutControl() {
            SkinAppearance.ApplyFont(Appearance.Control);
        }
    }
}
