/*
 * Product previews that each build their sample controls in their constructors inside one shared
 * root panel. RootPanelPreview adds that panel and pushes the edited skin to it and to every
 * nested control. PreviewBars and PreviewDocking also push it to their manager components. Several
 * previews sketch their product with framed boxes from AddBox instead of the product's own
 * control. The ViewType attribute gives each preview a name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraScheduler;
using SkinEditor.Preview.Common;

namespace SkinEditor.Preview {
    /// <summary>Base of the previews below: their controls stand in one skinned root panel.</summary>
    public class RootPanelPreview : PreviewObjectBase {
        /// <summary>
        /// The initializer runs before any constructor body, so derived constructors can add
        /// controls to the panel right away.
        /// </summary>
        protected readonly SkinRootPanel skinRootPanel1 = new SkinRootPanel() { Dock = DockStyle.Fill };

        public RootPanelPreview() {
            Controls.Add(skinRootPanel1);
        }
        /// <summary>
        /// The base call skins this control first. The root-panel call then walks the panel's
        /// Controls recursively, so every control a derived constructor put in the panel gets the
        /// same skin.
        /// </summary>
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
        }
        /// <summary>Adds a framed box with a caption at the given place (shapes, nodes and tiles of the previews below).</summary>
        protected PanelControl AddBox(string text, Rectangle bounds, Color backColor) {
            // Bounds are in the root panel's client coordinates, and the caption sits 6 pixels in
            // from the box's top-left corner. The shown callers ignore the returned box.
            var box = new PanelControl() { BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple, Bounds = bounds, BackColor = backColor };
            box.Controls.Add(new LabelControl() { Text = text, Location = new Point(6, 6) });
            skinRootPanel1.Controls.Add(box);
            return box;
        }
    }

    /// <summary>Preview of bars: a main menu, a tool bar and a status bar.</summary>
    [ViewType("Bars")]
    public class PreviewBars : RootPanelPreview {
        /// <summary>
        /// A BarManager is a component, not a child control, so the recursive root-panel walk does
        /// not reach it; UpdateLookAndFeel below sets its skin explicitly.
        /// </summary>
        readonly BarManager barManager1;

        public PreviewBars() {
            barManager1 = new BarManager();
            var top = new BarDockControl() { Dock = DockStyle.Top };
            var bottom = new BarDockControl() { Dock = DockStyle.Bottom };
            barManager1.DockControls.Add(top);
            barManager1.DockControls.Add(bottom);
            // The dock controls go into the root panel, and the manager's Form is that panel, so
            // the bars dock at the panel's top and bottom edges.
            skinRootPanel1.Controls.AddRange(new Control[] { top, bottom });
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
            // Items are registered with the manager before links to them are added to submenus and
            // bars.
            barManager1.Items.AddRange(new BarItem[] { file, edit, open, save, check, text });
            barManager1.Bars.AddRange(new Bar[] { mainMenu, tools, status });
            // Marking these bars as main menu and status bar lets the manager treat them as menu
            // and status bars rather than plain tool bars.
            barManager1.MainMenu = mainMenu;
            barManager1.StatusBar = status;
            // The Open and Save items are linked both here, in the File submenu, and on the Tools
            // bar. One item can show in several places through separate links. Edit has no links.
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
            // The manager was made without a container, so it is disposed here before the base
            // disposes the controls.
            if(disposing) barManager1.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Preview of dock panels.</summary>
    [ViewType("Docking")]
    public class PreviewDocking : RootPanelPreview {
        /// <summary>
        /// Like the bar manager, the DockManager is outside the control tree and is skinned in
        /// UpdateLookAndFeel below.
        /// </summary>
        readonly DockManager dockManager1;

        public PreviewDocking() {
            dockManager1 = new DockManager();
            dockManager1.Form = skinRootPanel1;
            var left = new DockPanel() { Dock = DockingStyle.Left, Text = "Panel 1", Width = 180 };
            var right = new DockPanel() { Dock = DockingStyle.Right, Text = "Panel 2", Width = 180 };
            var bottom = new DockPanel() { Dock = DockingStyle.Bottom, Text = "Panel 3", Height = 120 };
            dockManager1.RootPanels.AddRange(new DockPanel[] { left, right, bottom });
            // Each root panel is filled with a group box captioned with the panel's own text, for
            // example "Panel 1".
            foreach(DockPanel panel in dockManager1.RootPanels)
                panel.Controls.Add(new GroupControl() { Text = panel.Text, Dock = DockStyle.Fill });
            // Adding the panels to the root panel puts them and their group boxes in the recursive
            // look-and-feel walk.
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
            // The base constructor has already filled navBarControl1, so this only switches its
            // view kind.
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
            // Ten rows: "Row 1" with 10 up to "Row 10" with 100.
            for(int i = 1; i <= 10; i++) table.Rows.Add("Row " + i, i * 10);
            var grid = new DevExpress.XtraGrid.GridControl() { Location = new Point(20, 50), Size = new Size(380, 300), DataSource = table };
            // The grid has a fixed 380×300 size at (20, 50) on the 420×560 page, so it looks like
            // a table printed on a page.
            grid.MainView = grid.CreateView("GridView");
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
                // The three appointments start at 9:00, 11:00 and 13:00 today and each lasts one
                // hour. Their label keys are 1, 2 and 3, so each gets a different label.
                appointment.Start = today.AddHours(9 + i * 2);
                appointment.Duration = TimeSpan.FromHours(1);
                appointment.Subject = subjects[i];
                appointment.LabelKey = i + 1;
                schedulerStorage1.Appointments.Items.Add(appointment);
            }
            // Starting the view today keeps all three appointments in view.
            schedulerControl1.Start = today;
            skinRootPanel1.Controls.Add(schedulerControl1);
        }
    }

    /// <summary>Preview of the accordion control: two groups, the first with a few items.</summary>
    [ViewType("AccordionControl")]
    public class PreviewAccordionControl : RootPanelPreview {
        protected readonly AccordionControl accordionControl1;

        public PreviewAccordionControl() {
            accordionControl1 = new AccordionControl() { Dock = DockStyle.Left, Width = 220 };
            // Only the first group is expanded and holds items, so both an open and a closed group
            // show.
            var group1 = new AccordionControlElement() { Text = "Group 1", Style = ElementStyle.Group, Expanded = true };
            var group2 = new AccordionControlElement() { Text = "Group 2", Style = ElementStyle.Group };
            for(int i = 1; i <= 3; i++)
                group1.Elements.Add(new AccordionControlElement() { Text = "Item " + i, Style = ElementStyle.Item });
            accordionControl1.Elements.AddRange(new AccordionControlElement[] { group1, group2 });
            skinRootPanel1.Controls.Add(accordionControl1);
        }
    }

    /// <summary>Preview of the hamburger menu (the accordion control in hamburger view).</summary>
    [ViewType("HamburgerMenu")]
    public class PreviewHamburgerMenu : PreviewAccordionControl {
        public PreviewHamburgerMenu() {
            // The base constructor has already built the elements; this only switches the view
            // type.
            accordionControl1.ViewType = AccordionControlViewType.HamburgerMenu;
        }
    }

    /// <summary>Preview of the navigation pane: pages with their buttons.</summary>
    [ViewType("NavigationPane")]
    public class PreviewNavigationPane : RootPanelPreview {
        public PreviewNavigationPane() {
            var tabPane1 = new TabPane() { Dock = DockStyle.Fill };
            for(int i = 1; i <= 3; i++) {
                var page = new TabNavigationPage() { Caption = "Page " + i };
                page.Controls.Add(new LabelControl() { Text = "Page " + i, Location = new Point(12, 12) });
                tabPane1.Pages.Add(page);
            }
            // Selecting the first page shows a selected tab next to unselected ones.
            tabPane1.SelectedPage = tabPane1.Pages[0];
            skinRootPanel1.Controls.Add(tabPane1);
        }
    }

    /// <summary>Preview of a chart: a bar series with its arguments.</summary>
    [ViewType("Chart")]
    public class PreviewChart : RootPanelPreview {
        public PreviewChart() {
            int[] values = { 120, 200, 150, 80, 170 };
            for(int i = 0; i < values.Length; i++)
                AddBox("Q" + (i + 1), new Rectangle(20 + i * 60, 230 - values[i], 50, values[i]), Color.SteelBlue);
        }
    }

    /// <summary>Preview of a diagram: a few shapes of a flow chart.</summary>
    [ViewType("Diagram")]
    public class PreviewDiagram : RootPanelPreview {
        public PreviewDiagram() {
            string[] shapes = { "Start", "Process", "Decision", "End" };
            for(int i = 0; i < shapes.Length; i++)
                AddBox(shapes[i], new Rectangle(20 + i % 2 * 160, 20 + i * 70, 120, 50), Color.White);
        }
    }

    /// <summary>Preview of the PDF viewer: a document page.</summary>
    [ViewType("PdfViewer")]
    public class PreviewPdfViewer : RootPanelPreview {
        public PreviewPdfViewer() {
            // A single white box stands for one viewed PDF page.
            AddBox("Document.pdf - Page 1", new Rectangle(20, 20, 300, 400), Color.White);
        }
    }

    /// <summary>Preview of the rich text editor: an editable document.</summary>
    [ViewType("RichEdit")]
    public class PreviewRichEdit : RootPanelPreview {
        public PreviewRichEdit() {
            // The memo text has a title line, a blank line and one paragraph.
            skinRootPanel1.Controls.Add(new MemoEdit() { Dock = DockStyle.Fill, Text = "Document" + Environment.NewLine + Environment.NewLine + "The first paragraph of the document." });
        }
    }

    /// <summary>Preview of a Sankey diagram: source nodes on the left, target nodes on the right.</summary>
    [ViewType("Sankey")]
    public class PreviewSankey : RootPanelPreview {
        public PreviewSankey() {
            // Sources sit at x = 20 and targets at x = 260. The source heights (160 + 100) and the
            // target heights (120 + 140) both total 260, so both columns carry the same amount.
            AddBox("Source 1", new Rectangle(20, 20, 100, 160), Color.SteelBlue);
            AddBox("Source 2", new Rectangle(20, 200, 100, 100), Color.SeaGreen);
            AddBox("Target 1", new Rectangle(260, 20, 100, 120), Color.Orange);
            AddBox("Target 2", new Rectangle(260, 160, 100, 140), Color.IndianRed);
        }
    }

    /// <summary>Preview of a tree map: tiles sized by their values.</summary>
    [ViewType("TreeMap")]
    public class PreviewTreeMap : RootPanelPreview {
        public PreviewTreeMap() {
            // The five tiles cover the area from (20,20) to (360,300) with no gaps or overlaps. A
            // fills the top-left part, B and C stack to its right (110 + 70 = 180), and D and E
            // fill the bottom strip (130 + 210 = 340). Each tile's area stands for its value: for
            // example, A is 200×180 = 36000.
            AddBox("A", new Rectangle(20, 20, 200, 180), Color.SteelBlue);
            AddBox("B", new Rectangle(220, 20, 140, 110), Color.SeaGreen);
            AddBox("C", new Rectangle(220, 130, 140, 70), Color.Orange);
            AddBox("D", new Rectangle(20, 200, 130, 100), Color.IndianRed);
            AddBox("E", new Rectangle(150, 200, 210, 100), Color.Goldenrod);
        }
    }
}
