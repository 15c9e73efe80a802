/*
 * Drives the lightness editor for one skin item state. It collects the colorable SVG elements of
 * the state's image and glyph bitmaps and ties each element to a shared SkinSvgColor. The user can
 * then recolor the selected elements with a skin palette color or a custom color, plus an optional
 * tone delta. Setting ParentViewModel starts setup: it copies Editable, builds Elements and
 * ElementsColor, and applies the item's custom color to both palettes, so Index, ImagePalette and
 * GlyphPalette must already be set. Flipping SelectionUpdate rereads Selection into the editor
 * fields, and the change handlers of the palette color, custom color and tone properties write
 * edits back onto every selected color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System.Globalization;
using DevExpress.Skins;
using DevExpress.Utils.Colors;
using DevExpress.Utils.Svg;
using System.Collections;

namespace SkinEditor.ViewModel {
    /// <summary>
    /// Implements IDocumentContent so it can be shown as a document titled with the upper-cased
    /// state name, and ISupportParentViewModel so that assigning the parent starts setup.
    /// </summary>
    public class ItemStateLightnessViewModel : IDocumentContent, ISupportParentViewModel {
        /// <summary>
        /// Written with its full name because DevExpress.Utils.Colors, also imported, has its own
        /// ColorConverter, used in OnParentViewModelChanged.
        /// </summary>
        System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
        /// <summary>
        /// Selection, StatePalette and ElementsColor are created here because UpdateElementsColor
        /// and the palette handlers add to them without null checks; CustomColor Empty and
        /// ToneDelta 0 start with no color chosen.
        /// </summary>
        public ItemStateLightnessViewModel(string stateName) {
            Selection = new Hashtable();
            StateName = stateName;
            CustomColor = Color.Empty;
            ToneDelta = 0;
            StatePalette = new SvgPalette();
            ElementsColor = new Dictionary<SvgElement, SkinSvgColor>();
        }
        /// <summary>
        /// Flipping this flag, as OnSelectedElementChanged does, announces a new Selection; the
        /// change handler then rebuilds the editor fields from it.
        /// </summary>
        public virtual bool SelectionUpdate { get; set; }
        /// <summary>
        /// Rebuilds the editor fields from Selection: one color yields a clone of it, and several
        /// are merged only when they agree on skin color id and tone delta.
        /// </summary>
        protected void OnSelectionUpdateChanged() {
            if(Selection.Count == 0) {
                SelectedSvgColor = null;
                SelectedSkinPaletteSvgColor = null;
                CustomColor = Color.Empty;
                SelectedElement = null;
                return;
            }
            // SelectedElement is kept only for a single selection; with several elements it is
            // null.
            if(Selection.Count == 1)
                SelectedElement = ((Selection.Keys.OfType<SvgElementWrapper>()).First() as SvgElementWrapper).Element;
            else
                SelectedElement = null;
            // elementSelection is materialized, but Colors stays a deferred query over
            // ElementsColor, so each Count() or foreach here and in the handlers reruns the filter
            // against the current dictionary.
            var elementSelection = Selection.Keys.OfType<SvgElementWrapper>().Select(x => { return x.Element; }).ToList();
            // Colors has one entry per selected element found in ElementsColor, not per distinct
            // color, so two selected elements sharing one SkinSvgColor count as 2 and take the
            // grouping path.
            Colors = ElementsColor.Where(x => elementSelection.Contains(x.Key)).Select(x => { return x.Value; });
            if(Colors.Count() == 1) {
                SelectedSvgColor = Colors.FirstOrDefault().Clone();
                return;
            }
            // Example: two elements with the same skin color id and tone delta 0 but values red
            // and blue form one id group and one tone group, so a merged color with Value
            // Color.Empty is shown. If the ids differ, the fields are cleared. If no selected
            // element is in ElementsColor, every group count is 0 and the fields are cleared too.
            var groupByColorName = Colors.GroupBy(x => x.SkinColorId);
            var groupByValues = Colors.GroupBy(x => x.Value);
            var groupByToneDelta = Colors.GroupBy(x => x.ToneDelta);
            if(groupByColorName.Count() == 1 && groupByToneDelta.Count() == 1) {
                SelectedSvgColor = new SvgColor("test", groupByValues.Count() == 1 ? groupByValues.First().Key : Color.Empty, groupByColorName.First().Key, groupByToneDelta.First().Key);
            } else {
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
        public virtual bool UseToneDelta { get; set; }
        /// <summary>
        /// Colors is null until a selection with at least one element has been processed, hence the
        /// guard; otherwise the flag is written to every selected color.
        /// </summary>
        protected virtual void OnUseToneDeltaChanged() {
            if(Colors == null) return;
            foreach(var color in Colors) {
                color.UseToneDelta = UseToneDelta;
            }
        }
        public virtual int MinToneDelta { get; set; }
        public virtual int MaxToneDelta { get; set; }
        public virtual double ToneDelta { get; set; }
        /// <summary>
        /// Like the UseToneDelta handler, writes the value to every color of the current selection.
        /// </summary>
        protected virtual void OnToneDeltaChanged() {
            if(Colors == null) return;
            foreach(var color in Colors) {
                color.ToneDelta = ToneDelta;
            }
        }
        protected virtual void OnGlyphOpacityChanged() {
        }
        protected virtual void OnImageOpacityChanged() {
        }
        /// <summary>
        /// Wraps each color of a newly assigned image palette in a SkinSvgColor built with flag
        /// true (the glyph handler passes false) and registers that same wrapper in StatePalette.
        /// UpdateElementsColor can match these colors only after this has run.
        /// </summary>
        protected internal virtual void OnImagePaletteChanged() {
            IList<SkinSvgColor> delColors = new List<SkinSvgColor>();
            foreach(var color in ImagePalette.Colors) {
                SkinSvgColor newColor = new SkinSvgColor(color, true);
                delColors.Add(newColor);
                StatePalette.Colors.Add(newColor);
            }
            // The contents are swapped after the loop because a collection cannot be modified
            // while it is being enumerated.
            ImagePalette.Colors.Clear();
            foreach(var color in delColors)
                ImagePalette.Colors.Add(color);
        }
        /// <summary>
        /// Same as OnImagePaletteChanged, but the wrappers are built with flag false.
        /// </summary>
        protected internal virtual void OnGlyphPaletteChanged() {
            IList<SkinSvgColor> delColors = new List<SkinSvgColor>();
            foreach(var color in GlyphPalette.Colors) {
                SkinSvgColor newColor = new SkinSvgColor(color, false);
                delColors.Add(newColor);
                StatePalette.Colors.Add(newColor);
            }
            GlyphPalette.Colors.Clear();
            foreach(var color in delColors)
                GlyphPalette.Colors.Add(color);
        }
        protected virtual void OnSkinPaletteChanged() {
            SkinPaletteColors = SkinPalette.Colors;
        }
        public virtual IEnumerable<SkinSvgElementWrapper> Elements { get; set; }
        public IDictionary<SvgElement, SkinSvgColor> ElementsColor { get; set; }
        public IEnumerable<SvgColor> SkinPaletteColors { get; set; }
        /// <summary>
        /// Keys are SvgElementWrapper objects, the only keys read back through OfType;
        /// OnSelectedElementChanged stores true for image elements and false for glyphs as values.
        /// </summary>
        public virtual Hashtable Selection { get; set; }
        protected void OnSelectionChanged() {
        }
        protected virtual void OnSelectedSvgColorChanged() {
            if(SelectedSvgColor != null) {
                // A non-null result means the selection follows a skin palette color; null means
                // it holds a custom value, handled below.
                SelectedSkinPaletteSvgColor = SkinPalette.GetSvgColor(SelectedSvgColor.SkinColorId, string.Empty);
                // These are set after the palette lookup because, when the lookup changes
                // SelectedSkinPaletteSvgColor, its handler resets the selected colors to tone 1
                // with tone delta off; assigning here restores the element's own values.
                ToneDelta = SelectedSvgColor.ToneDelta;
                UseToneDelta = SelectedSvgColor.UseToneDelta;
            }
            // A non-empty CustomColor runs OnCustomColorChanged, which writes the value into every
            // selected color and clears their skin color ids.
            if(SelectedSkinPaletteSvgColor == null && SelectedSvgColor != null) {
                CustomColor = SelectedSvgColor.Value;
            } else
                CustomColor = Color.Empty;
        }
        public virtual SvgColor SelectedSkinPaletteSvgColor { get; set; }
        /// <summary>
        /// Binds every selected color to the chosen palette color by name. ToneDelta and
        /// UseToneDelta are set inside the loop, and each assignment that changes them pushes the
        /// value to all selected colors through their handlers. A null palette color changes
        /// nothing.
        /// </summary>
        protected virtual void OnSelectedSkinPaletteSvgColorChanged() {
            if(SelectedSkinPaletteSvgColor != null) {
                CustomColor = Color.Empty;
                foreach(var color in Colors) {
                    color.SkinColorId = SelectedSkinPaletteSvgColor.Name;
                    ToneDelta = 1;
                    UseToneDelta = false;
                }
            }
        }
        /// <summary>
        /// Deferred query built by OnSelectionUpdateChanged; the handlers below write edits through
        /// it.
        /// </summary>
        IEnumerable<SvgColor> Colors { get; set; }
        /// <summary>
        /// Narrows Selection to the chosen element's wrapper and flips SelectionUpdate so the
        /// fields are recomputed. A null value leaves Selection alone, which keeps a multi-element
        /// selection intact when OnSelectionUpdateChanged sets SelectedElement to null.
        /// </summary>
        protected virtual void OnSelectedElementChanged() {
            if(SelectedElement != null) {
                var selectedElement = Elements.FirstOrDefault(x => x.Element == SelectedElement);
                Selection.Clear();
                Selection.Add(selectedElement.Wrapper, !selectedElement.IsGlyph);
                SelectionUpdate = !SelectionUpdate;
            }
        }
        /// <summary>
        /// A Tag, when present, overrides StyleName as the color name.
        /// </summary>
        string GetColorName(SvgElement elemment) {
            if(elemment.Tag != null)
                return elemment.Tag.ToString();
            return elemment.StyleName;
        }
        public virtual SvgBitmap ImageSvgBitmap { get; set; }
        public virtual SvgBitmap GlyphSvgBitmap { get; set; }
        public virtual Color CustomColor { get; set; }
        /// <summary>
        /// Empty means no custom color and changes nothing. Any other value detaches the selected
        /// colors from the skin palette, through an empty SkinColorId, and gives them this value.
        /// SelectedSkinPaletteSvgColor is nulled first, and its handler does nothing for null.
        /// </summary>
        protected virtual void OnCustomColorChanged() {
            if(CustomColor != Color.Empty) {
                SelectedSkinPaletteSvgColor = null;
                foreach(var color in Colors) {
                    color.Value = CustomColor;
                    color.SkinColorId = string.Empty;
                }
            }
        }
        public virtual string StateName { get; set; }
        #region IDocumentContent
        public IDocumentOwner DocumentOwner { get; set; }
        public void OnClose(CancelEventArgs e) { }
        public void OnDestroy() { }
        public object Title { get { return StateName.ToUpper(); } }
        #endregion
        #region ISupportParentViewModel
        public virtual object ParentViewModel { get; set; }
        public virtual bool Editable { get; set; }
        /// <summary>
        /// Expects a LightnessEditorViewModel parent. The color DXSkinColorHelper derives from the
        /// project's custom color and this item's skin name becomes CustomColor of both palettes,
        /// and Do skips a palette that is null.
        /// </summary>
        protected virtual void OnParentViewModelChanged() {
            if(ParentViewModel == null)
                return;
            Editable = (ParentViewModel as LightnessEditorViewModel).Editable;
            UpdateElementsColor();
            SkinProjectViewModel itemViewModel = this.GetParentViewModel<SkinProjectViewModel>(true);
            SkinItemViewModel item = this.GetParentViewModel<SkinItemViewModel>(true);
            Color customColor = DXSkinColorHelper.GetDXSkinColor(itemViewModel.CustomColor, item.Item.SkinItemName, "");
            (ImagePalette).Do(x => {
                x.CustomColor = customColor;
            });
            (GlyphPalette).Do(x => {
                x.CustomColor = customColor;
            });
            HueSatLight hues = DevExpress.Utils.Colors.ColorConverter.FromColor(customColor);
            // The tone delta range is fixed at -100 to 100 whatever the color.
            MinToneDelta = -100;
            MaxToneDelta = 100;
        }
        #endregion
        /// <summary>
        /// Fills Elements from both bitmaps and maps each element to its SkinSvgColor in
        /// ElementsColor.
        /// </summary>
        public void UpdateElementsColor() {
            List<SkinSvgElementWrapper> elements = new List<SkinSvgElementWrapper>();
            LightnessEditorViewModel lightnessEditorModel = this.ParentViewModel as LightnessEditorViewModel;
            // With yields null when the bitmap list is null; a null entry at Index falls back to
            // the first entry.
            ImageSvgBitmap = lightnessEditorModel.ImageSvgBitmaps.With(x => x[Index]) ?? lightnessEditorModel.ImageSvgBitmaps.With(x => x[0]);
            GlyphSvgBitmap = lightnessEditorModel.GlyphSvgBitmaps.With(x => x[Index]) ?? lightnessEditorModel.GlyphSvgBitmaps.With(x => x[0]);
            (ImageSvgBitmap).Do(k => {
                // Keeps elements that carry a color name (StyleName or Tag) and drops groups and
                // the root, which are SVG containers; image elements are wrapped with false and
                // glyph elements with true.
                elements.AddRange(ImageSvgBitmap.Elements.Where(x => (!String.IsNullOrEmpty(x.Element.StyleName) || x.Element.Tag != null) && (!(x.Element is SvgGroup || x.Element is SvgRoot))).Select(x => new SkinSvgElementWrapper(x, false)).ToList());
            });
            (GlyphSvgBitmap).Do(k => {
                elements.AddRange(GlyphSvgBitmap.Elements.Where(x => (!String.IsNullOrEmpty(x.Element.StyleName) || x.Element.Tag != null) && (!(x.Element is SvgGroup || x.Element is SvgRoot))).Select(x => new SkinSvgElementWrapper(x, true)).ToList());
            });
            Elements = elements;
            foreach(var item in Elements) {
                string elementColorName = GetColorName(item.Element);
                // Colours are matched by name and by image/glyph side, so a glyph and an image may
                // use the same name without sharing one colour. An element with no match gets a
                // new colour with tone delta 0, and it is added to its own side's palette and to
                // the state palette.
                SkinSvgColor color = StatePalette.Colors.FirstOrDefault(x => x.Name == elementColorName && (x as SkinSvgColor).IsImageColor == !item.IsGlyph) as SkinSvgColor;
                if(color == null || color.IsImageColor != !item.IsGlyph) {
                    color = new SkinSvgColor(GetColorName(item.Element), GetColor(item.Element.Fill), item.Element.StyleName, 1, 0, true, !item.IsGlyph);
                    if(item.IsGlyph) {
                        GlyphPalette.Colors.Add(color);
                    } else {
                        ImagePalette.Colors.Add(color);
                    }
                    StatePalette.Colors.Add(color);
                }
                // Elements that resolve to the same name and side share one SkinSvgColor object,
                // so an edit made through one of them reaches all of them.
                ElementsColor.Add(item.Element, color);
            }
        }
        /// <summary>
        /// Normalizes an SVG fill string before parsing: an empty string becomes black, rgb() and
        /// rgba() become hex plus an opacity, and short hex is doubled, so #f80 becomes #ff8800.
        /// </summary>
        protected virtual Color GetColor(string colorValue) {
            double? opacity = null;
            Color result = Color.Black;
            if(string.IsNullOrEmpty(colorValue))
                colorValue = "#000000";
            if(colorValue.StartsWith("rgb")) {
                colorValue = GetStandartColorValue(colorValue, ref opacity);
            }
            if(colorValue.Length == 4 && colorValue[0] == '#') {
                colorValue = string.Format("#{0}{0}{1}{1}{2}{2}", colorValue[1], colorValue[2], colorValue[3]);
            }
            // none and url references are returned before the converter is called, and a url
            // reference falls back to black.
            if(colorValue == "none")
                return Color.Transparent;
            if(colorValue.StartsWith("url")) return Color.Black;
            result = (Color)converter.ConvertFrom(colorValue);
            // Opacity scales the parsed alpha: rgba(0,0,0,0.5) gives 0.5 × 255 = 127.5, truncated
            // to 127.
            if(opacity != null) {
                result = Color.FromArgb((int)(opacity * result.A), result);
            }
            return result;
        }
        /// <summary>
        /// Splits the text between the first '(' and the first ')' on commas and spaces, so
        /// rgba(255, 128, 0, .5) gives 255, 128, 0 and .5.
        /// </summary>
        protected virtual string GetStandartColorValue(string colorValue, ref double? opacity) {
            int start = colorValue.IndexOf("(") + 1;
            string[] components = colorValue.Substring(start, colorValue.IndexOf(")") - start).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if(components.Length > 3) {
                string opacityValue = components[3];
                // A leading zero is added so .5 parses. A value up to 1 is taken as a fraction,
                // and a larger one as a 0–255 value, so 128 becomes about 0.502.
                if(opacityValue.StartsWith(".")) opacityValue = '0' + opacityValue;
                double op = double.Parse(opacityValue, CultureInfo.InvariantCulture);
                if(op <= 1) {
                    opacity = op;
                } else {
                    opacity = op / 255;
                }
            }
            Color color;
            // Only the first component decides percent mode, and then all three are read as
            // percentages, with 50% giving (int)127.5 = 127. Plain values go to Color.FromArgb,
            // which throws outside 0–255.
            if(components[0].Trim().EndsWith("%"))
                color = Color.FromArgb((int)(255 * double.Parse(components[0].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100),
                    (int)(255 * double.Parse(components[1].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100),
                    (int)(255 * double.Parse(components[2].Trim().TrimEnd('%'), CultureInfo.InvariantCulture) / 100));
            else
                color = Color.FromArgb(int.Parse(components[0]), int.Parse(components[1]), int.Parse(components[2]));
            // Alpha is dropped from the hex string and returns to the caller only through opacity.
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }
}
