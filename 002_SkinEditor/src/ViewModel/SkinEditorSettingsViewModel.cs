/*
 * Backs the skin editor's settings page. The constructor copies current values from the settings
 * service, the storage service and the external preview manager into bindable properties, and Save
 * writes them back. Commands built from the [Command] methods edit these copies, remove stored
 * element or property settings, pick editor executables and reorder the external preview list. The
 * current project's view model is found through the parent MainViewModel, and it receives
 * "ShowHiddenSkinElement" or "ShowHiddenProperties" messages when the related settings change.
 * Pending removals are tracked in two flags: Save clears them once it has notified a project, and
 * OnDestroy flushes them if it has not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using SkinEditor.Services;
using SkinEditor.Common;
using System.Windows.Forms;
using SkinEditor.Localization;
using System.IO;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;

namespace SkinEditor.ViewModel
{
    /// <summary>
    /// Follows the DevExpress POCO conventions. Virtual properties get change notification,
    /// OnXChanged runs after property X changes, CanX enables the command generated from method X,
    /// and GetService and GetParentViewModel rely on the generated proxy.
    /// </summary>
    public class SkinEditorSettingsViewModel : ISupportParentViewModel, IDocumentContent
    {
        #region Templates
        IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        #endregion
        #region services
        MainViewModel ParentViewModelCasted { get { return this.GetParentViewModel<MainViewModel>(); } }
        ISkinEditorSettingService SkinEditorSettingService { get { return this.GetService<ISkinEditorSettingService>(); } }
        IExternalPreviewManagerService ExternalPreviewManagerService { get { return this.GetService<IExternalPreviewManagerService>(); } }
        IStorageService StorageService { get { return this.GetService<IStorageService>(); } }
        IDialogService DialogService { get { return this.GetService<IDialogService>("SkinDialogService"); } }
        #endregion
        #region commands
        protected bool CanRemoveSelectedElementSettings()
        {
            // The selection lists come from the view's grids; a null or empty selection disables
            // removal.
            return SelectedElementSettingItems != null && SelectedElementSettingItems.Count > 0;
        }
        protected bool CanRemoveSelectedPropertiesSettings()
        {
            return SelectedPropertiesSettingItems != null && SelectedPropertiesSettingItems.Count > 0;
        }
        protected bool CanRemoveSelectedExternalPreview()
        {
            // Remove, move up and move down all require a non-empty list with a focused item.
            return ExternalPreviewFiles.Count > 0 && FocusedExternalPreviewFiles != null;
        }
        protected bool CanMoveDownExternalPreview()
        {
            // With three items, a focused index of 1 gives 1 < 2, so the item can move down; index
            // 2 gives 2 < 2, so it cannot.
            return CanRemoveSelectedExternalPreview() && ExternalPreviewFiles?.IndexOf(FocusedExternalPreviewFiles) < (ExternalPreviewFiles?.Count - 1 ?? 0);
        }
        protected bool CanMoveUpExternalPreview()
        {
            // Index 0 cannot move up, and an item missing from the list gives -1, which is also
            // rejected.
            return CanRemoveSelectedExternalPreview() && ExternalPreviewFiles?.IndexOf(FocusedExternalPreviewFiles) > 0;
        }
        #endregion
        /// <summary>
        /// Registers for SkinProject messages using the parent as the token, then applies the
        /// parent's current SelectedProject right away so Project is set before any message
        /// arrives.
        /// </summary>
        protected void OnParentViewModelChanged() {
            if (ParentViewModelCasted == null) return;

            Messenger.Default.Register<SkinProject>(this, ParentViewModelCasted, OnSkinProjectChanged);
            OnSkinProjectChanged(ParentViewModelCasted.SelectedProject);
        }
        protected void OnSelectedElementSettingItemsChanged() {
            // Re-evaluates CanRemoveSelectedElementSettings so the command's enabled state follows
            // the grid selection.
            this.RaiseCanExecuteChanged(x => x.RemoveSelectedElementSettings());
        }
        protected void OnSelectedPropertiesSettingItemsChanged() {
            this.RaiseCanExecuteChanged(x => x.RemoveSelectedPropertiesSettings());
        }
        protected void OnFocusedExternalPreviewFilesChanged() {
            // Focus decides all three list commands, so each of them is re-queried.
            this.RaiseCanExecuteChanged(x => x.RemoveSelectedExternalPreview());
            this.RaiseCanExecuteChanged(x => x.MoveDownExternalPreview());
            this.RaiseCanExecuteChanged(x => x.MoveUpExternalPreview());
        }
        protected void OnSkinProjectChanged(SkinProject selectedProject) {
            Project = selectedProject;
        }
        /// <summary>
        /// Nesting counter for BeginUpdate and EndUpdate; IsUpdateLocked reports true while it is
        /// above zero.
        /// </summary>
        int locker;
        internal SkinProject Project;
        /// <summary>
        /// Set by the remove commands so that the project's element and property views get
        /// refreshed. Save clears each flag only after sending its message to a project, and
        /// OnDestroy handles any flag still set.
        /// </summary>
        bool shouldUpdateShowHiddenSkinElement;
        bool shouldUpdateShowHiddenProperties;
        public SkinEditorSettingsViewModel() {
            // Initial loading runs inside BeginUpdate and EndUpdate, so IsUpdateLocked is true
            // while the properties are filled from the services.
            this.BeginUpdate();
            InstantPreviewRefresh = SkinEditorSettingService.InstantPreviewRefresh;
            ShowHiddenSkinElement = SkinEditorSettingService.ShowHiddenSkinElement;
            UseInternalSvgIconEditor = SkinEditorSettingService.UseInternalSvgIconEditor;
            SynchronizeOpenedSkins = SkinEditorSettingService.SynchronizeOpenedSkins;
            FullSkinCreate = SkinEditorSettingService.FullSkinCreate;
            ShowHiddenProperties = SkinEditorSettingService.ShowHiddenProperties;
            AllowSkinElementGroupName = SkinEditorSettingService.AllowSkinElementGroupName;
            AllowSkinElementDisplayName = SkinEditorSettingService.AllowSkinElementDisplayName;
            AllowPropertyCategoryAttribute = SkinEditorSettingService.AllowPropertyCategoryAttribute;
            AllowPropertyDisplayNameAttribute = SkinEditorSettingService.AllowPropertyDisplayNameAttribute;
            CloseLoupeOnMouseClick = SkinEditorSettingService.CloseMagnifierOnMouseClick;
            CloseFindEverythingOnMouseClick = SkinEditorSettingService.CloseFindEverythingOnMouseClick;
            AutoSaveInterval = SkinEditorSettingService.AutoSaveInterval;
            AutoSave = SkinEditorSettingService.AutoSave;
            // The editor paths are kept in the storage service rather than the settings service,
            // with string.Empty as the default when nothing is stored.
            ImageEditorPath = StorageService.RestoreProperty("ImageEditor", string.Empty).ToString();
            SVGImageEditorPath = StorageService.RestoreProperty("SVGImageEditor", string.Empty).ToString();
            // The manager's list is copied into a new list, so adds, removals and moves stay local
            // until Save passes the copy to SaveToFile.
            ExternalPreviewFiles = new BindingList<ExternalPreviewFileInfo>(new List<ExternalPreviewFileInfo>(ExternalPreviewManagerService.ExternalPreviewList));            
            this.EndUpdate();
        }

        protected ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        public void BeginUpdate() {
            locker++;
        }
        public void EndUpdate() {
            locker--;
        }

        public void OnClose(CancelEventArgs e) {  }
        public void OnDestroy() {
            // Returns early unless a removal happened that Save has not already sent to a project.
            if (!this.shouldUpdateShowHiddenSkinElement && !this.shouldUpdateShowHiddenProperties) return;
            SkinProjectViewModel currentProj = null;
            if (Project != null && ParentViewModelCasted != null) {
                // Projects maps a SkinProject to its view model; if no entry is found, currentProj
                // stays null and no message is sent.
                ParentViewModelCasted.Projects.TryGetValue(Project, out currentProj);
            }
            // The wait image stays up while the project handles the messages and is closed
            // afterwards.
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            if (currentProj != null && shouldUpdateShowHiddenSkinElement)
                Messenger.Default.Send("ShowHiddenSkinElement", currentProj);
            if (currentProj != null && shouldUpdateShowHiddenProperties)
                Messenger.Default.Send("ShowHiddenProperties", currentProj);
            SkinSplashScreenManager.CloseSkinWaitImage();
        }

        //Make this property to update list
        public virtual bool DataSourceTrigger { get; set; }
        //Skin Editor Settings
        [Command]
        public void ResetToDefault() {
            // The service resets its stored values first, and the properties are then read back
            // from it. The editor paths and the external preview list are not touched here.
            this.SkinEditorSettingService.ResetToDefault();
            SkinProjectViewModel currentProj = null;
            if (Project != null && ParentViewModelCasted != null) {
                ParentViewModelCasted.Projects.TryGetValue(Project, out currentProj);
            }
            AllowSkinElementDisplayName = SkinEditorSettingService.AllowSkinElementDisplayName;
            AllowSkinElementGroupName = SkinEditorSettingService.AllowSkinElementGroupName;
            InstantPreviewRefresh = SkinEditorSettingService.InstantPreviewRefresh;
            ShowHiddenSkinElement = SkinEditorSettingService.ShowHiddenSkinElement;
            AllowPropertyCategoryAttribute = SkinEditorSettingService.AllowPropertyCategoryAttribute;
            AllowPropertyDisplayNameAttribute = SkinEditorSettingService.AllowPropertyDisplayNameAttribute;
            ShowHiddenProperties = SkinEditorSettingService.ShowHiddenProperties;
            UseInternalSvgIconEditor = SkinEditorSettingService.UseInternalSvgIconEditor;
            SynchronizeOpenedSkins = SkinEditorSettingService.SynchronizeOpenedSkins;
            FullSkinCreate = SkinEditorSettingService.FullSkinCreate;
            AutoSaveInterval = SkinEditorSettingService.AutoSaveInterval;
            AutoSave = SkinEditorSettingService.AutoSave;
            FullSkinCreate = SkinEditorSettingService.FullSkinCreate;
            CloseFindEverythingOnMouseClick = SkinEditorSettingService.CloseFindEverythingOnMouseClick;
            CloseLoupeOnMouseClick = SkinEditorSettingService.CloseMagnifierOnMouseClick;
            if (currentProj != null)
            {
                // Both refresh messages are sent whenever a project is found, whether or not the
                // values actually changed.
                Messenger.Default.Send("ShowHiddenSkinElement", currentProj);
                Messenger.Default.Send("ShowHiddenProperties", currentProj);
            }
        }
        [Command]
        public void RemoveSelectedElementSettings() {
            // Any answer other than Yes cancels, also a dialog closed without choosing.
            if (this.MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveSettingConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes) {
                return;
            }
            // Deletes the selected stored settings through the service, marks the element view for
            // refresh, and flips DataSourceTrigger so the change notification makes the bound list
            // reload.
            SkinEditorSettingService.RemoveProperties(SelectedElementSettingItems);
            shouldUpdateShowHiddenSkinElement = true;
            // Flipping the value means every removal yields a new value, so a notification is
            // raised each time.
            DataSourceTrigger = !DataSourceTrigger;
        }
        //////Skin Item Settings
        [Command]
        public void RemoveSelectedPropertiesSettings() {
            if (this.MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveSettingConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes) {
                return;
            }
            // Removes the selected property settings and marks the property view for refresh.
            SkinEditorSettingService.RemoveProperties(SelectedPropertiesSettingItems);
            shouldUpdateShowHiddenProperties = true;
            DataSourceTrigger = !DataSourceTrigger;
        }
        [Command]
        public void Save() {
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            // These settings are written to the services on every Save, whether or not they
            // changed.
            SkinEditorSettingService.AutoSaveInterval = AutoSaveInterval;
            SkinEditorSettingService.AutoSave = AutoSave;
            SkinEditorSettingService.CloseMagnifierOnMouseClick = CloseLoupeOnMouseClick;
            SkinEditorSettingService.CloseFindEverythingOnMouseClick = CloseFindEverythingOnMouseClick;
            StorageService.AddProperty("ImageEditor", ImageEditorPath);
            StorageService.AddProperty("SVGImageEditor", SVGImageEditorPath);
            SkinEditorSettingService.UseInternalSvgIconEditor = UseInternalSvgIconEditor;
            SkinEditorSettingService.SynchronizeOpenedSkins = SynchronizeOpenedSkins;
            SkinEditorSettingService.FullSkinCreate = FullSkinCreate;
            SkinEditorSettingService.InstantPreviewRefresh = InstantPreviewRefresh;
           
            // Persists the locally edited preview list, including its order.
            ExternalPreviewManagerService.SaveToFile(ExternalPreviewFiles);

            SkinProjectViewModel currentProj = null;
            if (Project != null && ParentViewModelCasted != null) {
                ParentViewModelCasted.Projects.TryGetValue(Project, out currentProj);
            }

            // The service still holds the old values at this point, so comparing them against the
            // view model detects a change before the block below overwrites them. A pending
            // removal also forces the refresh.
            if (SkinEditorSettingService.AllowSkinElementDisplayName != AllowSkinElementDisplayName || 
                SkinEditorSettingService.AllowSkinElementGroupName != AllowSkinElementGroupName||
                SkinEditorSettingService.ShowHiddenSkinElement != ShowHiddenSkinElement || shouldUpdateShowHiddenSkinElement) {
                    SkinEditorSettingService.AllowSkinElementDisplayName = AllowSkinElementDisplayName;
                    SkinEditorSettingService.AllowSkinElementGroupName = AllowSkinElementGroupName;
                    SkinEditorSettingService.ShowHiddenSkinElement = ShowHiddenSkinElement;
                    // Without a project the flag stays set, and OnDestroy will try to send the
                    // message again.
                    if (currentProj != null) {
                        Messenger.Default.Send("ShowHiddenSkinElement", currentProj);
                        shouldUpdateShowHiddenSkinElement = false;
                    }                    
            }
            if (SkinEditorSettingService.AllowPropertyDisplayNameAttribute != AllowPropertyDisplayNameAttribute ||
                SkinEditorSettingService.AllowPropertyCategoryAttribute != AllowPropertyCategoryAttribute||
                SkinEditorSettingService.ShowHiddenProperties != ShowHiddenProperties || shouldUpdateShowHiddenProperties) {
                SkinEditorSettingService.AllowPropertyCategoryAttribute = AllowPropertyCategoryAttribute;
                SkinEditorSettingService.AllowPropertyDisplayNameAttribute = AllowPropertyDisplayNameAttribute;
                SkinEditorSettingService.ShowHiddenProperties = ShowHiddenProperties;
                // Same handling for the property-related settings and the "ShowHiddenProperties"
                // message.
                if (currentProj != null) {
                    Messenger.Default.Send("ShowHiddenProperties", currentProj);
                    shouldUpdateShowHiddenProperties = false;
                }
            }
            SkinSplashScreenManager.CloseSkinWaitImage();

        }

        //Paths and tabs
        [Command]
        public void SetImageEditorPath() {
            OpenFileDialogService.Filter = "EXE Files(*.exe)|*.exe";
            OpenFileDialogService.Title = "Select the program to edit images";
            // The dialog opens in the folder of the current editor; for example, a path of
            // C:\Tools\edit.exe opens C:\Tools. An empty path passes null.
            var dir = !String.IsNullOrEmpty(ImageEditorPath) ? Path.GetDirectoryName(ImageEditorPath) : null;
            // If the dialog is cancelled or no file is chosen, the stored path is left unchanged.
            if (OpenFileDialogService.ShowDialog(dir) && OpenFileDialogService.File != null) {
                ImageEditorPath = OpenFileDialogService.File.GetFullName();
            }
        }
        [Command]
        public void SetSVGImageEditorPath() {
            OpenFileDialogService.Filter = "EXE Files(*.exe)|*.exe";
            OpenFileDialogService.Title = "Select the program to edit SVG images";
            // Same flow as SetImageEditorPath, but for the vector image editor path.
            var dir = !String.IsNullOrEmpty(SVGImageEditorPath) ? Path.GetDirectoryName(SVGImageEditorPath) : null;
            if (OpenFileDialogService.ShowDialog(dir) && OpenFileDialogService.File != null) {
                SVGImageEditorPath = OpenFileDialogService.File.GetFullName();
            }
        }

        /// <summary>
        /// Not a POCO property: it reads and writes the static SkinManager setting directly, so a
        /// change takes effect at once instead of on Save, and the notification has to be raised by
        /// hand.
        /// </summary>
        public bool AllowCopyScaledInfoFromTemplate {
            get { return SkinManager.AllowCopyScaledInfoFromTemplate; }
            set {
                SkinManager.AllowCopyScaledInfoFromTemplate = value;
                this.RaisePropertyChanged(x => x.AllowCopyScaledInfoFromTemplate);
            }
        }
        //external Preview
        //Add new external preview
        [Command]
        public void AddNewExternalPreview() {
            OpenFileDialogService.Filter = "EXE Files(*.exe)|*.exe";
            OpenFileDialogService.Title = "Select the program to apply edited skin";
            // No starting directory is given. A cancelled dialog or a missing file adds nothing.
            if (!OpenFileDialogService.ShowDialog(String.Empty) || OpenFileDialogService.File == null) {
                return;
            }
            // The new entry is appended at the end of the list, using the executable's file name
            // as its display name.
            ExternalPreviewFiles.Add(new ExternalPreviewFileInfo() {
                FullFilePath = OpenFileDialogService.File.GetFullName(),                
                PreviewName = OpenFileDialogService.File.Name
            });
        }
        //Remove selected external preview
        [Command]
        public void RemoveSelectedExternalPreview() {
            // Removing the focused entry changes FocusedExternalPreviewFiles only if the bound
            // view moves the focus.
            ExternalPreviewFiles.Remove(FocusedExternalPreviewFiles);
        }
        [Command]
        public void MoveDownExternalPreview() {
            var currentPreview = FocusedExternalPreviewFiles;
            // The target index is taken before removal. For [A, B, C] with B focused, the index is
            // 2; after Remove the list is [A, C], and Insert at 2 gives [A, C, B].
            var currentPreviewIndex =ExternalPreviewFiles.IndexOf(currentPreview) + 1;
            ExternalPreviewFiles.Remove(currentPreview);
            ExternalPreviewFiles.Insert(currentPreviewIndex, currentPreview);
            // Restores the focus to the moved item, since the removal may have shifted it.
            FocusedExternalPreviewFiles = currentPreview;
            // Raises a list reset so that bound controls redraw with the new order.
            ExternalPreviewFiles.ResetBindings();
        }
        [Command]
        public void MoveUpExternalPreview() {
            var currentPreview = FocusedExternalPreviewFiles;
            // For [A, B, C] with B focused, the index is 0; Remove leaves [A, C], and Insert at 0
            // gives [B, A, C].
            var currentPreviewIndex = ExternalPreviewFiles.IndexOf(currentPreview) - 1;
            ExternalPreviewFiles.Remove(currentPreview);
            ExternalPreviewFiles.Insert(currentPreviewIndex, currentPreview);
            FocusedExternalPreviewFiles = currentPreview;
            ExternalPreviewFiles.ResetBindings();
        }
        #region Skin Editor Settings
        public virtual bool AllowPropertyCategoryAttribute { get; set; }
        public virtual bool AllowPropertyDisplayNameAttribute { get; set; }
        [Display(Name = "Name", Description = "Select the flag to use Alias for the Skin Object name. The inherited skin elements do not have the DisplayName property but this flag is effective.")]
        public virtual bool AllowSkinElementDisplayName { get; set; }
        public virtual bool AllowSkinElementGroupName { get; set; }
        //Auto save options
        [Display(Name = "AutoSaveInterval", Order = 8)]
        public virtual TimeSpan AutoSaveInterval { get; set; }
        public virtual bool AutoSave { get; set; }
        //others
        [Display(Name = "CloseLoupeOnMouseClick", Order = 4)]
        public virtual bool CloseLoupeOnMouseClick { get; set; }
        [Display(Name = "Close", Order = 5)]
        public virtual bool CloseFindEverythingOnMouseClick { get; set; }
        public IDocumentOwner DocumentOwner { get; set; }
        [Display(Name = "Path ot the Image editor")]
        public virtual string ImageEditorPath { get; set; }
        /// <summary>
        /// True between BeginUpdate and the matching EndUpdate; nested calls must be balanced.
        /// </summary>
        public bool IsUpdateLocked { get { return locker > 0; } }
        [Display(AutoGenerateField = false)]
        public virtual object ParentViewModel { get; set; }
        [Display(AutoGenerateField = false)]
        public virtual List<SkinEditorSetting> SelectedElementSettingItems { get; set; }
        [Display(AutoGenerateField = false)]
        public virtual List<SkinEditorSetting> SelectedPropertiesSettingItems { get; set; }
        [Display(Name = "Properties", GroupName = "Show hidden", Description = "The to display all skin elements including hidden properties of the Control object that have a false BrowsableAttribute.", Order = 2)]
        public virtual bool ShowHiddenProperties { get; set; }
        //vector image editor options
        [Display(Name = "With internal editor options", Order = 6, GroupName = "Vector image editor options", Description = "A value indicating whether to use the internal vector image editor.")]
        public virtual bool UseInternalSvgIconEditor { get; set; }
        [Display(Name = "Skin Elements", GroupName = "Show hidden", Description = "The to display all skin elements of the skin object that have a false BrowsableAttribute.", Order = 1)]
        public virtual bool ShowHiddenSkinElement { get; set; }
        [Display(Name = "Instant preview refresh", Order = 2)]
        public virtual bool InstantPreviewRefresh { get; set; }
        [Display(Name = "Synchronize opened element", Order = 3)]
        public virtual bool SynchronizeOpenedSkins { get; set; }
        [Display(Name = "Create full skin", Order = 7)]
        public virtual bool FullSkinCreate { get; set; }

        [Display(Name = "Path ot the Vector image editor")]
        public virtual string SVGImageEditorPath { get; set; }

        public virtual BindingList<ExternalPreviewFileInfo> ExternalPreviewFiles { get; set; }
        /// <summary>
        /// Drives CanRemoveSelectedExternalPreview and the move commands, and is re-queried through
        /// OnFocusedExternalPreviewFilesChanged.
        /// </summary>
        public virtual ExternalPreviewFileInfo FocusedExternalPreviewFiles { get; set; }
        #endregion
        #region CommonView
        public virtual int ActiveTabIndex { get; set; }
        public object Title {
            get {
                // The document title is always empty.
                return string.Empty;
            }
        }
        #endregion

    }
}
