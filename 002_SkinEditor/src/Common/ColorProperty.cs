/*
 * Wraps a Color property of another object, reached through a PropertyDescriptor, so the property
 * grid can set it in one of three exclusive modes: an SVG palette color name, a system color name
 * or a custom color. The two name fields decide the mode. Each setter clears the other name and
 * writes a matching Color back through the descriptor. Palette colors are stored under the name
 * "@" plus the palette entry name. The constructor rebuilds the mode from the stored color, so the
 * wrapper can be created at any time over an existing value.
 */
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using SkinEditor.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;

namespace SkinEditor.Common {
    /// <summary>
    /// The converter returns this holder, or the palette holder below, so the descriptor knows
    /// which name setter a parsed string belongs to.
    /// </summary>
    public class SystemColorForSet {
        public SystemColorForSet(string value) {
            Value = value;
        }
        public string Value { get; set; }
    }
    public class SVGPaletteColorForSet {
        public SVGPaletteColorForSet(string value) {
            Value = value;
        }
        public string Value { get; set; }
    }

    [TypeConverter(typeof(SkinColorPropertyConverter))]
    public class ColorProperty {
        /// <summary>
        /// Both name setters treat this text like null and clear their mode.
        /// </summary>
        internal const string NoneColor = "(None)";

        object component;
        PropertyDescriptor sourceColorProperty;

        internal Skin commonSkin;
        internal SvgPalette defaultPalette;

        /// <summary>
        /// After any setter, at most one of these is non-empty. When both are empty, the property
        /// is in custom-color mode.
        /// </summary>
        string svgPaletteColor = string.Empty, systemColor = string.Empty;

        public ColorProperty(object component, Skin commonSkin, PropertyDescriptor sourceColorProperty) {
            this.sourceColorProperty = sourceColorProperty;
            this.commonSkin = commonSkin;
            defaultPalette = commonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
            this.component = component;
            if(defaultPalette != null) {
                // A color built from a palette entry carries the name "@" plus the entry name, so
                // a source color named "@Accent" restores palette entry "Accent".
                var colorValue = defaultPalette.Colors.FirstOrDefault(e => string.Format("@{0}", e.Name) == SourceColor.Name);
                if(colorValue != null) {
                    svgPaletteColor = colorValue.Name;
                }
            }
            // This check runs independently of the palette check. If both matched, ColorType still
            // reports palette mode because it tests that first.
            if(CommonColors.IsSystemColor(SourceColor)) {
                systemColor = CommonColors.GetSystemColorName(SourceColor.ToKnownColor());
            }
        }

        /// <summary>
        /// The mode is derived, not stored: a palette name wins over a system name, and two empty
        /// names mean custom.
        /// </summary>
        protected ColorType ColorType {
            get {
                if(!string.IsNullOrEmpty(SVGPaletteColor))
                    return ColorType.SVGPaletteColor;

                if(!string.IsNullOrEmpty(SystemColor))
                    return ColorType.SystemColor;
                return ColorType.CustomColor;
            }
        }
        protected PropertyDescriptor SourceColorProperty {
            get { return sourceColorProperty; }
        }

        /// <summary>
        /// Reads and writes the wrapped object's color directly through the descriptor. Every
        /// setter below ends here.
        /// </summary>
        protected internal virtual Color SourceColor {
            get { return (Color)SourceColorProperty.GetValue(component); }
            set { SourceColorProperty.SetValue(component, value); }
        }
        public override string ToString() {
            switch(ColorType) {
                case ColorType.SVGPaletteColor:
                    return SVGPaletteColor;
                case ColorType.SystemColor:
                    return SystemColor;
                case ColorType.CustomColor:
                    // Custom colors named "@alt…" are shown without the '@' and in parentheses, so
                    // "@alt1" shows as "(alt1)". Other custom colors show as #rrggbb.
                    if(SourceColor.Name.StartsWith("@alt")) {
                        return $"({SourceColor.Name.Remove(0, 1)})";
                    }
                    return SourceColor.ColorToHex();
                default:
                    return SourceColor.ColorToHex();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public virtual Color Color {
            get {
                // Only custom mode exposes a color here. Palette and system modes show Color.Empty
                // in this editor.
                return ColorType == ColorType.CustomColor ? SourceColor : Color.Empty;
            }
            set {
                // Assigning Empty while a named mode is active is ignored, so the palette or
                // system choice stays. Any other value switches to custom mode.
                if(ColorType != ColorType.CustomColor && value == Color.Empty)
                    return;
                systemColor = string.Empty;
                svgPaletteColor = string.Empty;
                SourceColor = value;
            }
        }

        [Editor(typeof(SVGPaletteUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), DisplayName("SVG Palette Color")]
        public virtual string SVGPaletteColor {
            get {
                return svgPaletteColor;
            }
            set {
                if(SVGPaletteColor == value)
                    return;
                if(value == null || value == NoneColor) {
                    value = string.Empty;
                }
                svgPaletteColor = value;
                systemColor = string.Empty;
                // Palette mode holds only when the new name is non-empty. First throws if the name
                // is not in the default palette. The stored color gets the "@" name that the
                // constructor and ToString recognize.
                if(ColorType == ColorType.SVGPaletteColor && defaultPalette != null) {
                    SourceColor = ColorCreator.Create($"@{svgPaletteColor}", defaultPalette.Colors.First(e => e.Name == svgPaletteColor).Value);
                }
                else {
                    // A cleared name, or a missing default palette, leaves the wrapped color Empty
                    // with no name set.
                    SourceColor = Color.Empty;
                }
            }
        }
        [Editor(typeof(SystemColorUITypeEditor), typeof(System.Drawing.Design.UITypeEditor)), DisplayName("System Color")]
        public virtual string SystemColor {
            get {
                return systemColor;
            }
            set {
                if(SystemColor == value)
                    return;
                if(value == null || value == NoneColor) {
                    value = string.Empty;
                }
                systemColor = value;
                svgPaletteColor = string.Empty;
                // The system color is looked up by the name just stored. An empty name falls to
                // the else branch and leaves the color Empty.
                if(ColorType == ColorType.SystemColor) {
                    SourceColor = CommonColors.GetSystemColor(SystemColor);
                }
                else {
                    SourceColor = Color.Empty;
                }
            }
        }
    }
}
