/*
 * Hosts a WindowsUIPreview inside a single "MAIN" tab page, nested in a padded skin root panel and
 * a borderless panel, all docked to fill. UpdateLookAndFeel pushes the edited skin into the root
 * panel's children and into the shared bar and docking controller. StorePreview saves the radio
 * group index and the selected document index into a PreviewSyncInfo under string keys, and
 * RestorePreview reads the same keys back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using SkinEditor.Preview;
using SkinEditor.Preview.Common;

namespace SkinEditor.Preview
{
    [ViewType("MetroUI")]
    public class PreviewWindowsUI : PreviewObjectBase
    {
        System.ComponentModel.IContainer components;
        SkinXtraTabControl xtraTabControl1;
        XtraTabPage xtraTabPage1;
        /// <summary>
        /// Assigned as the preview's Controller and created inside components, so Dispose releases
        /// it.
        /// </summary>
        DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        WindowsUIPreview windowsUIPreview;
        SkinRootPanel skinRootPanel1;
        PanelControl panelControl1;

        public PreviewWindowsUI()
        : base()
        {
            InitializeComponent();
            BorderStyle = BorderStyles.Default;
            AutoScroll = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            windowsUIPreview = new WindowsUIPreview();
            barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
            xtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            skinRootPanel1 = new SkinEditor.Preview.Common.SkinRootPanel();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            skinRootPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // windowsUIPreview
            // 
            windowsUIPreview.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            windowsUIPreview.Controller = barAndDockingController1;
            windowsUIPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            windowsUIPreview.Location = new System.Drawing.Point(0, 0);
            windowsUIPreview.Name = "windowsUIPreview";
            windowsUIPreview.Size = new System.Drawing.Size(1355, 1078);
            windowsUIPreview.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(20, 20);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new System.Drawing.Size(1383, 1138);
            xtraTabControl1.TabIndex = 25;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
            {
            xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(skinRootPanel1);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(1375, 1098);
            xtraTabPage1.Text = "MAIN";
            // 
            // skinRootPanel1
            // 
            skinRootPanel1.Controls.Add(panelControl1);
            skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            skinRootPanel1.Location = new System.Drawing.Point(0, 0);
            skinRootPanel1.Name = "skinRootPanel1";
            skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
            skinRootPanel1.Size = new System.Drawing.Size(1375, 1098);
            skinRootPanel1.TabIndex = 6;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(windowsUIPreview);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(10, 10);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1355, 1078);
            panelControl1.TabIndex = 0;
            // 
            // PreviewWindowsUI
            // 
            Appearance.BackColor = Color.FromArgb(97, 97, 97);
            Appearance.Options.UseBackColor = true;
            Controls.Add(xtraTabControl1);
            Name = "PreviewWindowsUI";
            Size = new System.Drawing.Size(1423, 1178);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            skinRootPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel)
        {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
            // The controller is a component rather than a child control, so its look and feel is
            // parented to the skin separately.
            this.barAndDockingController1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }

        public override object StorePreview()
        {
            PreviewSyncInfo sync = new PreviewSyncInfo();

            // These key strings must match the ones read in RestorePreview.
            sync.Store("windowsUIPreview.radioGroup1.SelectedIndex", windowsUIPreview.radioGroup1.SelectedIndex);
            sync.Store("windowsUIPreview.SelectedDocumentIndex", windowsUIPreview.GetSelectedDocumentIndex());
            return sync;
        }

        public override void RestorePreview(object storeObject)
        {
            PreviewSyncInfo sync = storeObject as PreviewSyncInfo;
            // Null or any object other than a PreviewSyncInfo leaves the preview unchanged.
            if (sync == null)
                return;

            windowsUIPreview.radioGroup1.SelectedIndex = sync.Restore<int>("windowsUIPreview.radioGroup1.SelectedIndex");
            windowsUIPreview.SetSelectedDocumentIndex(sync.Restore<int>("windowsUIPreview.SelectedDocumentIndex"));
        }
    }
}
