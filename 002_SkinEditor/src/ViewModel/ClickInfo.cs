/*
 * Bundles an SVG palette key with an action name; the constructor only stores the two values.
 */
using DevExpress.Utils.Svg;

namespace SkinEditor.ViewModel {
    public class ClickInfo {
        public ClickInfo(SvgPaletteKey key, string actionName) {
            Key = key;
            ActionName = actionName;
        }

        public string ActionName { get; set; }
        public SvgPaletteKey Key { get; set; }
    }
}
