/*
 * Commands on the navigation view model that act on the focused or selected skin items. They
 * filter an element's properties through a dialog, open the SVG palette, image and colour editors,
 * hide elements, move focus in answer to search or hit-test results, and show image files on disk.
 * Most commands read FocusedItemWrapper, casting its Item to SkinElement and using its SkinItem to
 * reach the container and project. For blob projects, images are first written into an
 * ImageResource folder, between LockFileSystemWatcher and UnLockFileSystemWatcher messages sent to
 * the project view model. Focus changes raise a Selection change and send the new wrapper twice:
 * once with the parent view model as token and once with a null token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Zip;
using DevExpress.Skins;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Native;
using SkinEditor.Wrapper;
using SkinEditor.Services;
using SkinEditor.Common;
using SkinEditor.Model;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using SkinEditor.Design;
using SkinEditor.Controls.Svg;
using DevExpress.Utils.Drawing;
using SkinEditor.Localization;
using DevExpress.Data.Utils;

namespace SkinEditor.ViewModel {
    public partial class SkinItemNavigationViewModel : ISupportParentViewModel {
        #region
        /// <summary>
        /// Returns null when the element has no property info, so callers must tell null apart from
        /// an array of names. Otherwise the result starts as every name in the dialog's collection,
        /// and Cancel keeps that full list. OK returns the collection minus the dialog's Result.
        /// For example, with A, B and C listed and B in Result, OK gives A and C.
        /// </summary>
        string[] ShowRemoveCustomPropertiesDialog(SkinElement element) {
            IEnumerable<Tuple<string, string>> list1 = GetSkinElementPropertiesInfo(element);
            string[] result = null;
            if(list1.Count() <= 0)
                return result;
            FilterPropertiesCollectionViewModel collectionViewModel = ViewModelSource.Create<FilterPropertiesCollectionViewModel>().Do(x => {
                // Item1 of each tuple is passed as the names and Item2 as the second array,
                // keeping the same order so the two arrays line up index by index.
                x.SetPropertyNames(list1.Select(entry => entry.Item1).ToArray<string>(), list1.Select(entry => entry.Item2).ToArray<string>());
                x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>());
                x.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.FilterPropertiesForElementCopyDescriptionText);
                return;
            });
            // Filled before the dialog opens, so any answer other than OK falls back to every
            // listed property.
            result = collectionViewModel.Collection.Select(x => x.OriginalName).ToArray<string>();
            if(DialogService.ShowDialog(MessageButton.OKCancel, "PROPERTIES", "FilterPropertiesCollectionView", collectionViewModel) == MessageResult.OK)
                result = collectionViewModel.Collection.Except(collectionViewModel.Result).Select(x => x.OriginalName).ToArray<string>();
            return result;
        }
        #endregion
        #region
        public void EditIconSvgPalette() {
            SkinItem skinItem = this.FocusedItemWrapper.SkinItem;
            SkinElement skinElement = this.FocusedItemWrapper.Item as SkinElement;
            // Passes the element's own SvgPalettes, and the focused product's skin palettes as the
            // alternative. ProductID is parsed as a SkinProductId name, and Enum.Parse throws if
            // the string names no member.
            SvgPaletteDictionary iconPaletteDictionary = skinElement.Get<SkinElement, SvgPaletteDictionary>(x => x.SvgPalettes, skinItem.Container.GetSkin((SkinProductId)Enum.Parse(typeof(SkinProductId), this.FocusedItemWrapper.ProductID)).SvgPalettes);
            // The lambda reads Container.CommonSkin on each call rather than capturing it once.
            // Palettes and the editor therefore see whatever common skin the container holds at
            // that moment.
            Func<Skin> getCommonSkin = () => {
                return skinItem.Container.CommonSkin;
            };
            // Each palette gets the getter before the editor opens, so every palette the editor
            // shows can reach the common skin.
            foreach(KeyValuePair<SvgPaletteKey, SvgPalette> keyValuePair in iconPaletteDictionary)
                keyValuePair.Value.GetCommonSkin = getCommonSkin;
            IconPaletteEditorViewModel viewModel = ViewModelSource.Create<IconPaletteEditorViewModel>(() => new IconPaletteEditorViewModel(skinElement, iconPaletteDictionary, getCommonSkin));
            viewModel.SetParentViewModel(this);
            IDocument window = this.WindowedDialogFormService.CreateDocument("IconPaletteEditor", viewModel);
            // The dialog document is destroyed when closed, so each call creates a new editor
            // window.
            window.DestroyOnClose = true;
            window.Show();
        }
        public void EditImageAndGlyph() {
            // Only the first selected item decides whether the project is a blob project. Its
            // images are written out before the editor opens, so OpenImagesInEditor can find them
            // on disk.
            if(this.SelectedItems.First().SkinItem.Project is SkinBlobProject) {
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "LockFileSystemWatcher", POCOViewModelExtensions.GetParentViewModel<SkinProjectViewModel>(POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this)));
                // The target folder is SkinLocation/ImageResource/<item directory name>, and the
                // wrapper loaded is the first item with the focused product ID.
                this.LoadImagesFromBlob(Items.Where(x => x.ProductID == this.FocusedItemWrapper.ProductID).FirstOrDefault(), Path.Combine(this.SelectedItems.First().SkinItem.Project.SkinLocation, "ImageResource", this.SelectedItems.First().SkinItem.GetDirectoryName()));
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "UnLockFileSystemWatcher", POCOViewModelExtensions.GetParentViewModel<SkinProjectViewModel>(POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this)));
            }
            SkinElement skinElement = this.FocusedItemWrapper.Item as SkinElement;
            OpenImagesInEditor(this.FocusedItemWrapper.SkinItem, skinElement);
        }
        /// <summary>
        /// Does nothing without a focused SkinElement. Otherwise it sends "EditImage" when the
        /// element already has an image and "CreateImage" when it has none, with the parent view
        /// model as the token.
        /// </summary>
        public void EditOrCreateImage() {
            if(FocusedItemWrapper == null || !(FocusedItemWrapper.Item is SkinElement skinElement))
                return;
            if(skinElement.ActualInfo.Image != null)
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "EditImage", ParentViewModel);
            else
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "CreateImage", ParentViewModel);
        }
        /// <summary>
        /// Leaves at once unless the focused item is a SkinElement. When the project's
        /// SkinnedColors is false it opens the palette editor, and when it is true it opens the
        /// lightness editor. Both are given the element's image, glyph and the common skin's
        /// default palette.
        /// </summary>
        public void EditSvgImageAndGlyphStates() {
            if (!(this.FocusedItemWrapper.Item is SkinElement skinElement))
                return;
            SkinProjectViewModel skinProjectViewModel = this.GetParentViewModel<SkinProjectViewModel>(true);
            if(!skinProjectViewModel.SkinnedColors) {
                // The indexer is checked for null here, so a missing default palette is created
                // empty and added under index -1. The editor then always gets a non-null palette,
                // and later lookups find the one added here.
                SvgPalette skinPalette = this.FocusedItemWrapper.SkinItem.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
                if(skinPalette == null) {
                    skinPalette = new SvgPalette();
                    this.FocusedItemWrapper.SkinItem.Container.CommonSkin.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), skinPalette);
                }
                PaletteEditorViewModel viewModel = ViewModelSource.Create<PaletteEditorViewModel>(() => new PaletteEditorViewModel(skinElement, skinElement.ActualInfo.Image, skinElement.ActualInfo.Glyph, skinPalette));
                viewModel.SetParentViewModel(this);
                IDocument window = WindowedDialogFormService.CreateDocument("PaletteEditorView", viewModel);
                window.DestroyOnClose = true;
                window.Show();
            }
            else {
                SvgPalette skinPalette = this.FocusedItemWrapper.SkinItem.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
                if(skinPalette == null) {
                    skinPalette = new SvgPalette();
                    this.FocusedItemWrapper.SkinItem.Container.CommonSkin.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), skinPalette);
                }
                LightnessEditorViewModel viewModel = ViewModelSource.Create<LightnessEditorViewModel>(() => new LightnessEditorViewModel(skinElement, skinElement.ActualInfo.Image, skinElement.ActualInfo.Glyph, skinPalette)).Do(x => x.SetParentViewModel(this));
                IDocument window = WindowedDialogFormService.CreateDocument("LightnessEditorView", viewModel);
                window.DestroyOnClose = true;
                window.Show();
            }
        }
        #endregion
        /// <summary>
        /// Each SkinElement among the items to hide gets a HideSkinElement setting keyed by its
        /// property key. It is removed from Items only when hidden elements are not shown. Other
        /// item kinds are skipped.
        /// </summary>
        public void HideSelectedItems() {
            ItemNavigationWrapper[] itemsToHide = GetItemsToHide(SelectedItems);
            // The loop walks the array returned by GetItemsToHide, so removing from Items does not
            // move the loop's position.
            for(int index = 0; index < itemsToHide.Length; ++index) {
                ItemNavigationWrapper x = itemsToHide[index];
                if(x.Item is SkinElement) {
                    SettingService.AddProperty((x.Item as SkinElement).GetPropertyKey(), SkinEditorSettingType.HideSkinElement, string.Empty);
                    if (!SettingService.ShowHiddenSkinElement)
                        Items.Remove(x);
                }
            }
            // Runs once after all removals, so groups left with no items are cleared together.
            ClearEmptyGroups();
        }
        public void NavigateByFindEverything(FindEverythingItemWrapper hitInfo) {
            // The first pass looks for a visible element with the hit's product and element name.
            // An empty element name selects the product's Skin item instead.
            ItemNavigationWrapper itemToSelect = this.Items.Where(x => x.ProductID == hitInfo.ProductId.ToString() && (!string.IsNullOrEmpty(hitInfo.ElementName) ? x.Item is SkinElement && (x.Item as SkinElement).ElementName == hitInfo.ElementName : x.Item is Skin)).FirstOrDefault();
            // The second pass matches hidden elements through SourceElement's name, so a hit on a
            // hidden element still finds its entry.
            if(itemToSelect == null)
                itemToSelect = this.Items.Where(x => x.ProductID == hitInfo.ProductId.ToString() && (!string.IsNullOrEmpty(hitInfo.ElementName) ? x.Item is HiddenSkinElement && (x.Item as HiddenSkinElement).SourceElement.ElementName == hitInfo.ElementName : x.Item is Skin)).FirstOrDefault();
            if(itemToSelect == null) {
                // The warning appears only when the hit asks for it; otherwise an unmatched hit
                // does nothing.
                if(hitInfo.ShowFindEverythingWarning)
                    this.MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxFindEverythingWarning), (IWin32Window)null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), (string)null, (string)null, false, false);
            }
            else {
                // Re-selecting the focused item returns early, so no Selection change or messages
                // are sent.
                if(itemToSelect == this.FocusedItemWrapper)
                    return;
                FocusedItemWrapper = itemToSelect;
                this.RaisePropertyChanged(x => x.Selection);
                MessengerExtensions.Send<ItemNavigationWrapper>(DevExpress.Mvvm.Messenger.Default, FocusedItemWrapper, ParentViewModel);
                MessengerExtensions.Send<ItemNavigationWrapper>(DevExpress.Mvvm.Messenger.Default, FocusedItemWrapper, (object)null);
            }
        }
        /// <summary>
        /// A single pass matches visible and hidden elements alike. Unlike the search navigation,
        /// it never selects a Skin item and shows no warning when nothing matches.
        /// </summary>
        public void NavigateByHitTest(SkinHitTestInfo hitInfo) {
            ItemNavigationWrapper itemToSelect = Items.Where(x => x.ProductID == hitInfo.ProductId.ToString()
                                                                  && ((x.Item is SkinElement && (x.Item as SkinElement).ElementName == hitInfo.ElementName)
                                                                  || (x.Item is HiddenSkinElement && (x.Item as HiddenSkinElement).SourceElement.ElementName == hitInfo.ElementName)))
                                                                  .FirstOrDefault();
            if(itemToSelect == null || itemToSelect == FocusedItemWrapper)
                return;
            FocusedItemWrapper = itemToSelect;
            this.RaisePropertyChanged(x => x.Selection);
            MessengerExtensions.Send<ItemNavigationWrapper>(DevExpress.Mvvm.Messenger.Default, FocusedItemWrapper, ParentViewModel);
            MessengerExtensions.Send<ItemNavigationWrapper>(DevExpress.Mvvm.Messenger.Default, FocusedItemWrapper, (object)null);
        }
        /// <summary>
        /// Builds the folder for the focused product and shows the element's image or glyph file in
        /// it, or opens the folder itself. For a non-blob project with SkinLocation "Skins", item
        /// "MySkin" and product "Common", the folder is Skins/myskin/common.
        /// </summary>
        public void OpenImagesLocation() {
            SkinItem skinItem = this.FocusedItemWrapper.SkinItem;
            SkinProject project = this.FocusedItemWrapper.SkinItem.Project;
            string path = string.Empty;
            // Blob projects first write their images into ImageResource/<item directory name>,
            // using the same lock and unlock messages as EditImageAndGlyph.
            if(project is SkinBlobProject) {
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "LockFileSystemWatcher", POCOViewModelExtensions.GetParentViewModel<SkinProjectViewModel>(POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this)));
                path = Path.Combine(project.SkinLocation, "ImageResource", skinItem.GetDirectoryName());
                this.LoadImagesFromBlob(Items.Where(x => x.ProductID == this.FocusedItemWrapper.ProductID).FirstOrDefault(), path);
                MessengerExtensions.Send<string>(DevExpress.Mvvm.Messenger.Default, "UnLockFileSystemWatcher", POCOViewModelExtensions.GetParentViewModel<SkinProjectViewModel>(POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this)));
            }
            else
                path = Path.Combine(this.FocusedItemWrapper.SkinItem.Project.SkinLocation, this.FocusedItemWrapper.SkinItem.SkinItemName.ToLowerInvariant());

            // The product ID is lowercased before it is appended, just like the skin item name on
            // the non-blob path.
            path = Path.Combine(path, this.FocusedItemWrapper.ProductID.ToLowerInvariant());
            // Nothing happens when the folder does not exist.
            if(Directory.Exists(path)) {
                // Both file names are looked up with index 0.
                string glyphFileName = SkinElementImageViewModel.GetGlyphFileNameBySkinElement(this.FocusedItemWrapper.Item as SkinElement, POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this), 0);
                string imageFileName = SkinElementImageViewModel.GetImageFileNameBySkinElement(this.FocusedItemWrapper.Item as SkinElement, POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this), 0);
                // The image file is shown first, then the glyph file, and when neither exists the
                // folder is opened instead.
                if(File.Exists(imageFileName))
                    ImageAndGlyphHelper.ShowFileInFolder(imageFileName);
                else if(File.Exists(glyphFileName))
                    ImageAndGlyphHelper.ShowFileInFolder(glyphFileName);
                else SafeProcess.Start(path, (string)null, (Action<System.Diagnostics.ProcessStartInfo>)null);
            }
        }
    }
}
