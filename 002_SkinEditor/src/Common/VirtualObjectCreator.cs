/*
 * Builds the property-grid model for a skin or a skin element. The result is a VirtualObject whose
 * descriptor list holds the item's custom properties, the skin's colors, and the element's color,
 * border, size, image and glyph properties. Read-only rows follow for properties that other loaded
 * skins define but the edited item lacks. Every editable candidate passes through SkipProperty,
 * which applies per-property hide settings from the setting service. Comparison objects are built
 * without that service, so they get no hide settings and no inactive rows. The descriptor classes
 * take display names and categories from the same settings, keyed by the property name plus the
 * owner's name key.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Services;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System;
using System.Linq;

namespace SkinEditor.Common {
    public static class VirtualObjectCreator {
        /// <summary>
        /// Category given to every row built from a raw property or color table; ReservedGroupNames
        /// holds the same text.
        /// </summary>
        const string CustomPropertiesDefaultCategoryName = "Unlisted";
        /// <summary>
        /// Collects the additional keys of HideProperty settings that belong to the given skin or
        /// element, so AddHiddenPropertyCore leaves those properties out of the inactive rows. The
        /// service must be a SkinEditorSettingService, because its ShowHiddenProperties flag is
        /// read through a cast. When that flag is on, the list stays empty and nothing is filtered.
        /// </summary>
        static List<string> GetHiddenPropertiesAdditionalKeys(ISkinEditorSettingService settingService, Skin skin, SkinElement skinElement) {
            List<string> result = new List<string>();
            if((settingService as SkinEditorSettingService).ShowHiddenProperties) {
                return result;
            }
            // A setting counts only if its key starts with the owner's bare key, GetPropertyKey of
            // an empty name; when both a skin and an element are given, the key must match both
            // prefixes.
            foreach(SkinEditorSetting setting in SkinEditorSettingService.SettingList) {
                if(setting.SettingType == SkinEditorSettingType.HideProperty) {
                    if(skin != null && !setting.Key.StartsWith(skin.GetPropertyKey(string.Empty)))
                        continue;
                    if(skinElement != null && !setting.Key.StartsWith(skinElement.GetPropertyKey(string.Empty)))
                        continue;
                    // Keys naming a browsable Color, Border or size property of the element are
                    // left out, since those are ordinary element properties checked by
                    // SkipProperty.
                    if(IsSettingFromSkinElementColor(skinElement, setting.Key))
                        continue;
                    // Only the additional part of the key is stored, the form
                    // AddHiddenPropertyCore compares with property names from other skins.
                    result.Add(setting.Key.GetSkinAdditionalKey(true));
                }
            }
            return result;
        }
        /// <summary>
        /// Returns true when the additional part of key equals the name of a browsable property on
        /// the element's Color object, on its Border object or on the SizeWrapper type; it returns
        /// false for a null element. SizeWrapper is inspected by type, so no wrapper instance is
        /// needed.
        /// </summary>
        static bool IsSettingFromSkinElementColor(SkinElement skinElement, string key) {
            if(skinElement == null) {
                return false;
            }
            var additionalKey = key.GetSkinAdditionalKey(true);
            foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(skinElement.Color)) {
                if (!property.IsBrowsable || !(additionalKey == property.Name))
                    continue;
                return true;
            }
            foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(skinElement.Border)) {
                if (!(property.IsBrowsable && additionalKey == property.Name))
                    continue;
                return true;
            }
            foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(SizeWrapper))) {
                if (!(property.IsBrowsable && additionalKey == property.Name))
                    continue;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Appends read-only rows for properties and colors found in other loaded skins but absent
        /// from the edited item. For a skin, its Properties and Colors are compared; for an element
        /// alone, its Properties are compared with the same-named element of each other skin of the
        /// same product, and colors are not compared. Containers are visited template skin first,
        /// and the first skin that supplies a missing name wins. A value from the template skin
        /// therefore takes precedence and is flagged as coming from the base skin.
        /// </summary>
        static void AddHiddenPropertiesFromOtherSkins(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            if(skin == null && skinElement == null) {
                return;
            }
            bool skinAvailable = skin != null;
            Hashtable originalSkinProperties = SkinEditorHelper.GetHash(skinAvailable ? skin.Properties : skinElement.Properties);
            Hashtable originalSkinColors = skinAvailable ? SkinEditorHelper.GetHash(skin.Colors) : new Hashtable();
            //Key - PropertyCode, Tuple - DisplayName, Category, Value, IsFromBaseSkin
            Dictionary<string, Tuple<string, string, object, bool>> resultDifferenceProperties = new Dictionary<string, Tuple<string, string, object, bool>>();
            Dictionary<string, Tuple<string, string, object, bool>> resultDifferenceColors = new Dictionary<string, Tuple<string, string, object, bool>>();
            // Keys hidden by settings for this owner; the list is empty when hidden properties are
            // shown.
            List<string> hiddenAdditionalKeys = GetHiddenPropertiesAdditionalKeys(settingService, skin, skinElement);
            SkinContainer baseSkinContainer = null;
            // baseSkinContainer becomes the container whose SkinName equals the owner's template,
            // and stays null when none matches.
            List<SkinContainer> sortedSkinContainers = GetSortedSkinsByTemplateSkinName(skin, skinElement, skinAvailable, ref baseSkinContainer);
            foreach(var skinContainer in sortedSkinContainers) {
                if(skinContainer.SkinName == "SkinEditor") {
                    continue;
                }
                // The other skin is fetched for the edited item's product, so only skins of the
                // same product are compared.
                Skin cntSkin = skinContainer.GetSkin(skinAvailable ? skin.ProductId : skinElement.Owner.ProductId);
                if(cntSkin == null) {
                    continue;
                }
                // For an element, the counterpart is looked up by element name, and a skin lacking
                // that element is skipped just below.
                SkinElement cntSkinElement = skinAvailable ? null : cntSkin[skinElement.ElementName];
                if(skinAvailable && cntSkin == null)
                    continue;
                if(!skinAvailable && cntSkinElement == null)
                    continue;
                Hashtable skinProperties = SkinEditorHelper.GetHash(skinAvailable ? cntSkin.Properties : cntSkinElement.Properties);
                // Element mode uses an empty color table, so its color loop adds nothing.
                Hashtable skinColors = skinAvailable ? SkinEditorHelper.GetHash(cntSkin.Colors) : new Hashtable();
                foreach(DictionaryEntry otherPropertyPair in skinProperties) {
                    AddHiddenPropertyCore(skin, skinElement, settingService, originalSkinProperties, hiddenAdditionalKeys, resultDifferenceProperties, baseSkinContainer, skinContainer, otherPropertyPair);
                }
                foreach(DictionaryEntry otherColorPair in skinColors) {
                    AddHiddenPropertyCore(skin, skinElement, settingService, originalSkinColors, hiddenAdditionalKeys, resultDifferenceColors, baseSkinContainer, skinContainer, otherColorPair);
                }
            }
            // Names listed by SkinDifferenceProperty are collected above but never turned into
            // rows.
            foreach(KeyValuePair<string, Tuple<string, string, object, bool>> item in resultDifferenceProperties) {
                if (item.Key.SkinDifferenceProperty())
                    continue;
                vo.Properties.Add(new OtherSkinPropertyDescriptor(item.Key, item.Value.Item1, item.Value.Item2, item.Value.Item3, item.Value.Item4));
            }
            foreach(KeyValuePair<string, Tuple<string, string, object, bool>> item in resultDifferenceColors) {
                if (item.Key.SkinDifferenceProperty())
                    continue;
                // Values from color tables are unboxed to Color for the color descriptor, which
                // shows them under Inactive Colors.
                vo.Properties.Add(new OtherSkinColorDescriptor(item.Key, item.Value.Item1, item.Value.Item2, (Color)item.Value.Item3, item.Value.Item4));
            }
        }
        /// <summary>
        /// Records one candidate row. A property from another skin is kept only if its value is
        /// non-null, its name is not hidden by a setting, the edited item lacks it, and no earlier
        /// skin already supplied it. Example: the edited skin lacks Foo, the template skin has Foo
        /// = 5 and a later skin has Foo = 7. The entry stores 5 with the base-skin flag true, and
        /// the later value is ignored. The tuple holds display name, category, value and that flag.
        /// </summary>
        static void AddHiddenPropertyCore(Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService, Hashtable originalProperties, List<string> hiddenAdditionalKeys, Dictionary<string, Tuple<string, string, object, bool>> resultDifferenceProperties, SkinContainer baseSkinContainer, SkinContainer cnt, DictionaryEntry otherPropertyPair) {
            string propertyName = (string)otherPropertyPair.Key;
            if(otherPropertyPair.Value == null || hiddenAdditionalKeys.Contains(propertyName)) {
                return;
            }
            if(!originalProperties.ContainsKey(propertyName) && !resultDifferenceProperties.ContainsKey(propertyName)) {
                // Null entries in another theme's hash were skipped above, so the value is
                // non-null here.
                Type type = otherPropertyPair.Value.GetType();
                // Display name and category use the edited owner's keys, so settings written for
                // it apply to these rows; the color flag selects the color form of the key.
                string categoryName = GetOtherPropertyCategory(skin, skinElement, settingService, propertyName, type == typeof(System.Drawing.Color));
                string displayName = GetOtherPropertyDisplayName(skin, skinElement, settingService, propertyName, type == typeof(Color));
                resultDifferenceProperties.Add(propertyName, new Tuple<string, string, object, bool>(displayName, categoryName, otherPropertyPair.Value, baseSkinContainer == cnt));
            }
        }
        /// <summary>
        /// Orders the loaded skin containers for comparison. The container named by the owner's
        /// template comes first, then every other container in SkinManager order, and the
        /// SkinEditor container is always left out. The template name comes from the skin's
        /// container, or from the element owner's container when there is no skin or the skin has
        /// no container. baseSkinContainer is assigned only on a match, so on a miss the caller's
        /// null survives and the list has no leading base entry.
        /// </summary>
        static List<SkinContainer> GetSortedSkinsByTemplateSkinName(Skin skin, SkinElement skinElement, bool isSkinAvailable, ref SkinContainer baseSkinContainer) {
            string resultSkinName = string.Empty;
            if(isSkinAvailable && skin.Container != null) {
                resultSkinName = skin.Container.Template;
            } else if(skinElement != null && skinElement.Owner != null && skinElement.Owner.Container != null) {
                resultSkinName = skinElement.Owner.Container.Template;
            }
            foreach(SkinContainer cnt in SkinManager.Default.Skins) {
                if(cnt.SkinName == resultSkinName) {
                    baseSkinContainer = cnt;
                    break;
                }
            }
            var resultList = new List<SkinContainer>();
            if(baseSkinContainer != null) {
                resultList.Add(baseSkinContainer);
            }
            foreach(SkinContainer cnt in SkinManager.Default.Skins) {
                if(cnt.SkinName == "SkinEditor" || baseSkinContainer == cnt) {
                    continue;
                }
                resultList.Add(cnt);
            }
            return resultList;
        }
        /// <summary>
        /// Reads the display-name setting for a property the edited item lacks. It builds the same
        /// key form an active descriptor uses: the raw name plus the owner's name key, passed to
        /// GetPropertyKey of the skin, or of the element when there is no skin. For a color the
        /// name key is appended twice, once in the branch and once on the next line. A skin or an
        /// element must be given, since the key needs an owner.
        /// </summary>
        public static string GetOtherPropertyDisplayName(Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService, string otherPropertyName, bool isColor) {
            if(isColor) {
                otherPropertyName += VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            }
            string propertyName = otherPropertyName + VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            string key = skin != null ? skin.GetPropertyKey(propertyName) : skinElement.GetPropertyKey(propertyName);
            return settingService.GetProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute).Get(x => x.Value);
        }
        /// <summary>
        /// Builds the key exactly as GetOtherPropertyDisplayName does, but reads the category
        /// setting.
        /// </summary>
        public static string GetOtherPropertyCategory(Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService, string otherPropertyName, bool isColor) {
            if(isColor) {
                otherPropertyName += VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            }
            string propertyName = otherPropertyName + VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            string key = skin != null ? skin.GetPropertyKey(propertyName) : skinElement.GetPropertyKey(propertyName);
            return settingService.GetProperty(key, SkinEditorSettingType.PropertyCategoryAttribute).Get(x => x.Value);
        }
        /// <summary>
        /// Property names never shown as inactive rows; the match is exact and case-sensitive.
        /// </summary>
        static bool SkinDifferenceProperty(this string key) {
            if(key == "DxSolidColor")
                return true;
            if(key == "AllowTouch")
                return true;
            if(key == "AllowCompact")
                return true;
            if(key == "UseColor")
                return true;
            if(key == "UseColor2")
                return true;
            return false;
        }
        /// <summary>
        /// Builds the editable part of the grid object. Custom properties come first, from the
        /// element's Properties when an element is given and from the skin's otherwise. The skin's
        /// colors follow when a skin is given, then the element's color, border, size, image and
        /// glyph properties when an element is given. This call order fixes the order of
        /// descriptors in vo.Properties.
        /// </summary>
        static VirtualObject CreateVirtualObjectCore(SkinItem skinItem, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) {
            var vo = new VirtualObject();
            AddCustomProperties(skin, skinElement, vo, settingService);
            if(skin != null) {
                AddSkinProperties(skin, skinElement, vo, settingService);
            }
            if(skinElement != null) {
                AddSkinElementProperties(skin, skinElement, vo, settingService);
            }
            return vo;
        }
        /// <summary>
        /// Decides whether an image or glyph property is offered. A SvgPaletteDictionary property
        /// is always offered when the element's image has an SVG image, even if it is read-only or
        /// not browsable. Otherwise read-only properties are dropped and the descriptor's Browsable
        /// flag decides.
        /// </summary>
        static bool IsBrowsable(PropertyDescriptor pd, SkinImage image) {
            if(image != null && image.HasSvgImage && pd.PropertyType == typeof(SvgPaletteDictionary)) {
                return true;
            }
            if (pd.IsReadOnly)
                return false;
            return pd.IsBrowsable;
        }
        /// <summary>
        /// Returns true when a candidate property must not appear. With shouldCheckByDisplayInfo,
        /// the name plus the Image or Glyph suffix must have an entry in
        /// PropertyGridDisplayInfoDictionary, which guarantees that the callers' lookup with the
        /// same key succeeds. Any name containing DxSolidColor or MaskColor is always skipped, even
        /// without a setting service. Without a service nothing else is skipped. Otherwise the name
        /// becomes a key through the element, or the skin when there is no element, and a
        /// HideProperty setting on that key hides it.
        /// </summary>
        internal static bool SkipProperty(Skin skin, SkinElement skinElement, string entry, ISkinEditorSettingService settingService, bool shouldCheckByDisplayInfo = false, string imageOrGlyph = "") {
            if(shouldCheckByDisplayInfo && !PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary.ContainsKey(entry + imageOrGlyph)) {
                return true;
            }
            if(entry.Contains("DxSolidColor")) {
                return true;
            }
            if(entry.Contains("MaskColor")) {
                return true;
            }
            if(settingService == null)
                return false;
            string key = skinElement == null ? skin.GetPropertyKey(entry) : skinElement.GetPropertyKey(entry);
            return settingService.ContainsProperty(key, SkinEditorSettingType.HideProperty);
        }
        /// <summary>
        /// Builds a grid object for comparison. No setting service is passed, so no hide settings
        /// apply, display names keep their defaults and no inactive rows are added. Unlike
        /// CreateVirtualObjectCore, an element's object gets no skin colors even when a skin is
        /// also given; skin colors are used only without an element, and then a skin must be given.
        /// </summary>
        public static VirtualObject CreateCompareVirtualObject(Skin skin, SkinElement skinElement) {
            var vo = new VirtualObject();
            AddCustomProperties(skin, skinElement, vo, null);
            if(skinElement != null) {
                AddSkinElementProperties(skin, skinElement, vo, null);
            } else {
                AddSkinProperties(skin, skinElement, vo, null);
            }
            return vo;
        }
        /// <summary>
        /// Full grid object for the editor: editable descriptors first, then the inactive rows from
        /// other skins appended after them.
        /// </summary>
        public static VirtualObject CreateVirtualObject(SkinItem skinItem, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) {
            var vo = CreateVirtualObjectCore(skinItem, skin, skinElement, settingService);
            AddHiddenPropertiesFromOtherSkins(skin, skinElement, vo, settingService);
            return vo;
        }
        /// <summary>
        /// Turns each non-null entry of the owner's property table into a row in the Unlisted
        /// category. A Color value gets a ColorPropertyDescriptor that wraps a
        /// DictPropertyDescriptor over the same entry and uses the owner's CommonSkin. Any other
        /// value gets the DictPropertyDescriptor directly. Whenever an element is given, its table
        /// is used and its owner supplies the common skin.
        /// </summary>
        static void AddCustomProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            if(skin == null && skinElement == null) {
                return;
            }
            Hashtable h = SkinEditorHelper.GetHash(skinElement == null ? skin.Properties : skinElement.Properties);
            foreach(DictionaryEntry e in h) {
                if(e.Value == null) {
                    continue;
                }
                Type valueType = e.Value.GetType();
                if(valueType.Equals(typeof(Color))) {
                    Skin commonSkin = (skinElement == null ? skin : skinElement.Owner).CommonSkin;
                    var colorPropertyDescriptor = new ColorPropertyDescriptor(vo, commonSkin, new DictPropertyDescriptor(h, e, valueType, CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService), CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService);
                    // The hide check uses the built descriptor's Name, not the raw table key.
                    if(!SkipProperty(skin, skinElement, colorPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(colorPropertyDescriptor);
                    }
                } else {
                    var dictPropertyDescriptor = new DictPropertyDescriptor(h, e, valueType, CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, dictPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(dictPropertyDescriptor);
                    }
                }
            }
        }
        /// <summary>
        /// Adds rows for the browsable properties of the element's Border object. Each property
        /// needs a display-info entry under its own name, which supplies its category and display
        /// name. Color-typed properties get a ColorPropertyDescriptor bound to the owner's
        /// CommonSkin, and the rest get a SimplePropertyDescriptor. Each row is checked twice:
        /// first by raw property name, then by the built descriptor's Name.
        /// </summary>
        static void AddSkinElementBorderProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            PropertyDescriptorCollection borderProperties = TypeDescriptor.GetProperties(skinElement.Border);
            foreach(PropertyDescriptor pr in borderProperties) {
                if(!pr.IsBrowsable || SkipProperty(skin, skinElement, pr.Name, settingService, true)) {
                    continue;
                }
                var info = PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary[pr.Name];
                if(pr.PropertyType.Equals(typeof(Color))) {
                    // skinElement is non-null here, since its Border was read above, so the common
                    // skin comes from the element's owner.
                    Skin commonSkin = (skinElement == null ? skin : skinElement.Owner).CommonSkin;
                    var colorPropertyDescriptor = new ColorPropertyDescriptor(skinElement.Border, commonSkin, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, colorPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(colorPropertyDescriptor);
                    }
                } else {
                    var simplePropertyDescriptor = new SimplePropertyDescriptor(skinElement.Border, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, simplePropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(simplePropertyDescriptor);
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as the border rows, applied to the element's Color object.
        /// </summary>
        static void AddSkinElementColorProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            PropertyDescriptorCollection colorProperties = TypeDescriptor.GetProperties(skinElement.Color);
            foreach(PropertyDescriptor pr in colorProperties) {
                if(!pr.IsBrowsable || SkipProperty(skin, skinElement, pr.Name, settingService, true)) {
                    continue;
                }
                var info = PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary[pr.Name];
                if(pr.PropertyType.Equals(typeof(Color))) {
                    Skin commonSkin = (skinElement == null ? skin : skinElement.Owner).CommonSkin;
                    var colorPropertyDescriptor = new ColorPropertyDescriptor(skinElement.Color, commonSkin, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, colorPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(colorPropertyDescriptor);
                    }
                } else {
                    var simplePropertyDescriptor = new SimplePropertyDescriptor(skinElement.Color, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, simplePropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(simplePropertyDescriptor);
                    }
                }
            }
        }
        /// <summary>
        /// Adds rows for the glyph's properties. Display info is keyed with a Glyph suffix, so a
        /// glyph property and an image property with the same name get separate entries. The
        /// properties are enumerated from GlyphCore, while the descriptors are bound to
        /// ActualInfo.GlyphCore as their component.
        /// </summary>
        static void AddSkinElementGlyphProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            PropertyDescriptorCollection glyphProperties = TypeDescriptor.GetProperties(skinElement.GlyphCore);
            foreach(PropertyDescriptor pr in glyphProperties) {
                if(!IsBrowsable(pr, skinElement.ImageCore) || SkipProperty(skin, skinElement, pr.Name, settingService, true, "Glyph")) {
                    continue;
                }
                var info = PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary[pr.Name + "Glyph"];
                var simplePropertyDescriptor = new ImageOrGlyphSimplePropertyDescriptor(skinElement.ActualInfo.GlyphCore, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                if(!SkipProperty(skin, skinElement, simplePropertyDescriptor.Name, settingService, false)) {
                    vo.Properties.Add(simplePropertyDescriptor);
                }
            }
        }
        /// <summary>
        /// Image counterpart of the glyph rows. The properties come from ActualInfo.ImageCore and
        /// display info is keyed with an Image suffix. The SVG palette exception in IsBrowsable is
        /// tested against the element's ImageCore.
        /// </summary>
        static void AddSkinElementImageProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            PropertyDescriptorCollection imageProperties = TypeDescriptor.GetProperties(skinElement.ActualInfo.ImageCore);
            foreach(PropertyDescriptor pr in imageProperties) {
                if(!IsBrowsable(pr, skinElement.ImageCore) || SkipProperty(skin, skinElement, pr.Name, settingService, true, "Image")) {
                    continue;
                }
                var info = PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary[pr.Name + "Image"];
                var simplePropertyDescriptor = new ImageOrGlyphSimplePropertyDescriptor(skinElement.ActualInfo.ImageCore, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService);
                if(!SkipProperty(skin, skinElement, simplePropertyDescriptor.Name, settingService, false)) {
                    vo.Properties.Add(simplePropertyDescriptor);
                }
            }
        }
        /// <summary>
        /// Fixed order of element rows: color, border, sizes, image, glyph.
        /// </summary>
        static void AddSkinElementProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            AddSkinElementColorProperties(skin, skinElement, vo, settingService);
            AddSkinElementBorderProperties(skin, skinElement, vo, settingService);
            AddSkinElementSizesProperties(skin, skinElement, vo, settingService);
            AddSkinElementImageProperties(skin, skinElement, vo, settingService);
            AddSkinElementGlyphProperties(skin, skinElement, vo, settingService);
        }
        /// <summary>
        /// Adds size rows through a SizeWrapper around the element, so each descriptor edits the
        /// wrapper object rather than the element. The display-info default value is cloned when it
        /// implements ICloneable, so each descriptor gets its own copy instead of sharing the
        /// dictionary's instance.
        /// </summary>
        static void AddSkinElementSizesProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            var sizeWrapper = new SizeWrapper(skinElement);
            PropertyDescriptorCollection glyphProperties = TypeDescriptor.GetProperties(sizeWrapper);
            foreach(PropertyDescriptor pr in glyphProperties) {
                if(!pr.IsBrowsable || SkipProperty(skin, skinElement, pr.Name, settingService, true)) {
                    continue;
                }
                var info = PropertyGridDisplayInfo.PropertyGridDisplayInfoDictionary[pr.Name];
                var simplePropertyDescriptor = new SimplePropertyDescriptor(sizeWrapper, pr, info.DefaultCategory, info.DefaultDisplayName, skin, skinElement, settingService, (info.DefaultValue as ICloneable)?.Clone() ?? info.DefaultValue);
                if(!SkipProperty(skin, skinElement, simplePropertyDescriptor.Name, settingService, false)) {
                    vo.Properties.Add(simplePropertyDescriptor);
                }
            }
        }
        /// <summary>
        /// Turns the skin's color table into Unlisted rows, treating it the way AddCustomProperties
        /// treats a property table; a skin must be given. When an element is also given, color rows
        /// use the CommonSkin of the element's owner.
        /// </summary>
        static void AddSkinProperties(Skin skin, SkinElement skinElement, VirtualObject vo, ISkinEditorSettingService settingService) {
            Hashtable h = SkinEditorHelper.GetHash(skin.Colors);
            foreach(DictionaryEntry e in h) {
                if(e.Value == null) {
                    continue;
                }
                Type valueType = e.Value.GetType();
                if(valueType.Equals(typeof(Color))) {
                    Skin commonSkin = (skinElement == null ? skin : skinElement.Owner).CommonSkin;
                    var colorPropertyDescriptor = new ColorPropertyDescriptor(vo, commonSkin, new DictPropertyDescriptor(h, e, valueType, CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService), CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, colorPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(colorPropertyDescriptor);
                    }
                } else {
                    var dictPropertyDescriptor = new DictPropertyDescriptor(h, e, valueType, CustomPropertiesDefaultCategoryName, null, skin, skinElement, settingService);
                    if(!SkipProperty(skin, skinElement, dictPropertyDescriptor.Name, settingService, false)) {
                        vo.Properties.Add(dictPropertyDescriptor);
                    }
                }
            }
        }
        public static string[] ReservedGroupNames = { "Unlisted" };
    }
    /// <summary>
    /// Base descriptor whose Name is the raw property name plus the owner's name key, so settings
    /// are stored per skin or element. The display name and category are resolved once in the
    /// constructor from the setting service and then kept.
    /// </summary>
    public abstract class VirtualObjectPropertyDescriptorBase : PropertyDescriptor, IVirtualObjectPropertyDescriptor {
        string defaultDisplayName;
        string categoryFromSetting;
        string defaultCategory;
        string displayNameFromSetting;
        string nameKey;
        protected VirtualObjectPropertyDescriptorBase(string name, string defaultCategory, string defaultDisplayName, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) : base(name, null) {
            // Only the text before the first → is kept, so A→B gives A; Category returns this
            // value.
            DefaultCategory = defaultCategory.Split('→')[0];
            // Must run before the two setting lookups below, because they build their keys from
            // Name, which appends NameKey.
            NameKey = GetNameKey(skin, skinElement);
            // When a service is given and it disallows display-name attributes, the raw name with
            // the name key removed replaces the supplied display name.
            DefaultDisplayName = settingService == null || settingService.AllowPropertyDisplayNameAttribute ? defaultDisplayName : base.Name.Replace(NameKey, "");
            // Without a service GetDisplayName returns null, so the default display name is used.
            DisplayNameFromSetting = GetDisplayName(skin, skinElement, settingService) ?? DefaultDisplayName;
            // The fallback is the unsplit defaultCategory. Without a service, however,
            // GetCategoryName returns an empty string, so CategoryFromSetting is empty rather than
            // the default.
            CategoryFromSetting = GetCategoryName(skin, skinElement, settingService) ?? defaultCategory;
        }
        /// <summary>
        /// Reads the category setting stored under the owner's key for Name; it returns an empty
        /// string when there is no service or no owner.
        /// </summary>
        string GetCategoryName(Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) {
            if(settingService == null)
                return string.Empty;
            if(skin == null && skinElement == null) {
                return string.Empty;
            }
            string key = skinElement == null ? skin.GetPropertyKey(Name) : skinElement.GetPropertyKey(Name);
            return settingService.GetProperty(key, SkinEditorSettingType.PropertyCategoryAttribute).Get(x => x.Value);
        }
        /// <summary>
        /// Reads the display-name setting the same way; it returns null without a service and an
        /// empty string without an owner.
        /// </summary>
        string GetDisplayName(Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) {
            if(settingService == null)
                return null;
            if(skin == null && skinElement == null) {
                return string.Empty;
            }
            string key = skinElement == null ? skin.GetPropertyKey(Name) : skinElement.GetPropertyKey(Name);
            return settingService.GetProperty(key, SkinEditorSettingType.PropertyDisplayNameAttribute).Get(x => x.Value);
        }
        /// <summary>
        /// Key suffix identifying the owner: the element's key when an element is given, otherwise
        /// the skin's, and empty when there is neither.
        /// </summary>
        internal static string GetNameKey(Skin skin, SkinElement skinElement) {
            if(skin == null && skinElement == null) {
                return string.Empty;
            }
            return skinElement == null ? skin.GetPropertyKey() : skinElement.GetPropertyKey();
        }
        /// <summary>
        /// Sealed, so derived descriptors always report the split default category, whatever
        /// CategoryFromSetting holds.
        /// </summary>
        public sealed override string Category {
            get {
                return defaultCategory;
            }
        }
        public string CategoryFromSetting {
            get {
                return categoryFromSetting;
            }
            set {
                categoryFromSetting = value;
            }
        }
        public string DefaultCategory {
            get {
                return defaultCategory;
            }
            set {
                defaultCategory = value;
            }
        }
        /// <summary>
        /// Prefers the setting's display name. When that is null or empty, it shows the raw name
        /// without the name key, not DefaultDisplayName.
        /// </summary>
        public override string DisplayName {
            get {
                if(!string.IsNullOrEmpty(DisplayNameFromSetting)) {
                    return DisplayNameFromSetting;
                }
                return base.Name;
            }
        }
        public string DisplayNameFromSetting {
            get {
                return displayNameFromSetting;
            }
            set {
                displayNameFromSetting = value;
            }
        }
        /// <summary>
        /// Name used in setting keys and hide checks: for raw name N and name key K it is N
        /// followed by K.
        /// </summary>
        public override string Name {
            get {
                return base.Name + NameKey;
            }
        }
        public string NameKey {
            get {
                return nameKey;
            }
            set {
                nameKey = value;
            }
        }
        public string DefaultDisplayName {
            get {
                return defaultDisplayName;
            }
            set {
                defaultDisplayName = value;
            }
        }
    }
    /// <summary>
    /// Read-only row showing a value that another skin defines but the edited item lacks. Its value
    /// is the stored default's text whatever the component, and edits and resets do nothing. The
    /// default must be non-null, because its type is read in the constructor; AddHiddenPropertyCore
    /// never passes null.
    /// </summary>
    public class OtherSkinPropertyDescriptor : PropertyDescriptor {
        internal Type instancePropertyType;
        string displayNameFromSetting;
        protected string categoryFromSetting;
        readonly object defaultValue;
        readonly bool isPropertyFromBaseSkin;
        public OtherSkinPropertyDescriptor(string propertyName, string displayName, string categoryFromSetting, object defaultValue, bool isPropertyFromBaseSkin) : base(propertyName, null) {
            this.isPropertyFromBaseSkin = isPropertyFromBaseSkin;
            this.defaultValue = defaultValue;
            displayNameFromSetting = displayName;
            this.categoryFromSetting = categoryFromSetting;
            // Keeps the real type of the other skin's value, while the row itself reports string
            // as its property type.
            instancePropertyType = defaultValue.GetType();
        }
        public override string DisplayName {
            get {
                if(!string.IsNullOrEmpty(displayNameFromSetting)) {
                    return displayNameFromSetting;
                }
                return Name;
            }
        }
        public override bool CanResetValue(object component) { return false; }
        /// <summary>
        /// Formats the stored value with ToString and ignores component.
        /// </summary>
        public override object GetValue(object component) { return string.Format("{0}", defaultValue.ToString()); }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) { }
        public override bool ShouldSerializeValue(object component) { return false; }
        /// <summary>
        /// Fixed category for inactive property rows; the color subclass overrides it.
        /// </summary>
        public override string Category {
            get {
                return "Inactive Properties";
            }
        }
        public override Type ComponentType {
            get {
                return typeof(string);
            }
        }
        public override bool IsReadOnly {
            get {
                return true;
            }
        }
        public override Type PropertyType {
            get {
                return typeof(string);
            }
        }
        /// <summary>
        /// Returns the setting's category when it is non-empty, else the fixed inactive category of
        /// the row's actual class.
        /// </summary>
        public string CategoryFromSetting {
            get {
                if(!string.IsNullOrEmpty(categoryFromSetting)) {
                    return categoryFromSetting;
                }
                return Category;
            }
        }
        public object DefaultValue {
            get { return defaultValue; }
        }
        public bool IsPropertyFromBaseSkin {
            get { return isPropertyFromBaseSkin; }
        }
    }
    /// <summary>
    /// Inactive row for a value from another skin's color table; it differs from its base only in
    /// its fixed category.
    /// </summary>
    public class OtherSkinColorDescriptor : OtherSkinPropertyDescriptor {
        public OtherSkinColorDescriptor(string propertyName, string displayName, string categoryFromSetting, Color defaultValue, bool isPropertyFromBaseSkin) : base(propertyName, displayName, categoryFromSetting, defaultValue, isPropertyFromBaseSkin) { }
        public override string Category {
            get {
                return "Inactive Colors";
            }
        }
    }
    /// <summary>
    /// Holds the property-grid rows that are focused and selected, or only a path when built from
    /// one.
    /// </summary>
    public class PropertyGridSelectedInfo {
        PGRowInfo focusedRow;
        List<PGRowInfo> selectedRows;
        /// <summary>
        /// The focused row is added when no selected row has an equal Row, so it is always part of
        /// SelectedRows; focusedRow must be non-null because its Row is read.
        /// </summary>
        public PropertyGridSelectedInfo(PGRowInfo focusedRow, PGRowInfo[] selectedRows) : this() {
            this.focusedRow = focusedRow;
            this.selectedRows = new List<PGRowInfo>(selectedRows);
            if(!this.selectedRows.Any(row => row.Row.Equals(focusedRow.Row)))
                this.selectedRows.Add(focusedRow);
        }
        public PropertyGridSelectedInfo() {
            this.selectedRows = new List<PGRowInfo>();
        }
        public PropertyGridSelectedInfo(string[] selectedInfoPath) : this() {
            SelectedInfoPath = selectedInfoPath;
        }
        public PGRowInfo FocusedRow {
            get { return focusedRow; }
            // Assigning a different row replaces the whole selection with that one row; assigning
            // the current row changes nothing.
            set {
                if(this.focusedRow == value)
                    return;
                SelectedRows.Clear();
                SelectedRows.Add(value);
                this.focusedRow = value;
            }
        }
        public List<PGRowInfo> SelectedRows {
            get { return selectedRows; }
            set {
                selectedRows = value;
            }
        }
        /// <summary>
        /// Set only by the path constructor or a derived class; the row-based constructors leave it
        /// null.
        /// </summary>
        public string[] SelectedInfoPath { get; protected set; }
    }
}
