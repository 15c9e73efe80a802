/*
 * Exposes two refresh hooks of UserLookAndFeel: it reapplies the active SVG palette by its name
 * and raises the protected style-changed handler.
 */
using DevExpress.LookAndFeel;

namespace SkinEditor.Preview.Common {
    public class SkinUserLookAndFeel : UserLookAndFeel {
        public SkinUserLookAndFeel(object ownerControl)
            : base(ownerControl) {
        }
        public void InvalidateSkinPalette() {
            SetSkinPalette(ActiveSvgPaletteName);
        }
        public void DoRefresh() {
            OnStyleChanged();
        }
    }
}
