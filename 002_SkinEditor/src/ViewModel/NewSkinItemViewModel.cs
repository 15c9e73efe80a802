/*
 * Drives the dialog that adds a skin item to an existing project. When the parent is set, the view
 * model copies the main view model's projects, picks the default skin template and selects the
 * parent's current project. Each project or template change recomputes SkinName. Each name change
 * decides whether CreateSkin may go ahead. CreateSkin creates and saves the item with the
 * project's file watcher paused, then shows the item.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Skins;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.DataAnnotations;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    public class NewSkinItemViewModel : ISupportParentViewModel {
        public NewSkinItemViewModel() {
            LoadNewElements = true;
            TemplateSkins = new BindingList<TemplateSkinViewModel>();
            Projects = new BindingList<SkinProject>();
            UpdateTemplateSkins();
        }
        void SetSkinName() {
            var project = SelectedProject as SkinProject;
            // Descendant is always true here, so with a project selected the name comes from the
            // project-specific template lookup; otherwise the template's own name is used.
            if(Descendant && project != null) {
                SkinName = NewSkinProjectViewModel.GetSkinNameByTemplate(TemplateSkin.SkinName, project);
                return;
            }
            SkinName = TemplateSkin.SkinName;
        }
        void UpdateTemplateSkins() {
            TemplateSkinCreator.FillBindingList(TemplateSkins, this);
        }
        IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        protected void OnParentViewModelChanged() {
            var vm = ParentViewModel as MainViewModel;
            if(vm == null) return;
            Projects.Clear();
            foreach(var p in vm.Projects.Keys)
                Projects.Add(p);
            // TemplateSkin is set before SelectedProject because the project change calls
            // SetSkinName, which reads TemplateSkin. First throws if no template carries the
            // default skin name.
            TemplateSkin = TemplateSkins.First(e => e.SkinName == SkinManager.DefaultSkinName);
            TemplateSkin.Selected = true;
            SelectedProject = vm.SelectedProject;
        }
        protected void OnSelectedProjectChanged() {
            var project = SelectedProject as SkinProject;
            if(project == null) return;
            Location = MayBe.Get(project, x => x.Location, null);
            SetSkinName();
        }
        protected virtual void OnTemplateSkinChanged() {
            SetSkinName();
        }
        internal SkinItem SkinItem { get; private set; }
        protected void OnSkinNameChanged() {
            // True only when no registered skin has this name. CreateSkin then proceeds; otherwise
            // it shows the failure message.
            ShouldCloseDialog = SkinManager.Default.Skins[SkinName] == null;
            // Re-evaluates CanCreateSkin, which enables the command only for a name that is not
            // blank or whitespace.
            this.RaiseCanExecuteChanged(x => x.CreateSkin());
        }
        protected bool CanCreateSkin() {
            return !string.IsNullOrWhiteSpace(SkinName);
        }
        public void CreateSkin() {
            if(ShouldCloseDialog) {
                var project = SelectedProject as SkinProject;
                if (project == null)
                    return;
                var parentViewModel = ParentViewModel as MainViewModel;
                if (parentViewModel == null) return;
                // The project's watcher stops raising events while the new item and project files
                // are written, and starts again before the item is shown.
                parentViewModel.Projects[project].FileSystemWatcher.EnableRaisingEvents = false;
                UpdateSkinItem();
                project.Save();
                foreach (var item in project.Items) {
                    // The new item is skipped, and every other item of the project goes through
                    // the undo manager's Save.
                    if(item != SkinItem)
                        UndoManagerService.Save(item);
                }
                parentViewModel.Projects[project].FileSystemWatcher.EnableRaisingEvents = true;
                parentViewModel.Projects[project].ShowSkinItem(SkinItem, true);

                return;
            }
            var msg = string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxFailedCreateSkinWarning), SkinName);
            SkinMessageBoxService.ShowMessage(msg, null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), null, null, false, false);
        }
        protected IUndoManager UndoManagerService { get { return this.GetService<IUndoManager>(); } }
        public void UpdateSkinItem() {
            var project = SelectedProject as SkinProject;
            if (project == null) return;
            // The last argument is the inverse of LoadNewElements. The item is then added to the
            // project and told it has loaded.
            SkinItem = project.CreateSkinItem(SkinName, TemplateSkin.SkinName, Color.Empty, Color.Empty, !LoadNewElements);
            project.LoadAndAddSkinItemItem(SkinItem);
            SkinItem.OnLoaded();
        }
        public virtual bool Descendant { get { return true; } }
        public virtual bool LoadNewElements { get; set; }
        public virtual string Location { get; set; }
        public ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        public ISkinEditorSettingService SettingsService { get { return this.GetService<ISkinEditorSettingService>(); } }
        public virtual object ParentViewModel { get; set; }
        public BindingList<SkinProject> Projects { get; set; }
        public virtual object SelectedProject { get; set; }
        public virtual string SkinName { get; set; }
        public virtual TemplateSkinViewModel TemplateSkin { get; set; }
        public BindingList<TemplateSkinViewModel> TemplateSkins { get; set; }

        public virtual bool ShouldCloseDialog { get; set; }
        public virtual bool UseLightSkin {
            get { return !SettingsService.FullSkinCreate; }
            // UseLightSkin is stored as the inverse of the FullSkinCreate setting. The setter
            // returns early when nothing changes and raises the change notification itself.
            set {
                if(!SettingsService.FullSkinCreate == value) return;
                SettingsService.FullSkinCreate = !value;
                this.RaisePropertyChanged(x => x.UseLightSkin);
            }
        }
    }
}
