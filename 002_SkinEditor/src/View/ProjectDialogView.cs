/*
 * Builds the start form's content: a tab pane whose first page holds the new-project view and
 * whose second holds the recent-projects list, with the first selected at start. The pane and both
 * nested views are public so code outside the class can reach them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using SkinEditor.Common;

namespace SkinEditor.View {
    /// <summary>
    /// Content of the start form: page 0 creates a new project, page 1 lists the recent projects.
    /// </summary>
    public class ProjectDialogView : XtraUserControl {
        IContainer components;
        public TabPane tabPane1;
        public NewProjectView newSkinProjectView1;
        public RecentProjectView recentProjectView1;
        TabNavigationPage newProjectPage;
        TabNavigationPage recentProjectsPage;

        public ProjectDialogView() {
            InitializeComponent();
            // Fonts are applied after InitializeComponent, once tabPane1 exists. The tab buttons'
            // normal, hovered and pressed appearances are each set, so the font stays the same as
            // the pointer moves.
            SkinAppearance.ApplyFont(Appearance);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Normal);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Hovered);
            SkinAppearance.ApplyFont(tabPane1.AppearanceButton.Pressed);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.components = new Container();
            this.tabPane1 = new TabPane();
            this.newProjectPage = new TabNavigationPage();
            this.recentProjectsPage = new TabNavigationPage();
            this.newSkinProjectView1 = new NewProjectView();
            this.recentProjectView1 = new RecentProjectView();
            ((ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.newProjectPage.SuspendLayout();
            this.recentProjectsPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPane1
            // 
            this.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.tabPane1.Controls.Add(this.newProjectPage);
            this.tabPane1.Controls.Add(this.recentProjectsPage);
            this.tabPane1.Dock = DockStyle.Fill;
            this.tabPane1.Location = new Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new NavigationPageBase[] {
            this.newProjectPage,
            this.recentProjectsPage});
            this.tabPane1.RegularSize = new Size(400, 650);
            this.tabPane1.SelectedPage = this.newProjectPage;
            this.tabPane1.Size = new Size(400, 650);
            this.tabPane1.TabIndex = 0;
            // 
            // newProjectPage
            // 
            this.newProjectPage.Caption = "NEW PROJECT";
            this.newProjectPage.Controls.Add(this.newSkinProjectView1);
            this.newProjectPage.Name = "newProjectPage";
            this.newProjectPage.Size = new Size(400, 624);
            this.newSkinProjectView1.Dock = DockStyle.Fill;
            this.newSkinProjectView1.Name = "newSkinProjectView1";
            // 
            // recentProjectsPage
            // 
            this.recentProjectsPage.Caption = "RECENT PROJECTS";
            this.recentProjectsPage.Controls.Add(this.recentProjectView1);
            this.recentProjectsPage.Name = "recentProjectsPage";
            this.recentProjectsPage.Size = new Size(400, 624);
            this.recentProjectView1.Dock = DockStyle.Fill;
            this.recentProjectView1.Name = "recentProjectView1";
            // 
            // ProjectDialogView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabPane1);
            this.Name = "ProjectDialogView";
            this.Size = new Size(400, 650);
            ((ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.newProjectPage.ResumeLayout(false);
            this.recentProjectsPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
