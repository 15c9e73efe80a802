/*
 * Builds, once per application domain, a lookup from built-in element property names to their grid
 * category, caption and optional reset value, plus the list of editor-owned category captions. The
 * static initializer calls CreateDictionary, which adds the colour, border and size entries
 * directly and then calls AddImageProperties twice, once per suffix, so image and glyph rows get
 * the same ten captions under different categories. Both collections are handed out as the same
 * shared instances on every access.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using DevExpress.Skins;

namespace SkinEditor.Common {
    /// <summary>
    /// Category, caption and reset value of a built-in element property in the property grid.
    /// </summary>
    public class PropertyGridDisplayInfoItem {
        /// <summary>
        /// defaultValue stays null for properties with no reset value; a non-null value object is
        /// stored as given, so one instance serves every lookup of that key.
        /// </summary>
        public PropertyGridDisplayInfoItem(string defaultCategory, string defaultDisplayName, object defaultValue = null) {
            DefaultCategory = defaultCategory;
            DefaultDisplayName = defaultDisplayName;
            DefaultValue = defaultValue;
        }
        public string DefaultCategory { get; private set; }
        public string DefaultDisplayName { get; private set; }
        public object DefaultValue { get; private set; }
    }
    /// <summary>
    /// The built-in element properties the grid lists, keyed by property name; image and glyph
    /// properties carry the suffix "Image" or "Glyph". A property not listed here is not shown.
    /// A category path uses '→' between levels. StandardCategory holds every category caption the
    /// editor creates itself, which the user cannot rename or ungroup.
    /// </summary>
    public static class PropertyGridDisplayInfo {
        const string ColorsCategory = "Colors";
        const string BorderCategory = "Border";
        const string SizesCategory = "Sizes";
        const string TouchCategory = "Touch";
        const string CompactCategory = "Compact";
        const string ImageCategory = "Image";
        const string GlyphCategory = "Glyph";
        /// <summary>
        /// Static fields initialize in textual order, so this runs before standardCategory is set;
        /// CreateDictionary therefore relies only on the constants. Adding any key twice makes
        /// Dictionary.Add throw, which fails the initialization of the whole type.
        /// </summary>
        static readonly Dictionary<string, PropertyGridDisplayInfoItem> dictionary = CreateDictionary();
        /// <summary>
        /// The last three captions are not used by any entry in the dictionary; they are categories
        /// the editor creates outside this table.
        /// </summary>
        static readonly List<string> standardCategory = new List<string> {
            ColorsCategory, BorderCategory, SizesCategory, TouchCategory, CompactCategory, ImageCategory, GlyphCategory,
            "Unlisted", "Inactive Properties", "Inactive Colors"
        };

        /// <summary>
        /// Callers get the shared instance, not a copy, so a change made through either property is
        /// seen by every later reader.
        /// </summary>
        public static Dictionary<string, PropertyGridDisplayInfoItem> PropertyGridDisplayInfoDictionary { get { return dictionary; } }
        public static List<string> StandardCategory { get { return standardCategory; } }

        /// <summary>
        /// Yields 41 entries: 7 colours, 5 borders, 9 sizes and 10 for each of the two image
        /// suffixes.
        /// </summary>
        static Dictionary<string, PropertyGridDisplayInfoItem> CreateDictionary() {
            var result = new Dictionary<string, PropertyGridDisplayInfoItem>();
            result.Add("ForeColor", new PropertyGridDisplayInfoItem(ColorsCategory, "Fore Color"));
            result.Add("BackColor", new PropertyGridDisplayInfoItem(ColorsCategory, "Back Color"));
            result.Add("BackColor2", new PropertyGridDisplayInfoItem(ColorsCategory, "Back Color 2"));
            // GradientMode is the only colour entry with a reset value,
            // LinearGradientMode.Horizontal; the other colour entries reset to null.
            result.Add("GradientMode", new PropertyGridDisplayInfoItem(ColorsCategory, "Gradient Mode", LinearGradientMode.Horizontal));
            result.Add("EmptySpaceColor", new PropertyGridDisplayInfoItem(ColorsCategory, "Empty Space Color"));
            result.Add("SolidImageCenterColor", new PropertyGridDisplayInfoItem(ColorsCategory, "Solid Image Center Color"));
            result.Add("SolidImageCenterColor2", new PropertyGridDisplayInfoItem(ColorsCategory, "Solid Image Center Color 2"));

            result.Add("All", new PropertyGridDisplayInfoItem(BorderCategory, "All"));
            result.Add("Left", new PropertyGridDisplayInfoItem(BorderCategory, "Left"));
            result.Add("Top", new PropertyGridDisplayInfoItem(BorderCategory, "Top"));
            result.Add("Right", new PropertyGridDisplayInfoItem(BorderCategory, "Right"));
            result.Add("Bottom", new PropertyGridDisplayInfoItem(BorderCategory, "Bottom"));

            result.Add("ContentMargins", new PropertyGridDisplayInfoItem(SizesCategory, "Content Margins", new SkinPaddingEdges()));
            result.Add("Offset", new PropertyGridDisplayInfoItem(SizesCategory, "Offset", new SkinOffset()));
            result.Add("Size", new PropertyGridDisplayInfoItem(SizesCategory, "Size", new SkinSize()));
            // Touch and compact variants reuse the base caption plus a qualifier; the category
            // "Sizes→Touch" nests a Touch group under Sizes.
            result.Add("ContentMarginsTouch", new PropertyGridDisplayInfoItem(SizesCategory + "→" + TouchCategory, "Content Margins (Touch)", new SkinPaddingEdges()));
            result.Add("OffsetTouch", new PropertyGridDisplayInfoItem(SizesCategory + "→" + TouchCategory, "Offset (Touch)", new SkinOffset()));
            // Size and compact margins get a dedicated type per mode as reset value, while offsets
            // and touch margins reuse the base types.
            result.Add("SizeTouch", new PropertyGridDisplayInfoItem(SizesCategory + "→" + TouchCategory, "Size (Touch)", new SkinSizeTouch()));
            result.Add("ContentMarginsCompact", new PropertyGridDisplayInfoItem(SizesCategory + "→" + CompactCategory, "Content Margins (Compact)", new SkinCompactPaddingEdges()));
            result.Add("OffsetCompact", new PropertyGridDisplayInfoItem(SizesCategory + "→" + CompactCategory, "Offset (Compact)", new SkinOffset()));
            result.Add("SizeCompact", new PropertyGridDisplayInfoItem(SizesCategory + "→" + CompactCategory, "Size (Compact)", new SkinSizeCompact()));

            AddImageProperties(result, ImageCategory);
            AddImageProperties(result, GlyphCategory);
            return result;
        }
        /// <summary>
        /// The suffix is both key ending and category: with "Glyph", the "ImageName" entry becomes
        /// key "ImageNameGlyph" in category "Glyph" with caption "Image Name", so the two image
        /// blocks differ only by key and category.
        /// </summary>
        static void AddImageProperties(Dictionary<string, PropertyGridDisplayInfoItem> result, string suffix) {
            result.Add("ImageName" + suffix, new PropertyGridDisplayInfoItem(suffix, "Image Name"));
            result.Add("ImageCount" + suffix, new PropertyGridDisplayInfoItem(suffix, "Image Count"));
            result.Add("Layout" + suffix, new PropertyGridDisplayInfoItem(suffix, "Layout"));
            result.Add("Stretch" + suffix, new PropertyGridDisplayInfoItem(suffix, "Stretch"));
            result.Add("SizingMargins" + suffix, new PropertyGridDisplayInfoItem(suffix, "Sizing Margins"));
            result.Add("TransparentColor" + suffix, new PropertyGridDisplayInfoItem(suffix, "Transparent Color"));
            result.Add("UseSmartColorization" + suffix, new PropertyGridDisplayInfoItem(suffix, "Use Smart Colorization"));
            result.Add("SvgImageSize" + suffix, new PropertyGridDisplayInfoItem(suffix, "SVG Image Size"));
            result.Add("SvgStateLayout" + suffix, new PropertyGridDisplayInfoItem(suffix, "SVG State Layout"));
            result.Add("SvgPalettes" + suffix, new PropertyGridDisplayInfoItem(suffix, "SVG Palettes"));
        }
    }
}
