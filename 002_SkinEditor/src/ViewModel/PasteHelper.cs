/*
 * Pastes a source skin element's image, glyph or whole style onto target elements. The three image
 * methods build data image containers from the source and hand them to ImageAndGlyphHelper once
 * per target. With useTargetAsSource they instead rebuild the containers per target from the
 * element of the same name in that target's container. PasteItemStyle takes an ItemStyle snapshot
 * of each target, then copies color, border, size and custom properties. It also copies the
 * editor's display-name, category and hide settings, and registers UndoPasteStyleAction with the
 * snapshot so the change can be undone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Skins;
using SkinEditor.Common;
using System.Reflection;
using System.ComponentModel;
using DevExpress.Mvvm;
using SkinEditor.Services;
using System.Drawing;
using System.Collections;

namespace SkinEditor.ViewModel {
    class PasteHelper {
        /// <summary>
        /// The glyph container is built once from sourceElement at its own scale factor. That same
        /// container is reused for every target unless useTargetAsSource rebuilds it per target.
        /// </summary>
        public static void PasteGlyphToSkins(SkinElement sourceElement, Dictionary<SkinItemViewModel, List<SkinElement>> targets, IUndoManager undoManager, bool useTargetAsSource = false) {
            SkinElement source = sourceElement;
            float scaleFactor = source.ActualInfo.ScaleFactor;
            var glyph = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, true);
            // Dictionary entries are walked by index. Each key is the view model that receives the
            // preview message for all elements in its list.
            for (int i = 0; i < targets.Count; i++) {
                SkinItemViewModel vm = targets.ElementAt(i).Key;
                foreach (SkinElement target in targets.ElementAt(i).Value) {
                    if (useTargetAsSource) {
                        // Looks up the element named like sourceElement in the target container's
                        // skin for the source's product. A null result means there is no such
                        // element there, and this target is skipped.
                        source = MayBe.Get(target.Owner.Container.GetSkin(sourceElement.Owner.ProductId), x => x.Elements[sourceElement.ElementName], null);
                        if (source == null) continue;
                        scaleFactor = source.ActualInfo.ScaleFactor;
                        glyph = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, true);
                    }
                    // The container is renamed for this target before being set. Image calls pass
                    // true as the second argument and glyph calls pass false.
                    glyph.UpdateName(target, false, true);
                    ImageAndGlyphHelper.SetGlyphForceCreate(target, glyph, vm, undoManager);
                    // The preview message is sent once per pasted element, with the view model as
                    // the token.
                    Messenger.Default.Send("Update LookAndFeelPreview", vm);
                }
            }
        }
        /// <summary>
        /// Image and glyph are applied together as one DataGraphicsContainer through a single
        /// SetGraphicsForceCreate call per target.
        /// </summary>
        public static void PasteImageAndGlyphToSkins(SkinElement sourceElement, Dictionary<SkinItemViewModel, List<SkinElement>> targets, IUndoManager undoManager, bool useTargetAsSource = false) {
            SkinElement source = sourceElement;
            float scaleFactor = source.ActualInfo.ScaleFactor;
            var image = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, false);
            var glyph = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, true);
            // IgnoreImageCount is set here and again after each per-target rebuild, so every
            // pasted pair carries it.
            image.IgnoreImageCount = true;
            glyph.IgnoreImageCount = true;
            for (int i = 0; i < targets.Count; i++) {
                SkinItemViewModel vm = targets.ElementAt(i).Key;
                foreach (SkinElement target in targets.ElementAt(i).Value) {
                    if (useTargetAsSource) {
                        source = MayBe.Get(target.Owner.Container.GetSkin(sourceElement.Owner.ProductId), x => x.Elements[sourceElement.ElementName], null);
                        if (source == null) continue;
                        scaleFactor = source.ActualInfo.ScaleFactor;
                        image = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, false);
                        glyph = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, true);
                        image.IgnoreImageCount = true;
                        glyph.IgnoreImageCount = true;
                    }
                    image.UpdateName(target, true, true);
                    glyph.UpdateName(target, false, true);
                    var container = new DataGraphicsContainer(image, glyph);
                    ImageAndGlyphHelper.SetGraphicsForceCreate(target, container, vm, undoManager);
                    Messenger.Default.Send("Update LookAndFeelPreview", vm);
                }
            }
        }
        /// <summary>
        /// Follows the same flow as PasteGlyphToSkins, but uses the image container (false as the
        /// third argument) and SetImageForceCreate.
        /// </summary>
        public static void PasteImageToSkins(SkinElement sourceElement, Dictionary<SkinItemViewModel, List<SkinElement>> targets, IUndoManager undoManager, bool useTargetAsSource = false) {
            SkinElement source = sourceElement;
            float scaleFactor = source.ActualInfo.ScaleFactor;
            var image = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, false);
            for (int i = 0; i < targets.Count; i++) {
                SkinItemViewModel vm = targets.ElementAt(i).Key;
                foreach (SkinElement target in targets.ElementAt(i).Value) {
                    if (useTargetAsSource) {
                        source = MayBe.Get(target.Owner.Container.GetSkin(sourceElement.Owner.ProductId), x => x.Elements[sourceElement.ElementName], null);
                        if (source == null) continue;
                        scaleFactor = source.ActualInfo.ScaleFactor;
                        image = ImageAndGlyphHelper.GetDataImageContainer(source, scaleFactor, false);
                    }
                    image.UpdateName(target, true, true);
                    ImageAndGlyphHelper.SetImageForceCreate(target, image, vm, undoManager);
                    Messenger.Default.Send("Update LookAndFeelPreview", vm);
                }
            }
        }
        /// <summary>
        /// Without propertiesToPaste, only custom properties the target already has are
        /// overwritten; the list adds further keys to copy. UpdateUndoRedo is sent once, and only
        /// if at least one target was changed.
        /// </summary>
        public static void PasteItemStyle(SkinElement copyFrom, IEnumerable<SkinElement> targetElements, SkinItemViewModel viewModel, IUndoManager undoManager, ISkinEditorSettingService settingService, IEnumerable<string> propertiesToPaste = null, bool useTargetAsSource = false) {
            bool itemStyleChanged = false;
            foreach (SkinElement copyTo in targetElements) {
                SkinElement source = copyFrom;
                if (useTargetAsSource) {
                    source = MayBe.Get(copyTo.Owner.Container.GetSkin(copyFrom.Owner.ProductId), x => x.Elements[copyFrom.ElementName], null);
                    if (source == null) continue;
                }
                // A target that is the source itself, by reference or by Equals, is skipped, so no
                // self-paste and no undo entry happen for it.
                if (copyTo == source) continue;
                if (Object.Equals(source, copyTo)) continue;
                // The snapshot must be taken before any Assign below, because it is the state that
                // undo restores.
                ItemStyle copyOldStyle = new ItemStyle(copyTo);
                copyTo.Color.Assign(source.Color);
                copyTo.Border.Assign(source.Border);
                PasteSizeProperties(copyTo, source);
                // Passing false keeps target properties that the source lacks; only the filtered
                // keys are written.
                PasteCustomProperties(copyTo.Properties, source.Properties, false, propertiesToPaste);
                // This runs after the custom-property paste and compares whether each element has
                // a ForeColor property.
                PasteForeColorSpecial(copyTo, source);
                // Settings are copied after the paste, so the names are read from the target's new
                // contents.
                UpdatePropertySettings(source, copyTo, copyTo.Color, settingService);
                UpdatePropertySettings(source, copyTo, copyTo.Border, settingService);
                UpdateSizePropertySettings(source, copyTo, settingService);
                UpdateCustomPropertySettings(source, copyTo, settingService);
                // The undo entry is keyed by the target element and stores the pre-paste snapshot
                // as its value.
                undoManager.AddToUndoStack(copyTo, "Paste Item Style", UndoPasteStyleAction, copyOldStyle, null);
                itemStyleChanged = true;
            }
            if (itemStyleChanged) {
                Messenger.Default.Send("UpdateUndoRedo", viewModel);
            }
        }
        /// <summary>
        /// Handles the case where the source has no ForeColor property but the target does. The
        /// target's property is then set from the source Color's ForeColor instead of keeping its
        /// own value.
        /// </summary>
        static void PasteForeColorSpecial(SkinElement copyTo, SkinElement copyFrom) {
            object copyToForeColor = copyTo.Properties["ForeColor"];
            object copyFromForeColor = copyFrom.Properties["ForeColor"];
            if (copyFromForeColor == null && copyToForeColor != null) {
                copyTo.Properties["ForeColor"] = copyFrom.Color.ForeColor;
            }
        }
        /// <summary>
        /// Takes a fresh snapshot of the element's current state, restores the stored one, and
        /// returns the fresh snapshot. Custom properties are cleared and then refilled from the
        /// stored snapshot, so keys added by the paste are removed. Returns null when the key or
        /// value is not of the expected type.
        /// </summary>
        static object UndoPasteStyleAction(object ownerKey, object undoRedoValue, object[] parameters) {
            SkinElement sourceElement = ownerKey as SkinElement;
            ItemStyle oldValues = undoRedoValue as ItemStyle;
            if (oldValues == null || sourceElement == null) return null;
            ItemStyle newValues = new ItemStyle(sourceElement);
            sourceElement.Color.Assign(oldValues.Color);
            sourceElement.Border.Assign(oldValues.Border);

            PasteSizeProperties(sourceElement, oldValues);
            PasteCustomProperties(sourceElement.Properties, oldValues.CustomProperties, true, null);
            return newValues;
        }
        static void UpdateCustomPropertySettings(SkinElement copyFrom, SkinElement copyTo, ISkinEditorSettingService settingService) {
            // Names and types come from the target after the paste. Hashtable Keys and Values
            // enumerate in matching order, so propTypes[i] belongs to propNames[i].
            string[] propNames = SkinEditorHelper.GetHash(copyTo.Properties).Keys.Cast<string>().ToArray();
            Type[] propTypes = SkinEditorHelper.GetHash(copyTo.Properties).Values.Cast<object>().Select(x => x.GetType()).ToArray();
            UpdatePropertySettingsCore(copyFrom, copyTo, propNames, propTypes, settingService);
        }
        static void UpdatePropertySettings(SkinElement copyFrom, SkinElement copyTo, object targetProperty, ISkinEditorSettingService settingService) {
            // Uses the object's component-model property names, such as those of SkinColor or
            // SkinBorder. No types are passed here, so no key is doubled.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(targetProperty);
            string[] propNames = new string[properties.Count];
            for (int i = 0; i < properties.Count; i++) {
                propNames[i] = properties[i].Name;
            }
            UpdatePropertySettingsCore(copyFrom, copyTo, propNames, settingService);
        }
        static void UpdatePropertySettingsCore(SkinElement copyFrom, SkinElement copyTo, string[] propertyNames, ISkinEditorSettingService settingService) {
            UpdatePropertySettingsCore(copyFrom, copyTo, propertyNames, null, settingService);
        }
        /// <summary>
        /// For each property name, copies three editor settings from the source key to the target
        /// key: display name, category and hidden flag. A setting that has no value on the source
        /// leaves the target's setting as it is.
        /// </summary>
        static void UpdatePropertySettingsCore(SkinElement copyFrom, SkinElement copyTo, string[] propertyNames, Type[] propertyTypes, ISkinEditorSettingService settingService) {
            string sourceKeyPrepend = VirtualObjectPropertyDescriptorBase.GetNameKey(null, copyFrom);
            string targetKeyPrepend = VirtualObjectPropertyDescriptorBase.GetNameKey(null, copyTo);
            for (int i = 0; i < propertyNames.Length; i++) {
                // Each key is the property name followed by the element's name key.
                string sourceKey = propertyNames[i] + sourceKeyPrepend;
                string targetKey = propertyNames[i] + targetKeyPrepend;
                // For Color-typed properties the name key is appended a second time. For example,
                // name N with key K becomes N+K+K instead of N+K. With propertyTypes null this
                // check is false.
                if (MayBe.Get(MayBe.Get(propertyTypes, x => x[i], null), x => x == typeof(Color), false)) {
                    sourceKey += sourceKeyPrepend;
                    targetKey += targetKeyPrepend;
                }
                // Each key goes through its own element's GetPropertyKey before the setting
                // lookup.
                string sourceKeyFull = copyFrom.GetPropertyKey(sourceKey);
                string targetKeyFull = copyTo.GetPropertyKey(targetKey);
                MayBe.Do(MayBe.Get(settingService.GetProperty(sourceKeyFull, SkinEditorSettingType.PropertyDisplayNameAttribute), x => x.Value, null), displayName => {
                    settingService.AddProperty(targetKeyFull, SkinEditorSettingType.PropertyDisplayNameAttribute, displayName);
                });
                MayBe.Do(MayBe.Get(settingService.GetProperty(sourceKeyFull, SkinEditorSettingType.PropertyCategoryAttribute), x => x.Value, null), category => {
                    settingService.AddProperty(targetKeyFull, SkinEditorSettingType.PropertyCategoryAttribute, category);
                });
                MayBe.Do(MayBe.Get(settingService.GetProperty(sourceKeyFull, SkinEditorSettingType.HideProperty), x => x.Value, null), hidden => {
                    settingService.AddProperty(targetKeyFull, SkinEditorSettingType.HideProperty, hidden);
                });
            }
        }

        /// <summary>
        /// Covers the nine size-related objects of the target after the paste: margins, offsets and
        /// sizes in regular, touch and compact form.
        /// </summary>
        static void UpdateSizePropertySettings(SkinElement copyFrom, SkinElement copyTo, ISkinEditorSettingService settingService) {
            SizeWrapper size = new SizeWrapper(copyTo);
            UpdatePropertySettings(copyFrom, copyTo, size.ContentMargins, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.ContentMarginsTouch, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.ContentMarginsCompact, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.Offset, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.OffsetTouch, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.OffsetCompact, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.Size, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.SizeTouch, settingService);
            UpdatePropertySettings(copyFrom, copyTo, size.SizeCompact, settingService);
        }
        /// <summary>
        /// Margins are always assigned, while offsets and sizes are written only when they differ.
        /// Offsets are changed in place with a new Point. Sizes are replaced by new instances, so
        /// target and source never share one.
        /// </summary>
        static void PasteSizePropertiesCore(SizeWrapper to, SizeWrapper from) {
            to.ContentMargins.Assign(from.ContentMargins);
            to.ContentMarginsTouch.Assign(from.ContentMarginsTouch);
            to.ContentMarginsCompact.Assign(from.ContentMarginsCompact);
            if (!Object.Equals(to.Offset, from.Offset)) {
                to.Offset.Kind = from.Offset.Kind;
                to.Offset.Offset = new Point(from.Offset.Offset.X, from.Offset.Offset.Y);
            }
            if (!Object.Equals(to.OffsetTouch, from.OffsetTouch)) {
                to.OffsetTouch.Kind = from.OffsetTouch.Kind;
                to.OffsetTouch.Offset = new Point(from.OffsetTouch.Offset.X, from.OffsetTouch.Offset.Y);
            }
            if (!Object.Equals(to.OffsetCompact, from.OffsetCompact)) {
                to.OffsetCompact.Kind = from.OffsetCompact.Kind;
                to.OffsetCompact.Offset = new Point(from.OffsetCompact.Offset.X, from.OffsetCompact.Offset.Y);
            }
            if (!Object.Equals(to.Size, from.Size)) {
                to.Size = new SkinSize(from.Size.MinSize, from.Size.AllowHGrow, from.Size.AllowVGrow);
            }
            if (!Object.Equals(to.SizeTouch, from.SizeTouch)) {
                to.SizeTouch = new SkinSizeTouch(from.SizeTouch);
            }
            if (!Object.Equals(to.SizeCompact, from.SizeCompact)) {
                to.SizeCompact = new SkinSizeCompact(from.SizeCompact);
            }
        }
        /// <summary>
        /// Both property bags are read through the non-public CustomProperties Hashtable. The
        /// target's keys are copied to a list before removal, because removing entries while
        /// enumerating a Hashtable's keys would throw.
        /// </summary>
        static void PasteCustomProperties(SkinProperties pasteTo, SkinProperties pasteFrom, bool clearTargetProperties, IEnumerable<string> propertiesToPaste) {
            PropertyInfo pinfo = typeof(SkinProperties).GetProperty("CustomProperties", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> pasteToKeys;
            if (clearTargetProperties) {
                pasteToKeys = new List<string>((pinfo.GetValue(pasteTo, null) as Hashtable).Keys.Cast<string>());
                foreach (string propKey in pasteToKeys) {
                    pasteTo.RemoveProperty(propKey);
                }
            }            
            List<string> pasteFromKeys = new List<string>((pinfo.GetValue(pasteFrom, null) as Hashtable).Keys.Cast<string>());
            foreach (string key in pasteFromKeys) {
                // When not clearing, a key is pasted only if the target already has it or
                // propertiesToPaste names it. Example: source {A,B}, target {A} and list {B}
                // pastes both keys, while a null list pastes only A.
                if (!clearTargetProperties && !pasteTo.ContainsProperty(key) && !MayBe.Get(propertiesToPaste, x => x.Contains(key), false)) {
                    continue;
                }
                if (pasteFrom[key].GetType().IsValueType || pasteFrom[key] is string) {
                    pasteTo[key] = pasteFrom[key];
                    continue;
                }
                object padding = null;
                // SkinPaddingEdges values get a fresh copy, so the two elements do not share one
                // instance.
                if (pasteFrom[key] is SkinPaddingEdges)
                    padding = MayBe.Do(new SkinPaddingEdges(), x => x.Assign(pasteFrom[key] as SkinPaddingEdges));
                pasteTo[key] = padding;
            }            
        }
        static void PasteSizeProperties(SkinElement pasteTo, SkinElement pasteFrom) {
            var to = new SizeWrapper(pasteTo);
            var from = new SizeWrapper(pasteFrom);
            PasteSizePropertiesCore(to, from);
        }
        /// <summary>
        /// This overload is used by undo and reads the values from an ItemStyle snapshot through
        /// SizeWrapperEx.
        /// </summary>
        static void PasteSizeProperties(SkinElement pasteTo, ItemStyle pasteFrom) {
            var to = new SizeWrapper(pasteTo);
            var from = new SizeWrapperEx(pasteFrom);
            PasteSizePropertiesCore(to, from);
        }
    }
}
