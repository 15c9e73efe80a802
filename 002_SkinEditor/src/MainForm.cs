using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraBars;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.View;
using SkinEditor.ViewModel;

namespace SkinEditor {
    /// <summary>
    /// The main window: one tab (TabFormPage hosting a SkinItemView) per open skin item, the
    /// application menu (MenuView) on the left. The services the view models look up are registered
    /// on mvvmContext1 in the constructor, because the start form opens projects (and so creates
    /// documents) before this form is shown.
    /// </summary>
    public partial class MainForm : TabForm {
        readonly string[] args;

        public MainForm(string[] args) {
            InitializeComponent();
            this.args = args ?? new string[0];
            SkinAppearance.ApplyFont(Appearance);
            RegisterServices();
            BindMenu();
            BindTabs();
        }

        MainViewModel ViewModel { get { return mvvmContext1.GetViewModel<MainViewModel>(); } }

        void RegisterServices() {
            // Documents: one tab page per skin item (MainViewModel, SkinProjectViewModel).
            mvvmContext1.RegisterService(DocumentManagerService.Create(tabFormControl1));
            // Modal dialogs that host a view by name in the editor's own DialogForm.
            mvvmContext1.RegisterService("SkinDialogService", DialogService.Create(this, () => new DialogForm()));
            // Modeless windows (activate, palette, gradient and icon editors).
            mvvmContext1.RegisterService("WindowedDialogFormService", WindowedDocumentManagerService.Create(this));
            // FindEverythingView is itself a form.
            mvvmContext1.RegisterService("WindowSkinItemView", WindowedDocumentManagerService.Create(this));
            mvvmContext1.RegisterService("Window", WindowedDocumentManagerService.Create(this));
            mvvmContext1.RegisterService(DispatcherService.Create());
            mvvmContext1.RegisterService(OpenFileDialogService.Create());
            mvvmContext1.RegisterService(FolderBrowserDialogService.Create());
            mvvmContext1.RegisterService(new FolderDialog());
        }

        void BindMenu() {
            var fluent = mvvmContext1.OfType<MainViewModel>();
            fluent.BindCommand(menuView1.newProjectHyperlink, x => x.CreateProject());
            fluent.BindCommand(menuView1.openProjectHyperlink, x => x.Open());
            fluent.BindCommand(menuView1.recentProjectsHyperlink, x => x.RecentProject());
            fluent.BindCommand(menuView1.saveAllHyperlink, x => x.SaveAll());
            fluent.BindCommand(menuView1.saveAsHyperlink, x => x.SaveAs());
            fluent.SetBinding(menuView1.saveAsHyperlink, x => x.Text, x => x.SaveAsCaption);
            fluent.BindCommand(menuView1.exportHyperlink, x => x.Export());
            fluent.BindCommand(menuView1.importHyperlink, x => x.Import());
            fluent.BindCommand(menuView1.activateHyperlink, x => x.Activate());
            fluent.BindCommand(menuView1.addNewSkinHyperlink, x => x.OpenLoadedSkinItem());
            fluent.BindCommand(menuView1.openedSkinsHyperlink, x => x.OpenSkins());
            fluent.BindCommand(menuView1.projectManagerHyperlink, x => x.ProjectManager());
            fluent.BindCommand(menuView1.settingsHyperlink, x => x.Settings());
            fluent.BindCommand(menuView1.compareSkinsHyperlink, x => x.CompareSkins());
            menuView1.exitHyperlink.Click += (s, e) => Close();
            // There is no help command in the view model; the link stays hidden.
            menuView1.helpHyperlink.Visible = false;
        }

        void BindTabs() {
            // A page's content fills what the tab strip and the menu leave: a docked control laid
            // out last must come first in Controls.
            ControlAdded += (s, e) => {
                if(e.Control != menuPanel && e.Control != tabFormControl1) e.Control.BringToFront();
            };
            tabFormControl1.SelectedPageChanged += OnSelectedPageChanged;
            tabFormControl1.AfterSelectedPageChanged += OnAfterSelectedPageChanged;
            tabFormControl1.PageClosing += OnPageClosing;
            // "+" on the tab strip adds a skin (or makes a project first).
            tabFormControl1.AddPageButtonClick += (s, e) => ViewModel.OpenLoadedSkinItem();
            tabContextMenu.Opening += (s, e) => e.Cancel = tabFormControl1.SelectedPage == null;
            closeTabMenuItem.Click += (s, e) => CloseActiveDocument();
            closeAllMenuItem.Click += (s, e) => ViewModel.CloseAll();
            closeAllButThisMenuItem.Click += (s, e) => ViewModel.CloseAllButThis();
            copyFullPathMenuItem.Click += (s, e) => ViewModel.CopyFullPath();
            openContainingFolderMenuItem.Click += (s, e) => ViewModel.OpenContainingFolder();
        }

        void OnSelectedPageChanged(object sender, TabFormSelectedPageChangedEventArgs e) {
            var view = e.Page == null ? null : e.Page.ContentContainer as SkinItemView;
            var itemViewModel = view == null ? null : view.ViewModel;
            // Keeps the selected project in step with the active tab (SaveAs, CopyFullPath,
            // OpenContainingFolder and hit testing act on it).
            if(itemViewModel != null && itemViewModel.Item != null && itemViewModel.Item.Project != null && ViewModel.Projects.ContainsKey(itemViewModel.Item.Project))
                ViewModel.SelectedProject = itemViewModel.Item.Project;
            if(e.Page != null && e.PrevPage != null && e.PrevPage.ContentContainer is SkinItemView && view != null)
                ViewModel.SynchronizeOpenedSkins(e);
        }

        void OnAfterSelectedPageChanged(object sender, TabFormSelectedPageChangedEventArgs e) {
            if(e.Page != null && e.PrevPage != null && e.PrevPage.ContentContainer is SkinItemView && e.Page.ContentContainer is SkinItemView)
                ViewModel.SynchronizePreview(e);
        }

        void OnPageClosing(object sender, PageClosingEventArgs e) {
            // The view model decides (it asks about unsaved changes and closes the document).
            e.Cancel = true;
            if(e.Page != null)
                tabFormControl1.SelectedPage = e.Page;
            CloseActiveDocument();
        }

        void CloseActiveDocument() {
            var service = mvvmContext1.GetService<IDocumentManagerService>();
            if(service != null && service.ActiveDocument != null)
                ViewModel.Close();
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            var vm = ViewModel;
            vm.UpdateSettingsVersion();
            if(args.Length > 0) {
                vm.OpenProjectCore(args[0]);
                if(vm.SelectedProject == null && SkinProject.GetSkinCount(args[0]) <= SkinEditorConstant.BigProjectSkinItemsCount)
                    SkinProject.ShowLoadProjectFailedMessage(args[0]);
                // Restart arguments written by SkinItemViewModel.Reopen.
                if(args.Length >= 6) {
                    vm.SynchronizeOpenedSkinsByNavigationArgs(args[1], args[2], args[3]);
                    vm.SynchronizeOpenedSkinsByPropertiesArgs(args[4], args[5]);
                }
            }
            DevExpress.XtraSplashScreen.SplashScreenManager.HideImage();
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            if(e.Cancel) return;
            var service = mvvmContext1.GetService<IDocumentManagerService>();
            if(service == null || !service.Documents.Any()) return;
            ViewModel.CloseAll();
            // Documents left open mean the user cancelled the save prompt.
            if(service.Documents.Any())
                e.Cancel = true;
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
            return new SkinTabFormPainter(this, LookAndFeel);
        }
    }
}
