/*
 * Adds a named Clone overload to SvgColor: it copies through SvgColor.Clone, then renames the
 * copy.
 */
using DevExpress.Skins;
using DevExpress.Utils.Svg;

namespace SkinEditor.ViewModel {
    internal static class SvgColorExtension {
        public static SvgColor Clone(this SvgColor color, string newName) {
            var result = color.Clone();
            result.Name = newName;
            return result;
        }
    }
}
