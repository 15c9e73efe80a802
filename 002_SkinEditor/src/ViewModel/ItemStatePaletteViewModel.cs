/*
 * View model for one item state's SVG palette in a palette editor, pairing the coloured elements
 * of an image and a glyph bitmap with SkinSvgColor objects. Setting ParentViewModel copies the
 * parent's Editable flag and runs UpdateElementsColor, which collects the elements and fills
 * ElementsColor. Toggling SelectionUpdate turns the Selection hashtable into Colors, the shared
 * colours of the selected elements, and derives SelectedSvgColor from them. Later edits to
 * Opacity, GradientAngle, SelectedSkinPaletteSvgColor and CustomColor are written straight into
 * those shared colours. The On…Changed methods follow the DevExpress.Mvvm POCO naming for change
 * callbacks of the virtual properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Mvvm;
using System.ComponentModel.DataAnnotations;
using DevExpress.Utils.Svg;
using DevExpress.Skins;
using System.Drawing;
using System.Globalization;

namespace SkinEditor.ViewModel {
    public class ItemStatePaletteViewModel : IDocumentContent, ISupportParentViewModel {
        /// <summary>
        /// Used by GetColor to parse hex and named colour text.
        /// </summary>
        ColorConverter converter = new ColorConverter();
        /// <summary>
        /// Starts with an empty selection, no custom colour, opacity 1 and empty state palette and
        /// element map; SkinPalette, ImagePalette and GlyphPalette stay null until assigned.
        /// </summary>
        public ItemStatePaletteViewModel(string stateName) {
            this.Selection = new Hashtable();
            StateName = stateName;
            CustomColor = Color.Empty;
            Opacity = 1;
            StatePalette = new SvgPalette();
            ElementsColor = new Dictionary<SvgElement, SkinSvgColor>();
        }

        public virtual bool SelectionUpdate { get; set; } //It is necessary to update the grid and re-bind data
        /// <summary>
        /// An empty selection clears every selection-derived value; one selected wrapper also
        /// becomes SelectedElement, while several clear it.
        /// </summary>
        protected void OnSelectionUpdateChanged() {
            if(Selection.Count == 0) {
                SelectedSvgColor = null;
                SelectedSkinPaletteSvgColor = null;
                CustomColor = Color.Empty;
                SelectedElement = null;
                return;
            }
            if(Selection.Count == 1)
                SelectedElement = Selection.Keys.OfType<SvgElementWrapper>().First().Element;
            else
                SelectedElement = null;
            // Colors is a query over ElementsColor, so it yields the live colour objects paired
            // with the selected elements and is re-evaluated on each enumeration.
            var elementSelection = Selection.Keys.OfType<SvgElementWrapper>().Select(x => x.Element).ToList();
            Colors = ElementsColor.Where(x => elementSelection.Contains(x.Key)).Select(x => x.Value);
            // A single colour is shown as a clone, so the shared colour is changed only through
            // the edit handlers.
            if(Colors.Count() == 1) {
                SelectedSvgColor = Colors.FirstOrDefault().Clone();
                return;
            }
            // With several colours a combined colour is shown only if all share one skin colour id
            // and one opacity; its value is the common value or Color.Empty. Example: ids "Red"
            // and "Red", opacity 1 and 1, values differing gives a "Red" colour with an empty
            // value.
            var names = Colors.GroupBy(x => x.SkinColorId);
            var values = Colors.GroupBy(x => x.Value);
            var opacities = Colors.GroupBy(x => x.Opacity);
            if(names.Count() == 1 && opacities.Count() == 1)
                SelectedSvgColor = new SvgColor("test", values.Count() == 1 ? values.First().Key : Color.Empty, names.First().Key, opacities.First().Key);
            else {
                SelectedSvgColor = null;
                SelectedSkinPaletteSvgColor = null;
                CustomColor = Color.Empty;
            }
        }

        public virtual int Index { get; set; }
        public virtual SvgPalette SkinPalette { get; set; }
        public virtual SvgPalette StatePalette { get; set; }
        public virtual SvgPalette ImagePalette { get; set; }
        public virtual SvgPalette GlyphPalette { get; set; }
        public virtual SvgElement SelectedElement { get; set; }

        public virtual SvgColor SelectedSvgColor { get; set; }
        public virtual double Opacity { get; set; }
        public virtual int GradientAngle { get; set; }

        public virtual double ImageOpacity { get; set; }
        public virtual double GlyphOpacity { get; set; }
        protected virtual void OnGlyphOpacityChanged() {
            GlyphPalette.Do(x => x.Opacity = GlyphOpacity);
        }
        protected virtual void OnImageOpacityChanged() {
            ImagePalette.Do(x => x.Opacity = ImageOpacity);
        }
        
        /// <summary>
        /// Replaces every ImagePalette colour with a SkinSvgColor flagged as an image colour and
        /// adds the same objects to StatePalette, so both palettes share instances; the new list is
        /// filled first because the collection is cleared afterwards.
        /// </summary>
        protected internal virtual void OnImagePaletteChanged() {
            ImageOpacity = ImagePalette.Get(x => x.Opacity, 1);
            var newColors = new List<SkinSvgColor>();
            foreach(SvgColor color in ImagePalette.Colors) {
                SkinSvgColor skinColor = new SkinSvgColor(color, true);
                newColors.Add(skinColor);
                StatePalette.Colors.Add(skinColor);
            }
            ImagePalette.Colors.Clear();
            foreach(SkinSvgColor color in newColors)
                ImagePalette.Colors.Add(color);
        }
        /// <summary>
        /// Same as the image case, with the colours flagged as glyph colours.
        /// </summary>
        protected internal virtual void OnGlyphPaletteChanged() {
            GlyphOpacity = GlyphPalette.Get(x => x.Opacity, 1);
            var newColors = new List<SkinSvgColor>();
            foreach(SvgColor color in GlyphPalette.Colors) {
                SkinSvgColor skinColor = new SkinSvgColor(color, false);
                newColors.Add(skinColor);
                StatePalette.Colors.Add(skinColor);
            }
            GlyphPalette.Colors.Clear();
            foreach(SkinSvgColor color in newColors)
                GlyphPalette.Colors.Add(color);
        }
        /// <summary>
        /// Exposes the skin palette's colours as the list to pick a palette colour from.
        /// </summary>
        protected virtual void OnSkinPaletteChanged() {
            SkinPaletteColors = SkinPalette.Colors;
        }

        public virtual IEnumerable<SkinSvgElementWrapper> Elements { get; set; }
        public IDictionary<SvgElement, SkinSvgColor> ElementsColor { get; set; }
        public IEnumerable<SvgColor> SkinPaletteColors { get; set; }

        public virtual Hashtable Selection { get; set; }
        protected void OnSelectionChanged() {
        }
        /// <summary>
        /// Finds the selected colour's id in SkinPalette; an id starting with "alt" (any case) not
        /// found there is still accepted when the rest is found, e.g. "AltRed" checks "Red", and
        /// the selected colour itself becomes the palette choice.
        /// </summary>
        protected virtual void OnSelectedSvgColorChanged() {
            if(SelectedSvgColor != null) {
                SvgColor color = SkinPalette.GetSvgColor(SelectedSvgColor.SkinColorId, string.Empty);
                if(color == null && SelectedSvgColor.SkinColorId.StartsWith("alt", StringComparison.InvariantCultureIgnoreCase) && SkinPalette.GetSvgColor(SelectedSvgColor.SkinColorId.Remove(0, 3), string.Empty) != null) {
                    color = SelectedSvgColor;
                }
                SelectedSkinPaletteSvgColor = color;
                // Set after SelectedSkinPaletteSvgColor, whose handler resets Opacity to 1, so the
                // selected colour's opacity is what remains; both values are then pushed to every
                // colour in Colors.
                Opacity = SelectedSvgColor.Opacity;
                GradientAngle = SelectedSvgColor.RotationAngle;
            }
            // Without a matching palette colour the raw value is shown as CustomColor, whose
            // handler writes it back and clears the ids.
            if(SelectedSkinPaletteSvgColor == null && SelectedSvgColor != null) {
                CustomColor = SelectedSvgColor.Value;
                return;
            }
            CustomColor = Color.Empty;
        }
        protected virtual void OnOpacityChanged() {
            // Colors is null until the first selection update, so nothing is changed before then.
            if(Colors == null) return;
            foreach(SvgColor color in Colors) {
                color.Opacity = Opacity;
            }
        }
        protected virtual void OnGradientAngleChanged() {
            if(Colors == null) return;
            foreach(SvgColor color in Colors) {
                color.RotationAngle = GradientAngle;
            }
        }

        public virtual SvgColor SelectedSkinPaletteSvgColor { get; set; }
        protected virtual void OnSelectedSkinPaletteSvgColorChanged() {
            // Links every selected colour to the palette colour by its SkinColorId, or by its Name
            // when that id is empty, clears any custom colour and resets opacity to 1.
            if(SelectedSkinPaletteSvgColor != null) {
                CustomColor = Color.Empty;
                // Colors is null until a prior selection update; no colour is changed then.
                if(Colors == null) return;
                foreach(SvgColor color in Colors) {
                    color.SkinColorId = string.IsNullOrEmpty(SelectedSkinPaletteSvgColor.SkinColorId) ? SelectedSkinPaletteSvgColor.Name : SelectedSkinPaletteSvgColor.SkinColorId;
                    Opacity = 1;
                }
            }
        }
        /// <summary>
        /// Set only by OnSelectionUpdateChanged; it holds the colours that all edits write to.
        /// </summary>
        IEnumerable<SvgColor> Colors { get; set; }

        protected virtual void OnSelectedElementChanged() {
            // Picking an element rebuilds Selection with just its wrapper, mapped to true for
            // image and false for glyph elements, then flips SelectionUpdate so the selection
            // handler runs.
            if(SelectedElement != null) {
                SkinSvgElementWrapper wrapper = Elements.FirstOrDefault(x => x.Element == SelectedElement);
                this.Selection.Clear();
                this.Selection.Add(wrapper.Wrapper, !wrapper.IsGlyph);
                this.SelectionUpdate = !this.SelectionUpdate;
            }
        }

        /// <summary>
        /// Tag text takes precedence over StyleName; this name is how elements are matched to state
        /// palette colours.
        /// </summary>
        string GetColorName(SvgElement elemment) {
            if(elemment.Tag != null)
                return elemment.Tag.ToString();
            return elemment.StyleName;
        }

        public virtual SvgBitmap ImageSvgBitmap { get; set; }
        public virtual SvgBitmap GlyphSvgBitmap { get; set; }

        public virtual Color CustomColor { get; set; }
        protected virtual void OnCustomColorChanged() {
            // Color.Empty does nothing, so clearing the custom colour leaves the colours as they
            // are; any other value unlinks each selected colour from the palette by emptying its
            // SkinColorId.
            if(CustomColor != Color.Empty) {
                SelectedSkinPaletteSvgColor = null;
                if(Colors == null) return;
                foreach(SvgColor color in Colors) {
                    color.Value = CustomColor;
                    color.SkinColorId = string.Empty;
                }
            }
        }
        public virtual string StateName { get; set; }

        #region IDocumentContent

        public IDocumentOwner DocumentOwner { get; set; }
        public void OnClose(CancelEventArgs e) {
        }

        public void OnDestroy() {
        }

        public object Title { get { return StateName.ToUpper(); } }
        #endregion

        #region ISupportParentViewModel
        public virtual object ParentViewModel { get; set; }
        /// <summary>
        /// A null parent does nothing; otherwise the parent is read as a PaletteEditorViewModel.
        /// </summary>
        protected virtual void OnParentViewModelChanged() {
            if(ParentViewModel == null) return;
            Editable = (ParentViewModel as PaletteEditorViewModel).Editable;
            UpdateElementsColor();
        }
        #endregion
        public virtual bool Editable { get; set; }
        /// <summary>
        /// Takes the bitmaps at Index, falling back to index 0 when Get yields null. Only elements
        /// with a StyleName or Tag that are not groups or the root are kept, image elements first,
        /// then glyph elements.
        /// </summary>
        public void UpdateElementsColor() {
            List<SkinSvgElementWrapper> elements = new List<SkinSvgElementWrapper>();
            ImageSvgBitmap = (ParentViewModel as PaletteEditorViewModel).ImageSvgBitmaps.Get(x => x[Index]) ?? (ParentViewModel as PaletteEditorViewModel).ImageSvgBitmaps.Get(x => x[0]);
            GlyphSvgBitmap = (ParentViewModel as PaletteEditorViewModel).GlyphSvgBitmaps.Get(x => x[Index]) ?? (ParentViewModel as PaletteEditorViewModel).GlyphSvgBitmaps.Get(x => x[0]);
            ImageSvgBitmap.Do(k => {
                elements.AddRange(ImageSvgBitmap.Elements.Where(x => (!string.IsNullOrEmpty(x.Element.StyleName) || x.Element.Tag != null) && (!(x.Element is SvgGroup) && !(x.Element is SvgRoot))).Select(x => new SkinSvgElementWrapper(x, false)).ToList());
            });
            GlyphSvgBitmap.Do(k => {
                elements.AddRange(GlyphSvgBitmap.Elements.Where(x => (!string.IsNullOrEmpty(x.Element.StyleName) || x.Element.Tag != null) && (!(x.Element is SvgGroup) && !(x.Element is SvgRoot))).Select(x => new SkinSvgElementWrapper(x, true)).ToList());
            });
            Elements = elements;
            foreach(var item in Elements) {
                string elementColorName = GetColorName(item.Element);
                // A state colour matches when its name equals the element's colour name and its
                // image flag is the opposite of IsGlyph, so image elements only match image
                // colours and glyph elements only match glyph colours.
                SkinSvgColor color = StatePalette.Colors.FirstOrDefault(x => x.Name == elementColorName && (x as SkinSvgColor).IsImageColor != item.IsGlyph) as SkinSvgColor;
                if(color == null || color.IsImageColor == item.IsGlyph) {
                    // Elements without a match get a fresh colour from their fill, added to the
                    // image or glyph palette and to the state palette; ElementsColor.Add throws if the same element is
                    // paired twice, so this runs once per instance.
                    color = new SkinSvgColor(GetColorName(item.Element), GetColor(item.Element.Fill), item.Element.StyleName, 1, 0, true, !item.IsGlyph);
                    if(!item.IsGlyph) ImagePalette.Colors.Add(color);
                    else
                        GlyphPalette.Colors.Add(color);
                    StatePalette.Colors.Add(color);
                }
                ElementsColor.Add(item.Element, color);
            }
        }
        /// <summary>
        /// Empty input means black. An "rgb" prefix is rewritten to hex with alpha kept apart. A
        /// short "#1af" becomes "#11aaff". "none" returns transparent and a "url" reference returns
        /// black. Example: "rgba(255,0,0,0.5)" gives "#FF0000" and opacity 0.5, so alpha becomes
        /// (int)(0.5 * 255) = 127.
        /// </summary>
        protected virtual Color GetColor(string colorValue) {
            double? opacity = null;
            Color result = System.Drawing.Color.Black;
            if(string.IsNullOrEmpty(colorValue))
                colorValue = "#000000";
            if(colorValue.StartsWith("rgb"))
                colorValue = GetStandartColorValue(colorValue, ref opacity);
            if(colorValue.Length == 4 && colorValue[0] == '#') {
                colorValue = string.Format("#{0}{0}{1}{1}{2}{2}", colorValue[1], colorValue[2], colorValue[3]);
            }
            if(colorValue == "none")
                return Color.Transparent;
            if(colorValue.StartsWith("url"))
                return Color.Black;
            result = (Color)converter.ConvertFrom(colorValue);
            if(opacity != null) {
                result = Color.FromArgb((int)(opacity.Value * result.A), result);
            }
            return result;
        }
        /// <summary>
        /// Splits the text between the first "(" and ")" on commas and spaces. A fourth number is
        /// alpha, where ".5" becomes "0.5", values up to 1 are fractions and larger ones are
        /// divided by 255 (128 gives about 0.502). Percent channels scale to 255, so "50%" gives
        /// (int)(255 * 50 / 100) = 127. The result is "#RRGGBB", and alpha is returned only through
        /// opacity.
        /// </summary>
        protected virtual string GetStandartColorValue(string colorValue, ref double? opacity) {
            int pos = colorValue.IndexOf("(") + 1;
            string[] numbers = colorValue.Substring(pos, colorValue.IndexOf(")") - pos).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Color color;
            if(numbers.Length > 3) {
                string opacityStr = numbers[3];
                if(opacityStr.StartsWith("."))
                    opacityStr = "0" + opacityStr;
                double alpha = double.Parse(opacityStr, CultureInfo.InvariantCulture);
                if(alpha <= 1)
                    opacity = alpha;
                else
                    opacity = alpha / 255;
            }
            if(numbers[0].Trim().EndsWith("%")) {
                color = Color.FromArgb((int)(255 * double.Parse(numbers[0].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100),
                    (int)(255 * double.Parse(numbers[1].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100),
                     (int)(255 * double.Parse(numbers[2].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100));
            }
            else {
                color = Color.FromArgb(int.Parse(numbers[0]), int.Parse(numbers[1]), int.Parse(numbers[2]));
            }
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }


    /// <summary>
    /// SvgColor with an IsImageColor flag that tells image colours from glyph colours sharing one
    /// state palette.
    /// </summary>
    public class SkinSvgColor : SvgColor {
        public SkinSvgColor(string name, Color value) : base(name, value) { }
        public SkinSvgColor(string name, Color value, string skinColorId) : base(name, value, skinColorId) { }
        public SkinSvgColor(string name, Color value, string skinColorId, double opacity, bool isImageColor) : base(name, value, skinColorId, opacity) {
            IsImageColor = isImageColor;
        }
        public SkinSvgColor(string name, Color value, string skinColorId, double opacity, double toneDelta, bool isImageColor)
            : base(name, value, skinColorId, opacity, toneDelta) {
            IsImageColor = isImageColor;
        }
        public SkinSvgColor(string name, Color value, string skinColorId, double opacity, double toneDelta, bool useToneDelta, bool isImageColor)
            : base(name, value, skinColorId, opacity, toneDelta, useToneDelta) {
            IsImageColor = isImageColor;
        }
        public SkinSvgColor(string name, Color value, string skinColorId, double opacity, double toneDelta, bool useToneDelta, int rotationAngle, SvgGradient gradient, bool isImageColor)
            : base(name, value, skinColorId, opacity, toneDelta, useToneDelta, rotationAngle, gradient) {
            IsImageColor = isImageColor;
        }
        /// <summary>
        /// Copies name, value, skin colour id, opacity, tone delta settings and rotation angle from
        /// the given colour.
        /// </summary>
        public SkinSvgColor(SvgColor baseColor, bool isImageColor) : base(baseColor.Name, baseColor.Value, baseColor.SkinColorId, baseColor.Opacity, baseColor.ToneDelta, baseColor.UseToneDelta, baseColor.RotationAngle) {
            IsImageColor = isImageColor;
        }

        public bool IsImageColor { get; set; }

        /// <summary>
        /// Returns a SkinSvgColor so the image or glyph flag survives cloning.
        /// </summary>
        public override SvgColor Clone() {
            return new SkinSvgColor(this, IsImageColor);
        }
    }
    public class SkinSvgElementWrapper {
        public SkinSvgElementWrapper(SvgElementWrapper wrapper, bool isGlyph) {
            Element = wrapper.Element;
            IsGlyph = isGlyph;
            Wrapper = wrapper;
        }
        public SvgElementWrapper Wrapper { get; set; }
        public SvgElement Element { get; set; }
        /// <summary>
        /// Display name is the Tag text, or StyleName when there is no Tag, followed by the source,
        /// e.g. "Red (Image)".
        /// </summary>
        public string Name { get { return (Element.Tag == null ? Element.StyleName : Element.Tag.ToString()) + (IsGlyph ? " (Glyph)" : " (Image)"); } }
        public bool IsGlyph { get; set; }
    }

    /// <summary>
    /// Process-wide folder paths as mutable static fields, empty strings until assigned.
    /// </summary>
    public class StaticFolders {
        public static string ImageFolder = string.Empty;
        public static string ProjectFolder = string.Empty;
    }
}
