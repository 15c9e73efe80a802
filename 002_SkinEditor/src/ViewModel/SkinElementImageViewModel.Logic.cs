/*
 * Implements the image and glyph actions of the skin element view model: editing in an external
 * program, loading from a file, pasting from the clipboard, removing, and revealing the backing
 * file on disk. Most actions first resolve the file path for the selected state (state 0 when
 * nothing is selected) through the static path helpers. They then either write the in-memory image
 * to that path and hand it to an editor or Explorer, or change the element through
 * ImageAndGlyphHelper together with the undo manager. Element changes end in UpdateAll, which
 * re-optimizes the element and broadcasts the wrapper to the owning skin item. Disk writes are
 * bracketed by LockFileSystemWatcher and UnLockFileSystemWatcher messages sent to the owning
 * project.
 */
namespace SkinEditor.ViewModel {
    using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.POCO;
	using DevExpress.Skins;
	using SkinEditor.Common;
	using SkinEditor.Localization;
    using System.Drawing;

    public partial class SkinElementImageViewModel {
        /// <summary>
        /// Builds the folder that holds a skin item's image files. The skin name stands in when no
        /// directory name is given, and the folder name is lower-cased. For example, path
        /// "C:\Skins", skinDirName null and skinName "Basic" give "C:\Skins\basic".
        /// </summary>
        protected internal static string GetDestinationPath(string skinName, string path, string skinDirName) {
            if(skinDirName == null)
                skinDirName = skinName;
            return Path.Combine(Path.GetFullPath(path), skinDirName.ToLowerInvariant());
        }
        #region EditImage
        /// <summary>
        /// Resolves the file for the selected state and writes the current image or glyph to it so
        /// the editor opens current content. It then routes the file by extension to the SVG editor
        /// or the raster editor.
        /// </summary>
        void EditImageCore(bool isGlyph = false) {
            if(!Editable) return;
            var fileName = isGlyph ? GetGlyphFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0)) : GetImageFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0));
            // An empty name comes back when the element or its image or glyph is missing, so there
            // is nothing to edit.
            if(fileName == string.Empty) return;
            if(isGlyph)
                CreateGlyphIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            else
                CreateImageIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            // The comparison is exact, so a file ending in ".SVG" in upper case takes the raster
            // editor path.
            var fileExt = Path.GetExtension(fileName);
            if(fileExt == ".svg")
                EditSvgImageCore(fileName);
            else {
                EditImageCore(fileName);
            }
        }

        /// <summary>
        /// Reads the editor path stored under "ImageEditor". When that path is not an existing file
        /// the user is asked once, and the action is dropped if the stored value still is not a
        /// file.
        /// </summary>
        void EditImageCore(string fileName) {
            var storageService = this.GetService<Services.IStorageService>();
            var exePath = storageService.RestoreProperty("ImageEditor", string.Empty).ToString();
            if(!File.Exists(exePath)) {
                exePath = AskImageEditorPath(storageService, "ImageEditor");
                if(!File.Exists(exePath)) return;
            }
			// A backup copy is made before the external program can change the file; the SVG
			// branch below makes none.
			FileSaveHelper.CreateBakFile(fileName);
            // Quoting keeps a path that contains spaces as a single argument.
            var sp = String.Format("\"{0}\"", fileName);
            DevExpress.Data.Utils.SafeProcess.Start(exePath, sp);
        }
        /// <summary>
        /// Same flow as the raster editor, but it uses the "SVGImageEditor" setting and takes no
        /// backup.
        /// </summary>
        void EditSvgImageCore(string fileName) {
            var storageService = this.GetService<Services.IStorageService>();
            var exePath = storageService.RestoreProperty("SVGImageEditor", string.Empty).ToString();
            if(!File.Exists(exePath)) {
                exePath = AskImageEditorPath(storageService, "SVGImageEditor");
                if(!File.Exists(exePath)) return;
            }
            var sp = String.Format("\"{0}\"", fileName);
            DevExpress.Data.Utils.SafeProcess.Start(exePath, sp);
        }
        #endregion
        /// <summary>
        /// Returns the selected row's position in StateImages, or -1 from IndexOf when the row is
        /// not in the list. It returns null when either is unset. OnSelectedItemChanged uses this
        /// to reselect the same position after the list is rebuilt.
        /// </summary>
        int? GetSelectedIndex() {
            return SelectedStateImage == null || StateImages == null ? (int?)null : StateImages.IndexOf(SelectedStateImage);
        }
        /// <summary>
        /// Size of one frame. The strip is divided by ImageCount along its layout axis only, so a
        /// 100x20 horizontal strip with 5 frames gives 20x20, while a vertical 20x100 strip with 5
        /// frames gives 20x20 too.
        /// </summary>
        Size GetSizeFromElement(SkinImage skinImage) {
            int imageWidth = skinImage.Image.Width / (skinImage.Layout == SkinImageLayout.Horizontal ? skinImage.ImageCount : 1);
            int imageHeight = skinImage.Image.Height / (skinImage.Layout == SkinImageLayout.Vertical ? skinImage.ImageCount : 1);
            return new Size(imageWidth, imageHeight);
        }
        #region GetSourceElement
        /// <summary>
        /// Resolves the clipboard reference through the open projects by file name, skin name and
        /// product id. Null is returned when the main view model, the project, the skin item or the skin is not found.
        /// </summary>
        SkinElement GetSourceElement(ClipboardSkinElement clipboardElement) {
            // Walks the parents skin item, then project, then main view model; a missing link
            // anywhere yields null.
            var mainVM = MayBe.Get(MayBe.Get(MayBe.Get(this, x => x.GetParentViewModel<SkinItemViewModel>(), null), x => x.GetParentViewModel<SkinProjectViewModel>(), null), x => x.GetParentViewModel<MainViewModel>(), null);
            if(mainVM == null || mainVM.Projects == null) return null;
            // Projects is enumerated as key/value pairs; when nothing matches, the default pair's
            // null Key makes the next check return.
            var project = mainVM.Projects.Where(x => string.Compare(x.Key.FileName, clipboardElement.FileName) == 0).FirstOrDefault().Key;
            if(project == null) return null;
            // Skin names are matched case-sensitively (ignoreCase is false).
            var skinItem = project.Items.Where(x => string.Compare(x.SkinItemName, clipboardElement.SkinName, false) == 0).FirstOrDefault();
            if(skinItem == null) return null;
            // Product ids are compared through their string forms.
            var skin = skinItem.Container.GetSkins().Where(x => string.Compare(x.ProductId.ToString(), clipboardElement.ProductId.ToString()) == 0).FirstOrDefault();
            if(skin == null) return null;
            return skin.Elements[clipboardElement.ElementName];
        }
        #endregion
        #region GetSvgImageName
        /// <summary>
        /// Returns the name of the SVG stored for the given state. When that state has no SVG of
        /// its own, it uses the one for state 0, which is shared by states without their own entry.
        /// </summary>
        static string GetSvgImageName(SkinImage skinImage, int index) {
            var taskPair = skinImage.SvgImages.FirstOrDefault(img => img.Key.Index == index);
            // A default pair from FirstOrDefault has a null Key, which signals that no entry
            // matched.
            if(taskPair.Key == null)
                taskPair = skinImage.SvgImages.FirstOrDefault(img => img.Key.Index == 0);
            return taskPair.Key.Name;
        }
		#endregion

		#region LoadImage
		/// <summary>
		/// Shows the open-file dialog in the last used image folder. The remembered folder is
		/// updated as soon as a file is picked, even if loading it then fails.
		/// </summary>
		DataImageContainer LoadBitmap(SkinImage element, int index = 0) {
			this.OpenFileDialogService.Title = "Select image file";
			this.OpenFileDialogService.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG;*.SVG)|*.PNG;*.BMP;*.JPG;*.GIF;*.SVG|All files (*.*)|*.*";
			if(this.OpenFileDialogService.ShowDialog(StaticFolders.ImageFolder) && this.OpenFileDialogService.File != null) {
				StaticFolders.ImageFolder = new FileInfo(this.OpenFileDialogService.GetFullFileName()).DirectoryName;
				try {
					return ImageAndGlyphHelper.GetDataImageContainer(OpenFileDialogService.GetFullFileName(), element, index);
				} catch(Exception ex) {
					MessageBoxService.Show(ex.Message);
				}
			}
			return null;
		}

		/// <summary>
		/// Loads the file into the element's image or glyph for the selected state. A null
		/// container, from a cancelled dialog or a failed load, leaves the element unchanged.
		/// </summary>
		void LoadImageCore(bool isGlyph = false) {
			var container = LoadBitmap(MayBe.Get(MayBe.Get(Element, x => x.ActualInfo, null), x => isGlyph ? x.GlyphCore : x.ImageCore, null), MayBe.Get(SelectedStateImage, x => x.Index, 0));
			if(container != null) {
                // The loaded data takes the element's current scale factor before it is applied.
                container.ScaleFactor = Element.ActualInfo.ScaleFactor;
				if(isGlyph)
					ImageAndGlyphHelper.SetGlyph(Element, container, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
				else
					ImageAndGlyphHelper.SetImage(Element, container, this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
                UpdateAll();
			}
		}
		#endregion

		/// <summary>
		/// The clipboard holds only a reference (project file, skin name, product id, element name,
		/// state index and scale factor). The source element is therefore looked up in the open
		/// projects, and nothing happens when it cannot be found.
		/// </summary>
		void PasteImageCore(bool isGlyph = false) {
			IDataObject data = Clipboard.GetDataObject();
			string[] formats = data.GetFormats();
			var ce = isGlyph ? data.GetData("CF_GlyphFormat") as ClipboardSkinElement : data.GetData("CF_ImageFormat") as ClipboardSkinElement;
			var element = GetSourceElement(ce);
			if(element == null) return;
			// Builds a container from the source element at the copied scale factor, tags it with
			// the copied state index, and applies it to this element's selected state.
			var container = ImageAndGlyphHelper.GetDataImageContainer(element, ce.ScaleFactor, isGlyph);
            container.Index = ce.ImageIndex;
			if(isGlyph)
				ImageAndGlyphHelper.SetStateGlyph(Element, container, MayBe.Get(SelectedStateImage, x=> x.Index, 0), ParentViewModel as SkinItemViewModel, UndoManagerService);
			else
                ImageAndGlyphHelper.SetStateImage(Element, container, MayBe.Get(SelectedStateImage, x => x.Index, 0), ParentViewModel as SkinItemViewModel, UndoManagerService);
				// Runs after either branch; its indentation does not tie it to the else.
				UpdateAll();
		}
        #region RemoveImageGlyph
		/// <summary>
		/// Any answer other than Yes cancels. Otherwise the file is backed up and deleted from disk before the
		/// image or glyph is removed from the element for the selected state.
		/// </summary>
		void RemoveImageCore(bool isGlyph = false) {
            var localizationId = isGlyph ? SkinEditorStringId.MessageBoxRemoveGlyphConfirmation : SkinEditorStringId.MessageBoxRemoveImageConfirmation;
			if(MessageBoxService.Show(SkinEditorLocalizer.GetString(localizationId), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), null) != DialogResult.Yes) {
				return;
			}
			// The path is resolved before the element is changed, so it still points at the
			// state's current file.
			string fileName = isGlyph ? GetGlyphFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0)) : GetImageFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0));
			// Only an existing file is backed up and deleted; the in-memory removal below happens
			// in any case.
			if(File.Exists(fileName)) {
				FileSaveHelper.CreateBakFile(fileName);
				File.Delete(fileName);
			}
			if(isGlyph)
				ImageAndGlyphHelper.RemoveGlyph(Element, Element.ActualInfo.ScaleFactor, MayBe.Get(SelectedStateImage, x => x.Index, 0),  this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
			else
                ImageAndGlyphHelper.RemoveImage(Element, Element.ActualInfo.ScaleFactor, MayBe.Get(SelectedStateImage, x=> x.Index, 0), this.GetParentViewModel<SkinItemViewModel>(), UndoManagerService);
			UpdateAll();
		}
        #endregion
        #region ShowImageInExplorer
        /// <summary>
        /// Writes the image or glyph out first, so the revealed folder contains the file even if it
        /// was never saved before.
        /// </summary>
        void ShowImageInExplorerCore(bool isGlyph = false) {
            var fileName = isGlyph ? GetGlyphFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0)) : GetImageFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x =>x.Index, 0));
            if(fileName == string.Empty) return;
            if(isGlyph)
                CreateGlyphIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            else
                CreateImageIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            ImageAndGlyphHelper.ShowFileInFolder(fileName);
        }
        #endregion
        /// <summary>
        /// Does nothing while BeginUpdate is in effect, so bulk property loads and undo actions
        /// neither re-optimize nor broadcast.
        /// </summary>
        void UpdateAll() {
            if(IsUpdateLocked) return;
            if(Element != null) {
                // Optimizes the element's images and recalculates its scaled info before listeners
                // are notified.
                new SkinEditor.Common.SolidImageOptimizer(Element, Element.Info).Optimize();
                ImageAndGlyphHelper.UpdateScaledInfoTotal(Element);    
            } 
            if(Wrapper != null)
                Wrapper.ShouldUpdateProperties = true;
            // Sends the wrapper with the skin item's Item as token. This view model registers the
            // same token in RegisterAsItemNavigationWrapperMessageRecipient, so it also reaches
            // OnSelectedItemChanged here and rebuilds its rows.
            Messenger.Default.Send(Wrapper, MayBe.Get(this.GetParentViewModel<SkinItemViewModel>(), x => x.Item, null));
            // The preview is refreshed immediately only when the instant preview setting is on.
            if(SettingService.InstantPreviewRefresh)
                Messenger.Default.Send<string>("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>(true));
        }
        #region UpdateImageOnDisk
        /// <summary>
        /// Rewrites the selected state's glyph file from memory; this handles the
        /// "UpdateGlyphOnDisk" message. The outer lock and unlock pair wraps CreateGlyphIfNeed,
        /// which sends its own pair inside.
        /// </summary>
        void UpdateGlyphOnDisk() {
            var fileName = GetGlyphFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x =>x.Index, 0));
            Messenger.Default.Send<string>("LockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
            CreateGlyphIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            Messenger.Default.Send<string>("UnLockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
        }
        /// <summary>
        /// Rewrites the selected state's image file from memory; this handles the
        /// "UpdateImageOnDisk" message, with the same nested lock messages as the glyph version.
        /// </summary>
        void UpdateImageOnDisk() {
            var fileName = GetImageFileNameBySkinElement(Element, this.GetParentViewModel<SkinItemViewModel>(), MayBe.Get(SelectedStateImage, x => x.Index, 0));
            Messenger.Default.Send<string>("LockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
            CreateImageIfNeed(fileName, MayBe.Get(SelectedStateImage, x => x.Index, 0));
            Messenger.Default.Send<string>("UnLockFileSystemWatcher", this.GetParentViewModel<SkinItemViewModel>().GetParentViewModel<SkinProjectViewModel>());
        }
        #endregion
    }
}
