using DevExpress.Utils;
using DevExpress.XtraBars;

namespace SkinEditor.View {
    /// <summary>
    /// Back conversion of the menu item visibility bindings (the counterpart of
    /// VisibilityConverterExtensions.ToBarItemVisibility(DefaultBoolean)).
    /// </summary>
    public static class BarItemVisibilityExtensions {
        /// <summary>Never gives False; Always and OnlyInCustomizing give True.</summary>
        public static DefaultBoolean ToDefaultBoolean(this BarItemVisibility value) {
            return value == BarItemVisibility.Never ? DefaultBoolean.False : DefaultBoolean.True;
        }
    }
}
