/*
 * Backs the editor for one state's icon palette by exposing twelve named SVG colors, six base and
 * six Alt, to a property grid, plus a preview palette showing what each color will render as.
 * Palette holds only the colors the user has overridden. PreviewPalette holds, for each name,
 * either that override instance or a color resolved through a fallback chain: the normal palette,
 * then the skin's palettes, then a built-in default. UpdateColors rebuilds the colors and the grid
 * object and re-subscribes to their changes. An edit moves the color into both palettes and tells
 * the parent IconPaletteEditorViewModel to refresh its commands, and for the normal state its
 * other palettes.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.Skins;
using DevExpress.Utils;
using SkinEditor.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
namespace SkinEditor.ViewModel {
    /// <summary>
    /// The virtual properties and On...Changed methods follow the DevExpress POCO pattern: when
    /// created that way, each On...Changed runs after its property is set, and Reset with CanReset
    /// form a command.
    /// </summary>
    public class IconStatePaletteEditorViewModel : ISupportParentViewModel, IDocumentContent {
        /// <summary>
        /// Parses the key strings of DefaultSvgPalette into Color values for the last fallback in
        /// GetPreviewColorValue.
        /// </summary>
        DevExpress.Utils.Design.ColorConverter converter = new DevExpress.Utils.Design.ColorConverter();
        public IconStatePaletteEditorViewModel(string stateName) {
            StateName = stateName;
        }
        /// <summary>
        /// Returns the Value of the color named skinColorId in the skin's default palette, or the
        /// passed color when that palette or entry is missing.
        /// </summary>
        Color GetColorFormDefaultPalette(Skin commonSkin, string skinColorId, Color color) {
            SvgPalette svgPalette = commonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
            return MayBe.Get(MayBe.Get(svgPalette, x => x.Colors.FirstOrDefault(c => c.Name == skinColorId), null), x => x.Value, color);
        }
        /// <summary>
        /// Resolves what an unset color should show, trying in turn the normal palette entry, the
        /// skin's palette for this state, the skin's Normal palette, and finally DefaultSvgPalette;
        /// the first tier that has the name wins.
        /// </summary>
        Color GetPreviewColorValue(string colorName) {
            // Stays null when Palette or its GetCommonSkin delegate is null, and the later tiers
            // that need the skin are then skipped.
            Skin commonSkin = MayBe.Get(MayBe.Get(Palette, x => x.GetCommonSkin, null), x => x(), null);
            if (NormalPalette != null) {
                var color = NormalPalette[colorName];
                if (color != null) {
                    Color colorValue = color.Value;
                    // A SkinColorId links the entry to a color of the skin's default palette,
                    // which replaces the stored value.
                    if (!string.IsNullOrEmpty(color.SkinColorId)) {
                        colorValue = GetColorFormDefaultPalette(commonSkin, color.SkinColorId, color.Value);
                    }
                    // If the stored value's name is a system color and a skin exists, the skin's
                    // mapping of it wins over the SkinColorId result; the created color keeps the
                    // stored name either way.
                    Color systemColor = CommonColors.GetSystemColor(color.Value.Name);
                    if (!systemColor.IsEmpty && commonSkin != null) {
                        return ColorCreator.Create(color.Value.Name, commonSkin.GetSystemColor(systemColor));
                    }
                    return ColorCreator.Create(color.Value.Name, colorValue);
                }
            }
            // Second tier: the skin's own palette for this state, with the same SkinColorId
            // resolution.
            if(commonSkin != null && commonSkin.SvgPalettes[StateName] != null) {
                var svgPalette = commonSkin.SvgPalettes[StateName];
                var color = svgPalette.Colors.FirstOrDefault(x => string.Equals(x.Name, colorName));
                if (color != null) {
                    Color colorValue = color.Value;
                    if (!string.IsNullOrEmpty(color.SkinColorId)){
                        colorValue = GetColorFormDefaultPalette(commonSkin, color.SkinColorId, colorValue);
                    }
                    return ColorCreator.Create(color.Value.Name, colorValue);
                }
            }
            // Third tier: the skin's Normal palette.
            if(commonSkin != null && commonSkin.SvgPalettes[ObjectState.Normal] != null) {
                var svgPalette = commonSkin.SvgPalettes[ObjectState.Normal];
                var color = svgPalette.Colors.FirstOrDefault(x => string.Equals(x.Name, colorName));
                if (color != null) {
                    Color colorValue = color.Value;
                    if (!string.IsNullOrEmpty(color.SkinColorId)){
                        colorValue = GetColorFormDefaultPalette(commonSkin, color.SkinColorId, colorValue);
                    }
                    return ColorCreator.Create(color.Value.Name, colorValue);
                }
            }
            // Last tier: "Alt" is removed so Alt colors share the base defaults, e.g. "AltRed"
            // becomes "Red"; the entry whose Value equals that name supplies the Key that is
            // converted to a Color.
            colorName = colorName.Replace("Alt", "");
            var kvp = DefaultSvgPalette.Colors.FirstOrDefault(x => string.Equals(x.Value, colorName));
            return ColorCreator.Create(string.Empty, (Color)converter.ConvertFrom(kvp.Key));
        }
        public virtual double Opacity { get; set; }
        public virtual bool UseOpacity { get; set; }
        /// <summary>
        /// Below 1, default opacity is forced off on both palettes; at exactly 1 it follows
        /// UseOpacity, e.g. Opacity 0.5 gives UseDefaultOpacity false regardless of UseOpacity.
        /// </summary>
        protected virtual void OnOpacityChanged() {
            Palette.Opacity = Opacity;
            PreviewPalette.Opacity = Opacity;
            if (Opacity < 1) {
                Palette.UseDefaultOpacity = false;
                PreviewPalette.UseDefaultOpacity = false;
            }
            if (Opacity == 1) {
                Palette.UseDefaultOpacity = UseOpacity;
                PreviewPalette.UseDefaultOpacity = UseOpacity;
            }
            // Lets the parent re-query the state of its commands after the palette changed.
            ParentViewModel.Do(x => (x as IconPaletteEditorViewModel).RaiseCanExecute());
        }
        /// <summary>
        /// Turning UseOpacity off also resets Opacity to 1, which through OnOpacityChanged copies
        /// the same false UseOpacity onto both palettes.
        /// </summary>
        protected virtual void OnUseOpacityChanged() {
            Palette.UseDefaultOpacity = UseOpacity;
            PreviewPalette.UseDefaultOpacity = UseOpacity;
            if (!UseOpacity)
                Opacity = 1;
            ParentViewModel.Do(x => (x as IconPaletteEditorViewModel).RaiseCanExecute());
        }
        /// <summary>
        /// Runs when any of the twelve subscribed colors is edited in the grid.
        /// </summary>
        void OnColorPropertyChanged(object sender, PropertyChangedEventArgs e) {
            var color = sender as SvgColor;
            if (color == null)
                return; 
            // Replaces any same-named entry so each name appears once, and both palettes then hold
            // the edited instance itself.
            PreviewPalette.Colors.FirstOrDefault(x => x.Name == color.Name).Do( x => PreviewPalette.Colors.Remove(x));
            PreviewPalette.Colors.Add(color);
            Palette.Colors.FirstOrDefault(x => x.Name == color.Name).Do( x => Palette.Colors.Remove(x));
            Palette.Colors.Add(color);
            // A change to the normal state asks the parent to update the palettes of the other
            // states.
            if (IsNormalStatePalette)
                ParentViewModel.Do(x => (x as IconPaletteEditorViewModel).UpdatePalettesWithoutNormalState());
            (ParentViewModel as IconPaletteEditorViewModel).RaiseCanExecute();
            // The edited color is now in Palette, so CanReset may have changed for the selected
            // name.
            this.RaiseCanExecuteChanged(x => x.Reset());
        }
        /// <summary>
        /// Do skips colors that are still null, so this is harmless before the first UpdateColors.
        /// </summary>
        void SubscribeColorChanged() {
            RedColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            GreenColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            BlueColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            YellowColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            BlackColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            WhiteColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltRedColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltGreenColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltBlueColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltYellowColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltBlackColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
            AltWhiteColor.Do(x => x.PropertyChanged += OnColorPropertyChanged);
        }
        /// <summary>
        /// Must run before the color properties are replaced, or the old instances would keep
        /// calling OnColorPropertyChanged.
        /// </summary>
        void UnSubscribeColorChanged() {
            RedColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            GreenColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            BlueColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            YellowColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            BlackColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            WhiteColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltRedColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltGreenColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltBlueColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltYellowColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltBlackColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
            AltWhiteColor.Do(x => x.PropertyChanged -= OnColorPropertyChanged);
        }
        public bool IsNormalStatePalette { get { return StateName == ObjectState.Normal.ToString(); } }
        /// <summary>
        /// PreviewPalette is created first because the UseOpacity and Opacity handlers write to it;
        /// UseOpacity is true when the palette uses default opacity or is translucent.
        /// </summary>
        protected virtual void OnPaletteChanged() {
            PreviewPalette = new SvgPalette();
            PreviewPalette.Opacity = Palette.Opacity;
            UseOpacity = Palette.UseDefaultOpacity || Palette.Opacity < 1;
            Opacity = Palette.Opacity;
            UpdateColors();
        }
        /// <summary>
        /// Takes the bitmap from the parent, which is assumed to be an IconPaletteEditorViewModel.
        /// </summary>
        protected virtual void OnParentViewModelChanged() {
            if(ParentViewModel == null)
                return;
            SvgBitmap = (ParentViewModel as IconPaletteEditorViewModel).SvgBitmap;
        }
        /// <summary>
        /// An existing override is shared as the same instance with PreviewPalette; otherwise an
        /// empty color is returned without being added to Palette, and the preview gets the
        /// resolved fallback, so Palette only gains the color once it is edited.
        /// </summary>
        public SvgColor GetOrCreateSvgColor(string colorName ) {
            var color = Palette.Colors.FirstOrDefault(x => string.Equals(x.Name, colorName));
            if(color == null) {
                color = new SvgColor(colorName, Color.Empty);
                PreviewPalette.Colors.Add(new SvgColor(colorName, GetPreviewColorValue(colorName)));
            }
            else {
                PreviewPalette.Colors.Add(color);
            }
            return color;
        }
        /// <summary>
        /// Leaves e untouched, so closing is never cancelled, and there is nothing to release on
        /// destroy.
        /// </summary>
        public void OnClose(System.ComponentModel.CancelEventArgs e) {
        }
        public void OnDestroy() {
        }
        /// <summary>
        /// Adds to PreviewPalette without removing entries, so callers start from a fresh or
        /// cleared PreviewPalette.
        /// </summary>
        public virtual void UpdateColors() {
            UnSubscribeColorChanged();
            RedColor = GetOrCreateSvgColor("Red");
            GreenColor = GetOrCreateSvgColor("Green");
            BlueColor = GetOrCreateSvgColor("Blue");
            YellowColor = GetOrCreateSvgColor("Yellow");
            BlackColor = GetOrCreateSvgColor("Black");
            WhiteColor = GetOrCreateSvgColor("White");
            AltRedColor = GetOrCreateSvgColor("AltRed");
            AltGreenColor = GetOrCreateSvgColor("AltGreen");
            AltBlueColor = GetOrCreateSvgColor("AltBlue");
            AltYellowColor = GetOrCreateSvgColor("AltYellow");
            AltBlackColor = GetOrCreateSvgColor("AltBlack");
            AltWhiteColor = GetOrCreateSvgColor("AltWhite");
            // One grid property per color, in the same order; the last argument is true only for
            // the Alt colors.
            VirtualObject virtualObject = new VirtualObject();
            Skin commonSkin = Palette.GetCommonSkin();
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(RedColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(GreenColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(BlueColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(YellowColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(BlackColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(WhiteColor, commonSkin, false));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltRedColor, commonSkin, true));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltGreenColor, commonSkin, true));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltBlueColor, commonSkin, true));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltYellowColor, commonSkin, true));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltBlackColor, commonSkin, true));
            virtualObject.Properties.Add(new SvgColorPropertyDescriptorForIconPalette(AltWhiteColor, commonSkin, true));
            // The grid object is replaced only once all twelve properties are in place.
            VirtualObject = virtualObject;
            SubscribeColorChanged();
        }
        protected void OnSelectedColorNameChanged() {
            this.RaiseCanExecuteChanged(x => x.Reset());
        }
        /// <summary>
        /// Reset is only offered when a color is selected and it has an override in Palette.
        /// </summary>
        protected bool CanReset() {
            return !string.IsNullOrWhiteSpace(SelectedColorName) && Palette.Colors.FirstOrDefault(x => x.Name == SelectedColorName) != null;
        }
        public virtual void Reset() {
            // Cleared because UpdateColors re-adds every preview entry.
            PreviewPalette.Colors.Clear();
            // Dropping the override makes the color fall back to its resolved preview value on
            // rebuild.
            Palette.Colors.FirstOrDefault(x => x.Name == SelectedColorName).Do(x => Palette.Colors.Remove(x));
            UpdateColors();
            if(IsNormalStatePalette)
                ParentViewModel.Do(x => (x as IconPaletteEditorViewModel).UpdatePalettesWithoutNormalState());
            (ParentViewModel as IconPaletteEditorViewModel).RaiseCanExecute();
        }
        public virtual SvgColor WhiteColor { get; set; }
        public virtual SvgColor BlackColor { get; set; }
        public virtual SvgColor BlueColor { get; set; }
        public virtual SvgColor GreenColor { get; set; }
        public virtual SvgColor RedColor { get; set; }
        public virtual SvgColor YellowColor { get; set; }
        public virtual SvgColor AltWhiteColor { get; set; }
        public virtual SvgColor AltBlackColor { get; set; }
        public virtual SvgColor AltBlueColor { get; set; }
        public virtual SvgColor AltGreenColor { get; set; }
        public virtual SvgColor AltRedColor { get; set; }
        public virtual SvgColor AltYellowColor { get; set; }
        public IDocumentOwner DocumentOwner { get; set; }
        /// <summary>
        /// Holds only the overridden colors of this state.
        /// </summary>
        public virtual SvgPalette Palette { get; set; }
        /// <summary>
        /// First source for resolving unset colors in GetPreviewColorValue.
        /// </summary>
        public virtual SvgPalette NormalPalette { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual SvgPalette PreviewPalette { get; set; }
        public virtual string StateName { get; set; }
        public SvgBitmap SvgBitmap { get; set; }
        /// <summary>
        /// Upper-cased state name, except that the parent's selected disable state shows its own
        /// title instead.
        /// </summary>
        public object Title {
            get {
                if(System.String.Equals(StateName, IconPaletteEditorViewModel.SelectedDisableStateName))
                    return IconPaletteEditorViewModel.SelectedDisableStateTitle.ToUpper();
                return StateName.ToUpper();
            }
        }
        public virtual VirtualObject VirtualObject { get; set; }
        /// <summary>
        /// The color name that CanReset checks and Reset removes from Palette.
        /// </summary>
        public virtual string SelectedColorName { get; set; }
    }
}
