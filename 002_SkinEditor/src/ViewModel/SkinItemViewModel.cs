/*
 * A view model for one open skin item in the skin editor, built on the DevExpress MVVM POCO
 * conventions: virtual properties raise change notifications, On…Changed/On…Changing methods run
 * when those properties change, and Can… methods gate the matching commands. It talks to the rest
 * of the editor almost entirely through Messenger.Default. It sends string messages with this view
 * model, the item, the project or the parent view models as tokens, and receives rename,
 * undo-state, selection and focus messages registered in OnParentViewModelChanged and partly
 * released in OnDestroy. It writes to disk when saving, renaming, refreshing HiDPI images or
 * building an external preview assembly, and brackets most of those writes with
 * LockFileSystemWatcher/UnLockFileSystemWatcher messages to the project view model. Undo state is
 * kept by the IUndoManager service, which decides whether Save is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Utils;
using DevExpress.DXBinding.Native;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.Svg;
using DevExpress.Utils;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.View.Dialogs;
using DevExpress.Skins;
using DevExpress.LookAndFeel.Design;
using System.Resources;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using SkinEditor.Commands;

namespace SkinEditor.ViewModel {
    /// <summary>
    /// Acts as a document's content and as a child of a SkinProjectViewModel, which most messages
    /// and services are resolved through.
    /// </summary>
    public class SkinItemViewModel : IDocumentContent, ISupportParentViewModel {
        /// <summary>
        /// Element last reported by the navigation view; when null, the HighlightElement command is
        /// disabled.
        /// </summary>
        DevExpress.Skins.SkinElement FocusedSkinElement;
        /// <summary>
        /// When false, the next change of ColorizationModeSelectedItem is not pushed onto the undo
        /// stack; OnColorizationModeSelectedItemChanging resets it to true after every change.
        /// </summary>
        bool notifyUndoOnColorizationModeChanged;
        ActivateCollection<DevExpress.Skins.SkinElement> preActivatedSkinElements;
        System.Collections.Generic.List<ActivatePropertyInfo> preActivatedProperties;

        /// <summary>
        /// Seeds the title, the colorization mode and the list of DPI scales from the item's
        /// container.
        /// </summary>
        public SkinItemViewModel(SkinItem item) {
            Item = item;
            Title = Item.SkinItemName;
            SkinColorizationMode = Item.Container.CommonSkin.ColorizationMode;
            SaveToolTip = "Save " + item.SkinItemName + " (Ctrl+S)";
            var list = FillDPIScale();
            DpiScale = list;
        }

        /// <summary>
        /// Collects every scale factor found in any element's ScaledInfo across all skins of the
        /// container, skipping skins with no element collection. Duplicates are dropped through
        /// List.Contains, so DpiInfo's Equals decides what counts as a repeat. For example, factors
        /// 1.5, 2 and 1.5 give two entries, which are then sorted using DpiInfo's own ordering.
        /// </summary>
        private List<DpiInfo> FillDPIScale() {
            var list = new List<DpiInfo>();

            foreach(var skin in Item.Container.GetSkins()) {
                var elements = skin.GetElements();
                if(elements != null) {
                    foreach(DevExpress.Skins.SkinElement element in elements) {
                        foreach(var info in element.ScaledInfo.Values) {
                            var dpiInfo = new DpiInfo();
                            dpiInfo.DpiScale = info.ScaleFactor;
                            dpiInfo.UpdateFontHeight();
                            if(!list.Contains(dpiInfo))
                                list.Add(dpiInfo);
                        }
                    }
                }
            }
            list.Sort();
            return list;
        }

        /// <summary>
        /// Forwards a clear request addressed to the item or the project as a ClearUndoRedoStack
        /// message tokened with this view model. The incoming text is not inspected.
        /// </summary>
        private void OnClearUndoRedoStack(string message) {
            Messenger.Default.Send("ClearUndoRedoStack", this);
        }
        private void OnNavigationViewFocusedChanged(bool focused) {
            NavigationViewFocusedTrigger = focused;
        }
        /// <summary>
        /// MayBe.Do skips a null wrapper. The flag is true only when the same element is reported
        /// again, so moving to a new element suppresses the undo record for the next colorization
        /// mode change. The "as" cast leaves FocusedSkinElement null for items that are not skin
        /// elements.
        /// </summary>
        void OnSelectedSkinElementChanged(ItemNavigationWrapper item) {
            MayBe.Do(item, x => {
                notifyUndoOnColorizationModeChanged = FocusedSkinElement == item.Item;
                FocusedSkinElement = item.Item as SkinElement;
            });
            this.RaiseCanExecuteChanged(x=>x.HighlightElement());
        }

        /// <summary>
        /// Deletes the files left under the old name after a rename. Blob projects keep a .skin.xml
        /// and a .blob file in SkinData. They are deleted only when the lower-cased names differ,
        /// because a case-only rename points at the same files on a case-insensitive file system.
        /// Other projects delete the old destination directory recursively when it differs from the
        /// new one.
        /// </summary>
        private void RemoveOld(string oldSkinName, string skinLocation, string directoryName) {
            Messenger.Default.Send("LockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
            if(Item.Project is SkinBlobProject) {
                var oldBlobPath = Path.Combine(skinLocation, "SkinData", oldSkinName.ToLowerInvariant() + ".skin.xml");
                var oldDataPath = Path.Combine(skinLocation, "SkinData", oldSkinName.ToLowerInvariant() + ".blob");

                if(oldSkinName.ToLowerInvariant() != Item.SkinItemName.ToLowerInvariant()) {
                    File.Delete(oldBlobPath);
                    File.Delete(oldDataPath);
                }
            } else {
                string oldPath = SkinElementImageViewModel.GetDestinationPath(oldSkinName, Item.Project.SkinLocation, directoryName);
                if(oldPath != SkinElementImageViewModel.GetDestinationPath(Item.SkinItemName, Item.Project.SkinLocation, Item.GetDirectoryName()))
                    Directory.Delete(oldPath, true);
            }
            Messenger.Default.Send("UnLockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());

        }
        /// <summary>
        /// Does nothing when the name is unchanged. The old name, location and directory are
        /// captured before Item.Rename alters them. Because renaming saves the whole project, the
        /// user is asked first if any project item has unsaved undo changes. The project is saved
        /// under the new name before the old files are removed, so the data is written before
        /// anything is deleted.
        /// </summary>
        private void RenameCore(RenameSkinItemInfo renameSkinItemInfo) {
            if(Item.SkinItemName != renameSkinItemInfo.NewName) {
                var oldName = Item.SkinItemName;
                var projectSkinLocation = Item.Project.SkinLocation;
                var directoryName = Item.GetDirectoryName();

                bool dirtyExists = false;
                foreach(var projectItem in Item.Project.Items) {
                    if(UndoManagerService.HasChanged(projectItem)) {
                        dirtyExists = true;
                        break;
                    }
                }

                if(dirtyExists && MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameSkinItemConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes) {
                    return;
                }
                Item.Rename(renameSkinItemInfo.NewName);
                Title = Item.SkinItemName;

                SaveProject();
                RemoveOld(oldName, projectSkinLocation, directoryName);

                Messenger.Default.Send("Update LookAndFeelPreview", this);
            }
        }
        /// <summary>
        /// Refreshes the Save command whenever the undo manager reports a change, since CanSave
        /// depends on undo state.
        /// </summary>
        void UndoManagerChanged(string message) {
            if(message == "UpdateUndoRedo") {
                this.RaiseCanExecuteChanged(x => x.Save());
            }
        }
        /// <summary>
        /// Both services are looked up by key each time, so the view must register services under
        /// these exact names.
        /// </summary>
        IDialogService DialogService { get { return this.GetService<IDialogService>("SkinDialogService"); } }
        IDocumentManagerService WindowedDocumentManagerService { get { return this.GetService<IDocumentManagerService>("WindowSkinItemView"); } }

        protected bool CanHighlightElement() {
            return FocusedSkinElement != null;
        }

        /// <summary>
        /// Runs when the parent view model is assigned, following the POCO convention, so
        /// registrations that need the item and project happen here and not in the constructor.
        /// </summary>
        protected void OnParentViewModelChanged() {
            Messenger.Default.Register<RenameSkinItemInfo>(this, Item, RenameCore);
            Messenger.Default.Register<string>(this, this, UndoManagerChanged);
            Messenger.Default.Register<string>(this, Item, OnClearUndoRedoStack);
            Messenger.Default.Register<string>(this, Item.Project, OnClearUndoRedoStack);
            Messenger.Default.Register<ItemNavigationWrapper>(this, this, OnSelectedSkinElementChanged);
            Messenger.Default.Register<bool>(this, this, OnNavigationViewFocusedChanged);

        }

        /// <summary>
        /// Save is enabled when this item has undo changes or the project itself is flagged dirty.
        /// </summary>
        protected internal bool CanSave() {
            return UndoManagerService.HasChanged(Item) || Item.Project.IsDirty;
        }
        protected internal ISkinMessageBoxService MessageBoxService {
            get { return this.GetService<ISkinMessageBoxService>(); }
        }
        protected internal IUndoManager UndoManagerService {
            get { return this.GetService<IUndoManager>(); }
        }
        protected internal IExternalPreviewManagerService ExternalPreviewManager {
            get { return this.GetService<IExternalPreviewManagerService>(); }
        }
        /// <summary>
        /// Entry point for renames that do not come through the messenger, used by
        /// ShowSkinSettings.
        /// </summary>
        internal void Rename(string skinName) {
            RenameSkinItemInfo renameSkinItemInfo = new RenameSkinItemInfo(skinName);
            RenameCore(renameSkinItemInfo);
        }

        public void CloseThis() {
            this.GetParentViewModel<MainViewModel>(true).Close();
        }

        public void CreateNewProject() {
            this.GetParentViewModel<MainViewModel>(true).CreateProject();
        }

        /// <summary>
        /// Opens the common palette editor as a non-modal window destroyed on close. It returns
        /// silently if the container has no common skin, and first adds an empty default palette
        /// (key index -1) when the common skin lacks one, so the editor always has a palette to
        /// edit.
        /// </summary>
        public void EditCommonPalette() {
            Skin commonSkin = Item.Container.GetSkin(SkinProductId.Common);
            if(commonSkin == null) {
                return;
            }

            SvgPalette commonPalette = commonSkin.SvgPalettes[Skin.DefaultSkinPaletteName];
            if(commonPalette == null) {
                commonPalette = new SvgPalette();
                commonSkin.SvgPalettes.Add(new SvgPaletteKey(-1, Skin.DefaultSkinPaletteName), commonPalette);
            }
            CommonSkinPaletteEditorViewModel viewModel = ViewModelSource.Create(() => new CommonSkinPaletteEditorViewModel(commonSkin));
            viewModel.SetParentViewModel(this);
            IDocument document = WindowedDialogFormService.CreateDocument("CommonSkinPaletteEditor", viewModel);
            document.DestroyOnClose = true;
            document.Show();
        }

        IDocumentManagerService WindowedDialogFormService { get { return this.GetService<IDocumentManagerService>("WindowedDialogFormService"); } }
        /// <summary>
        /// Opens the search window as a separate non-modal document parented to this view model.
        /// </summary>
        public void FindAll() {
            FindEverythingViewModel viewModel = ViewModelSource.Create<FindEverythingViewModel>();
            viewModel.SetParentViewModel(this);
            IDocument document = WindowedDocumentManagerService.CreateDocument("FindEverythingView", viewModel);
            document.DestroyOnClose = true;
            document.Show();
        }
        public virtual void HighlightElement() {
            Messenger.Default.Send("HighlightSkinElement", this);
        }

        /// <summary>
        /// Notifies the main view model, through the project view model, that the set of open
        /// projects changed.
        /// </summary>
        public void OnClose(System.ComponentModel.CancelEventArgs e) {
            Messenger.Default.Send("ProjectsChanged", this.GetParentViewModel<SkinProjectViewModel>().GetParentViewModel<MainViewModel>());
        }

        /// <summary>
        /// Releases the messenger registrations that reference the item and project, and drops the
        /// undo manager's saved states for the item so it is no longer compared against them.
        /// </summary>
        public void OnDestroy() {
            Messenger.Default.Unregister<RenameSkinItemInfo>(this, Item, RenameCore);
            Messenger.Default.Unregister<string>(this, this, UndoManagerChanged);
            Messenger.Default.Unregister<string>(this, Item, OnClearUndoRedoStack);
            Messenger.Default.Unregister<string>(this, Item.Project, OnClearUndoRedoStack);
            UndoManagerService.RemoveSavedStates(Item);
        }
        /// <summary>
        /// Writes the chosen mode back into the common skin and refreshes the preview. Per the POCO
        /// convention this runs on every change of SkinColorizationMode.
        /// </summary>
        public void OnSkinColorizationModeChanged() {
            Item.Container.CommonSkin.ColorizationMode = SkinColorizationMode;
            Messenger.Default.Send("Update LookAndFeelPreview", this.GetParentViewModel<SkinProjectViewModel>());
        }

        public virtual void OpenLocation() {
            Messenger.Default.Send("OpenLocation", this);
        }

        public void OpenProject() {
            this.GetParentViewModel<MainViewModel>(true).Open();
        }

        public void OpenSkins() {
            this.GetParentViewModel<MainViewModel>(true).OpenSkins();
        }

        /// <summary>
        /// The wait image is shown only while the shared primitive collection view is being shown.
        /// </summary>
        public void OpenSVGPrimitiveCollection() {
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            SvgPrimitiveCollectionView.DefaultCollection.Show();
            SkinSplashScreenManager.CloseSkinWaitImage();
        }

        public void RecentProject() {
            this.GetParentViewModel<MainViewModel>(true).RecentProject();
        }

        /// <summary>
        /// Holding Ctrl and Shift together turns a refresh into a full restart through Reopen;
        /// otherwise only the preview is updated.
        /// </summary>
        public void Refresh() {
            if(((Control.ModifierKeys & Keys.Shift) != 0) && ((Control.ModifierKeys & Keys.Control) != 0)) {
                Reopen();
            }
            else {
                Messenger.Default.Send("Update LookAndFeelPreview", this);
            }
        }

        /// <summary>
        /// Regenerates the scaled images of every element for each non-1 scale factor; factor 1 is
        /// the unscaled base and is skipped. The loop iterates a copy of ScaledInfo.Values, which
        /// stays valid if RefreshScaledInfo changes the dictionary.
        /// </summary>
        public void RefreshHiDPI() {
            Messenger.Default.Send("LockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
            SkinContainer container = Item.Container;
            foreach(Skin skin in container.GetSkins()) {
                var elements = skin.GetElements();
                foreach(SkinElement element in elements) {
                    List<SkinBuilderElementInfo> list = element.ScaledInfo.Values.ToList();
                    foreach(SkinBuilderElementInfo element2 in list) {
                        if(element2.ScaleFactor != 1f) {
                            element.RefreshScaledInfo(element2.ScaleFactor, false);
                        }
                    }
                }
            }
            Messenger.Default.Send("UnLockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
        }
        /// <summary>
        /// Saves if any project item has undo changes, asks listeners to fill ReopenHelper with the
        /// navigation and property grid state, then starts this executable again and exits. The new
        /// process receives six quoted arguments: the project file, the focused item path, then the
        /// selected items, expanded items, selected rows and expanded rows, each joined with "|".
        /// For example, two selected items with paths A and B give "A|B".
        /// </summary>
        public void Reopen() {
            string strMessage = "Skin Editor will now restart and reopen the project. All changes will be saved automatically.";
            // The dialog offers only an OK button; any result other than Yes cancels the restart.
            if(MessageBoxService.Show(strMessage, null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, null, true, false) != DialogResult.Yes) {
                return;
            }
            foreach(var projectItem in Item.Project.Items) {
                if(UndoManagerService.HasChanged(projectItem)) {
                    SaveProject();
                    break;
                }
            }

            Messenger.Default.Send("FillReopenInfo", this);

            var focusedInfo = ReopenHelper.NavigationSyncInfo.FocusedItem.GetItemPath();
            var selectionInfo = string.Join("|", ReopenHelper.NavigationSyncInfo.Selection.SelectedItems.Select(x => x.GetItemPath()));
            var expansionInfo = string.Join("|", ReopenHelper.NavigationSyncInfo.Expansion.Select(x => x.GetItemPath()));
            var selectedProperties = string.Join("|", ReopenHelper.PropertyGridSyncInfo.SelectedInfo.SelectedRows.Select(x => SkinPropertyGridControl.GetRowFullPath(x.Row)));
            var expandProperties = string.Join("|", ReopenHelper.PropertyGridSyncInfo.ExpandedInfo.ExpandedRows.Select(x => SkinPropertyGridControl.GetRowFullPath(x.Row)));

            string startArguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"", Item.Project.FileName, focusedInfo, selectionInfo, expansionInfo, selectedProperties, expandProperties);
            string location = Assembly.GetExecutingAssembly().Location;
            SafeProcess.Start(location, startArguments);
            Application.Exit();
        }

        /// <summary>
        /// A dirty project is saved as a whole. Otherwise only this item is written, and its undo
        /// state is marked saved so HasChanged becomes false and the Save command is refreshed.
        /// </summary>
        public void Save() {
            if(Item.Project.IsDirty) {
                SaveProject();
            } else {
                SkinSplashScreenManager.ShowSkinWaitImage("SAVING");
                Messenger.Default.Send("LockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
                // The clear message is tokened with the item, so OnClearUndoRedoStack relays it
                // under this view model's token.
                Messenger.Default.Send("ClearUndoRedoStack", Item);
                Item.Save(Item.Project.SkinLocation);
                UndoManagerService.Save(Item);
                Messenger.Default.Send("UnLockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
                this.RaiseCanExecuteChanged(x => x.Save());
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
        }

        /// <summary>
        /// Saves the project file and then marks every item as saved in the undo manager, so
        /// CanSave turns false for all of them.
        /// </summary>
        public void SaveProject() {
            Messenger.Default.Send("LockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
            Messenger.Default.Send("ClearUndoRedoStack", Item.Project);
            Item.Project.Save();
            foreach(var projectItem in Item.Project.Items) {
                UndoManagerService.Save(projectItem);
            }
            Messenger.Default.Send("UnLockFileSystemWatcher", this.GetParentViewModel<SkinProjectViewModel>());
        }

        public void ShowPreview() {
            Messenger.Default.Send("Show Live Preview", this);
        }

        IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        IStorageService StorageService { get { return this.GetService<IStorageService>(); } }

        /// <summary>
        /// Saves, builds an "Attached" skin assembly next to the skin, and launches the given
        /// application with it. The build runs at DPI factor 1, and the previous factor is restored
        /// in the finally block even if Generate throws. If the build throws but an earlier
        /// Attached.dll exists, the user may continue with that file; otherwise the exception text
        /// is shown and nothing is launched.
        /// </summary>
        public void ShowExternalPreview(string skinAttachApplicationPath) {
            bool success = false;
            try {
                Save();
                var args = new SkinAssemblyBuilderArgs(ProjectModel.Project.AssemblyName + "Attached", ProjectModel.Project.ClassName, ProjectModel.Project.ExtraNamespace, ProjectModel.Project.Name, "20.2.6.0");
                SkinAssemblyBuilder builder = new SkinBlobAssemblyBuilder(args);
                float dpiScaleFactor = SkinEditorDpiProvider.Default.DpiScaleFactor;
                SkinEditorDpiProvider.Default.DpiScaleFactor = 1;
                try {
                    success = builder.Generate(ProjectModel.Project);
                }
                finally {
                    SkinEditorDpiProvider.Default.DpiScaleFactor = dpiScaleFactor;
                }
            }
            catch(Exception ex) {
                success = File.Exists(Path.Combine(ProjectModel.Project.SkinLocation, ProjectModel.Project.AssemblyName + "Attached.dll"));
                if(success) {
                    if(DialogResult.Yes != SkinMessageBoxService.ShowMessage(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxExternalPreviewApplicationException), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), SkinEditorLocalizer.GetString(SkinEditorStringId.Cancel), true, true)) {
                        return;
                    }
                }
                else {
                    SkinMessageBoxService.ShowMessage(ex.Message.ToString(), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), null, null, false, false);
                }
            }
            if(!success) {
                return;
            }
            string customSkinName = string.Empty;
            // Finds the custom palette that is currently the default palette (compared with ==)
            // and passes its name; an empty name is passed when none matches.
            foreach(var customPalette in Item.Container.CommonSkin.CustomSvgPalettes) {
                if(Item.Container.CommonSkin.SvgPalettes[Skin.DefaultSkinPaletteName] == customPalette.Value) {
                    customSkinName = customPalette.Key.Name;
                    break;
                }
            }
            // Builds three quoted arguments, each a settings prefix followed by its value: the dll
            // path, the skin name and the palette name. For example, "<path
            // prefix>C:\\Skins\\MyAttached.dll" "<style prefix>MySkin" "<palette prefix>".
            string startArguments = string.Format("{0}{1}{2}{0} {0}{3}{4}{0} {0}{5}{6}{0}",
                '\"',
                ApplicationSettingsHelper.SkinPathStartArgs,
                Path.Combine(ProjectModel.Project.SkinLocation, ProjectModel.Project.AssemblyName + "Attached.dll"),
                ApplicationSettingsHelper.SkinStyleStartArgs,
                Item.SkinItemName,
                ApplicationSettingsHelper.SkinPaletteStartArgs,
                customSkinName);
            SafeProcess.Start(skinAttachApplicationPath, startArguments);
        }

        /// <summary>
        /// Copies the current settings into the dialog view model and applies them back only when
        /// the dialog returns the result compared below. Rename does nothing if the name is
        /// unchanged.
        /// </summary>
        public void ShowSkinSettings() {
            var skinSettings = ViewModelSource.Create<SkinItemSettingPageViewModel>();
            skinSettings.TouchScale = ProjectModel.TouchScale;
            skinSettings.SkinColorizationMode = SkinColorizationMode;
            skinSettings.SelectedFactors = DpiScale;
            skinSettings.SkinName = Item.SkinItemName;
            skinSettings.TemplateSkinName = Item.Container.Template;
            MessageResult result = DialogService.ShowDialog(MessageButton.YesNoCancel, "SKIN SETTINGS", "SkinItemSettingPageView", skinSettings);
            if(result != (MessageResult)3) {
                return;
            }
            DpiScale = skinSettings.SelectedFactors;
            SkinColorizationMode = skinSettings.SkinColorizationMode;
            ProjectModel.TouchScale = skinSettings.TouchScale;
            Rename(skinSettings.SkinName);
        }

        /// <summary>
        /// Non-string arguments are ignored. The named custom palette is looked up by key name;
        /// when no name matches, palette stays null and is still passed to SetCustomPalette.
        /// Flipping the trigger raises a change notification on every call regardless of its value.
        /// </summary>
        public void SetActivePalette(object obj) {
            if(!(obj is string)) {
                return;
            }
            string skinName = (string)obj;

            Skin skin = Item.Container.CommonSkin;
            SvgPaletteKey key = null;
            foreach(var pair in skin.CustomSvgPalettes) {
                if(pair.Key.Name == skinName) {
                    key = pair.Key;
                    break;
                }
            }
            SvgPalette palette = null;
            if(key != null) {
                skin.CustomSvgPalettes.TryGetValue(key, out palette);
            }
            skin.SvgPalettes[Skin.DefaultSkinPaletteName].SetCustomPalette(palette, false);
            Refresh();
            MakeSkinPaletteGalleryItemVisibleTrigger = !MakeSkinPaletteGalleryItemVisibleTrigger;
        }
        
        public IDocumentOwner DocumentOwner { get; set; }
        public virtual System.Collections.Generic.List<DpiInfo> DpiScale { get; set; }
        public SkinItem Item { get; set; }
       
        public virtual bool NavigationViewFocusedTrigger { get; set; }
        public virtual bool InitializeSkinPaletteGalleryTrigger { get; set; }
        public virtual bool MakeSkinPaletteGalleryItemVisibleTrigger { get; set; }

        public virtual object ParentViewModel { get; set; }

        /// <summary>
        /// Resolved on each access, so it is null until a SkinProjectViewModel parent is set.
        /// </summary>
        public SkinProjectViewModel ProjectModel {
            get { return this.GetParentViewModel<SkinProjectViewModel>(); }
        }

        public virtual string SaveToolTip { get; set; }

        public virtual DevExpress.Skins.SkinColorizationMode SkinColorizationMode { get; set; }

        public virtual object Title { get; set; }

        #region SVGPalette, AllowTouch, AllowCompact, ColorizationMode properties for selected item
        /// <summary>
        /// These members mirror settings of the item selected in the navigation view; each change
        /// is broadcast under this view model's token for the view that owns the selection to
        /// apply.
        /// </summary>
        public void ShowIconSvgPaletteForSelectedItem() {
            Messenger.Default.Send("IconSvgPaletteSelectedItemChanged", this);
        }

        public virtual bool ShowIconSvgPaletteForSelectedItemEnabled { get; set; }

        protected void OnAllowTouchSelectedItemChanged() {
            Messenger.Default.Send("AllowTouchSelectedItemChanged", this);
        }

        public virtual bool AllowTouchSelectedItem { get; set; }
        public virtual bool AllowTouchSelectedItemEnabled { get; set; }

        protected void OnAllowCompactSelectedItemChanged() {
            Messenger.Default.Send("AllowCompactSelectedItemChanged", this);
        }

        public virtual bool AllowCompactSelectedItem { get; set; }
        public virtual bool AllowCompactSelectedItemEnabled { get; set; }

        public virtual bool ColorizationModeSelectedItemEnabled { get; set; }

        protected void OnColorizationModeSelectedItemChanged() {
            Messenger.Default.Send("ColorizationModeSelectedItemChanged", this);
            Messenger.Default.Send("RefreshPreviewImages", this);
        }
        /// <summary>
        /// Records the value before the change together with an undo action, then resets the flag
        /// so later user changes are recorded.
        /// </summary>
        protected void OnColorizationModeSelectedItemChanging() {
            if(notifyUndoOnColorizationModeChanged) {
                UndoManagerService.AddToUndoStack(FocusedSkinElement, "Colorization Mode Changed", OnColorizationModeSelectedItemChangedUndoAction, ColorizationModeSelectedItem);
                Messenger.Default.Send("UpdateUndoRedo", this);
            }
            notifyUndoOnColorizationModeChanged = true;
        }
        /// <summary>
        /// The undo action clears the flag so restoring the old value does not push a new undo
        /// entry, and returns the value being replaced so the undo manager can redo it.
        /// </summary>
        object OnColorizationModeSelectedItemChangedUndoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            notifyUndoOnColorizationModeChanged = false;
            ColorizationMode val = ColorizationModeSelectedItem;
            ColorizationModeSelectedItem = (ColorizationMode)undoRedoValue;
            return val;
        }
        public virtual ColorizationMode ColorizationModeSelectedItem { get; set; }
        #endregion SVGPalette, AllowTouch, AllowCompact, ColorizationMode properties for selected item

        #region Undo/Redo
        /// <summary>
        /// UndoEnabled and RedoEnabled are set from outside; their change handlers refresh the
        /// command state that CanUndoSelectedItem and CanRedoSelectedItem report.
        /// </summary>
        protected void OnUndoEnabledChanged() {
            this.RaiseCanExecuteChanged(x => x.UndoSelectedItem());
        }
        public virtual bool UndoEnabled { get; set; }
        public virtual bool CanUndoSelectedItem() {
            return UndoEnabled;
        }
        /// <summary>
        /// The actual undo happens in whichever listener handles the message; Save is refreshed
        /// afterwards because undoing can return the item to its saved state.
        /// </summary>
        public virtual void UndoSelectedItem() {
            Messenger.Default.Send("UndoSelectedItem", this);
            this.RaiseCanExecuteChanged(x => x.Save());
        }
        protected void OnRedoEnabledChanged() {
            this.RaiseCanExecuteChanged(x => x.RedoSelectedItem());
        }
        public virtual bool RedoEnabled { get; set; }
        public virtual bool CanRedoSelectedItem() {
            return RedoEnabled;
        }
        public virtual void RedoSelectedItem() {
            Messenger.Default.Send("RedoSelectedItem", this);
            this.RaiseCanExecuteChanged(x => x.Save());
        }
        #endregion Undo/Redo

        /// <summary>
        /// Created lazily on first access; the collection is constructed with false.
        /// </summary>
        internal ActivateCollection<SkinElement> PreActivatedSkinElements {
            get {
                if(preActivatedSkinElements == null) {
                    preActivatedSkinElements = new ActivateCollection<SkinElement>(false);
                }
                return preActivatedSkinElements;
            }
        }
        /// <summary>
        /// Created lazily on first access and kept for the lifetime of this view model.
        /// </summary>
        internal List<ActivatePropertyInfo> PreActivatedProperties {
            get {
                if(preActivatedProperties == null) {
                    preActivatedProperties = new System.Collections.Generic.List<ActivatePropertyInfo>();
                }
                return preActivatedProperties;
            }
        }
    }
}
