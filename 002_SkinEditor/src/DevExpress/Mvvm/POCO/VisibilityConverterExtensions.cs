/*
 * Maps booleans and DefaultBoolean values to XtraBars and XtraLayout visibility. For booleans,
 * true gives Always and false gives Never, and the invert flags swap these. For DefaultBoolean,
 * only False hides the item.
 */
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.Mvvm.POCO {
    public static class VisibilityConverterExtensions {
        public static BarItemVisibility ToBarItemVisibility(this bool value, bool invert = false) {
            if(invert)
                return value ? BarItemVisibility.Never : BarItemVisibility.Always;
            return value ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// DefaultBoolean.Default and True both map to Always, so an unset value shows the bar
        /// item.
        /// </summary>
        public static BarItemVisibility ToBarItemVisibility(this Utils.DefaultBoolean value) {
            return (value == Utils.DefaultBoolean.False) ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        /// <summary>
        /// For example, ToLayoutVisibility(true, true) returns Never.
        /// </summary>
        public static LayoutVisibility ToLayoutVisibility(this bool value, bool invertArgument = false) {
            if(invertArgument)
                return  value ? LayoutVisibility.Never : LayoutVisibility.Always;
            return value ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }
}
