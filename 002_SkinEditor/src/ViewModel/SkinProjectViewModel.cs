/*
 * Keeps the view model for one open skin project. It opens skin item documents, copies
 * look-and-feel options into global WinForms settings, and watches the project folder so that
 * image files edited on disk are applied to the matching skin elements. Assigning Project creates
 * a FileSystemWatcher. Its change and rename events pass through UpdateImageFileCore, which
 * filters and debounces them and moves the work to the dispatcher. There UpdateSkinElementImage
 * parses the file name and hands the image to the open document of the owning skin.
 * UpdateFileCounter and IsLoadingFiles are shared across these steps to show a loading splash
 * while several files are pending, and FileLoadEndTrigger clears that state.
 */
using DevExpress.Data;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SkinEditor.ViewModel
{
    public class SkinProjectViewModel : IDisposable, ISupportParentViewModel
    {
        /// <summary>
        /// Holds the document most recently created by ShowSkinItem; each call that shows a
        /// document overwrites it.
        /// </summary>
        internal IDocument Document;
        /// <summary>
        /// Maps a file's full path to the last write time already handled, so repeated watcher
        /// events for one save can be dropped.
        /// </summary>
        private Dictionary<string, DateTime> fileChangeHash = new Dictionary<string, DateTime>();

        /// <summary>
        /// Message registration happens first so that lock and unlock requests reach this instance
        /// for its whole lifetime; Dispose undoes it.
        /// </summary>
        public SkinProjectViewModel()
        {
            RegisterCustomMessage();
            TouchScale = 2f;
            HitTestElements = new BindingList<SkinHitTestInfo>();
            CustomColor = DXSkinColors.FillColors.Danger;
        }

        /// <summary>
        /// Each access resolves the service again through GetService; the dialog service is looked
        /// up by the key "SkinDialogService".
        /// </summary>
        protected IUndoManager UndoManagerService => this.GetService<IUndoManager>();
        protected internal IDispatcherService DispatcherService => this.GetService<IDispatcherService>();
        protected internal IDialogService DialogService => this.GetService<IDialogService>("SkinDialogService");
        protected internal IDocumentManagerService DocumentManagerService => this.GetService<IDocumentManagerService>();
        /// <summary>
        /// The watcher may never have been created if Project was not set, hence the null check;
        /// removing the Deleted handler is harmless for blob projects, which never attach it.
        /// </summary>
        public void Dispose()
        {
            UnRegisterCustomMessage();
            if (FileSystemWatcher != null)
            {
                FileSystemWatcher.Changed -= OnImageFileChanged;
                FileSystemWatcher.Renamed -= OnImageFileRenamed;
                FileSystemWatcher.Deleted -= OnFileDeleted;
                FileSystemWatcher.Dispose();
                FileSystemWatcher = null;
            }
        }

        /// <summary>
        /// Only the two lock and unlock strings change anything; any other string message leaves
        /// the watcher as it is. The watcher is used without a null check, so these messages are
        /// expected only after OnProjectChanged has created it.
        /// </summary>
        public void EnableFileSystemWatcher(string message)
        {
            bool? enable = default(bool?);
            if (message == "LockFileSystemWatcher")
            {
                enable = false;
            }
            if (message == "UnLockFileSystemWatcher")
            {
                enable = true;
            }
            if (enable == null)
            {
                return;
            }
            FileSystemWatcher.EnableRaisingEvents = enable.GetValueOrDefault();
        }
        public void RegisterCustomMessage()
        {
            // Passing this instance as the token means only messages sent with this same token
            // reach EnableFileSystemWatcher.
            Messenger.Default.Register<string>(this, this, (Action<string>)EnableFileSystemWatcher);
        }

        public void UnRegisterCustomMessage()
        {
            Messenger.Default.Unregister<string>(this, this, (Action<string>)EnableFileSystemWatcher);
        }
        /// <summary>
        /// A project with exactly one item opens that item directly, unless it is already open. Any
        /// other project opens the items listed by a FilterSkinItemCollectionViewModel parented to
        /// this instance.
        /// </summary>
        public void ShowAllSkinItems()
        {
            if (MayBe.Get(MayBe.Get(Project, (SkinProject x) => x.Items), (SkinItemCollection x) => x.Count == 1, false))
            {
                if (!OpenedSkinItems.Contains(Project.Items.First()))
                {
                    ShowSkinItems(Project.Items);
                }
                return;
            }
            var model = MayBe.Do(ViewModelSource.Create<FilterSkinItemCollectionViewModel>(),
                x => x.SetParentViewModel(this));
            ShowSkinItems(model.Collection.Select(x => x.SkinItem));
        }
        /// <summary>
        /// View models are cached per item in the parent MainViewModel's dictionary, so reopening
        /// an item reuses its existing edit state. ParentViewModel must be a MainViewModel for the
        /// cast. The document Id is set to the item, and OpenedSkinItems reads it back.
        /// "ProjectsChanged" is sent even when no document is shown.
        /// </summary>
        public void ShowSkinItem(SkinItem item, bool showDocument = true)
        {
            if (!(ParentViewModel as MainViewModel).SkinItemViewModelCollection.TryGetValue(item, out SkinItemViewModel documentContent))
            {
                documentContent = ViewModelSource.Create(() => new SkinItemViewModel(item));
                documentContent.SetParentViewModel(this);
                (ParentViewModel as MainViewModel).SkinItemViewModelCollection.Add(item, documentContent);
            }
            if (showDocument)
            {
                Document = DocumentManagerService.CreateDocument("SkinItemView", documentContent);
                Document.DestroyOnClose = true;
                MayBe.Do(Document, x => x.Id = item);
                Document.Show();
            }
            Messenger.Default.Send("ProjectsChanged", this.ParentViewModel as MainViewModel);
        }


        /// <summary>
        /// Shows one wait image around the whole batch instead of one per item.
        /// </summary>
        public virtual void ShowSkinItems(IEnumerable<SkinItem> items, bool showDocument = true)
        {
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            foreach (var item in items)
            {
                ShowSkinItem(item, showDocument);
            }
            SkinSplashScreenManager.CloseSkinWaitImage();
        }

        public virtual BindingList<SkinHitTestInfo> HitTestElements { get; set; }

        /// <summary>
        /// Duplicates are removed by ElementName and ProductId through SkinHitTestInfoComparer
        /// before filling HitTestElements. The navigation dialog opens only for a non-empty input
        /// list. It is queued through BeginInvoke, so this method returns before the dialog is
        /// shown.
        /// </summary>
        public void UpdateHitTestElements(List<SkinHitTestInfo> hitElements)
        {
            HitTestElements.Clear();
            string content = string.Empty;
            foreach (var element in hitElements.Distinct(new SkinHitTestInfoComparer()))
            {
                HitTestElements.Add(element);
                content += element.ElementName + Environment.NewLine;
            }
            var hitTestModel = ViewModelSource.Create<HitTestNavigationViewModel>();
            hitTestModel.SetParentViewModel(this);
            hitTestModel.Elements = new BindingList<SkinHitTestInfo>(HitTestElements);
            if (hitElements.Count > 0)
            {
                DispatcherService.BeginInvoke(new Action(() => DialogService.ShowDialog(MessageButton.OK, "TARGET ELEMENTS", "HitTestNavigationView", hitTestModel)));
            }
        }

        /// <summary>
        /// Reads each open document's Id as a SkinItem; documents whose Id is not a SkinItem give
        /// null entries.
        /// </summary>
        public IEnumerable<SkinItem> OpenedSkinItems => MayBe.Get(MayBe.Get(DocumentManagerService, x => x.Documents), x => x.Select(e => e.Id as SkinItem));

        public virtual object ParentViewModel { get; set; }
        public virtual SkinProject Project { get; set; }

        /// <summary>
        /// Writes to global WindowsFormsSettings, so every form in the process is affected, not
        /// only the preview. CompactUI off maps to Default rather than False.
        /// </summary>
        internal void UpdateLookAndFeel()
        {
            WindowsFormsSettings.TouchUIMode = TouchUI ? TouchUIMode.True : TouchUIMode.False;
            WindowsFormsSettings.TouchScaleFactor = TouchScale;
            WindowsFormsSettings.CompactUIMode = CompactUI ? DefaultBoolean.True : DefaultBoolean.Default;
            WindowsFormsSettings.ScrollUIMode = TouchScrolling ? ScrollUIMode.Touch : ScrollUIMode.Desktop;
            // The font is rebuilt with the current family at the DPI's em size and replaced only
            // when it differs, so an unchanged DPI leaves the default font object in place.
            if (DpiInfo != null)
            {
                SkinEditorDpiProvider.Default.DpiScaleFactor = DpiInfo.DpiScale;
                var font = new System.Drawing.Font(AppearanceObject.DefaultFont.FontFamily, DpiInfo.EmSize);
                if (!AppearanceObject.DefaultFont.Equals(font))
                {
                    AppearanceObject.DefaultFont = font;
                }
            }
            Messenger.Default.Send("Update LookAndFeelPreview", this);
        }
        public virtual System.Drawing.Color CustomColor { get; set; }
        /// <summary>
        /// Each look-and-feel property has a change callback that recomputes all of the settings
        /// together.
        /// </summary>
        protected virtual void OnCustomColorChanged()
        {
            UpdateLookAndFeel();
        }
        public virtual bool SkinnedColors { get; set; }
        protected void OnSkinnedColorsChanged()
        {
            UpdateLookAndFeel();
        }
        public virtual bool TouchUI { get; set; }
        /// <summary>
        /// TouchUI and CompactUI exclude each other. Turning one on turns the other off, which runs
        /// that property's own callback, so UpdateLookAndFeel runs twice. Turning one off does not
        /// touch the other.
        /// </summary>
        protected void OnTouchUIChanged()
        {
            if (TouchUI) CompactUI = false;
            UpdateLookAndFeel();
        }
        public virtual bool CompactUI { get; set; }
        protected void OnCompactUIChanged()
        {
            if (CompactUI) TouchUI = false;
            UpdateLookAndFeel();
        }
        public virtual float TouchScale { get; set; }
        protected void OnTouchScaleChanged()
        {
            UpdateLookAndFeel();
        }

        public virtual bool TouchScrolling { get; set; }
        protected void OnTouchScrollingChanged()
        {
            UpdateLookAndFeel();
        }
        public virtual DpiInfo DpiInfo { get; set; }
        protected void OnDpiInfoChanged()
        {
            UpdateLookAndFeel();
        }
        /// <summary>
        /// Blob projects watch an ImageResource subfolder, which is created if it is missing, and
        /// do not attach the Deleted handler. DeletedFiles is therefore filled only for folder
        /// projects. Every project watches subdirectories too.
        /// </summary>
        public virtual void OnProjectChanged()
        {
            // Package Resource 
            if (this.Project is SkinBlobProject)
            {
                var imageWatchPath = Path.Combine(MayBe.Get(Project, (SkinProject x) => x.SkinLocation), "ImageResource");
                if (!Directory.Exists(imageWatchPath))
                {
                    Directory.CreateDirectory(imageWatchPath);
                }
                FileSystemWatcher = new FileSystemWatcher(imageWatchPath);
                FileSystemWatcher.IncludeSubdirectories = true;
                FileSystemWatcher.EnableRaisingEvents = true;
                FileSystemWatcher.Changed += OnImageFileChanged;
                FileSystemWatcher.Renamed += OnImageFileRenamed;

                return;
            }
            FileSystemWatcher = new FileSystemWatcher(MayBe.Get(Project, (SkinProject x) => x.SkinLocation));
            FileSystemWatcher.IncludeSubdirectories = true;
            FileSystemWatcher.EnableRaisingEvents = true;
            FileSystemWatcher.Changed += OnImageFileChanged;
            FileSystemWatcher.Renamed += OnImageFileRenamed;
            FileSystemWatcher.Deleted += OnFileDeleted;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool FileLoadEndTrigger { get; set; }

        /// <summary>
        /// The value itself carries no meaning: any change marks file loading as finished. It then
        /// asks the active skin item document, if there is one, to refresh its preview on the
        /// dispatcher.
        /// </summary>
        protected virtual void OnFileLoadEndTriggerChanged()
        {
            IsLoadingFiles = false;
            // With no active document there is nothing to refresh.
            var docContent = MayBe.Get(MayBe.Get(DocumentManagerService, x => x.ActiveDocument), x => x.Content as SkinItemViewModel);
            MayBe.Do(docContent, x =>
            {
                DispatcherService.BeginInvoke(() => Messenger.Default.Send("RefreshPreview", x));
            });
        }

        /// <summary>
        /// Created on first use; it collects full paths reported deleted under the watched folder.
        /// </summary>
        protected HashSet<string> DeletedFiles
        {
            get {
                if (deletedFilesCore == null)
                {
                    deletedFilesCore = new HashSet<string>();
                }
                return deletedFilesCore;
            }
        }
        HashSet<string> deletedFilesCore;

        /// <summary>
        /// A path that reappears through a rename is no longer treated as deleted, so
        /// RestoreDeletedFilesOnClose will not restore it. The renamed file is then processed like
        /// a changed one.
        /// </summary>
        void OnImageFileRenamed(object sender, RenamedEventArgs e)
        {
            if (DeletedFiles.Contains(e.FullPath))
            {
                DeletedFiles.Remove(e.FullPath);
            }
            UpdateImageFileCore(e);
        }
        public void OnFileDeleted(object sender, FileSystemEventArgs e)
        {
            DeletedFiles.Add(e.FullPath);
        }
        public void RestoreDeletedFilesOnClose()
        {
            FileSaveHelper.RestoreBakDeletedFilesOnClose(DeletedFiles);
        }
        public FileSystemWatcher FileSystemWatcher { get; set; }

        /// <summary>
        /// Opening with FileShare.None fails while any other handle is open on the file. Any
        /// exception, including a missing file or denied access, is reported as locked.
        /// </summary>
        bool IsFileLocked(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                { }
            }
            catch
            {
                return true;
            }
            return false;
        }
        public void OnImageFileChanged(object sender, FileSystemEventArgs e)
        {
            UpdateImageFileCore(e);
        }
        /// <summary>
        /// Runs on the watcher's thread. Directories, anything under the autosave folder, and .bak
        /// files are ignored. UpdateFileCounter goes up before the work is queued, and every exit
        /// of the queued work lowers it again, so it counts updates still pending.
        /// </summary>
        void UpdateImageFileCore(FileSystemEventArgs e)
        {
            if (Directory.Exists(e.FullPath) || e.FullPath.Contains(Path.Combine(this.Project.SkinLocation, AutoSaveService.AutoSaveFolderName))) return;
            if (Path.GetExtension(e.FullPath).Equals(".bak", StringComparison.OrdinalIgnoreCase)) return;
            UpdateFileCounter++;
            DispatcherService.BeginInvoke(() =>
            {
                DateTime lastWriteTimeHash = DateTime.Now;
                DateTime newTime = File.GetLastWriteTime(e.FullPath);
                // Debounce: if the recorded and new write times are within one second, the event
                // is dropped. For example, a file recorded at 12.4 s that reports 13.2 s differs
                // by 0.8 s and is skipped, while 14.0 s is processed and recorded.
                if (fileChangeHash.TryGetValue(e.FullPath, out lastWriteTimeHash))
                {
                    if (Math.Abs((lastWriteTimeHash - newTime).TotalSeconds) <= 1)
                    {
                        UpdateFileCounter--;
                        return;
                    }
                    fileChangeHash[e.FullPath] = newTime;
                }
                else
                {
                    fileChangeHash.Add(e.FullPath, newTime);
                }
                int count = 0;
                // Waits up to ten times 100 ms for the writer to release the file, blocking the
                // dispatcher thread meanwhile. After the tenth wait the lock is not checked again,
                // and the file is skipped.
                while (IsFileLocked(e.FullPath) && count < 10)
                {
                    System.Threading.Thread.Sleep(100);
                    count++;
                };
                if (count == 10)
                {
                    UpdateFileCounter--;
                    return;
                }
                UpdateSkinElementImage(e);
                UpdateFileCounter--;
            });
        }
        internal int UpdateFileCounter;
        internal bool IsLoadingFiles;
        /// <summary>
        /// Files whose path matches no skin are ignored. When more than one update is pending, the
        /// load-files splash is shown once, and IsLoadingFiles keeps it from being shown again
        /// until FileLoadEndTrigger clears it.
        /// </summary>
        protected virtual void UpdateSkinElementImage(FileSystemEventArgs e)
        {
            var elements = GetSkinElements(e.Name);
            if (elements == null) return;
            if (!IsLoadingFiles && UpdateFileCounter > 1)
            {
                IsLoadingFiles = true;
                SkinSplashScreenManager.ShowLoadFilesWait(this);
            }
            var extension = Path.GetExtension(e.FullPath);
            var name = Path.GetFileNameWithoutExtension(e.FullPath);
            var svgImageIndex = 0;
            // Vector file names carry an index in brackets, e.g. "Button[2].svg" gives index 2 and
            // name "Button". A name with no bracketed index is used as is, and unparsable index
            // text leaves the index at 0.
            if (String.Compare(extension, ".svg", true) == 0 && name.IndexOf('[') >= 0 && name.IndexOf(']') > name.IndexOf('['))
            {
                var start = name.IndexOf('[') + 1;
                var end = name.IndexOf(']');
                var length = end - start;
                var indexString = name.Substring(start, length);
                int.TryParse(indexString, out svgImageIndex);
                name = name.Substring(0, name.IndexOf('['));
            }
            // Name parts are split on '_'. A part ending in "dpi" sets the scale, so "150dpi"
            // gives 1.5, and then the element name is taken from the second part instead of the
            // first. For example, "150dpi_Button_glyph" gives factor 1.5, element "Button" and
            // glyph true, while "Button" alone gives factor 1 and an image rather than a glyph.
            var nameSplit = name.Split('_');
            var factor = MayBe.Get(MayBe.Get(nameSplit.FirstOrDefault(x => x.EndsWith("dpi", StringComparison.OrdinalIgnoreCase)), x => x.Replace("dpi", string.Empty)), x => float.Parse(x) / 100, 1f);
            var isGlyph = false;
            var elementName = string.Empty;
            if (factor == 1f)
            {
                elementName = nameSplit[0];
                isGlyph = nameSplit.Length > 1 && nameSplit[1].Equals("glyph", StringComparison.OrdinalIgnoreCase); ;
            }
            else
            {
                elementName = nameSplit[1];
                isGlyph = nameSplit.Length > 2 && nameSplit[2].Equals("glyph", StringComparison.OrdinalIgnoreCase); ;
            }
            // Only the first element whose name matches, ignoring case, is updated. The new
            // container starts from the element's current glyph or image. For SVG files the
            // existing palette at the same index is copied under key (index, empty name), and the
            // changed element is then broadcast with this instance as token.
            foreach (SkinElement element in elements)
            {
                if (String.Compare(element.ElementName, elementName, true) == 0)
                {                   
                    var skinImage = isGlyph ? MayBe.Get(MayBe.Get(element, x => x.ActualInfo), x => x.GlyphCore) : MayBe.Get(MayBe.Get(element, x => x.ActualInfo), x => x.ImageCore);
                    var image = ImageAndGlyphHelper.GetDataImageContainer(e.FullPath, skinImage, svgImageIndex);
                    if (String.Compare(extension, ".svg", true) == 0)
                    {
                        MayBe.Do(MayBe.Get(skinImage.SvgPalettes, x => x[svgImageIndex]), palette =>
                        {
                            image.SvgPalettes.Add(new DevExpress.Utils.Svg.SvgPaletteKey(svgImageIndex, string.Empty), palette);
                        });
                    }
                    image.ScaleFactor = factor;
                    if (isGlyph)
                    {
                        SetGlyph(element, image, factor);
                    }
                    else
                    {
                        SetImage(element, image, factor);
                    }
                    Messenger.Default.Send(element, this);
                    break;
                }
            }
        }
        /// <summary>
        /// The glyph goes into the first open document whose item name equals the element's skin
        /// name, together with the undo manager. With no such document open, nothing is applied.
        /// </summary>
        void SetGlyph(SkinElement element, DataImageContainer image, float dpiScaleFactor)
        {
            foreach (var document in DocumentManagerService.Documents)
            {
                var viewModel = document.Content as SkinItemViewModel;
                if (viewModel != null && viewModel.Item.SkinItemName == element.Owner.Container.SkinName)
                {
                    ImageAndGlyphHelper.SetGlyph(element, image, viewModel, UndoManagerService);
                    break;
                }
            }
        }
        /// <summary>
        /// Same lookup as SetGlyph, but it replaces the element's image instead of its glyph.
        /// </summary>
        void SetImage(SkinElement element, DataImageContainer image, float dpiScaleFactor)
        {
            foreach (var document in DocumentManagerService.Documents)
            {
                var viewModel = document.Content as SkinItemViewModel;
                if (viewModel != null && viewModel.Item.SkinItemName == element.Owner.Container.SkinName)
                {
                    ImageAndGlyphHelper.SetImage(element, image, viewModel, UndoManagerService);
                    break;
                }
            }
        }
        /// <summary>
        /// fileName is the path relative to the watched folder, split into lowercase segments. One
        /// segment must equal an item's directory name and another a skin's ProductId text. The
        /// matching skin's elements are returned, and the caller stops on null when nothing
        /// matches.
        /// </summary>
        private ICollection GetSkinElements(string fileName)
        {
            string[] keys = fileName.ToLowerInvariant().Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var item = Project.Items?.FirstOrDefault(x => keys.Contains(x.GetDirectoryName().ToLowerInvariant()));
            var skin = MayBe.Get(MayBe.Get(MayBe.Get(item, x => x.Container), x => x.GetSkins()), x => x.FirstOrDefault(c => keys.Contains(c.ProductId.ToString().ToLowerInvariant())));
            var elements = MayBe.Get(skin, x => x.GetElements());
            return elements;
        }
    }
    /// <summary>
    /// Treats two hit-test entries as the same when both ElementName and ProductId match. The hash
    /// joins the same two values with a comma, so it stays consistent with Equals.
    /// </summary>
    public class SkinHitTestInfoComparer : IEqualityComparer<SkinHitTestInfo>
    {
        public bool Equals(SkinHitTestInfo x, SkinHitTestInfo y)
        {

            return x.ElementName == y.ElementName && x.ProductId == y.ProductId;
        }

        public int GetHashCode(SkinHitTestInfo obj)
        {
            return string.Join(",", obj.ProductId, obj.ElementName).GetHashCode();
        }
    }
}
