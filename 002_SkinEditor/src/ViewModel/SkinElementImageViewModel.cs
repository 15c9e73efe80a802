/*
 * View model for the image and glyph panel of one skin element. It mirrors the element image's
 * sizing margins, stretch and layout, keeps a list of per-state rows, and provides commands to
 * create, load, edit, copy, paste, remove and separate images and glyphs. The selection arrives
 * through Messenger as an ItemNavigationWrapper. OnSelectedItemChanged then reloads every property
 * inside BeginUpdate and EndUpdate, so the Changing callbacks record no undo entries and UpdateAll
 * does nothing. Outside that lock, a property change first pushes the old value onto the undo
 * stack and then writes the new value into the element. The Can methods gate the generated
 * commands, and RaiseCanExecuteChanged refreshes them.
 */
namespace SkinEditor.ViewModel {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Accessibility;
    using DevExpress.Data.Utils;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.DataAnnotations;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.Utils.Svg;
    using SkinEditor.Common;
    using SkinEditor.Localization;
    using SkinEditor.Model;
    using SkinEditor.ViewModel.Dialogs;
    using System.IO;

    public partial class SkinElementImageViewModel : ISupportParentViewModel {
        /// <summary>
        /// Nesting counter for BeginUpdate and EndUpdate; IsUpdateLocked is true while it is above
        /// zero. Each pair in this class is closed in a finally block so an exception cannot leave
        /// it raised.
        /// </summary>
        int locker;
        #region AskImageEditorPath
        /// <summary>
        /// Shows the editor path dialog and then reads the path back from storage under
        /// propertyName; the dialog's result is not used. The caller's File.Exists check decides
        /// whether the action goes on.
        /// </summary>
        string AskImageEditorPath(Services.IStorageService storageService, string propertyName) {
            string result;
            AskImageEditorPathViewModel vm = ViewModelSource.Create<AskImageEditorPathViewModel>();
            DialogService.ShowDialog(MessageButton.OKCancel, "EXTERNAL EDITOR PATH", "AskImageEditorPathView", vm);
            result = storageService.RestoreProperty(propertyName, string.Empty).ToString();
            return result;
        }
        #endregion
        #region CopyImage
        /// <summary>
        /// Puts a reference to this element, its project and the selected state on the clipboard
        /// under a format chosen by kind. Clear runs first, so copying an image drops a previously
        /// copied glyph and the other way round.
        /// </summary>
        void CopyImageCore(bool isGlyph = false) {
            var ce = new ClipboardSkinElement(Element, Wrapper.SkinItem.Project, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            Clipboard.Clear();
            var name = isGlyph ? "CF_GlyphFormat" : "CF_ImageFormat";
            Clipboard.SetData(name, ce);
            // Both paste commands check the clipboard formats in their Can methods, so they are
            // re-evaluated after every copy.
            this.RaiseCanExecuteChanged(x => x.PasteImage());
            this.RaiseCanExecuteChanged(x => x.PasteGlyph());
        }
        #endregion
        #region CreateImageOrGlyphIfNeed
        /// <summary>
        /// Writes the glyph's current in-memory content to fileName and creates missing folders
        /// first. There is no existence check: the write happens whenever there is content, and
        /// nothing is written when the element or its glyph is missing.
        /// </summary>
        void CreateGlyphIfNeed(string fileName, int index) {
            if(string.IsNullOrEmpty(fileName))return;
            Messenger.Default.Send<string>("LockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
            var glyph = MayBe.Get(MayBe.Get(Element, x => x.ActualInfo, null), x => x.GlyphCore, null);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            var ext = Path.GetExtension(fileName);
            if(ext == ".svg") {
                // Uses the state's own SVG, or the SVG of state 0 when that lookup yields null.
                var svgBitmap = MayBe.Get(glyph, x => x.SvgImages[index], null) ?? MayBe.Get(glyph, x => x.SvgImages[0], null);
                MayBe.Do(svgBitmap, x => x.Save(fileName));
            }
            else {
                MayBe.Do(MayBe.Get(glyph, x => x.Image, null), x => x.Save(fileName));
            }
            Messenger.Default.Send<string>("UnLockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
        }
        /// <summary>
        /// Opens the new-image dialog, prefilled from the existing image or glyph, and applies the
        /// created image through the undo-aware helper. The colorization key is the lower-cased
        /// "productid\elementname", with "_glyph" appended for glyphs. For example, product id
        /// Editors and element Button give "editors\button_glyph".
        /// </summary>
        void CreateImageCore(bool isGlyph = false) {
            if(!Editable) return;
            var nsVM = ViewModelSource.Create<NewSkinImageViewModel>();
            SkinImage skinImage;
            string caption;
            
            var colorizationKey = (Element.Owner.ProductId.ToString() + "\\" + Element.ElementName).ToLowerInvariant();
            if(isGlyph) {
                skinImage = Element.GlyphCore;caption = "NEW GLYPH";
                colorizationKey += "_glyph";
            }
            else {
                skinImage = Element.ImageCore;
                caption = "NEW IMAGE";
            }
            // Prefills frame count, SVG or raster type, layout, and single-frame size taken from
            // the current strip.
            if(skinImage != null) {
                nsVM.ImageCount = MayBe.Get(skinImage, x => x.ImageCount, 0);
                nsVM.ImageType = skinImage.HasSvgImage ? SkinEditorImageType.SVG : SkinEditorImageType.Default;
                nsVM.SkinImageLayout = skinImage.Layout;
                var imageSize = GetSizeFromElement(skinImage);
                nsVM.Width = imageSize.Width;
                nsVM.Height = imageSize.Height;
            }
            nsVM.SetParentViewModel(this);
            MessageResult result = DialogService.ShowDialog(MessageButton.OKCancel, caption, "NewSkinImageView", nsVM);
            // Only Cancel aborts; any other dialog result goes on to create the image.
            if(result == MessageResult.Cancel) return;
            var dataContainer = nsVM.CreateImage(colorizationKey, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            dataContainer.ScaleFactor = Element.ActualInfo.ScaleFactor;
            if(isGlyph)
                ImageAndGlyphHelper.SetGlyph(Element, dataContainer, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
            else
                ImageAndGlyphHelper.SetImage(Element, dataContainer, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
            UpdateAll();
        }
        /// <summary>
        /// Same as CreateGlyphIfNeed but for the image. The SVG images are loaded before one is
        /// read, so the indexer sees the current set.
        /// </summary>
        void CreateImageIfNeed(string fileName, int index) {
            if(string.IsNullOrEmpty(fileName)) return;
            Messenger.Default.Send<string>("LockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
            var image = MayBe.Get(MayBe.Get(Element, x => x.ActualInfo, null), x => x.ImageCore, null);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            var ext = Path.GetExtension(fileName);
            if(ext == ".svg") {
                image.LoadSvgImages();
                var svgBitmap = MayBe.Get(image, x => x.SvgImages[index], null) ?? MayBe.Get(image, x => x.SvgImages[0], null);
                MayBe.Do(svgBitmap, x => x.Save(fileName));
            }
            else {
                MayBe.Do(MayBe.Get(image, x => x.Image, null), x => x.Save(fileName));
            }
            Messenger.Default.Send<string>("UnLockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
        }
        #endregion
        #region CreateImages
        /// <summary>
        /// Builds one row per state. The row count is the larger of the image and glyph frame
        /// counts, and every row uses the frame size of the image, or of the glyph when there are
        /// no image frames. Rows below the image count take their data from the image; later rows
        /// take it from the glyph. For example, with 2 image frames and 4 glyph frames, rows 0 and
        /// 1 come from the image and rows 2 and 3 from the glyph.
        /// </summary>
        BindingList<SkinItemStateImageViewModel> CreateImagesCore(SkinImage image, SkinImage glyph) {
            // Part sizes are reset before counts and sizes are read from the images.
            MayBe.Do(image, x => x.ResetImagePartSizeCore());
            MayBe.Do(glyph, x => x.ResetImagePartSizeCore());
            var imageCount = MayBe.Get(image, x => x.ImageCount, 0);
            var glyphCount = MayBe.Get(glyph, x => x.ImageCount, 0);
            var resultCount = Math.Max(imageCount, glyphCount);
            Size imageSize;
            if(imageCount > 0)
                imageSize = GetSizeFromElement(image);
            else if(glyphCount > 0)
                imageSize = GetSizeFromElement(glyph);
            else {
                imageSize = Size.Empty;
            }
            var sise = new BindingList<SkinItemStateImageViewModel>();
            for(int i = 0; i < resultCount; i++) {
                var skinItemStateImage = ViewModelSource.Create<SkinItemStateImageViewModel>();
                skinItemStateImage.BeginUpdate();
                skinItemStateImage.SetParentViewModel(this);
                if(i < imageCount) {
                    skinItemStateImage.ImageSize = imageSize;
                    // A row whose index lies beyond the colorization array keeps its default
                    // Index, ColorizationMode and Name.
                    if(i < image.ImageColorizationModes.Length) {
                        skinItemStateImage.Index = i;
                        skinItemStateImage.ColorizationMode = image.ImageColorizationModes[i];
                        skinItemStateImage.Name = ImageAndGlyphHelper.GetImageOrGlyphStateName(Element, SettingService, i);
                    }
                }
                else if(i < glyphCount) {
                    skinItemStateImage.ImageSize = imageSize;
                    if(i < glyph.ImageColorizationModes.Length) {
                        skinItemStateImage.Index = i;
                        skinItemStateImage.ColorizationMode = glyph.ImageColorizationModes[i];
                        skinItemStateImage.Name = ImageAndGlyphHelper.GetImageOrGlyphStateName(Element, SettingService, i);
                    }
                }
                // Element is assigned only after EndUpdate, once the row's other values are in
                // place.
                skinItemStateImage.EndUpdate();
                skinItemStateImage.Element = Element;
                sise.Add(skinItemStateImage);
            }
            return sise;
        }
        #endregion
        #region UpdateColorizationMode
        protected internal virtual void UpdateColorizationMode(SkinItemStateImageViewModel item) {
            // Writes to the image's colorization array for image rows and to the glyph's for
            // rows past the image count. Cached colored images are then cleared so the new mode is drawn.
            var target = item.Index < MayBe.Get(Element.ImageCore, x => x.ImageCount, 0) ? Element.ImageCore : Element.GlyphCore;
            MayBe.Do(target, x => x.ImageColorizationModes[item.Index] = item.ColorizationMode);
            Element.ClearColoredImages();
            if(SettingService.InstantPreviewRefresh)
                Messenger.Default.Send<string>("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>(true));
        }
        #endregion
        /// <summary>
        /// Stores a renamed row's name for its state index on the element through the helper.
        /// </summary>
        internal void UpdateStateName(SkinItemStateImageViewModel skinItemStateImage) {
            ImageAndGlyphHelper.SetImageStateName(Element, SettingService, skinItemStateImage.Index, skinItemStateImage.Name);
        }
        /// <summary>
        /// The navigation wrapper received last. Its Item is the selected tree item, and its
        /// SkinItem leads to the project and skin container.
        /// </summary>
        internal ItemNavigationWrapper Wrapper { get; set; }
        /// <summary>
        /// Calls must be balanced by EndUpdate; nested pairs are allowed because locker is a
        /// counter.
        /// </summary>
        public void BeginUpdate() {
            this.locker++;
        }
        public void CopyGlyph() {
            CopyImageCore(true);
        }
        public void CopyImage() {
            CopyImageCore(false);
        }
        #region CreateImages
        public void CreateGlyph() {
            CreateImageCore(true);
        }
        public void CreateImage() {
            CreateImageCore();
        }
        #endregion
        #region EditImage
        public void EditGlyph() {
            EditImageCore(true);
        }
        /// <summary>
        /// The internal editor is chosen only when the element has an SVG image or glyph and the
        /// setting is on. The check looks at both, so an SVG image alone also opens the internal
        /// editor from a glyph double-click.
        /// </summary>
        public void EditGlyphOnDoubleClick() {
            if(CanEditSvgImageWithInternalEditor() && SettingService.UseInternalSvgIconEditor)
                EditSvgImageWithInternalEditor();
            else
                EditImageCore(true);
        }
        public void EditImage() {
            EditImageCore();
        }
        public void EditImageOnDoubleClick() {
            if(CanEditSvgImageWithInternalEditor() && SettingService.UseInternalSvgIconEditor)
                EditSvgImageWithInternalEditor();
            else
                EditImageCore();
        }
        /// <summary>
        /// The Editable guard is inside the branches: CanEditGlyph includes it, and CreateImageCore
        /// returns early when it is false.
        /// </summary>
        public void EditOrCreateGlyph() {
            if(CanEditGlyph())
                EditGlyph();
            else
                CreateGlyph();
        }
        public void EditOrCreateImage() {
            if(!Editable) return;
            if(CanEditImage())
                EditImage();
            else
                CreateImage();
        }
        #endregion
        #region EditSvgImageWithInternalEditor
        /// <summary>
        /// Opens a non-modal editor document that is destroyed on close. The palette editor is used
        /// when the project does not use skinned colors, and the lightness editor otherwise. Both
        /// get the common skin's default SVG palette, which is created and added under key index -1
        /// when missing. The selected row's position is passed in; "?? 0" covers only null, so -1
        /// passes through.
        /// </summary>
        public void EditSvgImageWithInternalEditor() {
            var vm = this.GetParentViewModel<SkinProjectViewModel>(true); if(!vm.SkinnedColors) {
                var skinPalette = Wrapper.SkinItem.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
                if(skinPalette == null) {
                    skinPalette = new SvgPalette();
                    Wrapper.SkinItem.Container.CommonSkin.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), skinPalette);
                }
                var paletteEditorVM = ViewModelSource.Create(() => new PaletteEditorViewModel(Element, Element.ActualInfo.Image, Element.ActualInfo.Glyph, skinPalette));
                paletteEditorVM.SetParentViewModel(this);
                paletteEditorVM.SelectedStatesIndex = GetSelectedIndex() ?? 0;
                var document = WindowedDialogFormService.CreateDocument("PaletteEditorView", paletteEditorVM);
                document.DestroyOnClose = true;
                document.Show();
            }
            else {
                var skinPalette = Wrapper.SkinItem.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
                if(skinPalette == null) {
                    skinPalette = new SvgPalette();
                    Wrapper.SkinItem.Container.CommonSkin.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), skinPalette);
                }
                var vmL = ViewModelSource.Create(() => new LightnessEditorViewModel(Element, Element.ActualInfo.Image, Element.ActualInfo.Glyph, skinPalette));
                vmL.SetParentViewModel(this);
                vmL.SelectedStatesIndex = GetSelectedIndex() ?? 0;
                var document = WindowedDialogFormService.CreateDocument("LightnessEditorView", vmL);
                document.DestroyOnClose = true;
                document.Show();
            }
        }
        #endregion
        public void EndUpdate() {
            this.locker--;
        }
        /// <summary>
        /// Returns the on-disk path of the glyph file for a state, or an empty string when there is
        /// no element or glyph. SVG glyphs use the state's own SVG name, and raster glyphs use
        /// ImageName. Blob projects place files under SkinLocation\ImageResource\&lt;dir&gt;
        /// without lower-casing. Other projects use GetDestinationPath, which lower-cases the
        /// folder. For example, SkinLocation C:\Skins, dir Basic and name "Editors\Button.png" give
        /// C:\Skins\basic\Editors\Button.png. Backslashes in the stored name become the platform
        /// separator.
        /// </summary>
        public static string GetGlyphFileNameBySkinElement(SkinElement element, SkinItemViewModel skinItemViewModel, int index) {
            if(element == null || element.GlyphCore == null) return string.Empty;
            var fileName = element.GlyphCore.HasSvgImage ? GetSvgImageName(element.GlyphCore, index) : element.GlyphCore.ImageName;
            var Item = MayBe.Get(skinItemViewModel, e => e.Item, null);
            var Project = MayBe.Get(MayBe.Get(skinItemViewModel, x => x.GetParentViewModel<SkinProjectViewModel>(), null), e => e.Project, null);
            if(Project is SkinBlobProject) {
                var skinImageDestinationDir = Path.Combine(Project.SkinLocation, "ImageResource", Item.GetDirectoryName());
                var secondDestination = Path.Combine(skinImageDestinationDir, fileName.Replace('\\', Path.DirectorySeparatorChar));
                return secondDestination;
            }

            var destinationPath = GetDestinationPath(Item.SkinItemName, Project.SkinLocation, Item.GetDirectoryName());
            var resultGlyphPath = Path.Combine(destinationPath, fileName.Replace('\\', Path.DirectorySeparatorChar));
            return resultGlyphPath;
        }
        /// <summary>
        /// Same resolution as GetGlyphFileNameBySkinElement, applied to ImageCore.
        /// </summary>
        public static string GetImageFileNameBySkinElement(SkinElement element, SkinItemViewModel skinItemViewModel, int index) {
            if(element == null || element.ImageCore == null) return string.Empty;
            var fileName = element.ImageCore.HasSvgImage ? GetSvgImageName(element.ImageCore, index) : element.ImageCore.ImageName;
            var Item = MayBe.Get(skinItemViewModel, e => e.Item, null);
            var Project = MayBe.Get(MayBe.Get(skinItemViewModel, x => x.GetParentViewModel<SkinProjectViewModel>(), null), e => e.Project, null);
            if(Project is SkinBlobProject)
            {
                var skinImageDestinationDir = Path.Combine(Project.SkinLocation, "ImageResource", Item.GetDirectoryName());
                var secondDestination = Path.Combine(skinImageDestinationDir, fileName.Replace('\\', Path.DirectorySeparatorChar));
                return secondDestination;
            }

            var destinationPath = GetDestinationPath(Item.SkinItemName, Project.SkinLocation, Item.GetDirectoryName());
            var resultimagePath = Path.Combine(destinationPath, fileName.Replace('\\', Path.DirectorySeparatorChar));
            return resultimagePath;
        }
        #region LoadImage
        public void LoadGlyph() {
            LoadImageCore(true);
        }
        public void LoadImage() {
            LoadImageCore();
        }
        #endregion
        #region PasteImage
        public void PasteGlyph() {
            PasteImageCore(true);
        }
        public void PasteImage() {
            PasteImageCore();
        }
        #endregion
        /// <summary>
        /// Re-evaluates the CanExecute state of the listed commands; call it after Element,
        /// Editable, the selected row or the clipboard contents change. RenameState and the
        /// edit-or-create commands are not in the list.
        /// </summary>
        public virtual void RaiseCanExecuteChanged() {
            this.RaiseCanExecuteChanged(x => x.CreateImage());
            this.RaiseCanExecuteChanged(x => x.CreateGlyph());
            this.RaiseCanExecuteChanged(x => x.LoadImage());
            this.RaiseCanExecuteChanged(x => x.LoadGlyph());
            this.RaiseCanExecuteChanged(x => x.RemoveImage());
            this.RaiseCanExecuteChanged(x => x.RemoveGlyph());
            this.RaiseCanExecuteChanged(x => x.RemoveStateImage());
            this.RaiseCanExecuteChanged(x => x.RemoveStateGlyph());
            this.RaiseCanExecuteChanged(x => x.EditImage());
            this.RaiseCanExecuteChanged(x => x.EditGlyph());
            this.RaiseCanExecuteChanged(x => x.ShowImageInExplorer());
            this.RaiseCanExecuteChanged(x => x.ShowGlyphInExplorer());
            this.RaiseCanExecuteChanged(x => x.EditSvgImageWithInternalEditor());
            this.RaiseCanExecuteChanged(x => x.CopyImage());
            this.RaiseCanExecuteChanged(x => x.CopyGlyph());
            this.RaiseCanExecuteChanged(x => x.PasteImage());
            this.RaiseCanExecuteChanged(x => x.PasteGlyph());
            this.RaiseCanExecuteChanged(x => x.SeparateImage());
            this.RaiseCanExecuteChanged(x => x.SeparateGlyph());
        }
        /// <summary>
        /// Registers two ItemNavigationWrapper handlers, keyed by the parent view model and by the
        /// skin item's Item, that lead to OnSelectedItemChanged. It also registers two string
        /// handlers, keyed by the skin item and by its project, that lead to ParseStringMessage. It
        /// runs on every ParentViewModel change.
        /// </summary>
        public void RegisterAsItemNavigationWrapperMessageRecipient() {
            Messenger.Default.Register<ItemNavigationWrapper>(this, ParentViewModel, OnSelectedItemChanged);
            Messenger.Default.Register<ItemNavigationWrapper>(this, MayBe.Get(this.GetParentViewModel<SkinItemViewModel>(), x => x.Item, null), OnSelectedItemChanged);
            Messenger.Default.Register<string>(this, this.GetParentViewModel<SkinItemViewModel>(), ParseStringMessage);
            MayBe.Do(ParentViewModel, x => Messenger.Default.Register<string>(this, x.GetParentViewModel<SkinProjectViewModel>(), ParseStringMessage));
        }

        #region RemoveImageGlyph
        public void RemoveGlyph() {
            RemoveImageCore(true);
        }
        public void RemoveImage() {
            RemoveImageCore();
        }
        /// <summary>
        /// Uses the same path as RemoveGlyph; the state comes from the current selection.
        /// </summary>
        public void RemoveStateGlyph() {
            RemoveImageCore(true);
        }
        public void RemoveStateImage() {
            RemoveImageCore();
        }
        #endregion
        #region RenameState
        /// <summary>
        /// CanRename keeps this from running with no selected row.
        /// </summary>
        public void RenameState() {
            SelectedStateImage.Rename();
        }
        #endregion
        #region SeparateImageSVG
        /// <summary>
        /// Gives the selected state its own SVG by adding the first stored SVG value under a new
        /// state-specific key, then records an undo entry with the state index as parameter. The
        /// key is "productid\elementname[_glyph][index].svg", lower-cased; product Editors, element
        /// Button and state 2 give "editors\button[2].svg". CanSeparate* allows this only for a
        /// nonzero state that has no entry yet.
        /// </summary>
        void SeparateImageOrGlyphCore(SvgImageDictionary svgImages, Services.UndoRedoAction undoAction, bool isGlyph = false) {
            var values = new object[1];
            Array.Copy(svgImages.Values.ToArray(), 0, values, 0, 1);
            var key = isGlyph ? new SvgImageNameKey(Element.Owner.ProductId.ToString().ToLowerInvariant() + "\\" + Element.ElementName.ToLowerInvariant() + "_glyph" + "[" + SelectedStateImage.Index + "].svg", SelectedStateImage.Index) : new SvgImageNameKey(Element.Owner.ProductId.ToString().ToLowerInvariant() + "\\" + Element.ElementName.ToLowerInvariant() + "[" + SelectedStateImage.Index + "].svg", SelectedStateImage.Index);
            svgImages.Add(key, values[0]);
            UndoManagerService.AddToUndoStack(Element, isGlyph ? "Separate Glyph" : "Separate Image", undoAction, null, SelectedStateImage.Index);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
            UpdateAll();
        }
        public void SeparateImage() {
            var svgImages = MayBe.Get(MayBe.Get(Element, x => x.Image, null), x => x.SvgImages, null);
            SeparateImageOrGlyphCore(svgImages, SeparateImageUndoAction);
        }
        public void SeparateGlyph() {
            var svgImages = MayBe.Get(MayBe.Get(Element, x => x.Glyph, null), x => x.SvgImages, null);
            SeparateImageOrGlyphCore(svgImages, SeparateGlyphUndoAction, true);
        }
        /// <summary>
        /// Undo and redo for separation. A null undoRedoValue takes the removal branch: it captures
        /// the dictionary's first value, removes the key for the state index, and returns the
        /// captured value. A non-null value rebuilds the same key and adds it back with that value.
        /// </summary>
        object SeparateImageOrGlyphUndoAction(object ownerKey, object undoRedoValue, object[] parameters, bool isGlyph = false) {
            var index = (int)parameters[0];
            var element = ownerKey as SkinElement;
            
            var svgImages = isGlyph ? MayBe.Get(MayBe.Get(element, x => x.Glyph, null), x => x.SvgImages, null) : MayBe.Get(MayBe.Get(element, x => x.Image, null), x => x.SvgImages, null);
            object returnValue = null;
            if(undoRedoValue == null) {
                var key = svgImages.Keys.FirstOrDefault(x => x.Index == index);
                var values = new object[1];
                Array.Copy(svgImages.Values.ToArray(), 0, values, 0, 1);
                svgImages.Remove(key);
                returnValue = values[0];
            } else {
                var key = isGlyph ? new SvgImageNameKey(element.Owner.ProductId.ToString().ToLowerInvariant() + "\\" + element.ElementName.ToLowerInvariant() + "_glyph" + "[" + index + "].svg", index) : new SvgImageNameKey(element.Owner.ProductId.ToString().ToLowerInvariant() + "\\" + element.ElementName.ToLowerInvariant() + "["+index+"].svg", index);
                svgImages.Add(key, undoRedoValue);
            }
            UpdateAll();
			return returnValue;
        }
        object SeparateImageUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            return SeparateImageOrGlyphUndoAction(ownerKey, undoRedoValue, parameters);
        }
        object SeparateGlyphUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            return SeparateImageOrGlyphUndoAction(ownerKey, undoRedoValue, parameters, true);
        }
        #endregion
        #region ShowImageInExplorer
        public void ShowGlyphInExplorer() {
            ShowImageInExplorerCore(true);
        }
        public void ShowImageInExplorer() {
            ShowImageInExplorerCore();
        }
        #endregion
        /// <summary>
        /// ViewModelSource makes these virtual properties bindable. For those with
        /// On&lt;Name&gt;Changing and On&lt;Name&gt;Changed methods below, the generated setter
        /// calls Changing before the assignment and Changed after it.
        /// </summary>
        public virtual int BottomMargin { get; set; }
        public virtual string CreateGlyphCaption { get; set; }
        public virtual string CreateImageCaption { get; set; }
        /// <summary>
        /// For a hidden element, OnSelectedItemChanged replaces this with the element's source
        /// element.
        /// </summary>
        public virtual SkinElement Element { get; set; }
        /// <summary>
        /// Set to true whenever the navigated item is a skin element; most edit commands check it.
        /// </summary>
        public virtual bool Editable { get; set; }
        public virtual string ImageAndGlyphCountString { get; set; }
        public virtual SkinImageLayout Layout { get; set; }
        public virtual int LeftMargin { get; set; }
        /// <summary>
        /// Changing it re-registers the messenger handlers through OnParentViewModelChanged.
        /// </summary>
        public virtual object ParentViewModel { get; set; }
        public virtual Image ResultImage { get; set; }
        public virtual int RightMargin { get; set; }
        public virtual SkinItemStateImageViewModel SelectedStateImage { get; set; }
        public virtual BindingList<SkinItemStateImageViewModel> StateImages { get; set; }
        public virtual SkinImageStretch Stretch { get; set; }
        public virtual int TopMargin { get; set; }
        public virtual DefaultBoolean SeparateGlyphMenuItemVisible { get; set; }
        public virtual DefaultBoolean SeparateImageMenuItemVisible { get; set; }
        #region BottomMargin
        /// <summary>
        /// Writes to the SizingMargins of Element.ImageCore, not ActualInfo. Nothing happens when
        /// the element or its image is missing.
        /// </summary>
        protected void OnBottomMarginChanged() {
            MayBe.Do(MayBe.Get(MayBe.Get(Element, e => e.ImageCore, null), e => e.SizingMargins, null),
                x => x.Bottom = BottomMargin);
            UpdateAll();
        }
        /// <summary>
        /// Runs before the assignment, so BottomMargin still holds the old value that goes onto the
        /// undo stack, with this view model as the undo parameter. It is skipped while locked,
        /// which keeps bulk loads and undo replays from adding entries.
        /// </summary>
        protected void OnBottomMarginChanging(int newValue) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SizingMargins.Bottom Changed", UndoBottomMarginAction, BottomMargin, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        #region Layout
        protected void OnLayoutChanged() {
            MayBe.Do(MayBe.Get(Element, e => e.ImageCore, null), e => { e.Layout = Layout; });
            UpdateAll();
        }
        protected void OnLayoutChanging(SkinImageLayout layout) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SkinImageLayout Changed", UndoLayoutAction, Layout, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        #region LeftMargin
        protected void OnLeftMarginChanged() {
            MayBe.Do(MayBe.Get(MayBe.Get(Element, e => e.ImageCore, null), e => e.SizingMargins, null),
                x => x.Left = LeftMargin);
            UpdateAll();
        }
        protected void OnLeftMarginChanging(int newValue) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SizingMargins.Left Changed", UndoLeftMarginAction, LeftMargin, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        protected void OnParentViewModelChanged() {
            RegisterAsItemNavigationWrapperMessageRecipient();
        }
        #region RightMargin
        protected void OnRightMarginChanged() {
            MayBe.Do(MayBe.Get(MayBe.Get(Element, e => e.ImageCore, null), e => e.SizingMargins, null),
                x => x.Right = RightMargin);
            UpdateAll();
        }
        protected void OnRightMarginChanging(int newValue) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SizingMargins.Right Changed", UndoRightMarginAction, RightMargin, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        #region Stretch
        protected void OnStretchChanged() {
            MayBe.Do(MayBe.Get(Element, e => e.ImageCore, null), e => { e.Stretch = Stretch; });
            UpdateAll();
        }
        protected void OnStretchChanging(SkinImageStretch newValue) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SkinImageStretch Changed", UndoStretchAction, Stretch, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        #region TopMargin
        protected void OnTopMarginChanged() {
            MayBe.Do(MayBe.Get(MayBe.Get(Element, e => e.ImageCore, null), e => e.SizingMargins, null),
                x => x.Top = TopMargin);
            UpdateAll();
        }
        protected void OnTopMarginChanging(int newValue) {
            if(IsUpdateLocked) return;
            UndoManagerService.AddToUndoStack(Wrapper.Item, "SizingMargins.Top Changed", UndoTopMarginAction, TopMargin, this);
            Messenger.Default.Send<string>("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }
        #endregion
        /// <summary>
        /// Reloads everything from the new wrapper under the update lock. A wrapper whose Item is
        /// not a SkinElement clears Element and makes the panel read-only.
        /// </summary>
        protected void OnSelectedItemChanged(ItemNavigationWrapper wrapper) {
            try {
                BeginUpdate();
                Wrapper = wrapper;
                Element = wrapper != null ? wrapper.Item as SkinElement : null;
                Editable = Element != null;
                if(Element != null) {
                    // Optimization runs on the wrapper's own element, before a hidden element is
                    // swapped for its source.
                    var solidOptimizer = new SkinEditor.Common.SolidImageOptimizer(Element, Element.Info);
                    solidOptimizer.Optimize();
                    ImageAndGlyphHelper.UpdateScaledInfoTotal(Element);
                }
                if(wrapper != null && wrapper.Item is HiddenSkinElement)
                    Element = ((HiddenSkinElement)wrapper.Item).SourceElement;
                CreateGlyphCaption = Element == null || Element.GlyphCore == null ? "Create..." : "Recreate...";
                CreateImageCaption = Element == null || Element.ImageCore == null ? "Create..." : "Recreate...";
                var imageCount = MayBe.Get(Element, x => MayBe.Get(MayBe.Get(x.ActualInfo, q => q.ImageCore, null), w => w.ImageCount, 0), 0);
                var glyphCount = MayBe.Get(Element, x => MayBe.Get(MayBe.Get(x.ActualInfo, q => q.GlyphCore, null), w => w.ImageCount, 0), 0);
                // Builds the count label: 3 images and 2 glyphs give "3 IMAGE(S), 2 GLYPH(S)", 0
                // images and 2 glyphs give "2 GLYPH(S)", and no frames at all give an empty
                // string.
                ImageAndGlyphCountString = string.Format("{0}{1}{2}",
                    imageCount == 0 ? string.Empty : string.Format("{0} IMAGE(S)", imageCount),
                    imageCount != 0 && glyphCount != 0 ? ", " : string.Empty,
                    glyphCount == 0 ? string.Empty : string.Format("{0} GLYPH(S)", glyphCount)
                );
                // Raised explicitly, since the captions may already hold the same text.
                this.RaisePropertyChanged(x => x.CreateGlyphCaption);
                this.RaisePropertyChanged(x => x.CreateImageCaption);
                ResultImage = null;
                // Margins come from ActualInfo.ImageCore and default to 0 when there is no image;
                // the writes in the Changed callbacks go to Element.ImageCore.
                TopMargin = MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.ActualInfo.ImageCore, null), x => x.SizingMargins, null), x => x.Top, 0);
                LeftMargin = MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.ActualInfo.ImageCore, null), x => x.SizingMargins, null), x => x.Left, 0);
                RightMargin = MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.ActualInfo.ImageCore, null), x => x.SizingMargins, null), x => x.Right, 0);
                BottomMargin = MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.ActualInfo.ImageCore, null), x => x.SizingMargins, null), x => x.Bottom, 0);
                Stretch = MayBe.Get(MayBe.Get(Element, x => x.ImageCore, null), x => x.Stretch, default(SkinImageStretch));
                Layout = MayBe.Get(MayBe.Get(Element, x => x.ImageCore, null), x => x.Layout, SkinImageLayout.Horizontal);
                // The old selection position is captured before the rows are rebuilt. After the
                // rebuild selects the first row, the same position is reselected if it is still in
                // range.
                var index = GetSelectedIndex();
                UpdateStateImages();                                        
                if(index.HasValue)
                    if(index >=0 && StateImages != null)
                        if(StateImages.Count > index.Value)
                            SelectedStateImage = StateImages[index.Value];
                RaiseCanExecuteChanged();
            } finally {
                EndUpdate();
            }
        }
        /// <summary>
        /// Updates the captions and preview image for the new row and re-evaluates the commands
        /// that depend on the selected state.
        /// </summary>
        protected void OnSelectedStateImageChanged() {
            CreateGlyphCaption = SelectedStateImage == null || SelectedStateImage.Glyph == null ? "Create..." : "Recreate...";
            CreateImageCaption = SelectedStateImage == null || SelectedStateImage.Image == null ? "Create..." : "Recreate...";
            ResultImage = MayBe.Get(SelectedStateImage, x => x.ResultImage, null);
            this.RaisePropertyChanged(x => x.CreateGlyphCaption);
            this.RaisePropertyChanged(x => x.CreateImageCaption);
            RaiseCanExecuteChanged();
        }
        #region LoadImage
        /// <summary>
        /// Same as LoadImage but with a given path and no dialog. Errors are shown to the user
        /// instead of being thrown.
        /// </summary>
        public void LoadImageFromFile(string path) {
            try {
                var container = ImageAndGlyphHelper.GetDataImageContainer(path, MayBe.Get(MayBe.Get(Element, x => x.ActualInfo, null), x => x.ImageCore, null), MayBe.Get(SelectedStateImage, x => x.Index, 0));
                if(container != null) {
                    container.ScaleFactor = Element.ActualInfo.ScaleFactor;
                    ImageAndGlyphHelper.SetImage(Element, container, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
                    UpdateAll();
                }
            } catch(Exception ex) {
                MessageBoxService.Show(ex.Message);
            }
        }
        public void LoadGlyphFromFile(string path) {
            try {
                var container = ImageAndGlyphHelper.GetDataImageContainer(path, MayBe.Get(MayBe.Get(Element, x => x.ActualInfo, null), x => x.GlyphCore, null), MayBe.Get(SelectedStateImage, x => x.Index, 0));
                if(container != null) {
                    container.ScaleFactor = Element.ActualInfo.ScaleFactor;
                    ImageAndGlyphHelper.SetGlyph(Element, container, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
                    UpdateAll();
                }
            } catch(Exception ex) {
                MessageBoxService.Show(ex.Message);
            }
        }
        #endregion

        #region UndoActions
        /// <summary>
        /// parameters[0] is the view model passed as the last argument of AddToUndoStack. The
        /// current value is returned before the stored one is restored. The assignment runs under
        /// the lock, so OnTopMarginChanging adds no new undo entry and UpdateAll is skipped, while
        /// OnTopMarginChanged still writes the value into the element.
        /// </summary>
        static object UndoTopMarginAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.TopMargin;
            try {
                vm.BeginUpdate();
                vm.TopMargin = (int)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        static object UndoLeftMarginAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.LeftMargin;
            try {
                vm.BeginUpdate();
                vm.LeftMargin = (int)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        static object UndoRightMarginAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.RightMargin;
            try {
                vm.BeginUpdate();
                vm.RightMargin = (int)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        static object UndoBottomMarginAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.BottomMargin;
            try {
                vm.BeginUpdate();
                vm.BottomMargin = (int)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        /// <summary>
        /// Same pattern as the margin actions, for the stretch mode.
        /// </summary>
        static object UndoStretchAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.Stretch;
            try {
                vm.BeginUpdate();
                vm.Stretch = (SkinImageStretch)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        /// <summary>
        /// Same pattern as the margin actions, for the strip layout.
        /// </summary>
        static object UndoLayoutAction(object ownerKey, object undoRedoValue, object[] parameters) {
            var vm = (SkinElementImageViewModel)parameters[0];
            var result = vm.Layout;
            try {
                vm.BeginUpdate();
                vm.Layout = (SkinImageLayout)undoRedoValue;
            } finally {
                vm.EndUpdate();
            }
            return result;
        }
        #endregion
        #region Methods
        bool IsUpdateLocked { get { return this.locker > 0; } }
        #endregion
        #region Services
        /// <summary>
        /// Resolved by the "SkinDialogService" key, so this service must be registered under that
        /// name.
        /// </summary>
        protected IDialogService DialogService { get { return this.GetService<IDialogService>("SkinDialogService"); } }
        protected Services.ISkinMessageBoxService MessageBoxService { get { return this.GetService<Services.ISkinMessageBoxService>(); } }
        protected IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        protected Services.IUndoManager UndoManagerService { get { return this.GetService<Services.IUndoManager>(); } }
        protected Services.ISkinEditorSettingService SettingService { get { return this.GetService<Services.ISkinEditorSettingService>(); } }
        IDocumentManagerService WindowedDialogFormService { get { return this.GetService<IDocumentManagerService>("WindowedDialogFormService"); } }
        #endregion
        /// <summary>
        /// Copy needs only an existing glyph; it is not gated by Editable.
        /// </summary>
        protected bool CanCopyGlyph() {
            return MayBe.Get(Element, x => x.GlyphCore != null, false);
        }
        protected bool CanCopyImage() {
            return MayBe.Get(Element, x => x.ImageCore != null, false);
        }
        protected bool CanCreateGlyph() {
            return Element != null && Editable;
        }
        protected bool CanCreateImage() {
            return Element != null && Editable;
        }
        /// <summary>
        /// Checks Glyph, where the copy and explorer checks use GlyphCore.
        /// </summary>
        protected bool CanEditGlyph() {
            return MayBe.Get(Element, x => x.Glyph != null, false) && Editable;
        }
        protected bool CanEditImage() {
            return MayBe.Get(Element, x => x.Image != null, false) && Editable;
        }
        protected bool CanEditSvgImageWithInternalEditor() {
            return MayBe.Get(MayBe.Get(Element, x => x.ImageCore, null), x => x.HasSvgImage, false)
                || MayBe.Get(MayBe.Get(Element, x => x.GlyphCore, null), x => x.HasSvgImage, false);
        }
        protected bool CanLoadGlyph() {
            return Element != null && Editable;
        }
        protected bool CanLoadImage() {
            return Element != null && Editable;
        }
        protected bool CanPasteGlyph() {
            return Clipboard.ContainsData("CF_GlyphFormat") && Editable;
        }
        protected bool CanPasteImage() {
            return Clipboard.ContainsData("CF_ImageFormat") && Editable;
        }
        /// <summary>
        /// A raster glyph can always be removed. An SVG glyph can be removed only when the selected
        /// state has its own SVG entry.
        /// </summary>
        protected bool CanRemoveGlyph() {
            return MayBe.Get(MayBe.Get(Element, x => x.Glyph, null), x => x != null && (x.HasSvgImage ? CanRemoveStateGlyph() : true), false) && Editable;
        }
        protected bool CanRemoveImage() {
            return MayBe.Get(MayBe.Get(Element, x => x.Image, null), x => x != null && (x.HasSvgImage ? CanRemoveStateImage() : true), false) && Editable;
        }
        /// <summary>
        /// True when the glyph's SVG set has an entry for the selected state, or for state 0 when
        /// nothing is selected.
        /// </summary>
        protected bool CanRemoveStateGlyph() {
            return MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.Glyph, null), x => x.SvgImages, null), x => x.Any(img => img.Key.Index == MayBe.Get(SelectedStateImage, sel => sel.Index, 0)), false) && Editable;
        }
        protected bool CanRemoveStateImage() {
            return MayBe.Get(MayBe.Get(MayBe.Get(Element, x => x.Image, null), x => x.SvgImages, null), x => x.Any(img => img.Key.Index == MayBe.Get(SelectedStateImage, sel => sel.Index, 0)), false) && Editable;
        }
        protected bool CanRename() {
            return SelectedStateImage != null;
        }
        /// <summary>
        /// Also sets the menu item's visibility: visible for any SVG image, enabled only for a
        /// nonzero selected state without its own entry. With entries for state 0 only, state 2 is
        /// enabled and state 0 is not.
        /// </summary>
        protected bool CanSeparateImage() {
            SeparateImageMenuItemVisible = DefaultBoolean.False;
            var image = MayBe.Get(Element, x => x.Image, null);
            var result = MayBe.Get(image, x => x.HasSvgImage, false);
            if(result) {
                SeparateImageMenuItemVisible = DefaultBoolean.True;
                var index = MayBe.Get(SelectedStateImage, x => x.Index, 0);
                result &= index != 0 && MayBe.Get(MayBe.Get(image, x => x.SvgImages, null), svgImages => svgImages.All(img => img.Key.Index != index), false);
            }
            this.RaisePropertyChanged(x => x.SeparateImageMenuItemVisible);
            return result;
        }
        protected bool CanSeparateGlyph() {
            SeparateGlyphMenuItemVisible = DefaultBoolean.False;
            SkinImage image = MayBe.Get(Element, x => x.Glyph, null);
            var result = MayBe.Get(image, x => x.HasSvgImage, false);
            if(result) {
                SeparateGlyphMenuItemVisible = DefaultBoolean.True;
                var index = MayBe.Get(SelectedStateImage, x => x.Index, 0);
                result &= index != 0 && MayBe.Get(MayBe.Get(image, x => x.SvgImages, null), svgImages => svgImages.All(img => img.Key.Index != index), false);
            }
            this.RaisePropertyChanged(x => x.SeparateGlyphMenuItemVisible);
            return result;
        }
        protected bool CanShowGlyphInExplorer() {
            return MayBe.Get(Element, x => x.GlyphCore != null, false) && Editable;
        }
        protected bool CanShowImageInExplorer() {
            return MayBe.Get(Element, x => x.ImageCore != null, false) && Editable;
        }
        /// <summary>
        /// Returns null when there is no element and an empty list when it has neither image nor
        /// glyph; the rows are built from ActualInfo.
        /// </summary>
        protected BindingList<SkinItemStateImageViewModel> CreateImages() {
            if(Element == null) return null;
            if(Element.ActualInfo.Image == null && Element.ActualInfo.Glyph == null) return new BindingList<SkinItemStateImageViewModel>();
            return CreateImagesCore(Element.ActualInfo.Image, Element.ActualInfo.Glyph);
        }
        /// <summary>
        /// Both refresh messages rebuild the panel from the current wrapper; unknown messages are
        /// ignored.
        /// </summary>
        protected void ParseStringMessage(string message) {
            switch (message)
            {
                case "RefreshPreviewImages":
                case "Update LookAndFeelPreview":
                    {
                        OnSelectedItemChanged(Wrapper);
                        break;
                    }
                case "EditImage": EditImage(); break;
                case "CreateImage":{ CreateImage();break;}
                case "UpdateImageOnDisk":{UpdateImageOnDisk();break;}
                case "UpdateGlyphOnDisk":{UpdateGlyphOnDisk();break;}
            }
        }
        /// <summary>
        /// Replacing the list also resets the selection to the first row, or to null when there are
        /// no rows.
        /// </summary>
        protected void UpdateStateImages() {
            StateImages = CreateImages();
            SelectedStateImage = StateImages != null ? StateImages.FirstOrDefault() : null;
        }
    }
}
