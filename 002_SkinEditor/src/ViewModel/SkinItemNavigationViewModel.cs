/*
 * Helper routines for a navigation view model over a skin tree. The tree is a flat list of
 * wrappers in Items, linked by ID and ParentID, so most lookups walk that list: up to find an
 * owning skin, down to find groups or matching elements. Other routines work with the clipboard,
 * external image editors, dialogs and the parent view models to open documents, paste elements or
 * palettes, and write images to disk. Selection, ExpandedItems, FocusedItemWrapper and Items are
 * the shared state these routines read.
 */
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.Utils.Taskbar;
using DevExpress.Utils.Taskbar.Core;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Helpers;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;
using SkinEditor.TreeListAdapter;
using SkinEditor.View;
using SkinEditor.ViewModel.Dialogs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.LookAndFeel.Design;
using DevExpress.Diagram.Core;
using DevExpress.XtraTabbedMdi;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        /// <summary>
        /// Static, so one counter is shared by every instance of this view model.
        /// </summary>
        static int splashScreenLock;

        /// <summary>
        /// Selection and ExpandedItems are created here so they are never null when FillReopenInfo
        /// captures them.
        /// </summary>
        public SkinItemNavigationViewModel() {
            this.Selection = new Selection();
            ExpandedItems = new List<ItemNavigationWrapper>();
        }

        /// <summary>
        /// Reads the stored editor path. If no file exists at that path, it shows the dialog and
        /// then reads the same property again, because the dialog's view model is expected to store
        /// the new path. The result can still point to no file, so callers check File.Exists again.
        /// </summary>
        private string AskImageEditorPath(IStorageService storageService, string propertyName) {
            string editorPath = StorageService.RestoreProperty(propertyName, string.Empty).ToString();
            if(!File.Exists(editorPath)) {
                var viewModel = ViewModelSource.Create(() => new AskImageEditorPathViewModel());
                DialogService.ShowDialog(MessageButton.OKCancel, "EXTERNAL EDITOR PATH", "AskImageEditorPathView", viewModel);
                editorPath = StorageService.RestoreProperty(propertyName, string.Empty).ToString();
            }
            return editorPath;
        }
        /// <summary>
        /// Only wrappers that hold a SkinElement copy anything. Null wrappers, groups and skins
        /// return without touching the clipboard.
        /// </summary>
        void CopyElementNameCore(ItemNavigationWrapper wrapper) {
            if(wrapper == null)
                return;
            var element = wrapper.Item as SkinElement;
            if(element == null)
                return;
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetText(element.ElementName);
        }
        /// <summary>
        /// Wraps the single item in an array so both overloads share one path.
        /// </summary>
        void CreateSkinItemViewModelIfNeed(SkinItem item, bool showDocument = true) {
            CreateSkinItemViewModelIfNeed(new []{ item }, showDocument);
        }
        /// <summary>
        /// Except removes items that already have an open document and also drops duplicates in the
        /// input. As a result, ShowSkinItems receives only new, distinct skin items.
        /// </summary>
        void CreateSkinItemViewModelIfNeed(IEnumerable<SkinItem> items, bool showDocument = true) {
            var viewmodel = this.GetParentViewModel<MainViewModel>(true);
            var skinItems = viewmodel.DocumentManagerService.Documents.Select(doc => (doc.Content as SkinItemViewModel).Item);
            items = items.Except(skinItems);

            var projectViewModel = this.GetParentViewModel<SkinProjectViewModel>(true);
            projectViewModel.ShowSkinItems(items, showDocument);
        }
        /// <summary>
        /// Snapshots the focused wrapper, the selection and the expanded nodes into ReopenHelper so
        /// the navigation state can be restored later.
        /// </summary>
        void FillReopenInfo() {
            ReopenHelper.NavigationSyncInfo = new NavigationSyncInfo(FocusedItemWrapper, Selection, ExpandedItems);
        }
        /// <summary>
        /// The group setting is a path of group names joined by '→', read from the root downward.
        /// For example, "Buttons→Editors" first finds the child "Buttons" of rootGroup, then the
        /// child "Editors" of that group. If no setting or an empty one exists, rootGroup is
        /// returned. If any segment has no match, the loop breaks with null.
        /// </summary>
        ItemNavigationWrapper FindItemGroupWrapper(SkinElement element, ItemNavigationWrapper rootGroup) {
            var setting = SettingService.GetProperty(element.GetPropertyKey(), SkinEditorSettingType.SkinElementGroupName);
            string groupName = MayBe.Get(setting, x => x.Value, string.Empty);
            if(setting == null || string.IsNullOrEmpty(setting.Value)) {
                return rootGroup;
            }
            var splitGroupName = setting.Value.Split(new[] { '→' });
            ItemNavigationWrapper itemWrapper = rootGroup;
            for(int i = 0; i < splitGroupName.Length; i++) {
                string name = splitGroupName[i];
                var parentID = itemWrapper.ID;
                itemWrapper = Items.Where(x => x.ParentID == parentID).FirstOrDefault(x => x.Name == name);
                if(itemWrapper == null) {
                    break;
                }
            }
            return itemWrapper;
        }
        /// <summary>
        /// Depth-first search under rootGroup for the wrapper whose element has the same
        /// ElementName as the target's. Hidden elements are compared through their SourceElement.
        /// </summary>
        ItemNavigationWrapper FindItemNavigationWrapper(ItemNavigationWrapper target, ItemNavigationWrapper rootGroup, ItemNavigationWrapper result = null) {
            if(result == null) {
                var item = target.Item as SkinElement;
                if(item == null)
                    item = (target.Item as HiddenSkinElement).SourceElement;
                string targetElementName = MayBe.Get(item, x => x.ElementName);
                // A direct child match returns at once. A deeper match is carried back in result,
                // and once result is set, nested calls return it without searching further.
                var items = Items.Where(x => x.ParentID == rootGroup.ID);

                foreach(var wrapper in items) {
                    var elem = wrapper.Item as SkinElement;
                    if(elem == null)
                        elem = MayBe.Get(wrapper.Item as HiddenSkinElement, x => x.SourceElement);
                    if(MayBe.Get(elem, x => x.ElementName == targetElementName, false)) {
                        return wrapper;
                    }
                    result = FindItemNavigationWrapper(target, wrapper, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a wrapper bound to this view model's Item that mirrors sourceWrapper.
        /// </summary>
        ItemNavigationWrapper GetSyncItemNavigationWrapper(ItemNavigationWrapper sourceWrapper) {
            // A group has no Item, so it is identified by its name chain from itself up to the
            // root. Groups "Editors" under "Buttons" under root "Common" give
            // "Editors→Buttons→Common", which is the reverse order of the path
            // FindItemGroupWrapper reads.
            if(sourceWrapper.Item == null) {
                var name = sourceWrapper.Name;
                var temp = Items.FirstOrDefault(x => x.ID == sourceWrapper.ParentID);
                while(temp != null) {
                    name += "→" + temp.Name;
                    temp = Items.FirstOrDefault(x => x.ID == temp.ParentID);
                }
                return new ItemNavigationWrapper(Item, name, sourceWrapper.Name, sourceWrapper.ProductID);
            }
            return new ItemNavigationWrapper(Item, sourceWrapper.Item, sourceWrapper.Name, sourceWrapper.ProductID);
        }
        /// <summary>
        /// Resolves a copied element back to a live SkinElement. It finds the project by file name,
        /// then the skin item by name, then the product skin by ProductId text, then the element by
        /// name. It returns null as soon as any step has no match.
        /// </summary>
        SkinElement GetClipboardElement(string format) {
            // The focused wrapper must resolve to a skin, otherwise nothing is pasted. The skin
            // itself is not used afterwards.
            var skin = GetItemSkin(FocusedItemWrapper);
            if(skin == null) return null;

            ClipboardSkinElement element = System.Windows.Forms.Clipboard.GetData(format) as ClipboardSkinElement;
            if(element == null)
                return null;

            var project = GetSkinProject((element as ClipboardSkinElement).FileName);
            if(project == null) return null;

            var item = project.Items.FirstOrDefault(x => string.Compare(x.SkinItemName, element.SkinName) == 0);
            if(item == null) return null;
            var skinToCopy = item.Container.GetSkins().FirstOrDefault(x => string.Compare(x.ProductId.ToString(), element.ProductId.ToString()) == 0);

            var elementCore = MayBe.Get(skinToCopy, x => x.Elements[element.ElementName]);
            return elementCore;
        }
        /// <summary>
        /// When several formats are present, graphics wins over element image, and element image
        /// wins over glyph. With no data object or none of these formats, the result is an empty
        /// string.
        /// </summary>
        string GetClipboardGraphicsFormat() {
            var formats = MayBe.Get(System.Windows.Forms.Clipboard.GetDataObject(), x => x.GetFormats(), new string[0]);
            if(formats.Contains("CF_GraphicsFormat")) {
                return "CF_GraphicsFormat";
            }
            if(formats.Contains("CF_ElementImageFormat")) {
                return "CF_ElementImageFormat";
            }
            if(formats.Contains("CF_ElementGlyphFormat")) {
                return "CF_ElementGlyphFormat";
            }
            return string.Empty;
        }
        /// <summary>
        /// Climbs from group wrappers to the nearest ancestor that holds an Item, then maps that
        /// Item to a skin. A Skin maps to itself, an element to its Owner, and a hidden element to
        /// its source element's Owner. Any other item type gives null.
        /// </summary>
        Skin GetItemSkin(ItemNavigationWrapper item) {
            Skin result = null;
            while(item.Item == null) {
                item = Items.Where(x => x.ID == item.ParentID).FirstOrDefault();
            }
            if(item.Item is Skin) {
                result = item.Item as Skin;
            }
            if(item.Item is SkinElement) {
                result = (item.Item as SkinElement).Owner;
            }
            if(item.Item is HiddenSkinElement) {
                result = (item.Item as HiddenSkinElement).SourceElement.Owner;
            }
            return result;
        }
        /// <summary>
        /// Expands the given wrappers into the SkinElement wrappers beneath them. Any wrapper
        /// without a SkinElement, such as a group, is replaced by its children, searched
        /// recursively. The HashSet keeps an element only once when both it and its group were
        /// passed in.
        /// </summary>
        ItemNavigationWrapper[] GetItemsToHide(IEnumerable<ItemNavigationWrapper> items) {
            var dictionary = new HashSet<ItemNavigationWrapper>();
            foreach(var item in items) {
                var skinElement = item.Item as SkinElement;
                if(skinElement != null) {
                    dictionary.Add(item);
                } else {
                    var wrappers = GetItemsToHide(Items.Where(x => x.ParentID == item.ID));
                    foreach(var wrapper in wrappers) {
                        dictionary.Add(wrapper);
                    }
                }
            }
            return dictionary.ToArray();
        }
        /// <summary>
        /// Gives the settings key of a Skin or SkinElement. Null wrappers, groups and hidden
        /// elements give an empty string.
        /// </summary>
        string GetKey(ItemNavigationWrapper focusedItemWrapper) {
            if(focusedItemWrapper == null) {
                return string.Empty;
            }
            if(focusedItemWrapper.Item == null || FocusedItemWrapper.Item is HiddenSkinElement) {
                return string.Empty;
            }
            var element = focusedItemWrapper.Item as Skin;
            if(element != null) {
                return element.GetPropertyKey();
            } else {
                var skinElement = focusedItemWrapper.Item as SkinElement;
                if(skinElement != null) {
                    return skinElement.GetPropertyKey();
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Works only when the parent is a SkinItemViewModel. It climbs to MainViewModel and picks
        /// the first project whose FileName matches exactly, case-sensitive. A missing view model
        /// or project list gives null.
        /// </summary>
        SkinProject GetSkinProject(string fileName) {
            if(ParentViewModel is SkinItemViewModel) {
                var skinProjectVM = (ParentViewModel as SkinItemViewModel).GetParentViewModel<SkinProjectViewModel>();
                MainViewModel mainVM = skinProjectVM == null ? null : skinProjectVM.GetParentViewModel<MainViewModel>();
                if(mainVM == null || mainVM.Projects == null) return null;
                var skinItem = mainVM.Projects.Where(x => string.Compare(x.Key.FileName, fileName) == 0).FirstOrDefault();
                var project = skinItem.Key;
                return project;
            }
            return null;
        }
        /// <summary>
        /// A raster image counts as present only when it has a non-empty ImageName.
        /// </summary>
        bool IsValidImageName(SkinImage skinImage) {
            if(skinImage == null) return false;
            return !string.IsNullOrEmpty(skinImage.ImageName);
        }
        /// <summary>
        /// An SVG image counts as present only when it holds at least one entry in SvgImages.
        /// </summary>
        bool IsValidSvgImageName(SkinImage skinImage) {
            if(skinImage == null) return false;
            return skinImage.SvgImages.Count > 0;
        }
        /// <summary>
        /// Writes every element's image and glyph, raster and SVG, for the actual info and for each
        /// scaled info, under path. Backslashes in stored names become the platform separator, so
        /// "Button\\b.png" is saved in a Button subfolder. The wrapper must hold a Skin.
        /// </summary>
        void LoadImagesFromBlob(ItemNavigationWrapper product, string path) {
            foreach(var item in (product.Item as Skin).Elements.Values.Cast<SkinElement>()) {
                if(IsValidSvgImageName(item.ActualInfo.Image)) {
                    SaveSvgImages(path, item.ActualInfo.Image);
                }
                if(IsValidImageName(item.ActualInfo.Image)) {
                    SaveImage(item.ActualInfo.Image.Image,
                            Path.Combine(path, item.ActualInfo.Image.ImageName.Replace('\\', Path.DirectorySeparatorChar)));
                }
                if(IsValidSvgImageName(item.ActualInfo.Glyph)) {
                    SaveSvgImages(path, item.ActualInfo.Glyph);
                }
                if(IsValidImageName(item.ActualInfo.Glyph)) {
                    SaveImage(item.ActualInfo.Glyph.Image,
                            Path.Combine(path, item.ActualInfo.Glyph.ImageName.Replace('\\', Path.DirectorySeparatorChar)));
                }
                foreach(var info in item.ScaledInfo.Values) {
                    if(IsValidSvgImageName(info.Image)) {
                        SaveSvgImages(path, info.Image);
                    }
                    if(IsValidImageName(info.Image)) {
                        SaveImage(info.Image.Image,
                                Path.Combine(path, info.Image.ImageName.Replace('\\', Path.DirectorySeparatorChar)));
                    }
                    if(IsValidSvgImageName(info.Glyph)) {
                        SaveSvgImages(path, info.Glyph);
                    }
                    if(IsValidImageName(info.Glyph)) {
                        SaveImage(info.Glyph.Image,
                                Path.Combine(path, info.Glyph.ImageName.Replace('\\', Path.DirectorySeparatorChar)));
                    }
                }
            }
        }
        /// <summary>
        /// SVG editing takes priority and returns early. Otherwise, an external raster editor is
        /// needed, and the method stops if no editor file exists.
        /// </summary>
        void OpenImagesInEditor(SkinItem skinItem, SkinElement element) {
            if(CanEditSvgImageAndGlyphStates()) {
                OpenSvgImagesInEditor(skinItem, element);
                return;
            }
            var imageEditorPath = AskImageEditorPath(StorageService, "ImageEditor");
            if(!File.Exists(imageEditorPath))
                return;
            var filePath = string.Empty;
            // Blob projects keep images under SkinLocation/ImageResource/<directory name>. Other
            // projects keep them under SkinLocation/<lowercased skin name>. For example, a skin
            // named "Office" at "C:\Skins" uses "C:\Skins\office".
            if(skinItem.Project is SkinBlobProject) {
                filePath = Path.Combine(skinItem.Project.SkinLocation, "ImageResource", skinItem.GetDirectoryName());
            } else {
                filePath = Path.Combine(skinItem.Project.SkinLocation, skinItem.SkinItemName.ToLowerInvariant());
            }

            // The in-memory image is saved first so the editor opens the current pixels. The path
            // is quoted so spaces in folder names survive as one argument.
            if(IsValidImageName(element.ActualInfo.Image)) {
                var path = Path.Combine(filePath, element.ActualInfo.Image.ImageName.Replace('\\', Path.DirectorySeparatorChar));
                SaveImage(element.ActualInfo.Image.Image, path);
                DevExpress.Data.Utils.SafeProcess.Start(imageEditorPath, string.Format("\"{0}\"", path), null);
            }
            if(IsValidImageName(element.ActualInfo.Glyph)) {
                var path = Path.Combine(filePath, element.ActualInfo.Glyph.ImageName.Replace('\\', Path.DirectorySeparatorChar));
                SaveImage(element.ActualInfo.Glyph.Image, path);
                DevExpress.Data.Utils.SafeProcess.Start(imageEditorPath, string.Format("\"{0}\"", path), null);
            }
        }
        /// <summary>
        /// With the internal SVG editor enabled, editing stays in-process. Otherwise, one external
        /// editor process starts for each SVG key of the image and of the glyph, using the same
        /// folder rules as the raster case. These files are not written first, so they must already
        /// exist on disk.
        /// </summary>
        void OpenSvgImagesInEditor(SkinItem skinItem, SkinElement element) {
            if(SettingService.UseInternalSvgIconEditor) {
                EditSvgImageAndGlyphStates();
                return;
            }
            var imageEditorPath = AskImageEditorPath(StorageService, "SVGImageEditor");
            if(!File.Exists(imageEditorPath))
                return;
            var path = string.Empty;
            if(skinItem.Project is SkinBlobProject) {
                path = Path.Combine(skinItem.Project.SkinLocation, "ImageResource", skinItem.GetDirectoryName());
            } else {
                path = Path.Combine(skinItem.Project.SkinLocation, skinItem.SkinItemName.ToLowerInvariant());
            }

            if(IsValidSvgImageName(element.ActualInfo.Image)) {
                foreach(var key in element.ActualInfo.Image.SvgImages.Keys) {
                    DevExpress.Data.Utils.SafeProcess.Start(imageEditorPath, string.Format("\"{0}\"", Path.Combine(path, key.Name.Replace('\\', Path.DirectorySeparatorChar))), null);
                }
            }
            if(IsValidSvgImageName(element.ActualInfo.Glyph)) {
                foreach(var key in element.ActualInfo.Glyph.SvgImages.Keys) {
                    DevExpress.Data.Utils.SafeProcess.Start(imageEditorPath, string.Format("\"{0}\"", Path.Combine(path, key.Name.Replace('\\', Path.DirectorySeparatorChar))), null);
                }
            }
        }
        /// <summary>
        /// Targets the element's palettes when an element is given, otherwise the palettes of the
        /// same product in the skin item's container. With neither, nothing happens.
        /// </summary>
        void PasteIconSvgPaletteCore(SvgPaletteDictionary dictionary, SkinItem skinItem, SkinElement skinElement, Skin skin, SkinItemViewModel viewModel) {
            var paletteDictionary = MayBe.Get(skinElement, x => x.SvgPalettes, skin == null ? null : skinItem.Container.GetSkin(skin.ProductId).SvgPalettes);
            if(paletteDictionary == null) return;
            // The old palettes are cloned and pushed to the undo stack before any change, so undo
            // restores the pre-paste state. The message then lets the view model refresh its undo
            // and redo state.
            var oldSvgPaletteDictionary = new SvgPaletteDictionary();
            oldSvgPaletteDictionary.Clone(paletteDictionary);
            UndoManagerService.AddToUndoStack(skinElement ?? (object)skin, "Icon Palette Changed", IconPaletteEditorViewModel.UndoPaletteAction, paletteDictionary, paletteDictionary, oldSvgPaletteDictionary);
            Messenger.Default.Send<string>("UpdateUndoRedo", viewModel);

            // Incoming keys are removed and then added back from the pasted dictionary. Same-named
            // palettes are therefore replaced, and the others are kept.
            MayBe.Do(paletteDictionary, x => {
                foreach(var key in dictionary.Keys) {
                    x.Remove(key);
                }
                x.AddCollection(dictionary);
            });
            // Every palette, not only the pasted ones, gets a lazy getter for the container's
            // common skin.
            Func<Skin> getCommonSkin = () => skinItem.Container.CommonSkin;
            foreach(var item in paletteDictionary) {
                item.Value.GetCommonSkin = getCommonSkin;
            }
        }
        /// <summary>
        /// For each chosen skin item, opens its document if needed and looks in the product named
        /// by the focused wrapper's ProductID. There it collects the elements whose names match the
        /// selected elements. Skin items with no matches are left out of the result.
        /// </summary>
        Dictionary<SkinItemViewModel, List<SkinElement>> GetPasteTargets(IList<FilterSkinItemWrapper> items) {
            var result = new Dictionary<SkinItemViewModel, List<SkinElement>>();
            var service = this.GetService<IDocumentManagerService>();
            var elements = SelectedItems.Where(x => x.Item is SkinElement).Select(x => x.Item as SkinElement);
            // The counter is raised before documents are opened in the loop and lowered after it,
            // so its value is balanced on a normal exit.
            SkinProductPreviewViewModel.LockerPreviewCounter++;
            foreach(var item in items) {
                CreateSkinItemViewModelIfNeed(item.SkinItem, true);
                var skinItemViewModel = service.Documents.FirstOrDefault(doc => doc.Id == item.SkinItem).Content as SkinItemViewModel;
                // ProductID is parsed as a SkinProductId name, so it must match an enum member
                // exactly.
                var product = item.SkinItem.Container.GetSkin((SkinProductId)Enum.Parse(typeof(SkinProductId), FocusedItemWrapper.ProductID));
                var backItems = new List<SkinElement>();
                foreach(var element in elements) {
                    var elem = product.Elements[element.ElementName];
                    if(elem != null) {
                        backItems.Add(elem);
                    }
                }
                if(backItems.Count > 0) {
                    result.Add(skinItemViewModel, backItems);
                }
            }
            SkinProductPreviewViewModel.LockerPreviewCounter--;
            return result;
        }
        /// <summary>
        /// The dialog's model is parented to the project view model so it can list that project's
        /// skin items. If the list is empty, a warning is shown and false is returned, with
        /// filterModel still set. Otherwise, true means the user chose OK.
        /// </summary>
        bool ShowSkinItemColletionDialog(string title, bool showUseTargetAsSourceCheckBox, out DuplicateElementSkinItemCollectionViewModel filterModel) {
            filterModel = MayBe.Do(ViewModelSource.Create(() => new DuplicateElementSkinItemCollectionViewModel()), x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
            if(filterModel.Collection.Count == 0) {
                MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxNoSkinInProjectWarning), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), null, null);
                return false;
            }
            filterModel.ShowUseTargetAsSourceCheckBox = showUseTargetAsSourceCheckBox;
            return DialogService.ShowDialog(MessageButton.OKCancel, title, "FilterSkinItemCollectionView", filterModel) == MessageResult.OK;
        }

    }
}
