namespace SkinEditor.View {
    partial class MenuView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuView));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.newProjectHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.addNewSkinHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.saveAllHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.openProjectHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.recentProjectsHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.openedSkinsHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.projectManagerHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.settingsHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.exitHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.compareSkinsHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.saveAsHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.exportHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.importHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.helpHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.activateHyperlink = new SkinEditor.View.SkinHyperlinkMenu();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciNewProjectHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLabelControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSettingsHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator3 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciExitHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciCompareSkinsHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOpenProjectHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciRecentProjectsHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSaveAllHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSaveAsHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProjectManagerHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciAddNewSkinHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOpenedSkinsHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExportHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciImportHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciHelpHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator4 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciActivateHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNewProjectHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSettingsHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExitHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCompareSkinsHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenProjectHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRecentProjectsHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveAllHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveAsHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProjectManagerHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddNewSkinHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenedSkinsHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExportHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImportHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHelpHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActivateHyperlink)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.newProjectHyperlink);
            this.layoutControl1.Controls.Add(this.addNewSkinHyperlink);
            this.layoutControl1.Controls.Add(this.saveAllHyperlink);
            this.layoutControl1.Controls.Add(this.openProjectHyperlink);
            this.layoutControl1.Controls.Add(this.recentProjectsHyperlink);
            this.layoutControl1.Controls.Add(this.openedSkinsHyperlink);
            this.layoutControl1.Controls.Add(this.projectManagerHyperlink);
            this.layoutControl1.Controls.Add(this.settingsHyperlink);
            this.layoutControl1.Controls.Add(this.exitHyperlink);
            this.layoutControl1.Controls.Add(this.compareSkinsHyperlink);
            this.layoutControl1.Controls.Add(this.saveAsHyperlink);
            this.layoutControl1.Controls.Add(this.exportHyperlink);
            this.layoutControl1.Controls.Add(this.importHyperlink);
            this.layoutControl1.Controls.Add(this.helpHyperlink);
            this.layoutControl1.Controls.Add(this.activateHyperlink);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(512, 165, 650, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(272, 488);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseImage = true;
            this.labelControl1.Appearance.Options.UseImageAlign = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.TopLeft;
            this.labelControl1.IndentBetweenImageAndText = 0;
            this.labelControl1.Location = new System.Drawing.Point(30, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(225, 29);
            this.labelControl1.StyleController = this.layoutControl1;
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "v2.0";
            // 
            // newProjectHyperlink
            // 
            this.newProjectHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.newProjectHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.newProjectHyperlink.Location = new System.Drawing.Point(30, 114);
            this.newProjectHyperlink.Name = "newProjectHyperlink";
            this.newProjectHyperlink.Size = new System.Drawing.Size(225, 13);
            this.newProjectHyperlink.StyleController = this.layoutControl1;
            this.newProjectHyperlink.TabIndex = 4;
            this.newProjectHyperlink.Text = "New Project...";
            // 
            // addNewSkinHyperlink
            // 
            this.addNewSkinHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.addNewSkinHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addNewSkinHyperlink.Location = new System.Drawing.Point(30, 380);
            this.addNewSkinHyperlink.Name = "addNewSkinHyperlink";
            this.addNewSkinHyperlink.Size = new System.Drawing.Size(225, 13);
            this.addNewSkinHyperlink.StyleController = this.layoutControl1;
            this.addNewSkinHyperlink.TabIndex = 4;
            this.addNewSkinHyperlink.Text = "Add Skin...";
            // 
            // saveAllHyperlink
            // 
            this.saveAllHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.saveAllHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveAllHyperlink.Location = new System.Drawing.Point(30, 214);
            this.saveAllHyperlink.Name = "saveAllHyperlink";
            this.saveAllHyperlink.Size = new System.Drawing.Size(225, 13);
            this.saveAllHyperlink.StyleController = this.layoutControl1;
            this.saveAllHyperlink.TabIndex = 4;
            this.saveAllHyperlink.Text = "Save All";
            // 
            // openProjectHyperlink
            // 
            this.openProjectHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.openProjectHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openProjectHyperlink.Location = new System.Drawing.Point(30, 147);
            this.openProjectHyperlink.Name = "openProjectHyperlink";
            this.openProjectHyperlink.Size = new System.Drawing.Size(225, 13);
            this.openProjectHyperlink.StyleController = this.layoutControl1;
            this.openProjectHyperlink.TabIndex = 4;
            this.openProjectHyperlink.Text = "Open Project...";
            // 
            // recentProjectsHyperlink
            // 
            this.recentProjectsHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.recentProjectsHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProjectsHyperlink.Location = new System.Drawing.Point(30, 180);
            this.recentProjectsHyperlink.Name = "recentProjectsHyperlink";
            this.recentProjectsHyperlink.Size = new System.Drawing.Size(225, 13);
            this.recentProjectsHyperlink.StyleController = this.layoutControl1;
            this.recentProjectsHyperlink.TabIndex = 4;
            this.recentProjectsHyperlink.Text = "Recent Projects...";
            // 
            // openedSkinsHyperlink
            // 
            this.openedSkinsHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.openedSkinsHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openedSkinsHyperlink.Location = new System.Drawing.Point(30, 413);
            this.openedSkinsHyperlink.Name = "openedSkinsHyperlink";
            this.openedSkinsHyperlink.Size = new System.Drawing.Size(225, 13);
            this.openedSkinsHyperlink.StyleController = this.layoutControl1;
            this.openedSkinsHyperlink.TabIndex = 4;
            this.openedSkinsHyperlink.Text = "Loaded Skins...";
            // 
            // projectManagerHyperlink
            // 
            this.projectManagerHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.projectManagerHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.projectManagerHyperlink.Location = new System.Drawing.Point(30, 446);
            this.projectManagerHyperlink.Name = "projectManagerHyperlink";
            this.projectManagerHyperlink.Size = new System.Drawing.Size(225, 13);
            this.projectManagerHyperlink.StyleController = this.layoutControl1;
            this.projectManagerHyperlink.TabIndex = 4;
            this.projectManagerHyperlink.Text = "Project Manager...";
            // 
            // settingsHyperlink
            // 
            this.settingsHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.settingsHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.settingsHyperlink.Location = new System.Drawing.Point(30, 479);
            this.settingsHyperlink.Name = "settingsHyperlink";
            this.settingsHyperlink.Size = new System.Drawing.Size(225, 13);
            this.settingsHyperlink.StyleController = this.layoutControl1;
            this.settingsHyperlink.TabIndex = 4;
            this.settingsHyperlink.Text = "Settings...";
            // 
            // exitHyperlink
            // 
            this.exitHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.exitHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exitHyperlink.Location = new System.Drawing.Point(30, 580);
            this.exitHyperlink.Name = "exitHyperlink";
            this.exitHyperlink.Size = new System.Drawing.Size(225, 13);
            this.exitHyperlink.StyleController = this.layoutControl1;
            this.exitHyperlink.TabIndex = 4;
            this.exitHyperlink.Text = "Exit";
            // 
            // compareSkinsHyperlink
            // 
            this.compareSkinsHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.compareSkinsHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.compareSkinsHyperlink.Location = new System.Drawing.Point(30, 512);
            this.compareSkinsHyperlink.Name = "compareSkinsHyperlink";
            this.compareSkinsHyperlink.Size = new System.Drawing.Size(225, 13);
            this.compareSkinsHyperlink.StyleController = this.layoutControl1;
            this.compareSkinsHyperlink.TabIndex = 4;
            this.compareSkinsHyperlink.Text = "Compare Skins...";
            // 
            // saveAsHyperlink
            // 
            this.saveAsHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.saveAsHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveAsHyperlink.Location = new System.Drawing.Point(30, 247);
            this.saveAsHyperlink.Name = "saveAsHyperlink";
            this.saveAsHyperlink.Size = new System.Drawing.Size(225, 13);
            this.saveAsHyperlink.StyleController = this.layoutControl1;
            this.saveAsHyperlink.TabIndex = 4;
            this.saveAsHyperlink.Text = "Save as...";
            // 
            // exportHyperlink
            // 
            this.exportHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.exportHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportHyperlink.Location = new System.Drawing.Point(30, 280);
            this.exportHyperlink.Name = "exportHyperlink";
            this.exportHyperlink.Size = new System.Drawing.Size(225, 13);
            this.exportHyperlink.StyleController = this.layoutControl1;
            this.exportHyperlink.TabIndex = 4;
            this.exportHyperlink.Text = "Export...";
            // 
            // importHyperlink
            // 
            this.importHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.importHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importHyperlink.Location = new System.Drawing.Point(30, 313);
            this.importHyperlink.Name = "importHyperlink";
            this.importHyperlink.Size = new System.Drawing.Size(225, 13);
            this.importHyperlink.StyleController = this.layoutControl1;
            this.importHyperlink.TabIndex = 4;
            this.importHyperlink.Text = "Import...";
            // 
            // helpHyperlink
            // 
            this.helpHyperlink.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpHyperlink.Appearance.ForeColor = System.Drawing.Color.White;
            this.helpHyperlink.Appearance.Options.UseFont = true;
            this.helpHyperlink.Appearance.Options.UseForeColor = true;
            this.helpHyperlink.AppearanceDisabled.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpHyperlink.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.helpHyperlink.AppearanceDisabled.Options.UseFont = true;
            this.helpHyperlink.AppearanceDisabled.Options.UseForeColor = true;
            this.helpHyperlink.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpHyperlink.AppearanceHovered.FontStyleDelta = System.Drawing.FontStyle.Underline;
            this.helpHyperlink.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.helpHyperlink.AppearanceHovered.Options.UseFont = true;
            this.helpHyperlink.AppearanceHovered.Options.UseForeColor = true;
            this.helpHyperlink.AppearancePressed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpHyperlink.AppearancePressed.FontStyleDelta = System.Drawing.FontStyle.Underline;
            this.helpHyperlink.AppearancePressed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.helpHyperlink.AppearancePressed.Options.UseFont = true;
            this.helpHyperlink.AppearancePressed.Options.UseForeColor = true;
            this.helpHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.helpHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpHyperlink.Location = new System.Drawing.Point(30, 546);
            this.helpHyperlink.Name = "helpHyperlink";
            this.helpHyperlink.Size = new System.Drawing.Size(225, 13);
            this.helpHyperlink.StyleController = this.layoutControl1;
            this.helpHyperlink.TabIndex = 4;
            this.helpHyperlink.Text = "Help...";
            // 
            // activateHyperlink
            // 
            this.activateHyperlink.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateHyperlink.Appearance.ForeColor = System.Drawing.Color.White;
            this.activateHyperlink.Appearance.Options.UseFont = true;
            this.activateHyperlink.Appearance.Options.UseForeColor = true;
            this.activateHyperlink.AppearanceDisabled.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateHyperlink.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.activateHyperlink.AppearanceDisabled.Options.UseFont = true;
            this.activateHyperlink.AppearanceDisabled.Options.UseForeColor = true;
            this.activateHyperlink.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateHyperlink.AppearanceHovered.FontStyleDelta = System.Drawing.FontStyle.Underline;
            this.activateHyperlink.AppearanceHovered.ForeColor = System.Drawing.Color.White;
            this.activateHyperlink.AppearanceHovered.Options.UseFont = true;
            this.activateHyperlink.AppearanceHovered.Options.UseForeColor = true;
            this.activateHyperlink.AppearancePressed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateHyperlink.AppearancePressed.FontStyleDelta = System.Drawing.FontStyle.Underline;
            this.activateHyperlink.AppearancePressed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.activateHyperlink.AppearancePressed.Options.UseFont = true;
            this.activateHyperlink.AppearancePressed.Options.UseForeColor = true;
            this.activateHyperlink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.activateHyperlink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.activateHyperlink.Location = new System.Drawing.Point(30, 346);
            this.activateHyperlink.Name = "activateHyperlink";
            this.activateHyperlink.Size = new System.Drawing.Size(225, 13);
            this.activateHyperlink.StyleController = this.layoutControl1;
            this.activateHyperlink.TabIndex = 4;
            this.activateHyperlink.Text = "Activate...";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciNewProjectHyperlink,
            this.lciLabelControl1,
            this.lciSettingsHyperlink,
            this.simpleSeparator3,
            this.lciExitHyperlink,
            this.emptySpaceItem1,
            this.lciCompareSkinsHyperlink,
            this.lciOpenProjectHyperlink,
            this.simpleSeparator1,
            this.lciRecentProjectsHyperlink,
            this.lciSaveAllHyperlink,
            this.lciSaveAsHyperlink,
            this.lciProjectManagerHyperlink,
            this.simpleSeparator2,
            this.lciAddNewSkinHyperlink,
            this.lciOpenedSkinsHyperlink,
            this.lciExportHyperlink,
            this.lciImportHyperlink,
            this.lciHelpHyperlink,
            this.simpleSeparator4,
            this.lciActivateHyperlink});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(255, 613);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciNewProjectHyperlink
            // 
            this.lciNewProjectHyperlink.Control = this.newProjectHyperlink;
            this.lciNewProjectHyperlink.Location = new System.Drawing.Point(0, 104);
            this.lciNewProjectHyperlink.Name = "lciNewProjectHyperlink";
            this.lciNewProjectHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciNewProjectHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciNewProjectHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciNewProjectHyperlink.TextVisible = false;
            // 
            // lciLabelControl1
            // 
            this.lciLabelControl1.Control = this.labelControl1;
            this.lciLabelControl1.Location = new System.Drawing.Point(0, 0);
            this.lciLabelControl1.Name = "lciLabelControl1";
            this.lciLabelControl1.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 25, 50);
            this.lciLabelControl1.Size = new System.Drawing.Size(255, 104);
            this.lciLabelControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelControl1.TextVisible = false;
            // 
            // lciSettingsHyperlink
            // 
            this.lciSettingsHyperlink.Control = this.settingsHyperlink;
            this.lciSettingsHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciSettingsHyperlink.Location = new System.Drawing.Point(0, 469);
            this.lciSettingsHyperlink.Name = "lciSettingsHyperlink";
            this.lciSettingsHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciSettingsHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciSettingsHyperlink.Text = "layoutControlItem1";
            this.lciSettingsHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciSettingsHyperlink.TextVisible = false;
            // 
            // simpleSeparator3
            // 
            this.simpleSeparator3.AllowHotTrack = false;
            this.simpleSeparator3.Location = new System.Drawing.Point(0, 535);
            this.simpleSeparator3.Name = "simpleSeparator3";
            this.simpleSeparator3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 10);
            this.simpleSeparator3.Size = new System.Drawing.Size(255, 1);
            // 
            // lciExitHyperlink
            // 
            this.lciExitHyperlink.Control = this.exitHyperlink;
            this.lciExitHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciExitHyperlink.Location = new System.Drawing.Point(0, 570);
            this.lciExitHyperlink.Name = "lciExitHyperlink";
            this.lciExitHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciExitHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciExitHyperlink.Text = "layoutControlItem1";
            this.lciExitHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciExitHyperlink.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 603);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(255, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCompareSkinsHyperlink
            // 
            this.lciCompareSkinsHyperlink.Control = this.compareSkinsHyperlink;
            this.lciCompareSkinsHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciCompareSkinsHyperlink.Location = new System.Drawing.Point(0, 502);
            this.lciCompareSkinsHyperlink.Name = "lciCompareSkinsHyperlink";
            this.lciCompareSkinsHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciCompareSkinsHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciCompareSkinsHyperlink.Text = "layoutControlItem1";
            this.lciCompareSkinsHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciCompareSkinsHyperlink.TextVisible = false;
            // 
            // lciOpenProjectHyperlink
            // 
            this.lciOpenProjectHyperlink.Control = this.openProjectHyperlink;
            this.lciOpenProjectHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciOpenProjectHyperlink.Location = new System.Drawing.Point(0, 137);
            this.lciOpenProjectHyperlink.Name = "lciOpenProjectHyperlink";
            this.lciOpenProjectHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciOpenProjectHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciOpenProjectHyperlink.Text = "layoutControlItem1";
            this.lciOpenProjectHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciOpenProjectHyperlink.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 203);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.simpleSeparator1.Size = new System.Drawing.Size(255, 1);
            // 
            // lciRecentProjectsHyperlink
            // 
            this.lciRecentProjectsHyperlink.Control = this.recentProjectsHyperlink;
            this.lciRecentProjectsHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciRecentProjectsHyperlink.Location = new System.Drawing.Point(0, 170);
            this.lciRecentProjectsHyperlink.Name = "lciRecentProjectsHyperlink";
            this.lciRecentProjectsHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciRecentProjectsHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciRecentProjectsHyperlink.Text = "layoutControlItem1";
            this.lciRecentProjectsHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciRecentProjectsHyperlink.TextVisible = false;
            // 
            // lciSaveAllHyperlink
            // 
            this.lciSaveAllHyperlink.Control = this.saveAllHyperlink;
            this.lciSaveAllHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciSaveAllHyperlink.Location = new System.Drawing.Point(0, 204);
            this.lciSaveAllHyperlink.Name = "lciSaveAllHyperlink";
            this.lciSaveAllHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciSaveAllHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciSaveAllHyperlink.Text = "layoutControlItem1";
            this.lciSaveAllHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciSaveAllHyperlink.TextVisible = false;
            // 
            // lciSaveAsHyperlink
            // 
            this.lciSaveAsHyperlink.Control = this.saveAsHyperlink;
            this.lciSaveAsHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciSaveAsHyperlink.Location = new System.Drawing.Point(0, 237);
            this.lciSaveAsHyperlink.Name = "lciSaveAsHyperlink";
            this.lciSaveAsHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciSaveAsHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciSaveAsHyperlink.Text = "layoutControlItem1";
            this.lciSaveAsHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciSaveAsHyperlink.TextVisible = false;
            // 
            // lciProjectManagerHyperlink
            // 
            this.lciProjectManagerHyperlink.Control = this.projectManagerHyperlink;
            this.lciProjectManagerHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciProjectManagerHyperlink.Location = new System.Drawing.Point(0, 436);
            this.lciProjectManagerHyperlink.Name = "lciProjectManagerHyperlink";
            this.lciProjectManagerHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciProjectManagerHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciProjectManagerHyperlink.Text = "layoutControlItem1";
            this.lciProjectManagerHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciProjectManagerHyperlink.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 369);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.simpleSeparator2.Size = new System.Drawing.Size(255, 1);
            // 
            // lciAddNewSkinHyperlink
            // 
            this.lciAddNewSkinHyperlink.Control = this.addNewSkinHyperlink;
            this.lciAddNewSkinHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciAddNewSkinHyperlink.Location = new System.Drawing.Point(0, 370);
            this.lciAddNewSkinHyperlink.Name = "lciAddNewSkinHyperlink";
            this.lciAddNewSkinHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciAddNewSkinHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciAddNewSkinHyperlink.Text = "layoutControlItem1";
            this.lciAddNewSkinHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciAddNewSkinHyperlink.TextVisible = false;
            // 
            // lciOpenedSkinsHyperlink
            // 
            this.lciOpenedSkinsHyperlink.Control = this.openedSkinsHyperlink;
            this.lciOpenedSkinsHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciOpenedSkinsHyperlink.Location = new System.Drawing.Point(0, 403);
            this.lciOpenedSkinsHyperlink.Name = "lciOpenedSkinsHyperlink";
            this.lciOpenedSkinsHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciOpenedSkinsHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciOpenedSkinsHyperlink.Text = "layoutControlItem1";
            this.lciOpenedSkinsHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciOpenedSkinsHyperlink.TextVisible = false;
            // 
            // lciExportHyperlink
            // 
            this.lciExportHyperlink.Control = this.exportHyperlink;
            this.lciExportHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciExportHyperlink.Location = new System.Drawing.Point(0, 270);
            this.lciExportHyperlink.Name = "lciExportHyperlink";
            this.lciExportHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciExportHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciExportHyperlink.Text = "layoutControlItem1";
            this.lciExportHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciExportHyperlink.TextVisible = false;
            // 
            // lciImportHyperlink
            // 
            this.lciImportHyperlink.Control = this.importHyperlink;
            this.lciImportHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciImportHyperlink.Location = new System.Drawing.Point(0, 303);
            this.lciImportHyperlink.Name = "lciImportHyperlink";
            this.lciImportHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciImportHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciImportHyperlink.Text = "layoutControlItem1";
            this.lciImportHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciImportHyperlink.TextVisible = false;
            // 
            // lciHelpHyperlink
            // 
            this.lciHelpHyperlink.Control = this.helpHyperlink;
            this.lciHelpHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciHelpHyperlink.Location = new System.Drawing.Point(0, 536);
            this.lciHelpHyperlink.Name = "lciHelpHyperlink";
            this.lciHelpHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciHelpHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciHelpHyperlink.Text = "layoutControlItem1";
            this.lciHelpHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciHelpHyperlink.TextVisible = false;
            // 
            // simpleSeparator4
            // 
            this.simpleSeparator4.AllowHotTrack = false;
            this.simpleSeparator4.CustomizationFormText = "simpleSeparator3";
            this.simpleSeparator4.Location = new System.Drawing.Point(0, 569);
            this.simpleSeparator4.Name = "simpleSeparator4";
            this.simpleSeparator4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 10);
            this.simpleSeparator4.Size = new System.Drawing.Size(255, 1);
            this.simpleSeparator4.Text = "simpleSeparator3";
            // 
            // lciActivateHyperlink
            // 
            this.lciActivateHyperlink.Control = this.activateHyperlink;
            this.lciActivateHyperlink.CustomizationFormText = "layoutControlItem1";
            this.lciActivateHyperlink.Location = new System.Drawing.Point(0, 336);
            this.lciActivateHyperlink.Name = "lciActivateHyperlink";
            this.lciActivateHyperlink.Padding = new DevExpress.XtraLayout.Utils.Padding(30, 0, 10, 10);
            this.lciActivateHyperlink.Size = new System.Drawing.Size(255, 33);
            this.lciActivateHyperlink.Text = "layoutControlItem1";
            this.lciActivateHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.lciActivateHyperlink.TextVisible = false;
            // 
            // MenuView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "MenuView";
            this.Size = new System.Drawing.Size(272, 488);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNewProjectHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSettingsHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExitHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCompareSkinsHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenProjectHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRecentProjectsHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveAllHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveAsHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProjectManagerHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddNewSkinHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOpenedSkinsHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExportHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImportHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciHelpHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciActivateHyperlink)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciNewProjectHyperlink;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem lciLabelControl1;
        public SkinHyperlinkMenu addNewSkinHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciAddNewSkinHyperlink;
        public SkinHyperlinkMenu newProjectHyperlink;
        public SkinHyperlinkMenu saveAllHyperlink;
        public SkinHyperlinkMenu openProjectHyperlink;
        public SkinHyperlinkMenu recentProjectsHyperlink;
        public SkinHyperlinkMenu openedSkinsHyperlink;
        public SkinHyperlinkMenu projectManagerHyperlink;
        public SkinHyperlinkMenu settingsHyperlink;
        public SkinHyperlinkMenu exitHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciSaveAllHyperlink;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.LayoutControlItem lciOpenProjectHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciRecentProjectsHyperlink;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraLayout.LayoutControlItem lciOpenedSkinsHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciProjectManagerHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciSettingsHyperlink;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator3;
        private DevExpress.XtraLayout.LayoutControlItem lciExitHyperlink;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        public SkinHyperlinkMenu compareSkinsHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciCompareSkinsHyperlink;
        public SkinHyperlinkMenu saveAsHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciSaveAsHyperlink;
        public SkinHyperlinkMenu exportHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciExportHyperlink;
        public SkinHyperlinkMenu importHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciImportHyperlink;
        public SkinHyperlinkMenu helpHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciHelpHyperlink;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator4;
        public SkinHyperlinkMenu activateHyperlink;
        private DevExpress.XtraLayout.LayoutControlItem lciActivateHyperlink;
    }
}
