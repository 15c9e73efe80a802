/*
 * Edits a skin's navigation tree: it removes elements and skin custom properties, duplicates an
 * element under a new name, renames elements and groups, rewrites image names of copied elements
 * and writes images to disk. The tree is the flat Items list, where each wrapper points to its
 * parent through ParentID and groups are wrappers with no Item. Element grouping and display names
 * are stored as settings in SettingService. Removal and duplication end by recording an undo step
 * and sending messenger notifications; renames only send sync messages, and removal also lowers
 * the splash-screen lock counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using SkinEditor.Model;
using DevExpress.Skins;
using SkinEditor.Services;
using System.Reflection;
using System.IO;
using System.Drawing;
using SkinEditor.Common;
using System.Windows;
using DevExpress.Serialization;
using SkinEditor.Services.Implementation;
using System.ComponentModel;
using SkinEditor.Localization;
using DevExpress.DashboardCommon;
using DevExpress.Utils.Svg;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel {

        /// <summary>
        /// Runs removal in a required order. Element wrappers leave the tree and their elements
        /// leave the skins, skin custom properties are cleared, and only then are hidden entries
        /// added for deleted elements that other skins still define. Focus then moves to a hidden
        /// entry whose element name and product id match the focused element, if one exists, or
        /// else to the root of the focused product.
        /// </summary>
        void OnDeactivate(DeactivateInfo info) {
            OnDeactivateSkinElementsCore(info.SkinElements);
            OnDeactivateSkinsCore(info.Skins);
            EnsureInactiveSkinElements(info.SkinElements);
            SelectedItems.Clear();
            if (FocusedItemWrapper != null && Items != null) {
                ItemNavigationWrapper toBeSelected = null;
                if (FocusedItemWrapper.IsSkinElementWrapper)
                    toBeSelected = Items.FirstOrDefault(x => x.IsHiddenSkinElementWrapper && (x.Item as HiddenSkinElement).SourceElement.ElementName == (FocusedItemWrapper.Item as SkinElement).ElementName &&
                        (x.Item as HiddenSkinElement).SourceElement.Owner.ProductId.ToString() == (FocusedItemWrapper.Item as SkinElement).Owner.ProductId.ToString());
                // The fallback is evaluated before the assignment, so ProductID is still read from
                // the previously focused wrapper.
                FocusedItemWrapper = toBeSelected ?? Items.FirstOrDefault(x => x.ParentID == Guid.Empty && x.ProductID == FocusedItemWrapper.ProductID);
                if (!SelectedItems.Contains(FocusedItemWrapper))
                    SelectedItems.Add(FocusedItemWrapper);
                FocusedItemWrapper.ShouldUpdateProperties = true;
            }
            OnSelectionChanged();

            UndoManagerService.AddToUndoStack(Item, "Remove elements");
            Messenger.Default.Send("UpdateUndoRedo", ParentViewModel);
            // The wait image closes only when the lock counter falls to exactly zero.
            splashScreenLock--;
            if (splashScreenLock == 0) {
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }
        /// <summary>
        /// Clears custom entries from each skin's property and color tables; elements are handled
        /// separately.
        /// </summary>
        void OnDeactivateSkinsCore(DeactivateCollection<Skin> skins) {
            foreach (Skin skin in skins) {
                skin.Properties.ClearCustomProperties();
                skin.Colors.ClearCustomProperties();
            }
        }
        /// <summary>
        /// Removes each element from its owning skin and its wrapper from Items. The wrapper is
        /// found among the SkinElement wrappers of the element's product by element name. First
        /// throws when there is no such wrapper, so every element in the collection must still be
        /// in the tree.
        /// </summary>
        void OnDeactivateSkinElementsCore(DeactivateCollection<SkinElement> collection) {
            foreach (SkinElement sourceElement in collection) {
                string productID = sourceElement.Owner.GetProductId().ToString();
                IEnumerable<ItemNavigationWrapper> itemsOfCurrentSkin = Items.Where(x => x.ProductID == productID).Where(x => x.Item is SkinElement);
                ItemNavigationWrapper targetItem = itemsOfCurrentSkin.First(x => (x.Item as SkinElement).ElementName == sourceElement.ElementName);
                MayBe.Do(targetItem, x => {
                    DevExpress.Skins.SkinElement element = x.Item as DevExpress.Skins.SkinElement;
                    Skin owner = element.Owner;
                    owner.RemoveElement(element);
                    Items.Remove(x);
                });
            }
        }
        /// <summary>
        /// For each deleted element, finds its product's root and the group wrapper for the
        /// element. It then searches other loaded skins of the same product for an element with the
        /// normalized name. The first hit is added under that group as a hidden entry, and the
        /// break keeps it to one entry per deleted element. roots is a deferred query over Items,
        /// so each lookup sees the current list.
        /// </summary>
        void EnsureInactiveSkinElements(DeactivateCollection<SkinElement> collection) {
            IEnumerable<ItemNavigationWrapper> roots = Items.Where(x => x.ParentID == Guid.Empty);
            foreach (SkinElement deletedElement in collection) {
                ItemNavigationWrapper root = roots.FirstOrDefault(x => x.ProductID == deletedElement.Owner.ProductId.ToString());
                ItemNavigationWrapper groupWrapper = NavigationHelper.GetGroupWrapper(root.SkinItem, Items, deletedElement, root, SettingService);

                foreach (SkinContainer skinContainer in SkinManager.Default.Skins) {
                    // The editor's own skin and the skin being edited are skipped; when another
                    // loaded skin still defines the element, it stays in the tree as a hidden entry
                    // in its group, as the tree does when it is filled.
                    if (skinContainer.SkinName != "SkinEditor" && skinContainer != root.SkinItem.Container) {
                        Skin skin = skinContainer.GetSkin(deletedElement.Owner.ProductId);
                        if (MayBe.Get(skin, x => x.Elements.Contains(ProductNormalizer.Normalize(deletedElement.ElementName)), false)) {
                            SkinElement hiddenElement = NavigationHelper.GetTemplateSkinElement(root.SkinItem.TemplateSkinName, skin[ProductNormalizer.Normalize(deletedElement.ElementName)]);
                            Items.Add(new ItemNavigationWrapper(root.SkinItem, new HiddenSkinElement(hiddenElement), NavigationHelper.GetElementDisplayName(hiddenElement, SettingService), root.ProductID, Items) { ParentID = groupWrapper.ID });
                            break;
                        }
                    }
                }
            }
            ClearEmptyGroups();
        }
        /// <summary>
        /// Copies an element into the edited skin of the same product. With UseTargetAsSource, the
        /// element of that name in the edited skin is copied instead, and nothing happens when that
        /// skin lacks it. The copy is named, its image names are rewritten, and it is added to the
        /// skin. It then gets the source's per-property settings and group and is focused, followed
        /// by an undo step and sync messages.
        /// </summary>
        void OnDuplicateSkinElement(DuplicateSkinElementInfo info) {
            object productId = info.SourceElement.Owner.ProductId;
            Skin target = Item.Container.GetSkin(productId);
            SkinElement source = info.SourceElement;
            if (info.UseTargetAsSource) {
                source = MayBe.Get(target.Elements, x => x[info.SourceElement.ElementName], null);
                if (source == null)
                    return;
            }
            // Counts elements whose names start with NewName, then optional underscores and
            // digits, then a word boundary. For NewName Button with elements Button and Button_1
            // the count is 2, so the copy is named Button_2. ButtonEdit does not count, because no
            // boundary follows Button. With no match the plain name is used.
            int index = 0;
            Regex r = new Regex($"^{info.NewName}_*\\d*\\b");
            foreach (var e in target.GetElements()) {
                if (r.Match(e.ElementName).Success)
                    index++;
            }
            SkinElement destElement = source.DeepCopy(target, index < 1 ? info.NewName : $"{info.NewName}_{index}", true);
            // Runs once the copy has its final name, since RenameSkinElementImages compares the
            // copy's name with the source name.
            RenameSkinElementImages(destElement, source.ElementName);
            target.AddElement(destElement);
            RemoveHiddenElementsForSkinElement(info.NewName, productId);
            RemoveCustomProperties(info, destElement);
            AssignPropertiesSettings(source, destElement);
            // The copy's own group setting wins; otherwise the source element's group setting is
            // used.
            string newGroupName;
            if (SettingService.ContainsProperty(destElement.GetPropertyKey(), SkinEditor.Services.SkinEditorSettingType.SkinElementGroupName))
                newGroupName = MayBe.Get(SettingService.GetProperty(destElement.GetPropertyKey(), SkinEditor.Services.SkinEditorSettingType.SkinElementGroupName), x => x.Value, string.Empty);
            else
                newGroupName = MayBe.Get(SettingService.GetProperty(source.GetPropertyKey(), SkinEditor.Services.SkinEditorSettingType.SkinElementGroupName), x => x.Value, string.Empty);

            FocusedItemWrapper = CreateSkinElementItemWrapper(target, destElement, newGroupName);
            SkinEditor.Common.ImageAndGlyphHelper.UpdateScaledInfoTotal(destElement);

            this.RaisePropertyChanged(x => x.Selection);
            Messenger.Default.Send(FocusedItemWrapper, ParentViewModel);
            Messenger.Default.Send(FocusedItemWrapper);
            Messenger.Default.Send(GetSyncItemNavigationWrapper(FocusedItemWrapper), "SyncCreateNewElement");
            UndoManagerService.AddToUndoStack(FocusedItemWrapper.SkinItem, "Duplicate element");
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            Messenger.Default.Send("UpdateAfterUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        /// <summary>
        /// Copies category, display-name and hide settings from the source element's properties to
        /// the same properties of the copy. Only descriptors derived from
        /// VirtualObjectPropertyDescriptorBase are used, because their Name ends with the copy's
        /// name key. In the source-based key built from that name, the copy's key is replaced with
        /// the source element's key. This yields the key under which the source property's settings
        /// are stored.
        /// </summary>
        void AssignPropertiesSettings(SkinElement from, SkinElement to) {
            VirtualObject vOFrom = VirtualObjectCreator.CreateVirtualObject(null, null, from, SettingService);
            VirtualObject vOTo = VirtualObjectCreator.CreateVirtualObject(null, null, to, SettingService);
            string fromPropertyKey = to.GetPropertyKey();
            string toPropertyKey = from.GetPropertyKey();
            foreach (PropertyDescriptor pd in vOTo.Properties) {
                if (pd is VirtualObjectPropertyDescriptorBase) {
                    string keyTo = to.GetPropertyKey(pd.Name);
                    string keyFrom = from.GetPropertyKey(pd.Name).Replace(fromPropertyKey, toPropertyKey);
                    MayBe.Do(MayBe.Get(SettingService.GetProperty(keyFrom, SkinEditor.Services.SkinEditorSettingType.PropertyCategoryAttribute), x => x.Value, null), category => SettingService.AddProperty(keyTo, SkinEditor.Services.SkinEditorSettingType.PropertyCategoryAttribute, category));
                    MayBe.Do(MayBe.Get(SettingService.GetProperty(keyFrom, SkinEditor.Services.SkinEditorSettingType.PropertyDisplayNameAttribute), x => x.Value, null), displayName => SettingService.AddProperty(keyTo, SkinEditor.Services.SkinEditorSettingType.PropertyDisplayNameAttribute, displayName));
                    MayBe.Do(MayBe.Get(SettingService.GetProperty(keyFrom, SkinEditor.Services.SkinEditorSettingType.HideProperty), x => x.Value, null), value => SettingService.AddProperty(keyTo, SkinEditor.Services.SkinEditorSettingType.HideProperty, value));
                }
            }
        }
        /// <summary>
        /// Renames how an element is shown, not the element itself. A name that differs from
        /// ElementName is stored as a display-name setting, and choosing ElementName again removes
        /// that setting. A hidden entry is renamed through its source element. The dialog writes
        /// the entered text back into parameter[0] and reappears after a warning when the name is
        /// already taken. An unchanged name returns without a sync message, while Cancel, or OK
        /// with a new name, ends with one.
        /// </summary>
        void RenameElement(ItemNavigationWrapper target) {
            // Deferred query re-evaluated at each check: names of wrappers holding a SkinElement
            // under the focused wrapper's parent.
            IEnumerable<string> existingNames = Items.Where(x => (x.Item is SkinElement) && x.ParentID == FocusedItemWrapper.ParentID).Select(x => x.Name);
            DevExpress.Skins.SkinElement element = target.Item as DevExpress.Skins.SkinElement;
            HiddenSkinElement hiddenElement = target.Item as HiddenSkinElement;
            if (element == null)
                element = hiddenElement.SourceElement;

            string oldName = NavigationHelper.GetElementDisplayName(element, SettingService);
            MessageResult value = MessageResult.None;
            while (value == MessageResult.None) {
                object[] parameter = RenameViewModel.GetDialogParameters(oldName, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementNameNullValueText), null, false, SkinEditorLocalizer.GetString(SkinEditorStringId.Rename));
                value = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogElementName), "RenameEditor", parameter, this);
                if (value == MessageResult.OK) {
                    if ((string)parameter[0] == oldName) return;
                    if (existingNames.Contains(parameter[0] as string)) {
                        value = MessageResult.None;
                        MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameElementWarning), parameter[0]));
                    }
                    else
                    {
                        if ((string)parameter[0] != element.ElementName)
                            SettingService.AddProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName, parameter[0] as string);
                        else
                            SettingService.RemoveProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementDisplayName);

                        target.Name = parameter[0] as string;
                        Items.ResetItem(Items.IndexOf(target));
                    }
                }
            }
            Messenger.Default.Send(target, "SyncRenameElement");
        }
        /// <summary>
        /// Renames a group, a wrapper with no Item, asking again while the new name matches a
        /// sibling group under the focused item's parent. On success the group settings of elements
        /// beneath it are rewritten, the wrapper is renamed, and a path is sent for syncing. The
        /// path holds the new name, the old name and every ancestor name up to the root. For
        /// example, renaming Buttons to Editors under root Common sends Editors→Buttons→Common.
        /// </summary>
        void RenameGroup(ItemNavigationWrapper target) {
            IEnumerable<string> existingNames = Items.Where(x => x.Item == null && x.ParentID == FocusedItemWrapper.ParentID).Select(x => x.Name);
            string oldName = target.Name;
            string newName;
            MessageResult value = MessageResult.None;
            while (value == MessageResult.None) {
                object[] parameter = RenameViewModel.GetDialogParameters(target.Name, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNullValueText), null, false, SkinEditorLocalizer.GetString(SkinEditorStringId.Rename));
                value = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupName), "RenameEditor", parameter, this);
                if (value == MessageResult.OK) {
                    newName = parameter[0] as string;
                    if (newName == target.Name) return;
                    if (existingNames.Contains(newName)) {
                        value = MessageResult.None;
                        MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameGroupWarning), newName));
                    }
                    else {
                        // Walks up through ParentID until no item has that ID.
                        ItemNavigationWrapper tempTarget = target;
                        string newfullPath = (parameter[0] as string) + "→" + tempTarget.Name;
                        tempTarget = Items.FirstOrDefault(x => x.ID == tempTarget.ParentID);
                        while (tempTarget != null) {
                            newfullPath += "→" + tempTarget.Name;
                            tempTarget = Items.FirstOrDefault(x => x.ID == tempTarget.ParentID);
                        }
                        // Needs the old name, so it runs before target.Name is replaced.
                        UpdateChildProperties(target, target.Name, parameter[0] as string);
                        target.Name = parameter[0] as string;
                        Items.ResetItem(Items.IndexOf(target));
                        Messenger.Default.Send<string>(newfullPath, "SyncRenameGroup");
                    };
                }
            }
        }
        /// <summary>
        /// Rewrites image names in a copied element to use its own name, and returns early when the
        /// names are identical. Each raster image or glyph name is lowercased, and every occurrence
        /// of the lowercased source name becomes the lowercased new name. For source Button and
        /// copy Button_1, Button_Bg becomes button_1_bg. SVG keys are renamed by RenameSvgImages.
        /// Scaled entries are handled the same way, but a raster image or glyph that is the same
        /// object as in the entry's OriginalInfo keeps its name.
        /// </summary>
        void RenameSkinElementImages(SkinElement skinElement, string sourceSkinElementName) {
            if (string.Compare(skinElement.ElementName, sourceSkinElementName) == 0)
                return;

            if (IsValidImageName(skinElement.ActualInfo.Image))
                skinElement.ActualInfo.Image.SetImageNameCore(skinElement.Image.ImageName.ToLowerInvariant().Replace(sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant()));
            if (IsValidSvgImageName(skinElement.ActualInfo.Image))
                RenameSvgImages(skinElement.ActualInfo.Image, sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant());
            if (IsValidImageName(skinElement.ActualInfo.Glyph))
                skinElement.ActualInfo.Glyph.SetImageNameCore(skinElement.ActualInfo.Glyph.ImageName.ToLowerInvariant().Replace(sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant()));
            if (IsValidSvgImageName(skinElement.ActualInfo.Glyph))
                RenameSvgImages(skinElement.ActualInfo.Glyph, sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant());

            foreach (float key in skinElement.ScaledInfo.Keys) {
                if (IsValidImageName(skinElement.ScaledInfo[key].Image)) {
                    if (skinElement.ScaledInfo[key].Image != MayBe.Get(skinElement.ScaledInfo[key].OriginalInfo, x => x.Image, null))
                        skinElement.ScaledInfo[key].Image.SetImageNameCore(skinElement.ScaledInfo[key].Image.ImageName.ToLowerInvariant().Replace(sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant()));
                }
                if (IsValidSvgImageName(skinElement.ScaledInfo[key].Image)) {
                    RenameSvgImages(skinElement.ScaledInfo[key].Image, sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant());
                }
                if (IsValidImageName(skinElement.ScaledInfo[key].Glyph)) {
                    if (skinElement.ScaledInfo[key].Glyph != MayBe.Get(skinElement.ScaledInfo[key].OriginalInfo, x => x.Glyph, null))
                        skinElement.ScaledInfo[key].Glyph.SetImageNameCore(skinElement.ScaledInfo[key].Glyph.ImageName.ToLowerInvariant().Replace(sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant()));
                }
                if (IsValidSvgImageName(skinElement.ScaledInfo[key].Glyph)) {
                    RenameSvgImages(skinElement.ScaledInfo[key].Glyph, sourceSkinElementName.ToLowerInvariant(), skinElement.ElementName.ToLowerInvariant());
                }
            }
        }
        /// <summary>
        /// Rebuilds the SVG key table with renamed keys, each keeping its index. Keys and values
        /// are copied out before the table is cleared, since the loop refills it. A key whose name
        /// before its last [ already ends with the new name, plus _glyph for glyphs, is kept as is;
        /// replacing button would otherwise turn button_1_glyph into button_1_1_glyph. Each other
        /// key has every occurrence of oldName replaced. Every key name must contain [.
        /// </summary>
        void RenameSvgImages(SkinImage skinImage, string oldName, string newName) {
            SvgImageNameKey[] oldkeys = new SvgImageNameKey[skinImage.SvgImages.Keys.Count];
            object[] oldvalues = new object[skinImage.SvgImages.Keys.Count];
            skinImage.SvgImages.Keys.CopyTo(oldkeys, 0);
            skinImage.SvgImages.Values.CopyTo(oldvalues, 0);
            skinImage.SvgImages.Clear();
            string glyph = skinImage is SkinGlyph ? newName + "_glyph" : newName;
            for (int i = 0; i < oldkeys.Length; i++) {
                var item = oldkeys[i].Name.Substring(0, oldkeys[i].Name.LastIndexOf('['));
                if (!item.EndsWith(glyph)) {
                    skinImage.SvgImages.Add(new SvgImageNameKey(oldkeys[i].Name.Replace(oldName, newName), oldkeys[i].Index), oldvalues[i]);
                } else {
                    skinImage.SvgImages.Add(oldkeys[i], oldvalues[i]);
                }
            }
        }
        /// <summary>
        /// Creates the folder when needed and writes the image only when no file exists at that
        /// path, so an existing file is never overwritten.
        /// </summary>
        void SaveImage(System.Drawing.Image image, string fileName) {
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            if (!File.Exists(fileName))
                image.Save(fileName);
        }
        /// <summary>
        /// SVG counterpart of the overload above, with the same folder and no-overwrite rules.
        /// </summary>
        void SaveImage(SvgBitmap image, string fileName) {
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            if (!File.Exists(fileName))
                image.Save(fileName);
        }
        /// <summary>
        /// Saves each SVG image under path. The image is taken by the key's Index, and the relative
        /// file name is the key's Name with backslashes turned into the platform separator.
        /// </summary>
        void SaveSvgImages(string path, SkinImage image) {
            foreach (SvgImageNameKey key in image.SvgImages.Keys) {
                SaveImage(image.SvgImages[key.Index], Path.Combine(path, key.Name.Replace('\\', Path.DirectorySeparatorChar)));
            }
        }
        void UpdateCanUndoRedo() {
            CanUndoFocusedItem();
            CanRedoFocusedItem();
        }
        /// <summary>
        /// Rewrites group-name settings after a group rename. For a group wrapper it recurses into
        /// the children found by ParentID. For an element, or a hidden entry's source element, it
        /// splits the stored group path on →, replaces the first segment equal to oldName and saves
        /// the result. For example, Common→Buttons becomes Common→Editors when Buttons is renamed
        /// to Editors. A path without oldName is left unchanged.
        /// </summary>
        void UpdateChildProperties(ItemNavigationWrapper item, string oldName, string newName) {
            if (item.Item == null) {
                foreach (ItemNavigationWrapper child in Items.Where(x => x.ParentID == item.ID)) {
                    UpdateChildProperties(child, oldName, newName);
                }
            } else {
                var element = item.Item as DevExpress.Skins.SkinElement;
                if (element == null)
                    element = (item.Item as HiddenSkinElement).SourceElement;
                string key = element.GetPropertyKey();
                var setting = SettingService.GetProperty(key, SkinEditor.Services.SkinEditorSettingType.SkinElementGroupName);
                if (setting != null && !string.IsNullOrEmpty(setting.Value)) {
                    string[] rhs = setting.Value.Split('→');
                    int index = Array.IndexOf(rhs, oldName);
                    if (index != -1) {
                        rhs[index] = newName;
                        SettingService.AddProperty(key, SkinEditor.Services.SkinEditorSettingType.SkinElementGroupName, string.Join('→'.ToString(), rhs));
                    }
                }
            }
        }
    }

}
