/*
 * Shows the recent-projects list and turns a choice into opening a project. OnLoad runs its setup
 * once and not in design mode: it fills the list box from the MRU list and, when the view model
 * carries a big-project path, swaps the list for the skin filter view. Every choice ends in
 * RaiseOpenSkinProject. If OpenSkinProject has handlers, they get the file name. Otherwise the
 * hosting form closes with OK and the parent MainViewModel opens the project. The context menu
 * pins, unpins or removes an entry, and every change refills the list from the MRU service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.Animation;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Services;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Recent projects (the MRU list, pinned entries first). Choosing one raises OpenSkinProject; the
    /// start form handles it, and as the "RecentProjectView" dialog the main view model opens the
    /// project. A big project (RecentProjectViewModel.PathToBigProject) is loaded here and the skins
    /// to open are chosen in filterSkinItemCollectionView1 (resultLCI).
    /// </summary>
    [ViewType("RecentProjectView")]
    public class RecentProjectView : XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Owns mvvmContext1, transitionManager1 and recentMenu, so they are disposed with this
        /// control in Dispose.
        /// </summary>
        IContainer components;
        public MVVMContext mvvmContext1;
        public TransitionManager transitionManager1;
        public FilterSkinItemCollectionView filterSkinItemCollectionView1;
        public LayoutControlItem rectenLCI;
        public LayoutControlItem fakeLCI;
        public LayoutControlItem resultLCI;
        SkinLayoutControl layoutControl1;
        LayoutControlGroup Root;
        Panel recentPanel;
        ListBoxControl lbRecentProjects;
        SkinSimpleButton btnOpenOther;
        LabelControl lblLoading;
        ContextMenuStrip recentMenu;
        ToolStripMenuItem pinMenuItem;
        ToolStripMenuItem removeMenuItem;
        /// <summary>
        /// Set by the first non-design OnLoad so that filling the list and showing a big project
        /// happen once, even if Load is raised again.
        /// </summary>
        bool isInitialized;

        public event EventHandler<OpenSkinItemEventArgs> OpenSkinProject;

        public RecentProjectView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion

        /// <summary>
        /// Looked up in the default service container on every access; nothing is cached.
        /// </summary>
        IMRUManagerService MRUManagerService { get { return ServiceContainer.Default.GetService<IMRUManagerService>(); } }
        RecentProjectViewModel ViewModel { get { return mvvmContext1.GetViewModel<RecentProjectViewModel>(); } }
        /// <summary>
        /// Null when there is no view model or it has no MainViewModel parent. RaiseOpenSkinProject
        /// then does nothing without subscribers, and ShowBigProject reports a load failure.
        /// </summary>
        MainViewModel MainViewModel { get { return MayBe.Get(ViewModel, x => x.GetParentViewModel<MainViewModel>(), null); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            FillRecentProjects();
            var path = MayBe.Get(ViewModel, x => x.PathToBigProject, null);
            if(!string.IsNullOrEmpty(path))
                ShowBigProject(path);
        }
        void FillRecentProjects() {
            lbRecentProjects.Items.Clear();
            // Pinned entries stand first in the list already (MRUManagerService keeps them there).
            foreach(var info in Services.MRUManagerService.MRUList)
                lbRecentProjects.Items.Add(info);
        }
        /// <summary>
        /// A pinned entry whose FileName is "Proj\Blue.skp" is shown as "★ Blue  (Proj\Blue.skp)";
        /// unpinned entries lack the star prefix.
        /// </summary>
        void OnFormatRecentItem(object sender, ListControlConvertEventArgs e) {
            var info = e.ListItem as MRUFileInfo;
            if(info == null) return;
            e.Value = string.Format("{0}{1}  ({2})", info.IsPinned ? "\u2605 " : string.Empty, Path.GetFileNameWithoutExtension(info.FileName), info.FileName);
        }
        void OnRecentItemClick(object sender, MouseEventArgs e) {
            if(e.Button != MouseButtons.Left) return;
            var info = lbRecentProjects.SelectedItem as MRUFileInfo;
            if(info == null) return;
            // A file that no longer exists is never opened. The user is asked whether to drop the
            // entry, and only Yes removes it and refills the list.
            if(!File.Exists(info.FileName)) {
                var result = ServiceContainer.Default.GetService<ISkinMessageBoxService>().Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemoveRecentItemConfirmation), FindForm(),
                    SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No), string.Empty, false, true);
                if(result == DialogResult.Yes) {
                    MRUManagerService.Remove(info.FileName);
                    FillRecentProjects();
                }
                return;
            }
            RaiseOpenSkinProject(info.FileName);
        }
        /// <summary>
        /// Only an OK result from the open dialog leads to opening; a missing dialog service does
        /// nothing.
        /// </summary>
        void OnOpenOtherClick(object sender, EventArgs e) {
            var service = ServiceContainer.Default.GetService<IOpenSkinProjectDialogService>();
            if(service != null && service.OpenProject() == DialogResult.OK)
                RaiseOpenSkinProject(service.FileName);
        }
        void OnRecentItemMouseDown(object sender, MouseEventArgs e) {
            // The menu (pin, remove) acts on the entry under the right-click.
            int index = lbRecentProjects.IndexFromPoint(e.Location);
            if(e.Button == MouseButtons.Right && index >= 0)
                lbRecentProjects.SelectedIndex = index;
        }
        /// <summary>
        /// Cancelling when nothing is selected keeps the menu from opening over an empty list; the
        /// pin item's text follows the entry's current pin state.
        /// </summary>
        void OnRecentMenuOpening(object sender, CancelEventArgs e) {
            var info = lbRecentProjects.SelectedItem as MRUFileInfo;
            e.Cancel = info == null;
            if(info != null)
                pinMenuItem.Text = info.IsPinned ? "Unpin" : "Pin";
        }
        /// <summary>
        /// IsPinned is flipped on the listed object itself before the service is told, and the
        /// refill then shows the service's new order.
        /// </summary>
        void OnPinClick(object sender, EventArgs e) {
            var info = lbRecentProjects.SelectedItem as MRUFileInfo;
            if(info == null) return;
            info.IsPinned = !info.IsPinned;
            MRUManagerService.PinnedChanged(info.FileName);
            FillRecentProjects();
        }
        void OnRemoveClick(object sender, EventArgs e) {
            var info = lbRecentProjects.SelectedItem as MRUFileInfo;
            if(info == null) return;
            MRUManagerService.Remove(info.FileName);
            FillRecentProjects();
        }
        /// <summary>
        /// Handlers take precedence: when any are attached the view only raises the event and
        /// leaves opening to them. The dialog path closes the form with OK first and then has the
        /// main view model open the file.
        /// </summary>
        void RaiseOpenSkinProject(string fileName) {
            var args = new OpenSkinItemEventArgs() { FileName = fileName };
            if(OpenSkinProject != null) {
                OpenSkinProject(this, args);
                return;
            }
            var mainViewModel = MainViewModel;
            if(mainViewModel == null) return;
            var form = FindForm();
            if(form != null) {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
            mainViewModel.OpenProjectCore(fileName);
            // As Open does: a project of at most four skins that did not load is reported.
            if(mainViewModel.SelectedProject == null && SkinProject.GetSkinCount(fileName) <= SkinEditorConstant.BigProjectSkinItemsCount)
                SkinProject.ShowLoadProjectFailedMessage(fileName);
        }
        /// <summary>
        /// Loads a project with many skins and lets the user pick the ones to open (the dialog
        /// counterpart of the start form's big-project path).
        /// </summary>
        void ShowBigProject(string fileName) {
            // Runs from OnLoad. On a failed load or a missing main view model, closing the form
            // and the failure message are queued with BeginInvoke, so they run after OnLoad
            // returns.
            var mainViewModel = MainViewModel;
            var project = SkinProject.LoadProject(fileName, true);
            if(project == null || mainViewModel == null) {
                BeginInvoke(new Action(() => {
                    MayBe.Do(FindForm(), x => x.Close());
                    SkinProject.ShowLoadProjectFailedMessage(fileName);
                }));
                return;
            }
            // The new project view model is made the filter view's parent before the layout
            // switches to that view. It joins the main view model only when Apply is clicked.
            var projectViewModel = ViewModelSource.Create<SkinProjectViewModel>();
            projectViewModel.Project = project;
            MVVMContext.SetParentViewModel(filterSkinItemCollectionView1, projectViewModel);
            // Hides the recent list and the loading label and shows the skin filter view in their
            // place.
            rectenLCI.Visibility = LayoutVisibility.Never;
            fakeLCI.Visibility = LayoutVisibility.Never;
            resultLCI.Visibility = LayoutVisibility.Always;
            // On Apply, the project is registered with the main view model and the filtered skins
            // are shown. ShowSkinItems gets null if the filter view has no view model. The project
            // is then selected and added to the MRU list, all behind the wait image.
            filterSkinItemCollectionView1.btnApply.Click += (s, e) => {
                var filterViewModel = filterSkinItemCollectionView1.mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>();
                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                projectViewModel.SetParentViewModel(mainViewModel);
                mainViewModel.Projects.Add(project, projectViewModel);
                projectViewModel.ShowSkinItems(MayBe.Get(filterViewModel, x => x.Result.Select(d => d.SkinItem), null), true);
                mainViewModel.SelectedProject = project;
                MRUManagerService.AddItem(fileName);
                SkinSplashScreenManager.CloseSkinWaitImage();
            };
        }
        /// <summary>
        /// Disposes components, and with them the context, transition manager and context menu,
        /// before the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the three layout items with only rectenLCI visible; ShowBigProject hides it and
        /// shows resultLCI.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.transitionManager1 = new TransitionManager(this.components);
            this.layoutControl1 = new SkinLayoutControl();
            this.Root = new LayoutControlGroup();
            this.rectenLCI = new LayoutControlItem();
            this.fakeLCI = new LayoutControlItem();
            this.resultLCI = new LayoutControlItem();
            this.recentPanel = new Panel();
            this.lbRecentProjects = new ListBoxControl();
            this.btnOpenOther = new SkinSimpleButton();
            this.lblLoading = new LabelControl();
            this.filterSkinItemCollectionView1 = new FilterSkinItemCollectionView();
            this.recentMenu = new ContextMenuStrip(this.components);
            this.pinMenuItem = new ToolStripMenuItem();
            this.removeMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(RecentProjectViewModel);
            // 
            // recentPanel
            // 
            this.lbRecentProjects.Dock = DockStyle.Fill;
            this.lbRecentProjects.Name = "lbRecentProjects";
            this.lbRecentProjects.FormattingEnabled = true;
            this.lbRecentProjects.Format += OnFormatRecentItem;
            this.lbRecentProjects.MouseClick += OnRecentItemClick;
            this.lbRecentProjects.MouseDown += OnRecentItemMouseDown;
            this.lbRecentProjects.ContextMenuStrip = this.recentMenu;
            this.btnOpenOther.Dock = DockStyle.Bottom;
            this.btnOpenOther.Text = "OPEN OTHER PROJECT...";
            this.btnOpenOther.Click += OnOpenOtherClick;
            this.recentPanel.Controls.Add(this.lbRecentProjects);
            this.recentPanel.Controls.Add(this.btnOpenOther);
            this.recentPanel.Name = "recentPanel";
            this.recentPanel.Location = new Point(2, 2);
            this.recentPanel.Size = new Size(396, 196);
            // 
            // recentMenu
            // 
            this.pinMenuItem.Text = "Pin";
            this.pinMenuItem.Click += OnPinClick;
            this.removeMenuItem.Text = "Remove from list";
            this.removeMenuItem.Click += OnRemoveClick;
            this.recentMenu.Items.AddRange(new ToolStripItem[] { this.pinMenuItem, this.removeMenuItem });
            this.recentMenu.Opening += OnRecentMenuOpening;
            // 
            // lblLoading
            // 
            this.lblLoading.Text = "LOADING...";
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Location = new Point(2, 2);
            // 
            // filterSkinItemCollectionView1
            // 
            this.filterSkinItemCollectionView1.Name = "filterSkinItemCollectionView1";
            this.filterSkinItemCollectionView1.Location = new Point(2, 2);
            this.filterSkinItemCollectionView1.Size = new Size(396, 196);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.recentPanel);
            this.layoutControl1.Controls.Add(this.lblLoading);
            this.layoutControl1.Controls.Add(this.filterSkinItemCollectionView1);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Size = new Size(400, 200);
            this.layoutControl1.Root = this.Root;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.rectenLCI, this.fakeLCI, this.resultLCI });
            this.Root.Name = "Root";
            this.Root.TextVisible = false;
            this.rectenLCI.Control = this.recentPanel;
            this.rectenLCI.Name = "rectenLCI";
            this.rectenLCI.TextVisible = false;
            this.fakeLCI.Control = this.lblLoading;
            this.fakeLCI.Name = "fakeLCI";
            this.fakeLCI.TextVisible = false;
            this.fakeLCI.Visibility = LayoutVisibility.Never;
            this.resultLCI.Control = this.filterSkinItemCollectionView1;
            this.resultLCI.Name = "resultLCI";
            this.resultLCI.TextVisible = false;
            this.resultLCI.Visibility = LayoutVisibility.Never;
            // 
            // RecentProjectView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "RecentProjectView";
            this.Size = new Size(400, 560);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            SkinAppearance.ApplyFont(Appearance);
        }
    }
}
