/*
 * Parses an image primitive's name parts into filter traits. Underscores become spaces, and each
 * part is tried against six enums in a fixed order: fill, border, border weight, separator, corner
 * radius, then margin. The first enum that parses the part receives it. Border and border weight
 * add up as flags, while the others keep the last match. Parts no enum accepts become custom tags,
 * and unlike glyphs there is no category.
 */
namespace SkinEditor.Model
{
    using DevExpress.Utils.Filtering;
    using DevExpress.Utils.Svg;
    using System;
    using System.Drawing;

    public class SvgPrimitiveImage : SvgPrimitive
    {
        public SvgPrimitiveImage(SvgImage svgImage, string resourceFullName) : base(svgImage, resourceFullName)
        {
            var splittedNames = SvgName.Replace('_',' ').Split(' ');
            foreach (var macros in splittedNames)
            {
                // A part equal to "Glyph" aborts construction with InvalidOperationException.
                if (macros == "Glyph")
                    throw new InvalidOperationException();
                if (macros == "Image")
                    continue;

                // A word that belongs to more than one of these enums goes only to the earliest
                // one in the chain. Since TryParse accepts any integer text, numeric parts always
                // land in FillImage.
                FillImage fillImage;
                if (Enum.TryParse(macros, out fillImage))
                    this.FillImage = fillImage;
                else
                {
                    BorderImage borderImage;
                    if (Enum.TryParse(macros, out borderImage))
                        this.BorderImage |= borderImage;
                    else
                    {
                        BorderWeightImage borderWeightImage;
                        if (Enum.TryParse(macros, out borderWeightImage))
                            this.BorderWeightImage |= borderWeightImage;
                        else
                        {
                            SeparatorImage separatorImage;
                            if (Enum.TryParse(macros, out separatorImage))
                                this.SeparatorImage = separatorImage;
                            else
                            {
                                CornerRadiusImage cornerRadiusImage;
                                if (Enum.TryParse(macros, out cornerRadiusImage))
                                    this.CornerRadiusImage = cornerRadiusImage;
                                else
                                {
                                    MarginImage marginImage;
                                    if (Enum.TryParse(macros, out marginImage))
                                        this.MarginImage = marginImage;
                                    else
                                        CustomTags.Add(macros);
                                }
                            }
                        }
                    }
                }
            }
            // No border part, or only parts that parse to zero, leaves zero, which becomes
            // NoBorder.
            if (BorderImage == default(BorderImage))
                BorderImage = BorderImage.NoBorder;
        }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public FillImage FillImage { get; set; }

        /// <summary>
        /// Unlike the single-selection rules on the other traits, this uses a flag rule, because
        /// border values combine several flags.
        /// </summary>
        [FilterEnumChoice(FlagComparisonRule.AnyFlagIsSetInValue)]
        public BorderImage BorderImage { get; set; }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public BorderWeightImage BorderWeightImage { get; set; }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public SeparatorImage SeparatorImage { get; set; }

        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public CornerRadiusImage CornerRadiusImage { get; set; }


        [FilterEnumChoice(SelectionMode = ValueSelectionMode.SingleSelection)]
        public MarginImage MarginImage { get; set; }


    }
}
