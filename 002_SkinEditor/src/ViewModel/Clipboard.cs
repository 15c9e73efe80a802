/*
 * Holds serializable snapshots of a skin, a skin element and an SVG palette dictionary, storing
 * plain values instead of live objects. ClipboardSkin records the project file name, skin name and
 * product id, and ClipboardSkinElement extends it with element name, scale factor and image index.
 * The format name constants are the keys these snapshots are stored under. A palette dictionary is
 * flattened into an array of ClipboardSvgPalette entries, each holding key index and name, opacity
 * and wrapped colours, and ToSvgPaletteDictionary rebuilds new palette objects from them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Svg;

namespace SkinEditor.ViewModel {
    /// <summary>
    /// Serializable wrapper for Skin
    /// </summary>
    [Serializable]
    class ClipboardSkin
    {
        /// <summary>
        /// Format name for a skin-level record; the element, image, glyph, style and palette format
        /// names are declared on ClipboardSkinElement.
        /// </summary>
        public const string Format = "CF_Skin";

        /// <summary>
        /// Keeps only identifying values, not the Skin or project objects, and turns the product id
        /// into text.
        /// </summary>
        public ClipboardSkin(Skin skin, SkinProject project)
        {
            FileName = project.FileName;
            SkinName = skin.Name;
            ProductId = skin.ProductId.ToString();
        }

        #region Properties
        public string FileName { get; protected set; }
        public string ProductId { get; private set; }
        public string SkinName { get; protected set; }
        #endregion Properties
    }

    /// <summary>
    /// Serializable wrapper for SkinElement
    /// </summary>
    [Serializable]
    class ClipboardSkinElement : ClipboardSkin
    {
        public const string ElementGraphicsFormat = "CF_GraphicsFormat";
        public const string ElementImageFormat = "CF_ElementImageFormat";
        public const string ElementGlyphFormat = "CF_ElementGlyphFormat";
        public const string ImageFormat = "CF_ImageFormat";
        public const string GlyphFormat = "CF_GlyphFormat";
        public const string SkinElementDataFormat = "CF_SkinElementData";
        public const string SkinElementFormat = "CF_SkinElement";
        public const string SkinElementStyleFormat = "CF_SkinElementStyle";
        public const string SvgPaletteDictionaryFormat = "CF_SvgPaletteDictionary";
        
        /// <summary>
        /// The skin-level fields are taken from the element's owning skin, and ImageIndex starts at
        /// -1, which marks that no image index was given.
        /// </summary>
        public ClipboardSkinElement(SkinElement skinElement, SkinProject project)
            : base(skinElement.Owner, project)
        {
            ElementName = skinElement.ElementName;
            ScaleFactor = skinElement.ActualInfo.ScaleFactor;
            this.ImageIndex = -1;
        }
        /// <summary>
        /// Runs the two-argument constructor first, so the -1 it sets is then replaced by
        /// imageIndex.
        /// </summary>
        public ClipboardSkinElement(SkinElement skinElement, SkinProject project, int imageIndex) : this(skinElement, project) {
            this.ImageIndex = imageIndex;
        }

        #region Properties
        public string ElementName { get; private set; }
        public float ScaleFactor { get; private set; }
        public int ImageIndex { get; private set; }
        #endregion Properties
    }
    [Serializable]
    class ClipboardSvgPaletteDictionary {
        /// <summary>
        /// The array is sized from dictionary.Count and filled in enumeration order, with n
        /// advancing once per entry.
        /// </summary>
        public ClipboardSvgPaletteDictionary(SvgPaletteDictionary dictionary) {
            SvgPalette = new ClipboardSvgPalette[dictionary.Count];
            int n = 0;
            foreach(KeyValuePair<SvgPaletteKey, SvgPalette> item in dictionary) {
                SvgPalette[n++] = new ClipboardSvgPalette(item.Key, item.Value);
            }
        }
        /// <summary>
        /// Builds a fresh dictionary, adding each stored palette under a key rebuilt from its
        /// stored index and name.
        /// </summary>
        public SvgPaletteDictionary ToSvgPaletteDictionary() {
            SvgPaletteDictionary result = new SvgPaletteDictionary();
            foreach(ClipboardSvgPalette palette in SvgPalette) {
                result.Add(palette.GetKey(), palette.GetPalette());
            }
            return result;
        }
        public ClipboardSvgPalette[] SvgPalette { get; protected set; }
    }
    [Serializable]
    class ClipboardSvgPalette {
        /// <summary>
        /// Copies the key's index and name, the opacity and every colour, in the same order as
        /// palette.Colors.
        /// </summary>
        public ClipboardSvgPalette(SvgPaletteKey key, SvgPalette palette) {
            KeyIndex = key.Index;
            KeyName = key.Name;
            PaletteOpacity = palette.Opacity;
            PaletteColors = new ClipboardSvgColor[palette.Colors.Count];
            for(int i = 0; i < PaletteColors.Length; i++) {
                PaletteColors[i] = new ClipboardSvgColor(palette.Colors[i]);
            }
        }
        public SvgPaletteKey GetKey() {
            return new SvgPaletteKey(KeyIndex, KeyName);
        }
        /// <summary>
        /// Creates a new palette with the stored opacity and converts each stored colour back in
        /// array order.
        /// </summary>
        public SvgPalette GetPalette() {
            SvgPalette result = new SvgPalette() { Opacity = PaletteOpacity };
            foreach(ClipboardSvgColor color in PaletteColors) {
                result.Colors.Add(color.ToSvgColor());
            }
            return result;
        }
        public int KeyIndex { get; protected set; }
        public string KeyName { get; protected set; }
        public double PaletteOpacity { get; protected set; }
        public ClipboardSvgColor[] PaletteColors { get; protected set; }
    }
}
