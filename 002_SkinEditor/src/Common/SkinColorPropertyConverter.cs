/*
 * Turns text typed into the grid into a value that ColorPropertyDescriptor.SetValue understands.
 * It tries each reading in a fixed order and returns the first that works: hex color, default
 * palette entry name, system color name, then any form the standard ColorConverter accepts. Each
 * attempt swallows its own exceptions. If all of them fail, ArgumentException is thrown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.Skins;
using DevExpress.Utils.Svg;

namespace SkinEditor.Common
{
    public class SkinColorPropertyConverter : ExpandableObjectConverter {
        public ColorConverter converter = new ColorConverter();
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if(sourceType == typeof(string)) {
                return true;
            }
            if(sourceType == typeof(Color)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if(destinationType == typeof(InstanceDescriptor)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if(value is Color)
                return value;
            var colorCode = value as string;
            // Empty text yields the NoneColor string rather than a color.
            if(string.Empty == colorCode) {
                return ColorProperty.NoneColor;
            }
            try {
                // Hex is tried first, so text such as "123456" becomes a color even if a palette
                // entry has that name.
                return colorCode.HexToColor();
            } catch { }
            try {
                var colorProperty = context.PropertyDescriptor.GetValue(context.Instance) as ColorProperty;
                if (colorProperty != null) {
                    // Palette names match exactly and case-sensitively, without the "@" prefix
                    // used on stored colors.
                    var svgColor = colorProperty.defaultPalette.Colors.FirstOrDefault(e => e.Name == colorCode);
                    if (svgColor != null)
                        return new SVGPaletteColorForSet(svgColor.Name);
                }
            } catch { }
            try {
                if(CommonColors.GetSystemColorNames().Contains(colorCode))
                    return new SystemColorForSet(colorCode);
            } catch { }
            try {
                // The last try covers forms the standard ColorConverter parses, such as "Red" or
                // "255, 0, 0".
                return converter.ConvertFrom(context, culture, colorCode);
            } catch { }
            throw new ArgumentException("format error");
        }
    }
}
