/*
 * Builds the flat list of navigation wrappers, linked by ParentID, that forms the skin element
 * tree. PopulateNavigationItems adds a root for each skin, then places each visible element under
 * that root or under a chain of group nodes. That chain comes from the element's group-name
 * setting, whose levels are separated by the arrow delimiter. Next, elements that other registered
 * skins define for the same product, but this skin lacks, are added as HiddenSkinElement wrappers;
 * GetGroupWrapper finds or creates their groups by searching the list itself. Editor settings
 * supply each element's display name, group path and hide flag.
 */
using System;
using System.Linq;
using DevExpress.Skins;
using SkinEditor.Model;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Utils.Localization;
using SkinEditor.Services;

namespace SkinEditor.Common {
    /// <summary>
    /// Pairs a root name with its caption and with flags for separators above or below it.
    /// </summary>
    public class RootSortInfo {
        public RootSortInfo(string name, string text, bool addSeparatorBottom = false, bool addSeparatorTop = false) {
            Name = name;
            Text = text;
            AddSeparatorBottom = addSeparatorBottom;
            AddSeparatorTop = addSeparatorTop;
        }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool AddSeparatorBottom { get; set; }
        public bool AddSeparatorTop { get; set; }
    }

    public static class NavigationHelper {
        public const char GroupDelimeter = '→';
        /// <summary>
        /// Root entries in a fixed order, split into runs that each end with a bottom separator.
        /// The first entry also has a top separator.
        /// </summary>
        public static RootSortInfo[] RootSortList = new RootSortInfo[]
        {
            new RootSortInfo("Form", "FORM", addSeparatorTop: true), new RootSortInfo("Common", "COMMON"), new RootSortInfo("Editors", "EDITORS"), new RootSortInfo("Tab", "TAB"), new RootSortInfo("Docking", "DOCKING", addSeparatorBottom: true),
            new RootSortInfo("Bars", "BARS"), new RootSortInfo("Ribbon", "RIBBON", addSeparatorBottom: true),
            new RootSortInfo("AccordionControl", "ACCORDION"), new RootSortInfo("NavBar", "NAVBAR"), new RootSortInfo("NavPane", "NAVPANE"), new RootSortInfo("NavigationPane", "NAVIGATION PANE"), new RootSortInfo("HamburgerMenu", "HAMBURGER MENU"), new RootSortInfo("MetroUI", "METRO UI", addSeparatorBottom: true),
            new RootSortInfo("Grid", "GRID"), new RootSortInfo("VGrid", "VERTICAL GRID", addSeparatorBottom: true),
            new RootSortInfo("Reports", "REPORTS"), new RootSortInfo("Dashboard", "DASHBOARD"), new RootSortInfo("Diagram", "DIAGRAM"), new RootSortInfo("GanttControl", "GANTT", addSeparatorBottom: true),
            new RootSortInfo("PdfViewer", "PDF VIEWER"), new RootSortInfo("RichEdit", "RICH EDITOR"), new RootSortInfo("Scheduler", "SCHEDULER"), new RootSortInfo("Spreadsheet", "SPREADSHEET"), new RootSortInfo("Printing", "PRINTING", addSeparatorBottom: true),
            new RootSortInfo("Chart", "CHART"), new RootSortInfo("Gauges", "GAUGES"), new RootSortInfo("Sparkline", "SPARKLINE"), new RootSortInfo("Map", "MAP"), new RootSortInfo("TreeMap", "TREEMAP"), new RootSortInfo("Sankey", "SANKEY")
        };

        /// <summary>
        /// Falls back to the element name only when no setting exists; a setting whose Value is
        /// null or empty returns that value.
        /// </summary>
        public static string GetElementDisplayName(this SkinElement element, ISkinEditorSettingService settingService) {
            SkinEditorSetting value = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName);
            if(value == null) {
                return element.ElementName;
            }
            return value.Get(q => q.Value, null);
        }

        /// <summary>
        /// Same lookup as for the display name, but for the group path. With no setting, the
        /// element name is returned rather than an empty group.
        /// </summary>
        public static string GetElementGroupName(SkinElement element, ISkinEditorSettingService settingService) {
            SkinEditorSetting value = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName);
            if(value == null) {
                return element.ElementName;
            }
            return value.Get(q => q.Value, null);
        }

        /// <summary>
        /// Items are appended in order, so a group node is always added before the elements and
        /// sub-groups that point to it by ParentID.
        /// </summary>
        public static void PopulateNavigationItems(SkinItem skinItem, List<Skin> skins, BindingList<ItemNavigationWrapper> items, ISkinEditorSettingService settingService) {
            foreach(var skin in skins) {
                // The root uses the product id as both its text and its product.
                ItemNavigationWrapper skinProductId = new ItemNavigationWrapper(skinItem, skin, skin.ProductId.ToString(), skin.ProductId.ToString(), items);
                items.Add(skinProductId);
                var elements = skin.GetElements();
                if(elements != null) {
                    List<SkinElement> withoutCustomElements = new List<SkinElement>();
                    foreach(SkinElement element in elements) {
                        // Custom elements are dropped here and never appear in the tree or in
                        // elementNames.
                        if(!element.IsCustomElement)
                            withoutCustomElements.Add(element);
                    }
                    Dictionary<string, ItemNavigationWrapper> groups = new Dictionary<string, ItemNavigationWrapper>();
                    HashSet<string> elementNames = new HashSet<string>();
                    foreach(var element in withoutCustomElements) {
                        // The name is recorded before the hide check, so an element hidden by a
                        // setting also stops the same name from being pulled in from other skins.
                        elementNames.Add(element.ElementName);
                        if(!settingService.ContainsProperty(element.GetPropertyKey(), SkinEditorSettingType.HideSkinElement)) {
                            SkinEditorSetting property = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName);
                            if(property == null || string.IsNullOrEmpty(property.Value)) {
                                items.Add(new ItemNavigationWrapper(skinItem, element, GetElementDisplayName(element, settingService), skin.ProductId.ToString(), items) { ParentID = skinProductId.ID });
                            } else {
                                // For the path Editors→Buttons, the loop looks up the keys Editors
                                // and Editors→Buttons and creates whichever is missing under the
                                // previous level.
                                var splitGroupName = property.Value.Split(GroupDelimeter);
                                var parentID = skinProductId;
                                ItemNavigationWrapper groupWrapper;
                                for(int i = 0; i < splitGroupName.Length; i++) {

                                    // Groups are keyed by their full path, not their own name, so
                                    // a Buttons group under Editors and one under Bars stay
                                    // separate. The dictionary is rebuilt for each skin.
                                    if(!groups.TryGetValue(GetKeyFromSplit(splitGroupName, i), out groupWrapper)) {
                                        ItemNavigationWrapper newItem = new ItemNavigationWrapper(skinItem, null, splitGroupName[i], skin.ProductId.ToString(), items) { ParentID = parentID.ID };
                                        items.Add(newItem);
                                        groups.Add(GetKeyFromSplit(splitGroupName, i), newItem);
                                        parentID = newItem;
                                    } else {
                                        parentID = groupWrapper;
                                    }
                                }
                                // The deepest group is always in the dictionary by now, because
                                // the loop added it if it was missing.
                                groups.TryGetValue(GetKeyFromSplit(splitGroupName, splitGroupName.Length - 1), out groupWrapper);
                                items.Add(new ItemNavigationWrapper(skinItem, element, GetElementDisplayName(element, settingService), skin.ProductId.ToString(), items) { ParentID = groupWrapper.ID });
                            }
                        }
                    }
                    // Runs after all of this skin's element names are known, so only names absent
                    // from this skin are added.
                    AddHiddenSkinElements(skinItem, items, skin, skinProductId, elementNames, settingService);
                }
            }
        }

        /// <summary>
        /// Returns the root for an element with no group setting. Otherwise it walks the path level
        /// by level, matching children of the current node by Name among all items, and adds a new
        /// group for any level with no match.
        /// </summary>
        public static ItemNavigationWrapper GetGroupWrapper(SkinItem skinItem, BindingList<ItemNavigationWrapper> items, SkinElement element, ItemNavigationWrapper skinRootGroup, ISkinEditorSettingService settingService) {
            SkinEditorSetting property = settingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName);
            if (property == null || string.IsNullOrEmpty(property.Value)) {
                return skinRootGroup;
            }
            var splitGroupName = property.Value.Split(GroupDelimeter);
            ItemNavigationWrapper parentItem = skinRootGroup;
            if (!string.IsNullOrEmpty(property.Value)) {
                for (int i = 0; i < splitGroupName.Length; i++) {
                    var parentID = parentItem.ID;
                    parentItem = items.Where(x => x.ParentID == parentID).FirstOrDefault(x => x.Name == splitGroupName[i]);
                    if (parentItem == null) {
                        parentItem = new ItemNavigationWrapper(skinItem, null, splitGroupName[i], skinRootGroup.ProductID.ToString(), items) { ParentID = parentID };
                        items.Add(parentItem);
                    }
                }
            }
            return parentItem;
        }

        /// <summary>
        /// Skips the skin named SkinEditor and the container being edited. AddHiddenSkinElement
        /// records each name it adds, so an element found in several other skins is added once,
        /// from the first skin visited.
        /// </summary>
        static void AddHiddenSkinElements(SkinItem skinItem, BindingList<ItemNavigationWrapper> items, Skin item, ItemNavigationWrapper skinRoot, HashSet<string> elementNames, ISkinEditorSettingService settingService) {
            foreach(object skinBase in SkinManager.Default.Skins) {
                SkinContainer skin = skinBase as SkinContainer;
                if(skin.SkinName == "SkinEditor" || skin == skinItem.Container)
                    continue;
                var skinFromContainer = skin.GetSkin(item.ProductId);
                if(skinFromContainer == null)
                    continue;
                var elements = skinFromContainer.GetElements();
                foreach(SkinElement otherSkinElement in elements) {
                    // Names already present, custom elements and elements flagged hidden are
                    // skipped. The hide check uses the found element's key, before any template
                    // swap.
                    if(otherSkinElement.IsCustomElement || elementNames.Contains(otherSkinElement.ElementName))
                        continue;
                    if(settingService.ContainsProperty(otherSkinElement.GetPropertyKey(), SkinEditorSettingType.HideSkinElement))
                        continue;
                    // When a template skin is set, its element with the same name replaces the
                    // found one for grouping, display name and the wrapper.
                    SkinElement templateSkinElement = GetTemplateSkinElement(skinItem.TemplateSkinName, otherSkinElement);
                    AddHiddenSkinElement(skinItem, items, item, skinRoot, elementNames, settingService, templateSkinElement);
                }
            }
        }

        /// <summary>
        /// Returns the template skin's element with the same name for the same product. The
        /// original comes back when no template name is given, when the owner is null or already
        /// the template, or when the template skin or element is missing.
        /// </summary>
        public static SkinElement GetTemplateSkinElement(string templateSkinName, SkinElement originalElement) {
            if(string.IsNullOrEmpty(templateSkinName))
                return originalElement;
            if(originalElement.Owner != null && originalElement.Owner.Name != templateSkinName) {
                Skin templateSkin = SkinManager.Default.GetSkin(originalElement.Owner.ProductId, templateSkinName);
                if(templateSkin == null)
                    return originalElement;
                return templateSkin[originalElement.ElementName] ?? originalElement;
            }
            return originalElement;
        }

        static void AddHiddenSkinElement(SkinItem skinItem, BindingList<ItemNavigationWrapper> items, Skin item, ItemNavigationWrapper skinRoot, HashSet<string> elementNames, ISkinEditorSettingService settingService, SkinElement otherSkinElement) {
            elementNames.Add(otherSkinElement.ElementName);
            var groupWrapper = GetGroupWrapper(skinItem, items, otherSkinElement, skinRoot, settingService);
            items.Add(new ItemNavigationWrapper(skinItem, new HiddenSkinElement(otherSkinElement), GetElementDisplayName(otherSkinElement, settingService), item.ProductId.ToString(), items) { ParentID = groupWrapper.ID });
        }

        /// <summary>
        /// Joins parts 0 through length inclusive with the delimiter, so length is the last index,
        /// not a count, and must be below the array length. For A, B, C and length 1, the key is
        /// A→B.
        /// </summary>
        public static string GetKeyFromSplit(string[] splitGroupName, int length) {
            var result = string.Empty;
            for(var i = 0; i < length; i++) {
                result += splitGroupName[i] + GroupDelimeter;
            }
            result += splitGroupName[length];
            return result;
        }
    }

    /// <summary>
    /// Wraps an element that comes from another skin, so wrappers built from it differ by type from
    /// wrappers of the edited skin's own elements.
    /// </summary>
    public class HiddenSkinElement {

        SkinElement sourceElement;

        public HiddenSkinElement(SkinElement sourceElement) {
            this.sourceElement = sourceElement;
        }

        public SkinElement SourceElement { get { return this.sourceElement; } }
    }
}
