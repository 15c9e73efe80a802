using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ScrollAnnotations.Preview;
using SkinEditor.Preview.Common;
using SkinEditor.Preview.PreviewUserControls.Common;
using static SkinEditor.Preview.DesignerLayout;

namespace SkinEditor.Preview {
    partial class PreviewCommon {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.hScrollBar1 = new HScrollBarEx();
            this.vScrollBar1 = new VScrollBarEx();
            this.memoExEdit1 = new DevExpress.XtraEditors.MemoExEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkButton1 = new DevExpress.XtraEditors.CheckButton();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.buttonEdit4 = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEdit3 = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEdit2 = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroup10 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup11 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.galleryControl1 = new GalleryControl();
            this.galleryControlClient1 = new GalleryControlClient();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.showAdornerCheckEdit = new CheckEdit();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.allowHotTrackCheckEdit = new CheckEdit();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonEdit5 = new DevExpress.XtraEditors.ButtonEdit();
            this.xtraTabControl2 = new SkinXtraTabControl();
            this.xtraTabPage6 = new XtraTabPage();
            this.skinRootPanel1 = new SkinRootPanel();
            this.xtraTabPage7 = new XtraTabPage();
            this.skinRootPanel2 = new SkinRootPanel();
            this.panelControl2 = new PanelControl();
            this.simpleButton6 = new FocusedSimpleButton();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.windowsUIButtonPanel1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.groupControl21 = new GroupControl();
            this.separatorControl2 = new SeparatorControl();
            this.separatorControl1 = new SeparatorControl();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnShowOverlay = new SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.groupControl1 = new GroupControl();
            this.splitContainerControl1 = new SplitContainerControl();
            this.groupControl2 = new GroupControl();
            this.groupControl3 = new GroupControl();
            this.splitContainerControl2 = new SplitContainerControl();
            this.groupControl4 = new GroupControl();
            this.panel1 = new Panel();
            this.xtraTabPage8 = new XtraTabPage();
            this.groupControl22 = new GroupControl();
            this.groupControl23 = new GroupControl();
            this.groupControl24 = new GroupControl();
            this.groupControl25 = new GroupControl();
            this.xtraTabPage2 = new XtraTabPage();
            this.groupControl7 = new GroupControlPreview();
            this.groupControl8 = new GroupControlPreview();
            this.groupControl6 = new GroupControlPreview();
            this.groupControl5 = new GroupControlPreview();
            this.xtraTabPage3 = new XtraTabPage();
            this.groupControlPreview1 = new GroupControlPreview();
            this.groupControlPreview2 = new GroupControlPreview();
            this.groupControlPreview3 = new GroupControlPreview();
            this.groupControlPreview4 = new GroupControlPreview();
            this.xtraTabPage4 = new XtraTabPage();
            this.groupControlPreview5 = new GroupControlPreview();
            this.groupControlPreview6 = new GroupControlPreview();
            this.groupControlPreview7 = new GroupControlPreview();
            this.groupControlPreview8 = new GroupControlPreview();
            this.xtraTabPage5 = new XtraTabPage();
            this.groupControlPreview9 = new GroupControlPreview();
            this.groupControlPreview10 = new GroupControlPreview();
            this.groupControlPreview11 = new GroupControlPreview();
            this.groupControlPreview12 = new GroupControlPreview();
            this.xtraTabPage9 = new XtraTabPage();
            this.skinRootPanel3 = new SkinRootPanel();
            this.panelControl3 = new PanelControl();
            this.listBoxAnnotations1 = new ListBoxAnnotations();
            this.filterTreeAnnotations1 = new FilterTreeAnnotations();
            this.xtraTabPage10 = new XtraTabPage();
            this.skinRootPanel4 = new SkinRootPanel();
            this.filterPanelPreview1 = new FilterPanelPreview();
            this.simpleButton7 = new SimpleButton();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitContainerControl3 = new SplitContainerControl();
            this.splitContainerControl4 = new SplitContainerControl();
            this.dropDownButton2 = new DropDownButton();
            this.checkButton2 = new CheckButton();
            this.simpleButton8 = new SimpleButton();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage11 = new XtraTabPage();
            this.skinRootPanel5 = new SkinRootPanel();
            this.filterControlPreview1 = new FilterControlPreview();
            this.checkEdit1 = new CheckEdit();
            this.SuspendLayout();
            // 
            // xtraTabControl2 (main pages)
            // 
            this.xtraTabControl2.Dock = DockStyle.Fill;
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.TabPages.AddRange(new XtraTabPage[] { this.xtraTabPage6, this.xtraTabPage7, this.xtraTabPage9, this.xtraTabPage10, this.xtraTabPage11 });
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage6;
            this.xtraTabPage6.Text = "Controls";
            this.xtraTabPage7.Text = "Containers";
            this.xtraTabPage9.Text = "Scroll Annotations";
            this.xtraTabPage10.Text = "Filter Panel";
            this.xtraTabPage11.Text = "Filter Control";
            AddFill(this.xtraTabPage6, this.skinRootPanel1);
            AddFill(this.xtraTabPage7, this.skinRootPanel2);
            AddFill(this.xtraTabPage9, this.skinRootPanel3);
            AddFill(this.xtraTabPage10, this.skinRootPanel4);
            AddFill(this.xtraTabPage11, this.skinRootPanel5);
            // 
            // skinRootPanel1: buttons, editors, lists, scroll bars, gallery, layout
            // 
            this.simpleButton1.Text = "Button";
            this.simpleButton2.Text = "Disabled";
            this.simpleButton2.Enabled = false;
            this.simpleButton3.Text = "Button";
            this.simpleButton4.Text = "Button";
            this.simpleButton5.Text = "Show Wizard";
            this.simpleButton5.Click += new EventHandler(this.simpleButton5_Click);
            this.simpleButton6.Text = "Focused";
            this.simpleButton7.Text = "Button";
            this.simpleButton8.Text = "Button";
            this.btnShowOverlay.Text = "Show Overlay";
            this.btnShowOverlay.Click += new EventHandler(this.OnShowOverlayClick);
            this.checkButton1.Text = "Check Button";
            this.checkButton1.Checked = true;
            this.checkButton2.Text = "Check Button";
            this.dropDownButton1.Text = "Drop-Down";
            this.dropDownButton1.ArrowButtonClick += new EventHandler(this.dropDownButton1_ArrowButtonClick);
            this.dropDownButton2.Text = "Drop-Down";
            this.labelControl1.Text = "Label";
            this.labelControl2.Text = "Label";
            this.memoEdit1.Text = "Memo";
            this.memoEdit1.Size = new Size(200, 60);
            this.listBoxControl1.Items.AddRange(new object[] { Color.Empty });
            this.listBoxControl1.Size = new Size(180, 160);
            this.checkedListBoxControl1.Items.AddRange(new object[] { "Item 1", "Item 2", "Item 3" });
            this.checkedListBoxControl1.Size = new Size(180, 100);
            this.showAdornerCheckEdit.Properties.Caption = "Show adorner layer";
            this.showAdornerCheckEdit.CheckedChanged += new EventHandler(this.showAdornerCheckEdit_CheckedChanged);
            this.allowHotTrackCheckEdit.Properties.Caption = "Allow hot track";
            this.allowHotTrackCheckEdit.CheckedChanged += new EventHandler(this.allowHotTrackCheckEdit_CheckedChanged);
            this.checkEdit1.Properties.Caption = "Check Edit";
            this.checkEdit1.CheckedChanged += new EventHandler(this.CheckEdit1_CheckedChanged);
            this.hScrollBar1.Size = new Size(200, 18);
            this.vScrollBar1.Size = new Size(18, 120);
            this.galleryControl1.Controls.Add(this.galleryControlClient1);
            this.galleryControl1.Size = new Size(300, 160);
            this.panel1.Size = new Size(220, 120);
            this.panelControl1.Size = new Size(200, 100);
            this.progressPanel1.Size = new Size(200, 60);
            this.separatorControl1.Size = new Size(200, 20);
            this.separatorControl2.Size = new Size(20, 100);
            this.windowsUIButtonPanel1.Size = new Size(200, 60);
            this.mainLayoutControl.Root = this.layoutControlGroup1;
            this.mainLayoutControl.Size = new Size(400, 200);
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.tabbedControlGroup1 });
            this.layoutControlGroup1.TextVisible = false;
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup9;
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new Size(300, 120);
            this.Root.TextVisible = false;
            AddFlow(this.skinRootPanel1, this.simpleButton1, this.simpleButton2, this.simpleButton3, this.simpleButton4, this.simpleButton5, this.simpleButton6,
                this.simpleButton7, this.simpleButton8, this.btnShowOverlay, this.checkButton1, this.checkButton2, this.dropDownButton1, this.dropDownButton2,
                this.labelControl1, this.labelControl2, this.buttonEdit1, this.buttonEdit2, this.buttonEdit3, this.buttonEdit4, this.buttonEdit5, this.spinEdit1,
                this.memoEdit1, this.memoExEdit1, this.listBoxControl1, this.checkedListBoxControl1, this.checkEdit1, this.showAdornerCheckEdit,
                this.allowHotTrackCheckEdit, this.hScrollBar1, this.vScrollBar1, this.galleryControl1, this.panel1, this.panelControl1, this.progressPanel1,
                this.separatorControl1, this.separatorControl2, this.windowsUIButtonPanel1, this.mainLayoutControl, this.layoutControl);
            // 
            // skinRootPanel2: group controls, split containers, tabs
            // 
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2, this.xtraTabPage3, this.xtraTabPage4, this.xtraTabPage5, this.xtraTabPage8 });
            this.xtraTabControl1.Size = new Size(600, 300);
            this.xtraTabPage1.Text = "Group Controls";
            this.xtraTabPage2.Text = "Group Previews";
            this.xtraTabPage3.Text = "Group Previews 2";
            this.xtraTabPage4.Text = "Group Previews 3";
            this.xtraTabPage5.Text = "Group Previews 4";
            this.xtraTabPage8.Text = "Group Controls 2";
            AddFill(this.splitContainerControl1.Panel1, this.groupControl1);
            AddFill(this.splitContainerControl1.Panel2, this.groupControl2);
            AddFill(this.splitContainerControl2.Panel1, this.groupControl3);
            AddFill(this.splitContainerControl2.Panel2, this.groupControl4);
            AddFlow(this.xtraTabPage1, this.splitContainerControl1, this.splitContainerControl2);
            AddFlow(this.xtraTabPage2, this.groupControl5, this.groupControl6, this.groupControl7, this.groupControl8);
            AddFlow(this.xtraTabPage3, this.groupControlPreview1, this.groupControlPreview2, this.groupControlPreview3, this.groupControlPreview4);
            AddFlow(this.xtraTabPage4, this.groupControlPreview5, this.groupControlPreview6, this.groupControlPreview7, this.groupControlPreview8);
            AddFlow(this.xtraTabPage5, this.groupControlPreview9, this.groupControlPreview10, this.groupControlPreview11, this.groupControlPreview12);
            AddFlow(this.xtraTabPage8, this.groupControl21, this.groupControl22, this.groupControl23, this.groupControl24, this.groupControl25);
            AddFlow(this.skinRootPanel2, this.xtraTabControl1, this.panelControl2, this.splitContainerControl3, this.splitContainerControl4);
            // 
            // skinRootPanel3..5: scroll annotations, filter panel, filter control
            // 
            AddFlow(this.skinRootPanel3, this.panelControl3, this.listBoxAnnotations1, this.filterTreeAnnotations1);
            AddFill(this.skinRootPanel4, this.filterPanelPreview1);
            AddFill(this.skinRootPanel5, this.filterControlPreview1);
            // 
            // PreviewCommon
            // 
            this.Controls.Add(this.xtraTabControl2);
            this.Name = "PreviewCommon";
            this.Size = new Size(900, 600);
            this.ResumeLayout(false);
        }
    }

    /// <summary>Layout helpers of the hand-written designer files (previews and dialog views).</summary>
    internal static class DesignerLayout {
        /// <summary>Places the controls one after another (wrapping) in a scrollable flow inside the parent.</summary>
        internal static void AddFlow(Control parent, params Control[] controls) {
            var flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.AutoScroll = true;
            flow.Controls.AddRange(controls);
            parent.Controls.Add(flow);
        }
        internal static void AddFill(Control parent, Control control) {
            control.Dock = DockStyle.Fill;
            parent.Controls.Add(control);
        }
    }
}
