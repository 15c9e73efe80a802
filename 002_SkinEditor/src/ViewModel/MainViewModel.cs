/*
 * The main view model of a skin editor. It keeps a map from each open SkinProject to its
 * SkinProjectViewModel and runs the editor's commands (open, save, save as, close, import,
 * dialogs) through DevExpress MVVM services that it looks up on demand. When SelectedProject
 * changes, the view model for that project is built the first time it is needed, the user may be
 * asked what to do with documents that are already open, and the new view model is registered in
 * Projects. CloseCore closes documents, removes their item view models and disposes a project once
 * none of its items has a document left. A message filter installed in the constructor sends skin
 * hit-test results to the selected project's view model while the cursor is over a preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Native;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraLayout;
using DevExpress.Data.Utils;
using DevExpress.XtraTreeList;
using DevExpress.Skins;
using DevExpress.Utils.Win;
using DevExpress.Utils.Frames;
using DevExpress.Utils.Design;
using DevExpress.Utils.MVVM.Services;
using DevExpress.Utils.MVVM;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Services;
using SkinEditor.View;
using DevExpress.Mvvm.DataAnnotations;


namespace SkinEditor.ViewModel {
    /// <summary>
    /// SelectedProject, Projects and SaveAsCaption are virtual, and OnSelectedProjectChanged is the
    /// callback that the DevExpress POCO convention runs after SelectedProject is set. So the
    /// instance has to be created through ViewModelSource for selection changes to have any effect.
    /// </summary>
    public class MainViewModel
    {
        /// <summary>
        /// Looked up again on every access, so the settings read in the constructor and in the sync
        /// methods are the current ones.
        /// </summary>
        protected SkinEditor.Services.ISkinEditorSettingService SettingService { get { return this.GetService<SkinEditor.Services.ISkinEditorSettingService>(); } }
        protected internal SkinEditor.Services.ISkinMessageBoxService MessageBoxService { get { return this.GetService<SkinEditor.Services.ISkinMessageBoxService>(); } }
        /// <summary>
        /// Installed for the whole application in the constructor. It raises
        /// SkinHitTestElementChanged, which MessageFilter_SkinHitTestElementChanged handles.
        /// </summary>
        private SkinHitTestMessageFilter MessageFilter;
        /// <summary>
        /// Backing field for SkinItemViewModelCollection, which creates the dictionary on first
        /// access.
        /// </summary>
        private Dictionary<SkinItem, SkinItemViewModel> skinItemViewModelCollection;
        public SkinEditor.Services.IAutoSaveService AutoSaveService { get { return this.GetService<SkinEditor.Services.IAutoSaveService>(); } }
        /// <summary>
        /// The order matters. Projects must exist before AutoSaveService is constructed, because
        /// the dictionary is passed to that service's constructor. The service is registered in
        /// ServiceContainer.Default before the AutoSaveService property is read a few lines later.
        /// </summary>
        public MainViewModel()
        {
            MVVMContext.RegisterXtraMessageBoxService();
            Projects = new Dictionary<SkinProject, SkinProjectViewModel>();
            ServiceContainer.Default.RegisterService(new SkinEditor.Services.AutoSaveService(Projects));
            MessageFilter = new SkinHitTestMessageFilter();
            MessageFilter.SkinHitTestElementChanged += MessageFilter_SkinHitTestElementChanged;
            Application.AddMessageFilter(MessageFilter);
            // Auto-save starts only if the stored setting asks for it. It is not started
            // otherwise.
            if (SettingService.AutoSave)
            {
                AutoSaveService.Start();
            }
            // The initial caption. OnSelectedProjectChanged replaces it as soon as a project is
            // selected.
            SaveAsCaption = "Save as...";
        }
        /// <summary>
        /// The hit elements are forwarded only when the window under the cursor has a
        /// SkinProductPreviewView or frmPreview among its ancestors, and a selected project with a
        /// registered view model exists. In every other case the event is dropped.
        /// </summary>
        private void MessageFilter_SkinHitTestElementChanged(SkinHitTestEventArgs e)
        {
            // The window is taken from the current cursor position, not from the event arguments,
            // so the test reflects where the mouse is right now.
            var hwnd = DevExpress.Utils.Drawing.Helpers.NativeMethods.WindowFromPoint(Cursor.Position);
            if (hwnd == IntPtr.Zero)
                return;
            bool isSkinItemViewOrPreviewWindow = false;
            // FromHandle returns null for windows that are not WinForms controls of this process.
            // Such windows end the check early.
            Control curControl = Control.FromHandle(hwnd);
            if (curControl == null)
                return;
            Control parentControl;
            // The walk begins at the parent, so the control directly under the cursor is not
            // itself tested against the two preview types.
            for (parentControl = curControl.Parent; parentControl != null; parentControl = parentControl.Parent)
            {
                if (parentControl is SkinProductPreviewView || parentControl is Preview.frmPreview)
                {
                    isSkinItemViewOrPreviewWindow = true;
                    break;
                }
            }
            if (!isSkinItemViewOrPreviewWindow)
                return;
            if (SelectedProject == null)
                return;
            SkinProjectViewModel skinProjectViewModel;
            if (!Projects.TryGetValue(SelectedProject, out skinProjectViewModel))
                return;
            skinProjectViewModel.UpdateHitTestElements(e.HitElements);
        }
        /// <summary>
        /// Selection is broadcast first, even when it is null, so listeners also learn that nothing
        /// is selected. Only a project that has no view model yet goes through the creation branch.
        /// A project already in Projects skips the confirmation and only refreshes its look and
        /// feel and the caption.
        /// </summary>
        protected void OnSelectedProjectChanged()
        {
            Messenger.Default.Send(SelectedProject, this);
            if (SelectedProject == null)
                return;
            SkinProjectViewModel skinProjectViewModel;
            if (!Projects.TryGetValue(SelectedProject, out skinProjectViewModel))
            {
                skinProjectViewModel = ViewModelSource.Create<SkinProjectViewModel>();
                // This local holds the key that Projects.Add uses after the confirmation step.
                var currentSelectedProject = SelectedProject;
                skinProjectViewModel.Project = currentSelectedProject;
                skinProjectViewModel.SetParentViewModel(this);
                // Drawing of the main window stays locked while the confirmation may close
                // documents and all skin items of the new project are shown. Unlocking afterwards
                // repaints once.
                SkinEditor.Common.DrawingLocker.LockDrawingMainWindow();
                // Confirmation runs before the new project is added, so its Projects.Count and
                // unsaved-changes checks cover only the projects that were already open.
                GetConfirmationOnOpenNewProject();
                Projects.Add(currentSelectedProject, skinProjectViewModel);
                skinProjectViewModel.ShowAllSkinItems();
                SkinEditor.Common.DrawingLocker.UnlockDrawingMainWindow();
            }
            skinProjectViewModel.UpdateLookAndFeel();
            // A blob project is offered a save as a regular project, and any other project a save
            // as a blob project. This matches the conversion that SaveAs performs.
            SaveAsCaption = "Save " + (SelectedProject is SkinBlobProject ? " as Regular Project(s)..." : " as SkinBlob Project(s)...");
        }
        public virtual Dictionary<SkinProject, SkinProjectViewModel> Projects { get; set; }
        public virtual SkinProject SelectedProject { get; set; }
        /// <summary>
        /// The document's Id must be a SkinItem whose project is a key in Projects, otherwise the
        /// indexer throws. A null document does nothing. The item view model entry whose value is
        /// the document content is removed before the document closes.
        /// </summary>
        internal void CloseCore(IDocument document, bool force = false)
        {
            document.Do(x =>
            {
                var item = SkinItemViewModelCollection.FirstOrDefault(entry =>
                    entry.Value == (document?.Content))
                    .Get(entry => entry.Key, null);
                item.Do(key =>
                {
                    SkinItemViewModelCollection.Remove(key);
                });


                var dstProject = (document.Id as SkinItem).Project;
                // The project view model is read before the document closes, because the project
                // may be removed from Projects a few lines later.
                var skinProjectViewModel = Projects[dstProject];
                // DestroyOnClose is set so that closing the document destroys it. With force set
                // to true, the Close call receives force.
                x.DestroyOnClose = true;
                x.Close(force);

                // Checked after the close. If no document in the main document manager still has
                // one of this project's items as its Id, the project view model and the project
                // are both disposed and the project leaves Projects.
                bool projectIsNeedClose =
                    !DocumentManagerService
                    .Documents
                    .Where(q => dstProject.Items.Contains(q.Id))
                    .Any();

                if (projectIsNeedClose)
                {
                    skinProjectViewModel.Dispose();
                    Projects.Remove(dstProject);
                    dstProject.Dispose();
                }

            });
        }
        /// <summary>
        /// This runs only when at least one project is open. Only Cancel and Yes are acted on. Any
        /// other result leaves every existing document open, so the new project is added next to
        /// them.
        /// </summary>
        internal void GetConfirmationOnOpenNewProject()
        {
            if (Projects.Count > 0)
            {
                // True when any item of any open project has changes recorded by the undo manager.
                // This choice picks between the three-button and the two-button message box.
                var hasChanged = Projects.Any(x => x.Key.Items.Any(y => UndoManagerService.HasChanged(y)));
                // The documents are copied to an array, because CloseCore closes documents while
                // the loop runs over them.
                var dependentDocuments = DocumentManagerService.Documents.ToArray();
                DialogResult result = DialogResult.None;
                if (hasChanged)
                {
                    result = MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxOpenOtherProjectConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.SaveAndClose), SkinEditorLocalizer.GetString(SkinEditorStringId.Keep), SkinEditorLocalizer.GetString(SkinEditorStringId.CloseWithoutSaving));
                }
                else
                {
                    result = MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxOpenOtherProjectConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Close), SkinEditorLocalizer.GetString(SkinEditorStringId.Keep), null, false);
                }
                switch (result)
                {
                    case DialogResult.Cancel:
                        foreach (var document in dependentDocuments)
                            CloseCore(document, true);
                        break;
                    // When there are changes, each document's content is saved before it is
                    // force-closed, whether or not that particular document changed. The content
                    // is assumed to be a SkinItemViewModel.
                    case DialogResult.Yes:
                        foreach (var document in dependentDocuments)
                        {
                            if (hasChanged)
                            {
                                var skinVM = document.Content as SkinItemViewModel;
                                skinVM.Save();
                            }
                            CloseCore(document, true);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Searches only the documents of the item's own project view model. It returns false when
        /// the project has no view model in Projects.
        /// </summary>
        internal bool IsSkinOpened(SkinItem skin)
        {
            SkinProjectViewModel skinProjectViewModel;
            if (!Projects.TryGetValue(skin.Project, out skinProjectViewModel))
                return false;

            foreach (var oldDocument in skinProjectViewModel.DocumentManagerService.Documents)
            {
                var skinViewModel = oldDocument.Content as SkinItemViewModel;
                if (skinViewModel.Item == skin)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// An open project whose FileName matches the string exactly is reused instead of being
        /// loaded again. If a file holds more than BigProjectSkinItemsCount skins, the
        /// skin-selection dialog opens instead, and the method returns without touching the
        /// recent-files list or the selection.
        /// </summary>
        internal void OpenProjectCore(string fileName)
        {
            var project = Projects.FirstOrDefault(e => e.Key.FileName == fileName)
                .Get(x => x.Key, null);
            if (project == null)
            {
                var skinProjectLocation = fileName;
                var skinCount = SkinProject.GetSkinCount(skinProjectLocation);
                if (skinCount > SkinEditorConstant.BigProjectSkinItemsCount)
                {
                    var rpvm = ViewModelSource.Create<RecentProjectViewModel>();
                    rpvm.SetParentViewModel(this);
                    rpvm.PathToBigProject = skinProjectLocation;
                    DialogService.ShowDialog(MessageButton.OKCancel, "SELECT SKINS", "RecentProjectView", rpvm);
                    return;
                }
                else
                    project = SkinProject.LoadProject(fileName, true);
            }
            // The file is recorded in the recent list before SelectedProject is assigned. The
            // assignment triggers OnSelectedProjectChanged.
            MRUManagerService.AddItem(fileName);
            SelectedProject = project;
        }
        /// <summary>
        /// The project's file watcher is switched off while the project writes its own files, and
        /// the finally block switches it back on even if saving throws. After a successful save,
        /// each item is marked saved in the undo manager. A ClearUndoRedoStack message is then sent
        /// with the project as its token.
        /// </summary>
        internal void Save(SkinProject skinProject, SkinProjectViewModel skinProjectViewModel)
        {
            skinProjectViewModel.FileSystemWatcher.EnableRaisingEvents = false;
            try
            {
                skinProject.Save();
                foreach (var item in skinProject.Items)
                {
                    UndoManagerService.Save(item);
                }
                Messenger.Default.Send<string>("ClearUndoRedoStack", skinProject);
            }
            finally
            {
                skinProjectViewModel.FileSystemWatcher.EnableRaisingEvents = true;
            }
        }
        #region Commands
        /// <summary>
        /// A skin is created only when the dialog returns OK.
        /// </summary>
        public void AddNewSkin()
        {
            var viewModel = ViewModelSource.Create<NewSkinItemViewModel>();
            viewModel.SetParentViewModel(this);
            MessageResult result = DialogService.ShowDialog(MessageButton.OKCancel, "NEW SKIN", "NewSkinItemView", viewModel);
            if (result == MessageResult.OK)
            {
                viewModel.CreateSkin();
            }
        }
        /// <summary>
        /// Expects an active document whose content is a SkinItemViewModel. If CanSave is true, the
        /// user is asked. Yes saves and closes, No restores deleted files and closes, and any other
        /// answer keeps the document open. Without unsaved changes, deleted files are restored and
        /// the document closes without a prompt.
        /// </summary>
        public void Close()
        {
            SkinItemViewModel content = DocumentManagerService.ActiveDocument.Content as SkinItemViewModel;
            if (content.CanSave())
            {
                var dlgRes = ServiceContainer.Default.GetService<SkinEditor.Services.ISkinMessageBoxService>().Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), content.Item.SkinItemName), null);
                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        content.Save();
                        this.CloseCore(DocumentManagerService.ActiveDocument);
                        break;
                    case DialogResult.No:
                        content.Get(x => x.ProjectModel, null).Do(x => x.RestoreDeletedFilesOnClose());
                        this.CloseCore(DocumentManagerService.ActiveDocument);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                content.Get(x => x.ProjectModel, null).Do(x => x.RestoreDeletedFilesOnClose());
                CloseCore(DocumentManagerService.ActiveDocument);
            }
        }
        public void CloseAll()
        {
            CloseAllCore();
        }
        public void CloseAllButThis()
        {
            CloseAllCore(DocumentManagerService.ActiveDocument);
        }
        /// <summary>
        /// One prompt covers every document except butThis. For example, with tabs A (active and
        /// changed), B and C (unchanged), CloseAllButThis skips A in the check, finds nothing
        /// unsaved, and closes B and C without asking. With Yes, every other document is saved, not
        /// only the changed ones.
        /// </summary>
        void CloseAllCore(IDocument butThis = null)
        {
            // A snapshot is taken, because CloseCore removes documents from the live collection.
            var docs = DocumentManagerService.Documents.ToArray();
            var anyDocumentWithUnsavedChanged = DocumentManagerService.Documents.Any(x => x != butThis && (x.Content as SkinItemViewModel).CanSave());
            if (anyDocumentWithUnsavedChanged)
            {

                DialogResult dlgRes = ServiceContainer.Default.GetService<SkinEditor.Services.ISkinMessageBoxService>().Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxSaveChanges), "all projects"), null);
                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        for (int i = 0; i < docs.Count(); i++)
                            if (docs[i] != butThis)
                            {
                                (docs[i].Content as SkinItemViewModel).Save();
                                this.CloseCore(docs[i]);
                            }
                        break;
                    case DialogResult.No:
                        for (int i = 0; i < docs.Count(); i++)
                            if (docs[i] != butThis)
                            {
                                docs[i].Get(x => x.Content as SkinItemViewModel, null).Get(x => x.ProjectModel, null).Do(x => x.RestoreDeletedFilesOnClose());
                                this.CloseCore(docs[i]);
                            }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The same steps as the No branch, run when nothing outside butThis has unsaved
                // changes.
                for (int i = 0; i < docs.Count(); i++)
                    if (docs[i] != butThis)
                    {
                        docs[i].Get(x => x.Content as SkinItemViewModel, null).Get(x => x.ProjectModel, null).Do(x => x.RestoreDeletedFilesOnClose());
                        this.CloseCore(docs[i]);
                    }
            }
        }
        public void CompareSkins()
        {
            var viewModel = ViewModelSource.Create<CompareSkinItemViewModel>();
            viewModel.SetParentViewModel(this);
            DialogService.ShowDialog(MessageButton.OKCancel, "COMPARE", "CompareSkinItemView", viewModel);
        }
        public void CopyFullPath()
        {
            if (SelectedProject != null)
                Clipboard.SetText(SelectedProject.FileName);
        }
        public void CreateProject()
        {
            var viewModel = ViewModelSource.Create<NewSkinProjectViewModel>();
            viewModel.SetParentViewModel(this);
            DialogService.ShowDialog(MessageButton.OKCancel, "NEW PROJECT", "NewProjectView", viewModel);
        }
        /// <summary>
        /// Opens the same Project Manager dialog as ProjectManager, with ActiveTab set to 1.
        /// </summary>
        public void Export()
        {
            var viewMode = ViewModelSource.Create<ProjectManagerViewModel>();
            viewMode.SetParentViewModel(this);
            viewMode.ActiveTab = 1;
            DialogService.ShowDialog(MessageButton.OK, "PROJECT MANAGER", "ProjectManagerView", viewMode);
        }
        /// <summary>
        /// Cancelling the file dialog, or getting no file from it, returns without any message. An
        /// assembly that LoadFromAssembly rejects, and any exception from either loader, both show
        /// the failure message. Success is reported only after a load completes.
        /// </summary>
        public void Import()
        {
            OpenFileDialogService.Filter = "Skin Xml(skin.xml)|*skin.xml|Skin assembly(*.dll)|*.dll";
            OpenFileDialogService.Title = "Select skin file";
            if (!OpenFileDialogService.ShowDialog() || OpenFileDialogService.File == null) return;
            try
            {
                var path = OpenFileDialogService.File.GetFullName();
                // The extension is lowercased, so .DLL also counts as an assembly. Every other
                // file, including skin.xml, goes to LoadFromXml.
                if (Path.GetExtension(path).ToLowerInvariant() == ".dll")
                {
                    if (SkinLoader.LoadFromAssembly(path) == false)
                    {
                        MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.ImportFail), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, string.Empty, false, false);
                        return;
                    }
                }
                else SkinLoader.LoadFromXml(path);
                MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.ImportSuccess), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, string.Empty, false, false);
            }
            catch
            {
                MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.ImportFail), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, string.Empty, false, false);
            }
        }
        /// <summary>
        /// Opened as a non-modal window through WindowedDialogFormService, not as a modal dialog.
        /// DestroyOnClose disposes it when it closes.
        /// </summary>
        public void Activate()
        {
            var viewModel = ViewModelSource.Create<ActivateSkinElementsOrPropertiesViewModel>();
            viewModel.SetParentViewModel(this);
            var document = WindowedDialogFormService.CreateDocument("ActivateSkinElementsOrPropertiesView", viewModel);
            document.DestroyOnClose = true;
            document.Show();
        }
        /// <summary>
        /// The failure message appears only when SelectedProject is still null and the file has no
        /// more skins than the big-project limit. A big file shows the selection dialog instead, so
        /// reaching null in that case is not treated as a failure.
        /// </summary>
        public void Open()
        {
            SkinEditor.Services.IOpenSkinProjectDialogService service = OpenSkinProjectDialogService;

            if (service.OpenProject() == DialogResult.OK)
            {
                var fileName = service.FileName;
                OpenProjectCore(fileName);

                if (SelectedProject == null && SkinProject.GetSkinCount(fileName) <= SkinEditorConstant.BigProjectSkinItemsCount)
                {
                    SkinProject.ShowLoadProjectFailedMessage(fileName);
                }
            }
        }
        public void OpenContainingFolder()
        {
            if (SelectedProject != null)
                SafeProcess.Start(SelectedProject.SkinLocation);
        }
        /// <summary>
        /// With no project selected, the new-project dialog opens. Otherwise the new-skin dialog
        /// opens.
        /// </summary>
        public void OpenLoadedSkinItem()
        {
            if (SelectedProject == null)
                CreateProject();
            else
                AddNewSkin();
        }
        /// <summary>
        /// Opens the same Project Manager dialog with ActiveTab set to 2.
        /// </summary>
        public void OpenSkins()
        {
            var viewModel = ViewModelSource.Create<ProjectManagerViewModel>();
            viewModel.SetParentViewModel(this);
            viewModel.ActiveTab = 2;
            DialogService.ShowDialog(MessageButton.OK, "PROJECT MANAGER", "ProjectManagerView", viewModel);
        }
        public void ProjectManager()
        {
            var viewModel = ViewModelSource.Create<ProjectManagerViewModel>();
            viewModel.SetParentViewModel(this);
            DialogService.ShowDialog(MessageButton.OK, "PROJECT MANAGER", "ProjectManagerView", viewModel);
        }
        public void RecentProject()
        {
            var viewModel = ViewModelSource.Create<RecentProjectViewModel>();
            viewModel.SetParentViewModel(this);
            DialogService.ShowDialog(MessageButton.OKCancel, "RECENT PROJECTS", "RecentProjectView", viewModel);
        }
        /// <summary>
        /// Returns true only for an item that has a view model in SkinItemViewModelCollection with
        /// pending elements or pending properties to apply.
        /// </summary>
        public bool ShouldActivateBeforeSave(SkinItem skinItem)
        {
            return SkinItemViewModelCollection.ContainsKey(skinItem) && (SkinItemViewModelCollection[skinItem].PreActivatedSkinElements.Count() > 0 || SkinItemViewModelCollection[skinItem].PreActivatedProperties.Count() > 0);
        }
        /// <summary>
        /// Applies the pending activations of every open item view model to that item's own skins,
        /// then clears them, so a later save does not apply them again. Elements are copied from a
        /// preferred source skin, and properties are added either to a whole skin or to a single
        /// element.
        /// </summary>
        private void ActivateBeforeSave()
        {
            foreach (var entry in SkinItemViewModelCollection)
            {
                if (entry.Value.PreActivatedSkinElements.Count() > 0)
                {
                    // The source container is looked up by the preferred source skin's name in
                    // SkinManager.Default.Skins. Each copied element is taken from the skin with
                    // the same product id in that container.
                    SkinContainer preferredSkinContainer = SkinManager.Default.Skins[entry.Value.PreActivatedSkinElements.PreferredSourceSkin.SkinName];
                    foreach (var skinElement in entry.Value.PreActivatedSkinElements.Distinct())
                    {
                        var productId = skinElement.Owner.ProductId;
                        var resultSkin = entry.Value.Item.Container.GetSkin(productId);
                        var sourceSkin = preferredSkinContainer.GetSkin(productId);
                        var changedElement = sourceSkin.Elements[skinElement.ElementName];
                        // A deep copy under the same element name is made for resultSkin, so the
                        // target does not share the object with the source skin. Scaled image info
                        // is recalculated for the new element.
                        var newSkinElement = changedElement.DeepCopy(resultSkin, changedElement.ElementName, true);
                        resultSkin.AddElement(newSkinElement);
                        SkinEditor.Common.ImageAndGlyphHelper.UpdateScaledInfoTotal(newSkinElement);
                    }
                    entry.Value.PreActivatedSkinElements.Clear();
                }
                if (entry.Value.PreActivatedProperties.Count() > 0)
                {
                    foreach (var info in ActivatePropertyInfo.GetDistinctActivatePropertyInfo(entry.Value.PreActivatedProperties))
                    {
                        var resultSkin = info.SkinItem.Container.GetSkin(info.ProductID);
                        // Get yields null when resultSkin is null. The element is only used when
                        // ApplyToSkin is false.
                        var resultSkinElement = resultSkin.Get(x => x[info.SkinElementName], null);
                        if (info.ApplyToSkin)
                        {
                            PropertiesActionHelper.AddPropertiesToSkin(info, resultSkin);
                        }
                        else
                        {
                            PropertiesActionHelper.AddPropertiesToSkinElement(info, resultSkinElement);
                        }
                    }
                    entry.Value.PreActivatedProperties.Clear();
                }
            }
        }
        /// <summary>
        /// Pending activations are applied first, so copied elements and properties are included in
        /// what is written. Only projects whose CanSave is true are saved. After that, the Save
        /// command state of each of their documents is refreshed.
        /// </summary>
        public void SaveAll()
        {
            ActivateBeforeSave();
            foreach (var item in Projects)
            {
                var skinProject = item.Key;
                if (skinProject.Get((x) => x.CanSave, false))
                {
                    SkinProjectViewModel skinProjectViewModel = item.Value;
                    Save(skinProject, skinProjectViewModel);
                    foreach (var document in skinProjectViewModel.DocumentManagerService.Documents)
                    {
                        this.UpdateSaveButtonState(document.Content as SkinItemViewModel);
                    }
                }
            }
        }
        /// <summary>
        /// Bound caption for the save-as command. It is virtual so that the POCO proxy can raise
        /// change notifications when OnSelectedProjectChanged sets it.
        /// </summary>
        public virtual string SaveAsCaption { get; set; }
        /// <summary>
        /// Saves the selected project as the other project type: a blob project becomes a regular
        /// one, and any other project becomes a blob project. An empty project or no selection
        /// returns without a dialog. The suggested file name is the project's name.
        /// </summary>
        public void SaveAs()
        {
            if (SelectedProject == null || SelectedProject.IsEmpty)
            {
                return;
            }
            SaveSkinProjectDialogService.FileName = SelectedProject.Name;
            if (SaveSkinProjectDialogService.SaveProject() == DialogResult.OK)
            {
                SkinEditor.Common.SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                SkinProject newProject;
                if (SelectedProject is SkinBlobProject)
                    newProject = new SkinProject();
                else
                    newProject = new SkinBlobProject();
                // The new project copies the selected one. SetDirty makes sure the following Save
                // writes it. For a chosen file named Blue with any extension, Name becomes Blue
                // and Location becomes the full path of the file's folder.
                newProject.Assign(SelectedProject, true);
                newProject.SetDirty();
                newProject.Location = Path.GetFullPath(Path.GetDirectoryName(SaveSkinProjectDialogService.FileName));
                newProject.Name = Path.GetFileNameWithoutExtension(SaveSkinProjectDialogService.FileName);
                newProject.Save();

                // The open documents of the old project are collected before any are closed. The
                // new project is added to Projects before SelectedProject is set, so
                // OnSelectedProjectChanged finds it and shows no confirmation.
                var documentsToSave = DocumentManagerService.Documents.Where(e => SelectedProject.Items.Contains(e.Id)).ToArray();
                var skinprojectviewmodel = ViewModelSource.Create<SkinProjectViewModel>();
                skinprojectviewmodel.Project = newProject;
                skinprojectviewmodel.SetParentViewModel(this);
                Projects.Add(newProject, skinprojectviewmodel);
                foreach (var oldDocument in documentsToSave)
                {
                    CloseCore(oldDocument, true);
                    var id = oldDocument.Id as SkinItem;
                    // Each closed item is reopened in the new project by matching SkinItemName and
                    // TemplateSkinName. First throws if the new project has no such item.
                    // CloseCore may dispose the old project once none of its items has a document
                    // left.
                    skinprojectviewmodel.ShowSkinItem(newProject.Items.First(e => e.SkinItemName == id.SkinItemName && e.TemplateSkinName == id.TemplateSkinName), true);
                }
                SelectedProject = newProject;
                SkinEditor.Common.SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }
        public void Settings()
        {
            var viewModel = ViewModelSource.Create<SkinEditorSettingsViewModel>();
            viewModel.SetParentViewModel(this);
            DialogService.ShowDialog(MessageButton.OKCancel, "SKIN EDITOR SETTINGS", "SkinEditorSettingsView", viewModel);
        }
        /// <summary>
        /// Opens the settings dialog with ActiveTabIndex set to 3 instead of the default tab.
        /// </summary>
        public void ExternalPreview()
        {
            var viewModel = ViewModelSource.Create<SkinEditorSettingsViewModel>();
            viewModel.SetParentViewModel(this);
            viewModel.ActiveTabIndex = 3;
            DialogService.ShowDialog(MessageButton.OKCancel, "SKIN EDITOR SETTINGS", "SkinEditorSettingsView", viewModel);
        }
        /// <summary>
        /// Runs only when the setting is on. Both pages must hold a SkinItemView. A request from
        /// the previous page's view model to the new one is sent at once if the new page's
        /// container already has a handle. Otherwise the request is parked in the container's Tag
        /// until HandleCreated fires. The page Tag marks the page for SynchronizePreview.
        /// </summary>
        public void SynchronizeOpenedSkins(TabFormSelectedPageChangedEventArgs e)
        {
            if (!SettingService.SynchronizeOpenedSkins)
                return;

            var sourceViewModel = (e.PrevPage.ContentContainer as SkinItemView).ViewModel;
            var destViewModel = (e.Page.ContentContainer as SkinItemView).ViewModel;
            NavigationSyncRequest arg = new NavigationSyncRequest(sourceViewModel, destViewModel);
            this.UpdateSaveButtonState((e.Page.ContentContainer as SkinItemView)?.ViewModel);
            e.Page.Tag = "SynchronizePreview";
            if (e.Page.ContentContainer.IsHandleCreated)
                SyncHelper.SendRequest(arg);
            else
            {
                e.Page.ContentContainer.Tag = arg;
                e.Page.ContentContainer.HandleCreated += PageContentContainerHandleCreated;
            }
        }
        private void UpdateSaveButtonState(SkinItemViewModel viewModel)
        {
            if (viewModel != null)
                viewModel.RaiseCanExecuteChanged(x => x.Save());
        }
        /// <summary>
        /// A one-time handler. It unsubscribes itself and then sends the request that
        /// SynchronizeOpenedSkins stored in the control's Tag.
        /// </summary>
        void PageContentContainerHandleCreated(object sender, EventArgs e)
        {
            var control = sender as Control;
            control.HandleCreated -= PageContentContainerHandleCreated;
            SkinEditor.Common.NavigationSyncRequest arg = control.Tag as SkinEditor.Common.NavigationSyncRequest;
            SyncHelper.SendRequest(arg);
        }
        /// <summary>
        /// Acts only on pages that SynchronizeOpenedSkins tagged. It sends the new page's view
        /// model as the message, with the previous page's view model as the token.
        /// </summary>
        public void SynchronizePreview(TabFormSelectedPageChangedEventArgs e)
        {
            var result = e.Page.Get(x => x.Tag, null)
                .Get(tag => tag.Equals("SynchronizePreview"), false);
            if (result)
            {
                var sourceViewModel = (e.PrevPage.ContentContainer as SkinItemView).ViewModel;
                var destViewModel = (e.Page.ContentContainer as SkinItemView).ViewModel;
                Messenger.Default.Send(destViewModel, sourceViewModel);
            }
        }
        /// <summary>
        /// Both key strings are split on the pipe character, so "a|b" becomes two keys and an empty
        /// string becomes one empty key. The result goes to the selected project's view model as
        /// the token. Nothing is sent without a selection or a registered view model.
        /// </summary>
        public void SynchronizeOpenedSkinsByNavigationArgs(string focusedItemKey, string selectedItemsKey, string expandedItemsKey)
        {
            if (SelectedProject == null)
                return;
            SkinProjectViewModel itemViewModel;
            if (Projects.TryGetValue(SelectedProject, out itemViewModel))
            {
                var args = new NavigationSyncInfo(focusedItemKey, selectedItemsKey.Split('|'),
                    expandedItemsKey.Split('|'));
                Messenger.Default.Send(args, itemViewModel);
            }
        }
        /// <summary>
        /// The same as the navigation variant, but for property grid selection and expansion, and
        /// without a focused key.
        /// </summary>
        public void SynchronizeOpenedSkinsByPropertiesArgs(string selectedItemsKey, string expandedItemsKey)
        {
            if (SelectedProject == null)
                return;
            SkinProjectViewModel itemViewModel;
            if (Projects.TryGetValue(SelectedProject, out itemViewModel))
            {
                var args = new PropertyGridSyncInfo(selectedItemsKey.Split('|'),
                    expandedItemsKey.Split('|'));
                Messenger.Default.Send(args, itemViewModel);
            }
        }
        /// <summary>
        /// Runs only when the setting service reports that an update is needed. The flag passed on
        /// is true when the answer is anything other than Yes. Afterwards, the selected project's
        /// view model, if any, receives the two show-hidden messages. The wait image stays up
        /// during the prompt and the update.
        /// </summary>
        public void UpdateSettingsVersion()
        {
            if (SettingService.ShouldUpdateSettingsVersion())
            {
                SkinEditor.Common.SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                bool dlgRes = SkinMessageBoxService.ShowMessage(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxUpdateSettingsConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), string.Empty, false, true) != DialogResult.Yes;
                SettingService.UpdateSettingsVersion(dlgRes);
                SkinProjectViewModel itemViewModel;
                if (SelectedProject != null && Projects.TryGetValue(SelectedProject, out itemViewModel))
                {
                    Messenger.Default.Send<string>("ShowHiddenSkinElement", itemViewModel);
                    Messenger.Default.Send<string>("ShowHiddenProperties", itemViewModel);
                }
                SkinEditor.Common.SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }
        #endregion
        #region services
        /// <summary>
        /// Created on first access. CloseCore removes the entry for each document it closes.
        /// </summary>
        public Dictionary<SkinItem, SkinItemViewModel> SkinItemViewModelCollection { get { if (skinItemViewModelCollection == null) { skinItemViewModelCollection = new Dictionary<SkinItem, SkinItemViewModel>(); } return skinItemViewModelCollection; } }
        /// <summary>
        /// The union of OpenedSkinItems over all project view models, without duplicates, built
        /// into a new list on every read.
        /// </summary>
        public IList<SkinItem> AllSkinItems
        {
            get
            {
                return Projects.Values.SelectMany(e => e.OpenedSkinItems).Distinct().ToList();
            }
        }
        /// <summary>
        /// The dialog service and the windowed document service are resolved by key. The other
        /// services are resolved by type alone. Each one is looked up again on every access.
        /// </summary>
        public IDialogService DialogService => this.GetService<IDialogService>("SkinDialogService");
        public IDocumentManagerService WindowedDialogFormService => this.GetService<IDocumentManagerService>("WindowedDialogFormService");
        public IDocumentManagerService DocumentManagerService => this.GetService<IDocumentManagerService>();
        public IFolderBrowserDialogService FolderBrowserDialogService => this.GetService<IFolderBrowserDialogService>();
        public IMRUManagerService MRUManagerService => this.GetService<IMRUManagerService>();
        public IOpenFileDialogService OpenFileDialogService => this.GetService<IOpenFileDialogService>();

        public IOpenSkinProjectDialogService OpenSkinProjectDialogService => this.GetService<IOpenSkinProjectDialogService>();
        public ISaveSkinProjectDialogService SaveSkinProjectDialogService => this.GetService<ISaveSkinProjectDialogService>();

        /// <summary>
        /// Tracks changes for each item. HasChanged drives the close confirmation, and Save is
        /// called after a project is written.
        /// </summary>
        public IUndoManager UndoManagerService => this.GetService<IUndoManager>();
        public IStorageService StorageService => this.GetService<IStorageService>();
        #endregion
    }
}
