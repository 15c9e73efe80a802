/*
 * Forms the base for SVG primitives read from embedded resources. It keeps the image, takes a name
 * from the resource path and renders a preview bitmap once, with no palette, at scale 1. Create
 * picks the subclass from that name, and each subclass parses the name's underscore-separated
 * parts into filter properties.
 */
namespace SkinEditor.Model
{
    using SkinEditor.Common;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.Utils.Design;
    using DevExpress.Utils.Svg;
    using System.Collections.Generic;

    public abstract class SvgPrimitive {
        public const string ResourceRootPathToPrimitive = "SkinEditor.Resources.SVGPrimitive";

        protected SvgPrimitive(SvgImage svgImage, string resourceFullName) {
            Content = svgImage;
            ResourceFullName = resourceFullName;
            // Takes the second-to-last dot segment, so "SkinEditor.Resources.SVGPrimitive.X_Y.svg"
            // gives "X_Y". A resource name with no dot indexes -1 and throws.
            var macrosList = ResourceFullName.Split('.');
            SvgName = macrosList[macrosList.Length - 2];
            CustomTags = new List<string>();
            SvgBitmap = new SvgBitmap(Content);
            Image = SvgBitmap.Render((ISvgPaletteProvider)null, 1d, DefaultBoolean.Default, DefaultBoolean.Default);
        }

        public static SvgPrimitive Create(SvgImage content, string resourceFullName)
        {

            var splittedNames = resourceFullName.Split('.');
            var svgName = splittedNames[splittedNames.Length - 2];
            // Names starting with "Glyph" build the glyph type and all others the image type. Each
            // subclass throws if its name also contains the other type's marker word.
            if (svgName.StartsWith("Glyph"))
                return new SvgPrimitiveGlyph(content, resourceFullName);
            return new SvgPrimitiveImage(content, resourceFullName);
        }

        [Display(AutoGenerateFilter = false)]
        public SvgImage Content { get; private set; }

        public List<string> CustomTags { get; set; }

        public string FileName
        {
            get { return SvgName + ".svg"; }
        }

        public virtual Image Image { get; private set; }

        public string ResourceFullName { get; private set; }

        [Display(AutoGenerateFilter = false)]
        public SvgBitmap SvgBitmap { get; private set; }

        public string SvgName { get; private set; }
    }
}
