/*
 * Parses a glyph's name into filterable traits. Underscores become spaces and each part is tried
 * in turn as a direction, size and style value. The first part that matches none of them becomes
 * the category, and later unmatched parts become custom tags. SvgSizeGlyph records the image size
 * as "WxH".
 */
namespace SkinEditor.Model
{
    using DevExpress.Utils.Filtering;
    using DevExpress.Utils.Svg;
    using System;
    using System.Drawing;
    using System.Linq;

    public class SvgPrimitiveGlyph : SvgPrimitive {
        public SvgPrimitiveGlyph(SvgImage svgImage, string resourceFullName) : base(svgImage, resourceFullName) {
            var splittedNames = SvgName.Replace('_', ' ').Split(' ');
            SvgSizeGlyph = String.Format("{0}x{1}", svgImage.Width, svgImage.Height);
            foreach (var macros in splittedNames)
            {
                // A part equal to "Image" aborts construction with InvalidOperationException.
                if (macros == "Image")
                    throw new InvalidOperationException();
                if (macros == "Glyph")
                    continue;

                DirectionGlyph directionGlyph;
                // Matching is case-sensitive, and Enum.TryParse also accepts any integer text, so
                // a part such as "2" is taken as a direction. Repeated direction or size parts
                // keep the last match.
                if (Enum.TryParse(macros, out directionGlyph))
                    this.DirectionGlyph = directionGlyph;
                else
                {
                    SizeGlyph sizeGlyph;
                    if (Enum.TryParse(macros, out sizeGlyph))
                        this.SizeGlyph = sizeGlyph;
                    else
                    {
                        StyleGlyph styleGlyph;
                        if (Enum.TryParse(macros, out styleGlyph))
                            this.StyleGlyph |= styleGlyph;
                        else
                        {
                            if (string.IsNullOrEmpty(Category))
                            {
                                // Splits on '-': "A-B" gives category A and subcategory B, a part
                                // with no '-' gets subcategory "Common", and segments after the
                                // second are dropped.
                                var categoryNames = macros.Split('-');
                                Category = categoryNames[0];
                                if (categoryNames.Count() > 1)
                                    SubCategory = categoryNames[1];
                                else
                                    SubCategory = "Common";
                            }
                            else
                                CustomTags.Add(macros);
                        }
                    }
                }
            }
            // A zero style, from no style part or from parts that parse to zero, becomes Normal.
            if (StyleGlyph == default(StyleGlyph))
                StyleGlyph = StyleGlyph.Normal;
        }

        public override Image Image { get { return base.Image; } }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public DirectionGlyph DirectionGlyph { get; set; }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public SizeGlyph SizeGlyph { get; set; }

        public StyleGlyph StyleGlyph { get; set; }

        [FilterLookup(UseBlanks = false)]
        public string SvgSizeGlyph { get; set; }

        public string SubCategory { get; set; }

        [FilterLookup(UseBlanks = false, SelectionMode = ValueSelectionMode.SingleSelection)]
        public string Category { get; set; }
    }
}
