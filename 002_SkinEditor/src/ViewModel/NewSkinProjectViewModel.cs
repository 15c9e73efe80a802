/*
 * Backs the dialog that creates a new skin project. The constructor picks a default folder under
 * the user's documents, proposes the first free "SkinProjectN" name and selects the default-skin
 * template. InvalidateAllowCreateNewProject requires at least one selected template. It then stops
 * creation when a generated skin name for a selected template is already registered with the skin
 * manager. CreateProject either fills, saves and hands the project to the parent MainViewModel, or
 * shows a warning naming that skin. By the DevExpress POCO convention, CanCreateProject gates the
 * CreateProject command, and the On...Changed handlers re-query it whenever its inputs change.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Mvvm;
using System.ComponentModel;
using DevExpress.Mvvm.POCO;
using System.IO;
using DevExpress.Skins;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Mvvm.DataAnnotations;
using SkinEditor.Localization;
using SkinEditor.Utils;
using SkinEditor.Model;
using SkinEditor.Common;
using SkinEditor.Services;
using DevExpress.Skins.Info;
using DevExpress.Utils.Colors;

namespace SkinEditor.ViewModel {
    public class NewSkinProjectViewModel : ISupportParentViewModel {
        /// <summary>
        /// Receives the dialog's name, location and skin items in UpdateProject, and is also the
        /// collection GetSkinNameByTemplate checks for name clashes.
        /// </summary>
        internal SkinProject Project;
        /// <summary>
        /// Set by InvalidateAllowCreateNewProject to the generated name that clashes with a
        /// registered skin; CreateProject formats it into the failure message.
        /// </summary>
        string wrongSkinItemName = string.Empty;
        /// <summary>
        /// Both separators are searched, so on Windows "C:\Skins" and "C:/Skins" are both accepted
        /// by IsValidProjectLocation.
        /// </summary>
        readonly char[] dirSeparators = new char[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar};

        public NewSkinProjectViewModel() {
            TemplateSkins = new BindingList<TemplateSkinViewModel>();
            Project = new SkinProject();

            // Location must be set first because GetNameByDir looks for existing subfolders inside
            // it.
            Location = DefaultFolderPath;
            Project.Name = GetNameByDir(Location);
            ProjectName = Project.Name;
            Descendant = true;
            LoadNewElements = true;
            UpdateTemplateSkins();
        }
        /// <summary>
        /// Only the first clash found matters: it is remembered and the method returns immediately
        /// with ShouldCloseDialog false, whatever later templates hold.
        /// </summary>
        internal virtual void InvalidateAllowCreateNewProject() {
            AllowCreateNewProject = TemplateSkins.Any((TemplateSkinViewModel q) => q.Selected);
            foreach(TemplateSkinViewModel template in TemplateSkins) {
                if(template.Selected) {
                    string skinItemName = GetSkinNameByTemplate(template.SkinName, Project);
                    if(DevExpress.Skins.SkinManager.Default.Skins[GetSkinNameByTemplate(template.SkinName, Project)] != null) {
                        wrongSkinItemName = skinItemName;
                        ShouldCloseDialog = false;
                        return;
                    }
                }
            }
            // No clash: the dialog may close exactly when some template is selected.
            ShouldCloseDialog = AllowCreateNewProject;
        }

        private void UpdateTemplateSkins() {
            TemplateSkinCreator.FillBindingList(TemplateSkins, this);
            // First throws unless FillBindingList added a template whose SkinName equals the
            // default skin name.
            TemplateSkins.First(e => e.SkinName == SkinManager.DefaultSkinName).Selected = true;
        }

        IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        protected IFolderDialogService FolderDialog { get { return this.GetService<IFolderDialogService>(); } }



        public virtual bool Descendant { get; set; }
        public IFolderBrowserDialogService FolderBrowserDialogService { get { return this.GetService<IFolderBrowserDialogService>(); } }
        public virtual bool LoadNewElements { get; set; }
        public virtual string Location { get; set; }

        public ISkinMessageBoxService MessageBoxService { get { return this.GetService<ISkinMessageBoxService>(); } }
        public ISkinEditorSettingService SettingsService { get { return this.GetService<ISkinEditorSettingService>(); } }
        public IMRUManagerService MRUManagerService { get { return this.GetService<IMRUManagerService>(); } }

        public virtual object ParentViewModel { get; set; }
        public virtual string ProjectName { get; set; }
        public BindingList<TemplateSkinViewModel> TemplateSkins { get; set; }

        public virtual bool AllowCreateNewProject { get; set; }
        public virtual bool ShouldCloseDialog { get; set; }
        /// <summary>
        /// Stored inverted as the FullSkinCreate setting; the change notification is raised by hand
        /// because the value lives in the settings service, and an unchanged value returns early
        /// without raising it.
        /// </summary>
        public virtual bool UseLightSkin { 
            get { return !SettingsService.FullSkinCreate; } 
            set { 
                if(!SettingsService.FullSkinCreate == value) return;
                SettingsService.FullSkinCreate = !value;
                this.RaisePropertyChanged(x => x.UseLightSkin);
            } 
        }

        protected bool CanCreateProject() { 
            return !string.IsNullOrEmpty(ProjectName) && AllowCreateNewProject && Directory.Exists(Location) && IsValidProjectLocation(Location);
        }

        private bool IsValidProjectLocation(string location) {
            // Without drive letters (Unix) the volume and directory separators are the same
            // character, and any rooted path is valid.
            if(System.IO.Path.VolumeSeparatorChar == System.IO.Path.DirectorySeparatorChar)
                return System.IO.Path.IsPathRooted(location);
            // Example "C:\Skins": ':' at index 1, first separator at index 2, difference 1, so
            // valid; "C:Skins\x" puts the separator at index 7 and fails.
            int volumeSepIndex = location.IndexOf(System.IO.Path.VolumeSeparatorChar);
            if(volumeSepIndex < 0)  /// location must contain volume separator e.g. 'C:'
              return false;
            int directorySepIndex = location.IndexOfAny(dirSeparators);
            bool isValidVolumeSeparator = (directorySepIndex - volumeSepIndex == 1);
            return isValidVolumeSeparator;
        }
        protected void OnProjectNameChanged() { this.RaiseCanExecuteChanged(x => x.CreateProject()); }
        protected void OnAllowCreateNewProjectChanged() { this.RaiseCanExecuteChanged(x => x.CreateProject()); }
        protected void OnLocationChanged() { this.RaiseCanExecuteChanged(x => x.CreateProject()); }
        /// <summary>
        /// Relies on ShouldCloseDialog already being computed by InvalidateAllowCreateNewProject;
        /// without a parent MainViewModel nothing happens.
        /// </summary>
        public virtual void CreateProject() {
            if (ShouldCloseDialog) {
                MainViewModel parent = this.GetParentViewModel<MainViewModel>();
                if (parent == null)
                    return;

                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                UpdateProject();
                Project.Save();
                // Assigned only after Save, so the main window receives a project that already has
                // a file name for the MRU entry.
                parent.SelectedProject = Project;

                MRUManagerService.AddItem(Project.FileName);
                SkinSplashScreenManager.CloseSkinWaitImage();
            }
            else {
                string text = string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxFailedCreateProjectWarning), wrongSkinItemName);
                SkinMessageBoxService.ShowMessage(text, null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), null, null, false, false);
            }            
        }
        public virtual void SelectFolder() {
            IFolderDialogService folderDialog = FolderDialog;
            folderDialog.ShowDialog(Location);
            // An empty result means the dialog was dismissed, so Location is left unchanged.
            if (!string.IsNullOrEmpty(folderDialog.FolderPath))
                Location = folderDialog.FolderPath;
        }
        public void SelectLocationForNewProject() {
            FolderBrowserDialogService.StartPath = Location;
            if(FolderBrowserDialogService.ShowDialog())
                Location = FolderBrowserDialogService.ResultPath;
        }


        public void UpdateProject() {
            Project.Location = Location;
            Project.Name = ProjectName;
            foreach (TemplateSkinViewModel template in TemplateSkins) {
                if(template.Selected) {
                    // Each selected template becomes one skin item with a unique name and no
                    // custom colors; the last argument is the inverse of LoadNewElements.
                    SkinItem item = Project.CreateSkinItem(GetSkinNameByTemplate(template.SkinName, Project), template.SkinName, Color.Empty, Color.Empty, !LoadNewElements);
                    Project.LoadAndAddSkinItemItem(item);
                    item.OnLoaded();
                }
            }
        }

        /// <summary>
        /// Creates the folder on every read when it is missing, so the returned path always exists
        /// at return time.
        /// </summary>
        public static string DefaultFolderPath {
            get {
                string res = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My DXSkins");
                if(!Directory.Exists(res))
                    Directory.CreateDirectory(res);
                return res;
            }
        }

        /// <summary>
        /// A name is free when no subfolder of that name exists in dir.
        /// </summary>
        static bool CorrectName(string dir, string name) {
            return !Directory.Exists(Path.Combine(dir, name));
        }
        static bool CorrectSkinName(string name, SkinProject Project) {
            foreach(SkinItem skinItem in Project.Items) {
                if(skinItem.SkinItemName == name) return false;
            }
            return true;
        }
        /// <summary>
        /// Tries SkinProject1 through SkinProject999 and returns the first without a folder; if all
        /// are taken, a GUID string is used instead.
        /// </summary>
        static string GetNameByDir(string dir) {
            for(int i = 1; i < 1000; i++) {
                string name = string.Format("SkinProject{0}", i);
                if(CorrectName(dir, name))
                    return name;
            }
            return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Template "Blue" gives "My Blue"; if an item already has that name, "My Blue(1)", "My
        /// Blue(2)" and so on, compared case-sensitively, falling back to a GUID after 999 tries.
        /// </summary>
        public static string GetSkinNameByTemplate(string template, SkinProject Project) {
            string name = string.Format("My {0}", template);
            if(CorrectSkinName(name, Project))
                return name;
            for(int i = 1; i < 1000; i++) {
                name = string.Format("My {0}({1})", template, i);
                if(CorrectSkinName(name, Project))
                    return name;
            }
            return Guid.NewGuid().ToString();
        }
    }
}
