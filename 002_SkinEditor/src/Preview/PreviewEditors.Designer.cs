using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DataVisualization;
using DevExpress.XtraTab;
using DevExpress.XtraScheduler;
using SkinEditor.Preview.Common;
using SkinEditor.Preview.PreviewUserControls.Common;
using static SkinEditor.Preview.DesignerLayout;

namespace SkinEditor.Preview {
    partial class PreviewEditors {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.checkEdit1 = new CheckEdit();
            this.checkEdit2 = new CheckEdit();
            this.buttonEdit1 = new ButtonEdit();
            this.calcEdit1 = new CalcEdit();
            this.spinEdit1 = new SpinEdit();
            this.dateEdit1 = new DateEdit();
            this.dateEdit2 = new DateEdit();
            this.advTextEdit = new TextEdit();
            this.dataNavigator1 = new DataNavigator();
            this.breadCrumbEdit1 = new BreadCrumbEdit();
            this.tokenEdit1 = new TokenEdit();
            this.radioGroup1 = new RadioGroup();
            this.progressBarControl1 = new ProgressBarControl();
            this.progressBarControl2 = new ProgressBarControl();
            this.spinEdit2 = new SpinEdit();
            this.buttonEdit2 = new ButtonEdit();
            this.checkEdit3 = new CheckEdit();
            this.marqueeProgressBarControl4 = new MarqueeProgressBarControl();
            this.marqueeProgressBarControl3 = new MarqueeProgressBarControl();
            this.marqueeProgressBarControl1 = new MarqueeProgressBarControl();
            this.hyperLinkEdit2 = new HyperLinkEdit();
            this.hyperLinkEdit1 = new HyperLinkEdit();
            this.buttonEdit3 = new ButtonEdit();
            this.peLoading = new PictureEdit();
            this.btnShowSplashScreen = new SimpleButton();
            this.btnShowOutlookLikeBeakForm = new SimpleButton();
            this.btnShowWaitForm = new SimpleButton();
            this.flyoutPanel1 = new DevExpress.Utils.FlyoutPanel();
            this.skinTabControl = new SkinXtraTabControl();
            this.tpEditors = new XtraTabPage();
            this.tpRange = new XtraTabPage();
            this.toggleSwitch1 = new ToggleSwitch();
            this.toggleSwitch2 = new ToggleSwitch();
            this.marqueeProgressBarControl2 = new MarqueeProgressBarControl();
            this.tpTrackBar = new XtraTabPage();
            this.zoomTrackBarControl4 = new ZoomTrackBarControl();
            this.zoomTrackBarControl5 = new ZoomTrackBarControl();
            this.zoomTrackBarControl6 = new ZoomTrackBarControl();
            this.zoomTrackBarControl3 = new ZoomTrackBarControl();
            this.zoomTrackBarControl2 = new ZoomTrackBarControl();
            this.zoomTrackBarControl1 = new ZoomTrackBarControl();
            this.trackBarControl2 = new TrackBarControl();
            this.rangeTrackBarControl6 = new RangeTrackBarControl();
            this.trackBarControl3 = new TrackBarControl();
            this.rangeTrackBarControl5 = new RangeTrackBarControl();
            this.trackBarControl4 = new TrackBarControl();
            this.rangeTrackBarControl4 = new RangeTrackBarControl();
            this.trackBarControl5 = new TrackBarControl();
            this.rangeTrackBarControl3 = new RangeTrackBarControl();
            this.trackBarControl6 = new TrackBarControl();
            this.rangeTrackBarControl2 = new RangeTrackBarControl();
            this.trackBarControl7 = new TrackBarControl();
            this.rangeTrackBarControl1 = new RangeTrackBarControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.label1 = new System.Windows.Forms.Label();
            this.rangeControlWithNumericClient = new RangeControl();
            this.numericChartClient = new NumericChartRangeControlClient();
            this.dateTimeChartClient = new DateTimeChartRangeControlClient();
            this.lookUpEdit1 = new LookUpEdit();
            this.comboBoxEdit1 = new ComboBoxEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.searchControl2 = new SearchControl();
            this.searchControl1 = new SearchControl();
            this.ratingControl = new RatingControl();
            this.tpCalendar = new XtraTabPage();
            this.calendarControl = new CalendarControl();
            this.ceShowHeader = new CheckEdit();
            this.labelControl3 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.seColumnCount = new SpinEdit();
            this.seRowCount = new SpinEdit();
            this.ceShowTime = new CheckEdit();
            this.cbView = new ImageComboBoxEdit();
            this.ceShowWeekNumbers = new CheckEdit();
            this.cbShowClear = new CheckEdit();
            this.cbShowToday = new CheckEdit();
            this.skinRootPanel1 = new SkinRootPanel();
            this.skinRootPanel2 = new SkinRootPanel();
            this.skinRootPanel3 = new SkinRootPanel();
            this.skinRootPanel4 = new SkinRootPanel();
            this.skinRootPanel5 = new SkinRootPanel();
            this.panelControl2 = new PanelControl();
            this.panelControl3 = new PanelControl();
            this.panelControl4 = new PanelControl();
            this.panelControl5 = new PanelControl();
            this.schedulerControl1 = new SchedulerControl();
            this.schedulerStorage1 = new SchedulerStorage();
            this.rangeControl1 = new RangeControl();
            this.label3 = new System.Windows.Forms.Label();
            this.cbThumbnailDisplay = new ImageComboBoxEdit();
            this.labelControl4 = new LabelControl();
            this.tpCheckEdit = new XtraTabPage();
            this.cePreviewCheckEdit = new CheckEdit();
            this.mruEdit1 = new MRUEdit();
            this.radioGroup2 = new RadioGroup();
            this.tpContextButtons = new XtraTabPage();
            this.skinRootPanel6 = new SkinRootPanel();
            this.peContextButtons = new PictureEdit();
            this.btnShowSkinnedSplashScreen = new SimpleButton();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpStepProgressBar = new XtraTabPage();
            this.stepProgressBar1 = new StepProgressBar();
            this.stepProgressBarItem1 = new StepProgressBarItem();
            this.stepProgressBarItem2 = new StepProgressBarItem();
            this.stepProgressBarItem3 = new StepProgressBarItem();
            this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
            this.skinRootPanel7 = new SkinRootPanel();
            this.stepProgressBar2 = new StepProgressBar();
            this.stepProgressBarItem4 = new StepProgressBarItem();
            this.stepProgressBarItem5 = new StepProgressBarItem();
            this.stepProgressBarItem6 = new StepProgressBarItem();
            this.tpXtraMessageBox = new XtraTabPage();
            this.inplaceEditorsPage = new XtraTabPage();
            this.xtraMessageBoxPreview1 = new XtraMessageBoxPreview();
            this.inplaceEditorsPreview1 = new InplaceEditorsPreview();
            this.pageTileControl = new XtraTabPage();
            this.skinRootPanel8 = new SkinRootPanel();
            this.tileControl1 = new TileControl();
            this.tileGroup2 = new TileGroup();
            this.tileGroup3 = new TileGroup();
            this.panelControl1 = new PanelControl();
            this.tileItem1 = new TileItem();
            this.tileItem5 = new TileItem();
            this.tileItem2 = new TileItem();
            this.tileItem6 = new TileItem();
            this.tileItem3 = new TileItem();
            this.tileItem7 = new TileItem();
            this.tileItem8 = new TileItem();
            this.tileItem4 = new TileItem();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlRight.Dock = DockStyle.Right;
            // 
            // skinTabControl
            // 
            this.skinTabControl.Dock = DockStyle.Fill;
            this.skinTabControl.Name = "skinTabControl";
            this.skinTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.tpEditors, this.tpRange, this.tpTrackBar, this.tpCalendar, this.tpCheckEdit, this.tpContextButtons,
            this.tpStepProgressBar, this.tpXtraMessageBox, this.inplaceEditorsPage, this.pageTileControl});
            this.skinTabControl.SelectedTabPage = this.tpEditors;
            this.tpEditors.Text = "Editors";
            this.tpRange.Text = "Range Control";
            this.tpTrackBar.Text = "Track Bars";
            this.tpCalendar.Text = "Calendar";
            this.tpCheckEdit.Text = "Check Edit";
            this.tpContextButtons.Text = "Context Buttons";
            this.tpStepProgressBar.Text = "Step Progress Bar";
            this.tpXtraMessageBox.Text = "Message Box";
            this.inplaceEditorsPage.Text = "In-place Editors";
            this.pageTileControl.Text = "Tile Control";
            AddFill(this.tpEditors, this.skinRootPanel1);
            AddFill(this.tpRange, this.skinRootPanel2);
            AddFill(this.tpTrackBar, this.skinRootPanel3);
            AddFill(this.tpCalendar, this.skinRootPanel4);
            AddFill(this.tpCheckEdit, this.skinRootPanel5);
            AddFill(this.tpContextButtons, this.skinRootPanel6);
            AddFill(this.tpStepProgressBar, this.skinRootPanel7);
            AddFill(this.tpXtraMessageBox, this.xtraMessageBoxPreview1);
            AddFill(this.inplaceEditorsPage, this.inplaceEditorsPreview1);
            AddFill(this.pageTileControl, this.skinRootPanel8);
            // 
            // tpEditors
            // 
            this.checkEdit1.Properties.Caption = "Check Edit";
            this.checkEdit2.Properties.Caption = "Check Edit (checked)";
            this.checkEdit2.Checked = true;
            this.checkEdit3.Properties.Caption = "Disable editors";
            this.checkEdit3.CheckedChanged += new EventHandler(this.checkEdit3_CheckedChanged);
            this.advTextEdit.Text = "Text Edit";
            this.radioGroup1.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(0, "Radio 1"), new RadioGroupItem(1, "Radio 2") });
            this.radioGroup1.Size = new Size(200, 60);
            this.radioGroup2.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(0, "Radio 1"), new RadioGroupItem(1, "Radio 2") });
            this.radioGroup2.Size = new Size(200, 60);
            this.progressBarControl1.Position = 60;
            this.progressBarControl1.Size = new Size(200, 18);
            this.progressBarControl2.Position = 40;
            this.progressBarControl2.Size = new Size(18, 100);
            this.hyperLinkEdit1.Text = "www.example.com";
            this.hyperLinkEdit2.Text = "Hyperlink";
            this.btnShowSplashScreen.Text = "Show Splash Screen";
            this.btnShowSplashScreen.Click += new EventHandler(this.ShowSplashScreen_Click);
            this.btnShowWaitForm.Text = "Show Wait Form";
            this.btnShowWaitForm.Click += new EventHandler(this.ShowWaitForm_Click);
            this.btnShowOutlookLikeBeakForm.Text = "Show Flyout Panel";
            this.btnShowOutlookLikeBeakForm.Click += new EventHandler(this.ShowOutlookLikeBeakForm_Click);
            this.btnShowSkinnedSplashScreen.Text = "Show Skin Splash Screen";
            this.btnShowSkinnedSplashScreen.Click += new EventHandler(this.btnShowSkinnedSplashScreen_Click);
            this.toggleSwitch1.Toggled += new EventHandler(this.toggleSwitch1_Toggled);
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] { "Item 1", "Item 2", "Item 3" });
            this.mruEdit1.Properties.Items.AddRange(new object[] { "Item 1", "Item 2" });
            this.flyoutPanel1.Size = new Size(200, 100);
            this.flyoutPanel1.Visible = false;
            this.label1.Text = "Layout:";
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new Size(300, 80);
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3, this.layoutControlItem4 });
            this.Root.TextVisible = false;
            this.layoutControlItem1.Text = "Item 1";
            this.layoutControlItem2.Text = "Item 2";
            this.layoutControlItem3.Text = "Item 3";
            this.layoutControlItem4.Text = "Item 4";
            this.panelControl1.Size = new Size(120, 60);
            this.panelControl2.Size = new Size(120, 60);
            this.panelControl3.Size = new Size(120, 60);
            this.panelControl4.Size = new Size(120, 60);
            this.panelControl5.Size = new Size(120, 60);
            AddFlow(this.skinRootPanel1, this.checkEdit1, this.checkEdit2, this.checkEdit3, this.advTextEdit, this.buttonEdit1, this.buttonEdit2, this.buttonEdit3,
                this.calcEdit1, this.spinEdit1, this.spinEdit2, this.dateEdit1, this.dateEdit2, this.comboBoxEdit1, this.lookUpEdit1, this.mruEdit1,
                this.breadCrumbEdit1, this.tokenEdit1, this.searchControl1, this.searchControl2, this.radioGroup1, this.radioGroup2,
                this.progressBarControl1, this.progressBarControl2, this.marqueeProgressBarControl1, this.marqueeProgressBarControl2,
                this.marqueeProgressBarControl3, this.marqueeProgressBarControl4, this.hyperLinkEdit1, this.hyperLinkEdit2, this.toggleSwitch1,
                this.toggleSwitch2, this.ratingControl, this.dataNavigator1, this.peLoading, this.btnShowSplashScreen, this.btnShowSkinnedSplashScreen,
                this.btnShowWaitForm, this.btnShowOutlookLikeBeakForm, this.label1, this.layoutControl, this.panelControl1, this.panelControl2,
                this.panelControl3, this.panelControl4, this.panelControl5, this.flyoutPanel1);
            // 
            // tpRange
            // 
            this.numericChartClient.CustomizeSeries += new ClientDataSourceProviderCustomizeSeriesEventHandler(this.numericChartClient_CustomizeSeries);
            this.dateTimeChartClient.CustomizeSeries += new ClientDataSourceProviderCustomizeSeriesEventHandler(this.dateTimeChartClient_CustomizeSeries);
            this.rangeControlWithNumericClient.Client = this.numericChartClient;
            this.rangeControlWithNumericClient.Size = new Size(600, 120);
            this.rangeControl1.Client = this.dateTimeChartClient;
            this.rangeControl1.Size = new Size(600, 120);
            this.schedulerControl1.Size = new Size(600, 250);
            this.label3.Text = "Thumbnail display:";
            this.labelControl4.Text = "Scheduler";
            foreach(RangeControlDataDisplayType displayType in Enum.GetValues(typeof(RangeControlDataDisplayType)))
                this.cbThumbnailDisplay.Properties.Items.Add(new ImageComboBoxItem(displayType.ToString(), displayType));
            this.cbThumbnailDisplay.SelectedIndexChanged += new EventHandler(this.cbThumbnailDisplay_SelectedIndexChanged);
            AddFlow(this.skinRootPanel2, this.rangeControlWithNumericClient, this.rangeControl1, this.labelControl4, this.label3, this.cbThumbnailDisplay, this.schedulerControl1);
            // 
            // tpTrackBar
            // 
            AddFlow(this.skinRootPanel3, this.trackBarControl2, this.trackBarControl3, this.trackBarControl4, this.trackBarControl5, this.trackBarControl6,
                this.trackBarControl7, this.rangeTrackBarControl1, this.rangeTrackBarControl2, this.rangeTrackBarControl3, this.rangeTrackBarControl4,
                this.rangeTrackBarControl5, this.rangeTrackBarControl6, this.zoomTrackBarControl1, this.zoomTrackBarControl2, this.zoomTrackBarControl3,
                this.zoomTrackBarControl4, this.zoomTrackBarControl5, this.zoomTrackBarControl6);
            // 
            // tpCalendar
            // 
            this.labelControl1.Text = "Rows:";
            this.labelControl2.Text = "Columns:";
            this.labelControl3.Text = "View:";
            this.seRowCount.Value = 1;
            this.seRowCount.EditValueChanged += new EventHandler(this.seRowCount_EditValueChanged);
            this.seColumnCount.Value = 1;
            this.seColumnCount.EditValueChanged += new EventHandler(this.seColumnCount_EditValueChanged);
            this.ceShowHeader.Properties.Caption = "Show month headers";
            this.ceShowHeader.CheckedChanged += new EventHandler(this.ceShowHeader_CheckedChanged);
            this.ceShowTime.Properties.Caption = "Show time";
            this.ceShowTime.CheckedChanged += new EventHandler(this.ceShowTime_CheckedChanged);
            this.ceShowWeekNumbers.Properties.Caption = "Show week numbers";
            this.ceShowWeekNumbers.CheckedChanged += new EventHandler(this.ceShowWeekNumbers_CheckedChanged);
            this.cbShowToday.Properties.Caption = "Show Today button";
            this.cbShowToday.CheckedChanged += new EventHandler(this.cbShowToday_CheckedChanged);
            this.cbShowClear.Properties.Caption = "Show Clear button";
            this.cbShowClear.CheckedChanged += new EventHandler(this.cbShowClear_CheckedChanged);
            this.cbView.SelectedValueChanged += new EventHandler(this.cbView_SelectedValueChanged);
            AddFlow(this.skinRootPanel4, this.calendarControl, this.labelControl1, this.seRowCount, this.labelControl2, this.seColumnCount, this.labelControl3,
                this.cbView, this.ceShowHeader, this.ceShowTime, this.ceShowWeekNumbers, this.cbShowToday, this.cbShowClear);
            // 
            // tpCheckEdit, tpContextButtons, tpStepProgressBar, pageTileControl
            // 
            this.cePreviewCheckEdit.Properties.Caption = "Check Edit";
            this.skinRootPanel5.Controls.Add(this.cePreviewCheckEdit);
            this.peContextButtons.Size = new Size(300, 200);
            this.skinRootPanel6.Controls.Add(this.peContextButtons);
            this.stepProgressBar1.Items.AddRange(new StepProgressBarItem[] { this.stepProgressBarItem1, this.stepProgressBarItem2, this.stepProgressBarItem3 });
            this.stepProgressBar2.Items.AddRange(new StepProgressBarItem[] { this.stepProgressBarItem4, this.stepProgressBarItem5, this.stepProgressBarItem6 });
            this.stepProgressBar1.Size = new Size(500, 80);
            this.stepProgressBar2.Size = new Size(500, 80);
            AddFill(this.skinRootPanel7, this.tablePanel1);
            AddFlow(this.tablePanel1, this.stepProgressBar1, this.stepProgressBar2);
            this.tileControl1.Groups.Add(this.tileGroup2);
            this.tileControl1.Groups.Add(this.tileGroup3);
            this.tileGroup2.Items.Add(this.tileItem1);
            this.tileGroup2.Items.Add(this.tileItem2);
            this.tileGroup2.Items.Add(this.tileItem3);
            this.tileGroup2.Items.Add(this.tileItem4);
            this.tileGroup3.Items.Add(this.tileItem5);
            this.tileGroup3.Items.Add(this.tileItem6);
            this.tileGroup3.Items.Add(this.tileItem7);
            this.tileGroup3.Items.Add(this.tileItem8);
            AddFill(this.skinRootPanel8, this.tileControl1);
            // 
            // PreviewEditors
            // 
            this.Controls.Add(this.skinTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PreviewEditors";
            this.Size = new Size(900, 600);
            this.ResumeLayout(false);
        }
    }
}
