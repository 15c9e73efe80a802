/*
 * Works out which context menu commands in the skin item navigation tree apply to the focused and
 * selected items, and includes helpers that move property settings and image names between skin
 * elements. Each Can method sets a tri-state visibility property to True, Default or False, raises
 * its change notification, and returns true only when the state is True. Default is used when an
 * item is focused but the command does not fit it, for example a HiddenSkinElement, a
 * multi-selection or a missing image. Several methods share one visibility property, so the last
 * one called sets its value.
 */
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Services;
using SkinEditor.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// Copies the display-name and category settings stored for each of the target's property
        /// names from the source element's keys to the target's keys. A key is the property name
        /// plus the element's name key. For Color values the suffix is added twice: "BackColor"
        /// with name key K becomes "BackColor" + K + K. Null settings are not copied, so the target
        /// keeps whatever it had.
        /// </summary>
        void UpdateSkinElementSettings(SkinElement source, SkinElement target) {
            // The property names come from the target, so the source is indexed with the target's
            // names on the Color check below.
            var propertyNames = SkinEditorHelper.GetHash(target.Properties).Keys.Cast<string>().ToArray();
            var sourcePropertyNameKey = VirtualObjectPropertyDescriptorBase.GetNameKey(null, source);
            var targetPropertyNameKey = VirtualObjectPropertyDescriptorBase.GetNameKey(null, target);
            for(int i = 0; i < propertyNames.Length; i++) {
                string sourceKey = propertyNames[i] + sourcePropertyNameKey;
                string targetKey = propertyNames[i] + targetPropertyNameKey;
                if(source.Properties[propertyNames[i]] is Color) {
                    sourceKey += sourcePropertyNameKey;
                    targetKey += targetPropertyNameKey;
                }
                string sourceElementInfoPropertyKey = source.GetPropertyKey(sourceKey);
                string targetElementInfoPropertyKey = target.GetPropertyKey(targetKey);
                var displayName = SettingService.GetProperty(sourceElementInfoPropertyKey, SkinEditorSettingType.PropertyDisplayNameAttribute).
                    Get(x => x.Value);
                var category = SettingService.GetProperty(sourceElementInfoPropertyKey, SkinEditorSettingType.PropertyCategoryAttribute).
                    Get(x => x.Value);
                if(displayName != null)
                    SettingService.AddProperty(targetElementInfoPropertyKey, SkinEditorSettingType.PropertyDisplayNameAttribute,
                        displayName);
                if(category != null)
                    SettingService.AddProperty(targetElementInfoPropertyKey, SkinEditorSettingType.PropertyCategoryAttribute,
                        category);
            }
        }

        /// <summary>
        /// Reads the scale factor from ActualInfo and renames the image first, then the glyph, on
        /// the matching info. Either one is skipped when it is null.
        /// </summary>
        void UpdateSkinElementImageNames(SkinElement element) {
            float dpiScaleFactor = element.ActualInfo.ScaleFactor;
            var image = element.Get(x => x.ActualInfo.ScaleFactor == dpiScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(dpiScaleFactor, x)).Get(x => x.Image);
            if(image != null)
                UpdateSkinElementImageNameCore(element, image);
            var glyph = element.Get(x => x.ActualInfo.ScaleFactor == dpiScaleFactor ? x.ActualInfo : x.ScaledInfo.Get(dpiScaleFactor, x)).Get(x => x.Glyph);
            if(glyph != null)
                UpdateSkinElementImageNameCore(element, glyph, true);
        }

        /// <summary>
        /// Names the bitmap "{product}\{element}.png" in lower case, with a "_glyph" suffix for
        /// glyphs. For example, product "Editors" and element "Button" give "editors\button.png" or
        /// "editors\button_glyph.png".
        /// </summary>
        void UpdateSkinElementImageNameCore(SkinElement element, SkinImage skinImage, bool isGlyph = false) {
            string format = isGlyph ? "{0}\\{1}_glyph.png" : "{0}\\{1}.png";
            skinImage.SetImageNameCore(string.Format(format, element.Owner.ProductId.ToString().ToLowerInvariant(),
                element.ElementName.ToLowerInvariant()));

            if(skinImage.HasSvgImage && skinImage.SvgImages.Count > 0) {
                SvgImageDictionary svgImages = skinImage.SvgImages;
                // Keys and values are copied to arrays before Clear, because the dictionary's
                // entries are replaced rather than edited in place. The arrays keep the original
                // pairs by position.
                var keys = new SvgImageNameKey[svgImages.Keys.Count];
                var values = new object[svgImages.Keys.Count];
                svgImages.Keys.CopyTo(keys, 0);
                svgImages.Values.CopyTo(values, 0);
                svgImages.Clear();
                string formatSvg = isGlyph ? "{0}\\{1}_glyph[{2}].svg" : "{0}\\{1}[{2}].svg";
                for(int i = 0; i < keys.Length; i++) {
                    // Each SVG is re-added under a new name that embeds its index, keeping the
                    // same value. Index 2 gives "editors\button[2].svg".
                    var key = new SvgImageNameKey(string.Format(formatSvg, element.Owner.ProductId.ToString().ToLowerInvariant(),
                    element.ElementName.ToLowerInvariant(), keys[i].Index), keys[i].Index);
                    svgImages.Add(key, values[i]);
                }
            }
        }

        /// <summary>
        /// Passes straight through to Selection without a null check, unlike SelectedItems below,
        /// which returns null when Selection is null.
        /// </summary>
        ItemNavigationWrapper FocusedItemWrapper {
            get {
                return Selection.FocusedItem;
            }
            set {
                Selection.FocusedItem = value;
            }
        }

        List<ItemNavigationWrapper> SelectedItems {
            get {
                return Selection == null ? null : Selection.SelectedItems;
            }
        }

        /// <summary>
        /// Resolved on each access by the service key "WindowedDialogFormService".
        /// </summary>
        IDocumentManagerService WindowedDialogFormService {
            get {
                return this.GetService<IDocumentManagerService>("WindowedDialogFormService");
            }
        }

        /// <summary>
        /// True only if every selected Skin or SkinElement has at least one SVG palette; any other
        /// item type makes it false. A null list gives the false fallback, while an empty list
        /// satisfies All and gives true.
        /// </summary>
        protected bool CanClearIconSvgPalette() {
            return SelectedItems.Get(items => items.All(x => x.Item is Skin skin ? skin.SvgPalettes.Count > 0 :
                x.Item is SkinElement element && element.SvgPalettes.Count > 0), false);
        }

        /// <summary>
        /// The SkinElement test runs first, so an item matching both types gets True. A
        /// HiddenSkinElement on its own gets Default, and anything else, including no focus, gets
        /// False.
        /// </summary>
        protected bool CanCopyElementName() {
            if(FocusedItemWrapper.Get(x => x.Item is SkinElement))
                CopyElementNameMenuItemVisible = DefaultBoolean.True;
            else
                CopyElementNameMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ?
                    DefaultBoolean.Default : DefaultBoolean.False;
            // Raised so the bound menu item refreshes. The command is enabled only when the state
            // is True.
            RaisePropertyChanged(x => x.CopyElementNameMenuItemVisible);
            return CopyElementNameMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// A focused SkinElement with more than one selected item stays at Default, so copying is
        /// offered only for a single selection.
        /// </summary>
        protected bool CanCopyFocusedItem() {
            if(FocusedItemWrapper.Get(x => x.Item is SkinElement)) {
                if(SelectedItems.Count > 1)
                    CopyMenuItemVisible = DefaultBoolean.Default;
                else
                    CopyMenuItemVisible = DefaultBoolean.True;
            }
            else
                CopyMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CopyMenuItemVisible);
            return CopyMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// Default when several items are selected or the element's actual info has no glyph.
        /// </summary>
        protected bool CanCopyFocusedItemGlyph() {
            var element = FocusedItemWrapper?.Item as SkinElement;
            if(element != null) {
                if(SelectedItems.Count > 1 || element.ActualInfo.Glyph == null)
                    CopyImageMenuItemVisible = DefaultBoolean.Default;
                else
                    CopyImageMenuItemVisible = DefaultBoolean.True;
            }
            else
                CopyImageMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CopyImageMenuItemVisible);
            return CopyImageMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as multi-selection OR (no image AND no
        /// glyph). Having either graphic alone is enough for True.
        /// </summary>
        protected bool CanCopyFocusedItemGraphics() {
            var element = FocusedItemWrapper?.Item as SkinElement;
            if(element != null) {
                if(SelectedItems.Count > 1 || element.ActualInfo.Image == null && element.ActualInfo.Glyph == null)
                    CopyImageMenuItemVisible = DefaultBoolean.Default;
                else
                    CopyImageMenuItemVisible = DefaultBoolean.True;
            }
            else
                CopyImageMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CopyImageMenuItemVisible);
            return CopyImageMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// Because || short-circuits, the style check and its CopyStyleMenuItemVisible update are
        /// skipped whenever graphics can be copied.
        /// </summary>
        protected bool CanCopyFocusedItemGraphicsAndStyle() {
            return CanCopyFocusedItemGraphics() || CanCopyFocusedItemStyle();
        }

        /// <summary>
        /// Same pattern as the glyph check, but it tests the image, and it writes the shared
        /// CopyImageMenuItemVisible.
        /// </summary>
        protected bool CanCopyFocusedItemImage() {
            var element = FocusedItemWrapper?.Item as SkinElement;
            if(element != null) {
                if(SelectedItems.Count > 1 || element.ActualInfo.Image == null)
                    CopyImageMenuItemVisible = DefaultBoolean.Default;
                else
                    CopyImageMenuItemVisible = DefaultBoolean.True;
            }
            else
                CopyImageMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CopyImageMenuItemVisible);
            return CopyImageMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// Besides multi-selection, any HiddenSkinElement among the selected items also drops the
        /// state to Default.
        /// </summary>
        protected bool CanCopyFocusedItemStyle() {
            if(FocusedItemWrapper?.Item is SkinElement) {
                if(SelectedItems.Count > 1 || SelectedItems.Any(x => x.Item is HiddenSkinElement))
                    CopyStyleMenuItemVisible = DefaultBoolean.Default;
                else
                    CopyStyleMenuItemVisible = DefaultBoolean.True;
            }
            else
                CopyStyleMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CopyStyleMenuItemVisible);
            return CopyStyleMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// Calling CanEditIconSvgPalette first also refreshes the edit-palette visibility and the
        /// parent's flag as a side effect. Copying then needs a non-empty palette collection on the
        /// focused element.
        /// </summary>
        protected bool CanCopyIconSvgPalette() {
            if(!CanEditIconSvgPalette())
                return false;
            var iconSvgPalettes = GetIconSVGPaletteFromFocusedElement();
            if(iconSvgPalettes == null || iconSvgPalettes.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Only focus matters here: any focused wrapper, whatever its item, enables element
        /// creation.
        /// </summary>
        protected bool CanCreateNewElement() {
            CreateElementMenuItemVisible = FocusedItemWrapper != null ? DefaultBoolean.True : DefaultBoolean.False;
            RaisePropertyChanged(x => x.CreateElementMenuItemVisible);
            return CreateElementMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// True needs exactly one selected item that is not a HiddenSkinElement. Other focused
        /// SkinElements get Default.
        /// </summary>
        protected bool CanDuplicateFocusedItem() {
            if(FocusedItemWrapper?.Item is SkinElement)
                DuplicateMenuItemVisible = SelectedItems.Count == 1 && !(FocusedItemWrapper.Item is HiddenSkinElement) ? DefaultBoolean.True
                    : DefaultBoolean.Default;
            else
                DuplicateMenuItemVisible = FocusedItemWrapper.Get(x => x.Item is HiddenSkinElement, false) ? DefaultBoolean.Default
                    : DefaultBoolean.False;
            RaisePropertyChanged(x => x.DuplicateMenuItemVisible);
            return DuplicateMenuItemVisible == DefaultBoolean.True;
        }

        /// <summary>
        /// With no focus this returns before touching the visibility or the parent view model, so
        /// both keep their previous values.
        /// </summary>
        protected bool CanEditIconSvgPalette() {
            if(FocusedItemWrapper == null)
                return false;
            // Editing is allowed for any SkinElement or for a top-level wrapper whose ParentID is
            // Guid.Empty.
            bool isSvgPaletteEditingAllowed = FocusedItemWrapper.Item is SkinElement ||
                FocusedItemWrapper.ParentID == Guid.Empty;
            EditSvgPaletteItemVisible = isSvgPaletteEditingAllowed
                                        ? DefaultBoolean.True
                                        : DefaultBoolean.False;
            // A HiddenSkinElement overrides the earlier result, giving Default visibility and no
            // editing.
            if(FocusedItemWrapper.Item is HiddenSkinElement) {
                isSvgPaletteEditingAllowed = false;
                EditSvgPaletteItemVisible = DefaultBoolean.Default;
            }
            RaisePropertyChanged(x => x.EditSvgPaletteItemVisible);
            // Pushes the same decision to the parent SkinItemViewModel so its palette toggle
            // follows the focused item.
            var parentViewModel = this.GetParentViewModel<SkinItemViewModel>(true);
            parentViewModel
                .ShowIconSvgPaletteForSelectedItemEnabled = isSvgPaletteEditingAllowed;
            return isSvgPaletteEditingAllowed;
        }

        /// <summary>
        /// The menu item is shown (True) for any SkinElement, but the command is enabled only when
        /// the image or glyph holds a bitmap. So an element without graphics shows a disabled
        /// entry.
        /// </summary>
        protected bool CanEditImageAndGlyph() {
            var element = FocusedItemWrapper?.Item as SkinElement;
            var isEditable = element != null && (element.ActualInfo.Image.Get(x => x.Image) != null ||
                element.ActualInfo.Glyph.Get(x => x.Image) != null);
            OpenInEditorMenuItemVisible =
                element == null ? FocusedItemWrapper?.Item is HiddenSkinElement ? DefaultBoolean.Default : DefaultBoolean.False
                : DefaultBoolean.True;
            RaisePropertyChanged(x => x.OpenInEditorMenuItemVisible);
            return isEditable;
        }

        /// <summary>
        /// Same split as above: visibility depends only on the item type, and enabling depends on
        /// whether the image or glyph has SVG content.
        /// </summary>
        protected bool CanEditSvgImageAndGlyphStates() {
            var element = FocusedItemWrapper?.Item as SkinElement;
            var isEditable = element != null &&
                (element.ActualInfo.Image.Get(x => x.HasSvgImage) || element.ActualInfo.Glyph.Get(x => x.HasSvgImage));
            EditSvgImageAndGlyphItemVisible =
                element == null ? FocusedItemWrapper?.Item is HiddenSkinElement ? DefaultBoolean.Default : DefaultBoolean.False
                : DefaultBoolean.True;
            RaisePropertyChanged(x => x.EditSvgImageAndGlyphItemVisible);
            return isEditable;
        }

        protected bool CanGroupSelectedItems() {
            // Skins at the root, and the case with no focus, can never be grouped.
            if(FocusedItemWrapper == null || FocusedItemWrapper != null && FocusedItemWrapper.Item is Skin) {
                GroupMenuItemVisible = DefaultBoolean.False;
                RaisePropertyChanged(x => x.GroupMenuItemVisible);
                return false;
            }
            if(SelectedItems != null && SelectedItems.Count > 0) {
                // A single selection whose focused wrapper carries no Item gets the "Ungroup"
                // caption.
                if(SelectedItems.Count == 1 && FocusedItemWrapper.Item == null) {
                    GroupMenuItemCaption = "Ungroup";
                    GroupMenuItemVisible = DefaultBoolean.True;
                }
                else {
                    GroupMenuItemCaption = "Group...";
                    // Grouping needs every selected item to share the first item's ParentID. Two
                    // siblings give True, and adding an item from another parent gives Default.
                    var firstParentId = SelectedItems.FirstOrDefault().ParentID;
                    if(SelectedItems.Any(x => x.ParentID != firstParentId))
                        GroupMenuItemVisible = DefaultBoolean.Default;
                    else
                        GroupMenuItemVisible = DefaultBoolean.True;
                }
            }
            else
                GroupMenuItemVisible = DefaultBoolean.False;
            // The caption can change independently of visibility, so both notifications are
            // raised.
            RaisePropertyChanged(x => x.GroupMenuItemCaption);
            RaisePropertyChanged(x => x.GroupMenuItemVisible);
            return GroupMenuItemVisible == DefaultBoolean.True;
        }

        protected bool CanHideSelectedItems() {
            // Skins and the case with no focus give False, a HiddenSkinElement gives Default, and
            // any other focused item can be hidden.
            if(FocusedItemWrapper != null && !(FocusedItemWrapper.Item is Skin))
                HideMenuItemVisible = FocusedItemWrapper.Item is HiddenSkinElement ? DefaultBoolean.Default : DefaultBoolean.True;
            else
                HideMenuItemVisible = DefaultBoolean.False;
            RaisePropertyChanged(x => x.HideMenuItemVisible);
            return HideMenuItemVisible == DefaultBoolean.True;
        }
        /// <summary>
        /// The menu visibility properties above are raised through the POCO extension.
        /// </summary>
        void RaisePropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<SkinItemNavigationViewModel, TProperty>> propertyExpression) {
            // The expression identifies the property, so listeners receive its name without a
            // string literal.
            POCOViewModelExtensions.RaisePropertyChanged(this, propertyExpression);
        }
    }
}
