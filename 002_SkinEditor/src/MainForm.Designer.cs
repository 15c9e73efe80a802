namespace SkinEditor {
    partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tabFormControl1 = new SkinEditor.View.Common.SkinTabFormControl();
            this.menuView1 = new SkinEditor.View.MenuView();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.tabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.closeTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllButThisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFullPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openContainingFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabFormControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            this.menuPanel.SuspendLayout();
            this.tabContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabFormControl1
            // 
            this.tabFormControl1.ContextMenuStrip = this.tabContextMenu;
            this.tabFormControl1.Location = new System.Drawing.Point(0, 0);
            this.tabFormControl1.Name = "tabFormControl1";
            this.tabFormControl1.Size = new System.Drawing.Size(1280, 50);
            this.tabFormControl1.TabForm = this;
            this.tabFormControl1.TabIndex = 0;
            this.tabFormControl1.TabStop = false;
            // 
            // menuPanel
            // 
            this.menuPanel.Controls.Add(this.menuView1);
            this.menuPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuPanel.Location = new System.Drawing.Point(0, 50);
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Size = new System.Drawing.Size(230, 750);
            this.menuPanel.TabIndex = 1;
            // 
            // menuView1
            // 
            this.menuView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuView1.Location = new System.Drawing.Point(0, 0);
            this.menuView1.Name = "menuView1";
            this.menuView1.Size = new System.Drawing.Size(230, 750);
            this.menuView1.TabIndex = 0;
            // 
            // tabContextMenu
            // 
            this.tabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeTabMenuItem,
            this.closeAllMenuItem,
            this.closeAllButThisMenuItem,
            this.copyFullPathMenuItem,
            this.openContainingFolderMenuItem});
            this.tabContextMenu.Name = "tabContextMenu";
            this.closeTabMenuItem.Name = "closeTabMenuItem";
            this.closeTabMenuItem.Text = "Close";
            this.closeAllMenuItem.Name = "closeAllMenuItem";
            this.closeAllMenuItem.Text = "Close All";
            this.closeAllButThisMenuItem.Name = "closeAllButThisMenuItem";
            this.closeAllButThisMenuItem.Text = "Close All But This";
            this.copyFullPathMenuItem.Name = "copyFullPathMenuItem";
            this.copyFullPathMenuItem.Text = "Copy Full Path";
            this.openContainingFolderMenuItem.Name = "openContainingFolderMenuItem";
            this.openContainingFolderMenuItem.Text = "Open Containing Folder";
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.MainViewModel);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.menuPanel);
            this.Controls.Add(this.tabFormControl1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabFormControl = this.tabFormControl1;
            this.Text = "Skin Editor";
            ((System.ComponentModel.ISupportInitialize)(this.tabFormControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            this.menuPanel.ResumeLayout(false);
            this.tabContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        internal SkinEditor.View.Common.SkinTabFormControl tabFormControl1;
        internal SkinEditor.View.MenuView menuView1;
        private System.Windows.Forms.Panel menuPanel;
        private System.Windows.Forms.ContextMenuStrip tabContextMenu;
        private System.Windows.Forms.ToolStripMenuItem closeTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllButThisMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyFullPathMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openContainingFolderMenuItem;
    }
}
