/*
 * Builds a skin-editor preview page full of editor controls on tab pages and points the highlight
 * guide at whichever control shows the skin element the user selected. The constructor runs the
 * designer setup first and then fills the controls with sample data: a navigator with 100 rows,
 * chart range clients, a lookup of look-and-feel styles, calendar options and a small scheduler
 * with resources, appointments and one dependency. ShowAdornerGuideCore is the selection hook; it
 * switches to the right tab page, sometimes changes a control's state, and sets the guide's target
 * and padding. OnLoad does the work that needs the page laid out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using DevExpress.Diagram.Core;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DataVisualization;
using DevExpress.Utils.MVVM.UI;
using SkinEditor.Preview.Common;
using SkinEditor.Model;
using DevExpress.Utils.VisualEffects;
using DevExpress.Data.Extensions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using SkinEditor.ViewModel;
using DevExpress.XtraEditors.Repository;
using SkinEditor.Preview.PreviewUserControls.Common;

namespace SkinEditor.Preview
{
    [ViewType("Editors")]
    public partial class PreviewEditors : PreviewObjectBase
    {
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private ButtonEdit buttonEdit1;
        private CalcEdit calcEdit1;
        private SpinEdit spinEdit1;
        private DateEdit dateEdit1;
        private DateEdit dateEdit2;
        private TextEdit advTextEdit;
        private DataNavigator dataNavigator1;
        private BreadCrumbEdit breadCrumbEdit1;
        private TokenEdit tokenEdit1;
        private RadioGroup radioGroup1;
        private ProgressBarControl progressBarControl1;
        private ProgressBarControl progressBarControl2;
        private SpinEdit spinEdit2;
        private ButtonEdit buttonEdit2;
        private CheckEdit checkEdit3;
        private MarqueeProgressBarControl marqueeProgressBarControl4;
        private MarqueeProgressBarControl marqueeProgressBarControl3;
        private MarqueeProgressBarControl marqueeProgressBarControl1;
        private HyperLinkEdit hyperLinkEdit2;
        private HyperLinkEdit hyperLinkEdit1;
        private ButtonEdit buttonEdit3;
        private PictureEdit peLoading;
        private SimpleButton btnShowSplashScreen;
        private SimpleButton btnShowOutlookLikeBeakForm;
        private SimpleButton btnShowWaitForm;
        private DevExpress.Utils.FlyoutPanel flyoutPanel1;
        /// <summary>
        /// Tab control that holds every preview page; ShowAdornerGuideCore switches its
        /// SelectedTabPage before setting a guide target, and targets the whole control when a Skin
        /// rather than an element is selected.
        /// </summary>
        private SkinXtraTabControl skinTabControl;
        private XtraTabPage tpEditors;
        private XtraTabPage tpRange;
        private ToggleSwitch toggleSwitch1;
        private ToggleSwitch toggleSwitch2;
        private MarqueeProgressBarControl marqueeProgressBarControl2;
        private XtraTabPage tpTrackBar;
        private ZoomTrackBarControl zoomTrackBarControl4;
        private ZoomTrackBarControl zoomTrackBarControl5;
        private ZoomTrackBarControl zoomTrackBarControl6;
        private ZoomTrackBarControl zoomTrackBarControl3;
        private ZoomTrackBarControl zoomTrackBarControl2;
        private ZoomTrackBarControl zoomTrackBarControl1;
        private TrackBarControl trackBarControl2;
        private RangeTrackBarControl rangeTrackBarControl6;
        private TrackBarControl trackBarControl3;
        private RangeTrackBarControl rangeTrackBarControl5;
        private TrackBarControl trackBarControl4;
        private RangeTrackBarControl rangeTrackBarControl4;
        private TrackBarControl trackBarControl5;
        private RangeTrackBarControl rangeTrackBarControl3;
        private TrackBarControl trackBarControl6;
        private RangeTrackBarControl rangeTrackBarControl2;
        private TrackBarControl trackBarControl7;
        private RangeTrackBarControl rangeTrackBarControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.Label label1;
        private RangeControl rangeControlWithNumericClient;
        private NumericChartRangeControlClient numericChartClient;
        private DateTimeChartRangeControlClient dateTimeChartClient;
        private LookUpEdit lookUpEdit1;
        private ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private SearchControl searchControl2;
        private SearchControl searchControl1;
        private RatingControl ratingControl;
        private XtraTabPage tpCalendar;
        private CalendarControl calendarControl;
        private CheckEdit ceShowHeader;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private SpinEdit seColumnCount;
        private SpinEdit seRowCount;
        private CheckEdit ceShowTime;
        private ImageComboBoxEdit cbView;
        private CheckEdit ceShowWeekNumbers;
        private CheckEdit cbShowClear;
        private CheckEdit cbShowToday;
        private SkinRootPanel skinRootPanel1;
        private SkinRootPanel skinRootPanel2;
        private SkinRootPanel skinRootPanel3;
        private SkinRootPanel skinRootPanel4;
        private SkinRootPanel skinRootPanel5;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private PanelControl panelControl5;
        private SchedulerControl schedulerControl1;
        /// <summary>
        /// Storage behind schedulerControl1;
        /// InitializeSchedulerControlAndSchedulerRangeControlClient fills its resources,
        /// appointments, statuses and dependencies.
        /// </summary>
        private SchedulerStorage schedulerStorage1;
        private RangeControl rangeControl1;
        private System.Windows.Forms.Label label3;
        private ImageComboBoxEdit cbThumbnailDisplay;
        private LabelControl labelControl4;
        private XtraTabPage tpCheckEdit;
        private CheckEdit cePreviewCheckEdit;
        private MRUEdit mruEdit1;
        private RadioGroup radioGroup2;
        private XtraTabPage tpContextButtons;
        private SkinRootPanel skinRootPanel6;
        private PictureEdit peContextButtons;
        private SimpleButton btnShowSkinnedSplashScreen;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private XtraTabPage tpStepProgressBar;
        private StepProgressBar stepProgressBar1;
        private StepProgressBarItem stepProgressBarItem1;
        private StepProgressBarItem stepProgressBarItem2;
        private StepProgressBarItem stepProgressBarItem3;
        private DevExpress.Utils.Layout.TablePanel tablePanel1;
        private SkinRootPanel skinRootPanel7;
        private StepProgressBar stepProgressBar2;
        private StepProgressBarItem stepProgressBarItem4;
        private StepProgressBarItem stepProgressBarItem5;
        private StepProgressBarItem stepProgressBarItem6;
        private XtraTabPage tpXtraMessageBox;
        private XtraTabPage inplaceEditorsPage;
        private XtraMessageBoxPreview xtraMessageBoxPreview1;
        private InplaceEditorsPreview inplaceEditorsPreview1;
        private XtraTabPage pageTileControl;
        private SkinRootPanel skinRootPanel8;
        private TileControl tileControl1;
        private TileGroup tileGroup2;
        private TileGroup tileGroup3;
        private PanelControl panelControl1;
        private TileItem tileItem1;
        private TileItem tileItem5;
        private TileItem tileItem2;
        private TileItem tileItem6;
        private TileItem tileItem3;
        private TileItem tileItem7;
        private TileItem tileItem8;
        private TileItem tileItem4;
        /// <summary>
        /// Designer container; Dispose releases it together with the components it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public PreviewEditors()
        {
            // Must run first, because it creates every control field that the following lines use.
            InitializeComponent();
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                        // The table has no columns; its 100 empty rows exist only so that
                        // dataNavigator1 has a record count to page through.
                        DataTable data = new DataTable();       
            for(int i=0;i<100;i++) { data.Rows.Add(); };
            dataNavigator1.DataSource = data;
            GenerateNumericClientDataSource();
            GenerateDateTimeClientDataSource();
            // The lookup lists each value of ActiveLookAndFeelStyle as its data source.
            lookUpEdit1.Properties.DataSource = Enum.GetValues(typeof(DevExpress.LookAndFeel.ActiveLookAndFeelStyle));
            InitializeCalendarControlPreview();
           
            InitializeSchedulerControlAndSchedulerRangeControlClient();
            // Runs after the scheduler setup, which sets DataDisplayType to Parallel, so the combo
            // starts by showing Parallel.
            cbThumbnailDisplay.EditValue = schedulerControl1.OptionsRangeControl.DataDisplayType;

        }
        /// <summary>
        /// Fills schedulerStorage1 with three resources, four appointments and one dependency, then
        /// sets the scheduler's start date, the control's padding and border, and the range-control
        /// display type. Times are offsets from today's midnight, so the sample data always falls
        /// around the current day.
        /// </summary>
        void InitializeSchedulerControlAndSchedulerRangeControlClient() {
            DateTime now = DateTime.Today;

            ResourceStorage resourceStorage = schedulerStorage1.Resources;

            // Resource ids 1, 2 and 3 are the values that the appointments' ResourceId assignments
            // below refer to.
            Resource resource1 = schedulerStorage1.CreateResource(1);
            resource1.Caption = "Sam Rivers";

            Resource resource2 = schedulerStorage1.CreateResource(2);
            resource2.Caption = "Lee Morgan";

            Resource resource3 = schedulerStorage1.CreateResource(3);
            resource3.Caption = "Kim Parker";

            resourceStorage.AddRange(new Resource[] { resource1, resource2, resource3 });
            Appointment app1 = schedulerStorage1.CreateAppointment(AppointmentType.Normal);
            // Starts 6.25 hours after midnight, at 06:15; with a 7.5-hour duration it ends at
            // 13:45.
            app1.Start = now + TimeSpan.FromHours(6.25); // start time
            app1.Duration = TimeSpan.FromHours(7.5); // duration of the appointment
            app1.Subject = "Breakfast";
            app1.LabelKey = 1;
            // The explicit ids 1 and 2 on app1 and app2 are what CreateAppointmentDependency reads
            // through app1.Id and app2.Id further down.
            schedulerStorage1.SetAppointmentId(app1, 1);

            Appointment app2 = schedulerStorage1.CreateAppointment(AppointmentType.Normal);
            // Two days after today's midnight; the 8.5-hour duration ends it at 08:30 that day.
            app2.Start = now + TimeSpan.FromDays(2); // start time
            app2.Duration = TimeSpan.FromHours(8.5); // duration of the appointment
            app2.Subject = "Meeting";
            app2.LabelKey = 2;
            schedulerStorage1.SetAppointmentId(app2, 2);

            Appointment rest1 = schedulerStorage1.CreateAppointment(AppointmentType.Normal);
            // Runs from 08:00 today to 34 hours after midnight, that is 10:00 tomorrow; End is set
            // directly instead of a duration.
            rest1.Start = now + TimeSpan.FromHours(8); // start time
            rest1.End = now + TimeSpan.FromHours(34);
            rest1.LabelKey = 3;
            rest1.Subject = "Rest time";

            Appointment rest2 = schedulerStorage1.CreateAppointment(AppointmentType.Normal);
            // Starts an hour earlier than rest1 and ends at the same time, so the two appointments
            // for resource 3 overlap.
            rest2.Start = now + TimeSpan.FromHours(7); // start time
            rest2.End = now + TimeSpan.FromHours(34);
            rest2.LabelKey = 4;
            rest2.Subject = "Rest time";

            // Specify the owners.
            app1.ResourceId = 1;
            // Each status key is looked up from the storage's status collection by status type, so
            // the appointments use the Id of whatever status object the storage holds for that
            // type.
            app1.StatusKey = schedulerStorage1.Appointments.Statuses.GetByType(AppointmentStatusType.Free).Id;

            app2.ResourceId = 2;
            app2.StatusKey = schedulerStorage1.Appointments.Statuses.GetByType(AppointmentStatusType.OutOfOffice).Id;

            rest1.ResourceId = 3;
            rest1.StatusKey = schedulerStorage1.Appointments.Statuses.GetByType(AppointmentStatusType.Tentative).Id;

            // rest1 and rest2 share resource 3, which puts both overlapping appointments in the
            // same resource row.
            rest2.ResourceId = 3;
            rest2.StatusKey = schedulerStorage1.Appointments.Statuses.GetByType(AppointmentStatusType.Custom).Id;

            // Allow these appointments to be shown in the corresponding views.
            AppointmentCollection apts = schedulerStorage1.Appointments.Items;
            // The four appointments are built first and only added to the storage's item
            // collection here.
            apts.Add(app1);
            apts.Add(app2);
            apts.Add(rest1);
            apts.Add(rest2);

            // Create a dependency between apts.
            AppointmentDependencyCollection dependencies = schedulerStorage1.AppointmentDependencies.Items;
            // Links app1 to app2 by their ids; this comes after the ids were set and the
            // appointments were added.
            AppointmentDependency dependency = schedulerStorage1.AppointmentDependencies.CreateAppointmentDependency(app1.Id, app2.Id);
            dependencies.Add(dependency);

            // Opens the scheduler's visible range at today's midnight.
            schedulerControl1.Start = now;

            Padding = new System.Windows.Forms.Padding(12);
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            // The constructor copies this value into cbThumbnailDisplay after this method returns.
            schedulerControl1.OptionsRangeControl.DataDisplayType = RangeControlDataDisplayType.Parallel;
        }

        /// <summary>
        /// Called with the tree item the user selected. A null wrapper, or an item that is neither
        /// a Skin nor a SkinElement, leaves the guide untouched. A Skin targets the whole tab
        /// control. A SkinElement is matched by ElementName, and each known name selects its tab
        /// page first so that the target control is on screen. Unknown names fall to the default
        /// branch and also leave the guide unchanged.
        /// </summary>
        protected override void ShowAdornerGuideCore(HighlightGuide guide, ItemNavigationWrapper selectedItemWrapper)
        {
            if (selectedItemWrapper == null)
                return;

            SkinElement selectedSkinObj = selectedItemWrapper.Item as SkinElement;
            // The Skin check comes before the null check on selectedSkinObj, so a whole skin
            // returns early and never reaches the element switch.
            Skin skin = selectedItemWrapper.Item as Skin;
            if (skin != null)
            {
                guide.TargetElement = skinTabControl;
                return;
            }

            if (selectedSkinObj == null) return;

            string elementName = selectedSkinObj.ElementName;
            switch (elementName)
            {
                case "CalendarNavigationButton":
                    skinTabControl.SelectedTabPage = tpCalendar;
                    guide.TargetElement = calendarControl;
                    break;
                case "CheckBox":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = checkEdit1;
                    // The right padding is minus checkEdit2's width minus 40; with a checkEdit2
                    // 100 pixels wide the value is -140.
                    guide.Padding = new System.Windows.Forms.Padding(0, 0, -checkEdit2.Width - 40, 0);
                    break;
                case "ClearButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = searchControl1;
                    break;
                case "ClockFace":
                case "ClockGlass":
                    skinTabControl.SelectedTabPage = tpCalendar;
                    // Checks the show-time option before the calendar is targeted for the two
                    // clock elements.
                    ceShowTime.Checked = true;
                    guide.TargetElement = calendarControl;
                    break;
                case "CloseButton":
                case "ComboButton":
                case "EditorButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = buttonEdit3;
                    break;
                case "Navigator":
                case "NavigatorButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = dataNavigator1;
                    break;
                case "PopupFormBorder":
                    skinTabControl.SelectedTabPage = tpEditors;
                    // The popup is opened before the guide targets the combo, and the bottom
                    // padding of -100 is set together with it.
                    comboBoxEdit1.ShowPopup();
                    guide.TargetElement = comboBoxEdit1;
                    guide.Padding = new System.Windows.Forms.Padding(0, 0, 0, -100);
                    break;
                case "ProgressBorder":
                case "ProgressChunk":
                case "ProgressFlowIndicator":

                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = progressBarControl1;
                    break;
                case "ProgressBorderVert":
                case "ProgressChunkVert":
                case "ProgressFlowIndicatorVert":

                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = progressBarControl2;
                    break;
                case "RadioButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = radioGroup1;
                    break;
                case "ChartRangeControlClient":
                case "RangeControlBorder":
                case "RangeControlLeftThumb":
                case "RangeControlRightThumb":
                case "RangeControlRulerHeader":
                case "RangeControlSizingGlyph":
                case "RangeTrackBarLeftThumb":
                case "RangeTrackBarRightThumb":
                case "RangeTrackBarThumbBoth":
                    skinTabControl.SelectedTabPage = tpRange;
                    // All range-control and range-track-bar elements target the tpRange page
                    // itself, not one control on it.
                    guide.TargetElement = tpRange;
                    break;
                case "RatingIndicator":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = ratingControl;
                    break;

                case "SearchButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    // Unlike the ClearButton case, this one empties the search text before
                    // targeting searchControl1, so the control is shown in its empty state.
                    searchControl1.Text = string.Empty;
                    guide.TargetElement = searchControl1;
                    break;
                case "SpinDown":
                case "SpinUp":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = spinEdit1;
                    break;
                case "SpinLeft":
                case "SpinRight":
                    skinTabControl.SelectedTabPage = tpEditors;
                    // Left and right spin elements go to spinEdit2, while up and down go to
                    // spinEdit1.
                    guide.TargetElement = spinEdit2;
                    break;
                case "ToogleSwith":
                case "ToogleSwithThumb":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = toggleSwitch1;
                    break;
                case "TokenEditCloseButton":
                    skinTabControl.SelectedTabPage = tpEditors;
                    guide.TargetElement = tokenEdit1;
                    break;
                case "TrackBarThumb":
                case "TrackBarThumbBoth":
                case "TrackBarTickLine":
                case "TrackBarTrack":
                case "ZoomTrackBarMiddleLine":
                case "ZoomTrackBarZoomInButton":
                case "ZoomTrackBarZoomOutButton":
                    skinTabControl.SelectedTabPage = tpTrackBar;
                    // All track-bar and zoom-track-bar elements target the tpTrackBar page as a
                    // whole.
                    guide.TargetElement = tpTrackBar;
                    break;
                // An element name not listed here neither switches the page nor sets a target.
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the view combo and attaches the special-date and disabled-date providers to the
        /// calendar preview.
        /// </summary>
        void InitializeCalendarControlPreview()
        {
            InitializeCalendarViewCombo();
            calendarControl.SpecialDateProvider = new MySpecialDateProvider();
            calendarControl.DisabledDateProvider = new MyDisabledDateProvider();
           
        }

        void InitializeCalendarViewCombo()
        {
            // The items have to be added before EditValue is set, so that Default matches one of
            // the listed CalendarView values.
            cbView.Properties.Items.AddEnum<DevExpress.XtraEditors.Repository.CalendarView>();
            cbView.EditValue = DevExpress.XtraEditors.Repository.CalendarView.Default;
        }

        /// <summary>
        /// The base OnLoad runs first, and then the token edit is filled and the check-edit preview
        /// is centered.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeTokenEdit();
            // Centers the check edit on its page: for a 400 by 300 page and a 100 by 20 editor the
            // location is (150, 140). Integer division drops an odd leftover pixel.
            cePreviewCheckEdit.Location = new Point((tpCheckEdit.Width - cePreviewCheckEdit.Width) / 2, (tpCheckEdit.Height - cePreviewCheckEdit.Height) / 2);
        }

        void InitializeTokenEdit()
        {
            // The value is a single semicolon-separated string that names two months.
            tokenEdit1.EditValue = "January;February";
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose (disposing true) and only
        /// if it exists, and calls the base class in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
