using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraScheduler;
using SkinEditor.Preview.Common;

namespace SkinEditor.Preview {
    /// <summary>Base of the previews below: their controls stand in one skinned root panel.</summary>
    public class RootPanelPreview : PreviewObjectBase {
        protected readonly SkinRootPanel skinRootPanel1 = new SkinRootPanel() { Dock = DockStyle.Fill };

        public RootPanelPreview() {
            Controls.Add(skinRootPanel1);
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
        }
    }

    /// <summary>Preview of bars: a main menu, a tool bar and a status bar.</summary>
    [ViewType("Bars")]
    public class PreviewBars : RootPanelPreview {
        readonly BarManager barManager1;

        public PreviewBars() {
            barManager1 = new BarManager();
            barManager1.Form = skinRootPanel1;
            var mainMenu = new Bar() { BarName = "Main Menu", DockStyle = BarDockStyle.Top, Text = "Main Menu" };
            var tools = new Bar() { BarName = "Tools", DockStyle = BarDockStyle.Top, Text = "Tools" };
            var status = new Bar() { BarName = "Status Bar", DockStyle = BarDockStyle.Bottom, Text = "Status Bar" };
            var file = new BarSubItem() { Caption = "File" };
            var edit = new BarSubItem() { Caption = "Edit" };
            var open = new BarButtonItem() { Caption = "Open" };
            var save = new BarButtonItem() { Caption = "Save" };
            var check = new BarCheckItem() { Caption = "Check", Checked = true };
            var text = new BarStaticItem() { Caption = "Ready" };
            barManager1.Items.AddRange(new BarItem[] { file, edit, open, save, check, text });
            barManager1.Bars.AddRange(new Bar[] { mainMenu, tools, status });
            barManager1.MainMenu = mainMenu;
            barManager1.StatusBar = status;
            file.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(open), new LinkPersistInfo(save) });
            mainMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(file), new LinkPersistInfo(edit) });
            tools.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(open), new LinkPersistInfo(save), new LinkPersistInfo(check) });
            status.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(text) });
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            barManager1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
        protected override void Dispose(bool disposing) {
            if(disposing) barManager1.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Preview of dock panels.</summary>
    [ViewType("Docking")]
    public class PreviewDocking : RootPanelPreview {
        readonly DockManager dockManager1;

        public PreviewDocking() {
            dockManager1 = new DockManager();
            dockManager1.Form = skinRootPanel1;
            var left = new DockPanel() { Dock = DockingStyle.Left, Text = "Panel 1", Width = 180 };
            var right = new DockPanel() { Dock = DockingStyle.Right, Text = "Panel 2", Width = 180 };
            var bottom = new DockPanel() { Dock = DockingStyle.Bottom, Text = "Panel 3", Height = 120 };
            dockManager1.RootPanels.AddRange(new DockPanel[] { left, right, bottom });
            skinRootPanel1.Controls.AddRange(new Control[] { left, right, bottom });
        }
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            dockManager1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
        protected override void Dispose(bool disposing) {
            if(disposing) dockManager1.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Preview of the navigation bar (explorer style).</summary>
    [ViewType("NavBar")]
    public class PreviewNavBar : RootPanelPreview {
        protected readonly NavBarControl navBarControl1;

        public PreviewNavBar() {
            navBarControl1 = new NavBarControl() { Dock = DockStyle.Left, Width = 220 };
            var group1 = new NavBarGroup() { Caption = "Group 1", Expanded = true };
            var group2 = new NavBarGroup() { Caption = "Group 2" };
            navBarControl1.Groups.AddRange(new NavBarGroup[] { group1, group2 });
            for(int i = 1; i <= 3; i++)
                group1.ItemLinks.Add(navBarControl1.Items.Add(new NavBarItem("Item " + i)));
            skinRootPanel1.Controls.Add(navBarControl1);
        }
    }

    /// <summary>Preview of the navigation pane (the navigation bar in Navigation Pane view).</summary>
    [ViewType("NavPane")]
    public class PreviewNavPane : PreviewNavBar {
        public PreviewNavPane() {
            navBarControl1.PaintStyleKind = NavBarViewKind.NavigationPane;
        }
    }

    /// <summary>Preview of printing: a document page.</summary>
    [ViewType("Printing")]
    public class PreviewPrinting : RootPanelPreview {
        public PreviewPrinting() {
            // A page with a small printed table, as the print preview shows a document.
            var page = new PanelControl() { Size = new Size(420, 560), Location = new Point(20, 20) };
            var title = new LabelControl() { Text = "Document", Location = new Point(20, 20) };
            var table = new System.Data.DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(int));
            for(int i = 1; i <= 10; i++) table.Rows.Add("Row " + i, i * 10);
            var grid = new DevExpress.XtraGrid.GridControl() { Location = new Point(20, 50), Size = new Size(380, 300), DataSource = table };
            page.Controls.Add(title);
            page.Controls.Add(grid);
            skinRootPanel1.Controls.Add(page);
        }
    }

    /// <summary>Preview of the scheduler with a few appointments.</summary>
    [ViewType("Scheduler")]
    public class PreviewScheduler : RootPanelPreview {
        readonly SchedulerControl schedulerControl1;
        readonly SchedulerStorage schedulerStorage1;

        public PreviewScheduler() {
            schedulerStorage1 = new SchedulerStorage();
            schedulerControl1 = new SchedulerControl() { Dock = DockStyle.Fill };
            schedulerControl1.Storage = schedulerStorage1;
            DateTime today = DateTime.Today;
            string[] subjects = { "Meeting", "Lunch", "Review" };
            for(int i = 0; i < subjects.Length; i++) {
                Appointment appointment = schedulerStorage1.CreateAppointment(AppointmentType.Normal);
                appointment.Start = today.AddHours(9 + i * 2);
                appointment.Duration = TimeSpan.FromHours(1);
                appointment.Subject = subjects[i];
                appointment.LabelKey = i + 1;
                schedulerStorage1.Appointments.Items.Add(appointment);
            }
            schedulerControl1.Start = today;
            skinRootPanel1.Controls.Add(schedulerControl1);
        }
    }
}
