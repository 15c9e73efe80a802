/*
 * Converts between Color and hex text. ColorToHex writes lowercase #rrggbb with no alpha, and
 * gives an empty string for Color.Empty. HexToColor strips '#', adds an opaque FF alpha to
 * six-digit codes and parses the rest as hex ARGB.
 */
using System.Drawing;
using System.Globalization;

namespace SkinEditor.Common
{
    public static class ColorDecoder {
        private static string ToHex(string value) {
            var colorCode = value;
            if(colorCode.Length == 6)
                colorCode = $"FF{colorCode}";
            return colorCode;
        }
        public static string ColorToHex(this Color color) {
            if(color.IsEmpty)
                return string.Empty;
            return $"#{color.R.ToString("x2")}{color.G.ToString("x2")}{color.B.ToString("x2")}";
        }
        /// <summary>
        /// For example, "#336699" becomes "FF336699", giving A=255 and R=0x33. Eight-digit codes
        /// keep their own alpha. Text that is not hex throws, and the converter relies on that.
        /// </summary>
        public static Color HexToColor(this string input) {
            var colorCode = input.Replace("#", string.Empty);
            colorCode = ToHex(colorCode);
            return Color.FromArgb(int.Parse(colorCode, NumberStyles.AllowHexSpecifier));
        }
    }
}
