/*
 * Previews dashboards in the edited skin by moving a single DashboardDesigner between the pages of
 * a skinned tab control. Each page shows a dashboard loaded from an embedded XML resource, and its
 * data comes from randomly generated sales rows. Loaded dashboards are cached by tab name, so
 * returning to a tab reuses its dashboard instead of reading the resource again. Header buttons
 * open the current dashboard in a modal designer, whose changes are copied back when it closes, or
 * in a modal viewer, or reload it from its resource. StorePreview and RestorePreview pass the
 * selected tab, the dashboard XML and the name of the selected item through a PreviewSyncInfo.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin;
using DevExpress.DashboardWin.Native;
using DevExpress.Utils;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;
using SkinEditor.Preview.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.DataAccess;
using System.ComponentModel;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;

namespace SkinEditor.Preview {
    [ViewType("Dashboard")]
    public class PreviewDashboard : PreviewObjectBase {
        /// <summary>
        /// Row type of the generated data that every DataLoading handler in this class returns.
        /// </summary>
        class DashboardTestData {
            public string Region { get; set; }
            public string Category { get; set; }
            public string Product { get; set; }
            public DateTime OrderDate { get; set; }
            public int Count { get; set; }
            public double Price { get; set; }
            public double ExtendedPrice { get; set; }
            public double Discount { get; set; }
        }
        /// <summary>
        /// Pairs a tab caption with the base name of an embedded resource. The caption is also used
        /// as the tab page's Name and as the cache key in loadedDashboards.
        /// </summary>
        class DashboardInfo {
            public string ResourceName { get; set; }
            public string TabName { get; set; }
        }
        /// <summary>
        /// The one designer instance shared by all tabs; LoadDashboardToTab moves it into whichever
        /// tab is selected.
        /// </summary>
        DashboardDesigner designer;
        SkinXtraTabControl xtraTabControl1;
        /// <summary>
        /// Builds one row for each region and product. The inner loop runs i from 1 to Length-1 and
        /// uses products[i-1], so the last product in each category is skipped: 5 regions × (3+2+4)
        /// = 45 rows. OrderDate is in 2014, with month i and day 2i, so i=4 gives April 8. Count is
        /// in 0..39, and Price and ExtendedPrice are independent values in [0,100), so Discount
        /// lies strictly between -1 and 1 and can be negative. A new Random is created on each
        /// call, so every data load produces different values.
        /// </summary>
        static List<DashboardTestData> CreateData() {
            List<DashboardTestData> data = new List<DashboardTestData>();
            var regions = new List<string>() { "North America", "South America", "Europe", "Asia", "Africa" };
            var categoryProducts = new Dictionary<string, string[]>();
            categoryProducts.Add("Electronic", new string[] { "PC", "MAC", "Phone", "Other" });
            categoryProducts.Add("Technic", new string[] { "Auto", "Moto", "Other" });
            categoryProducts.Add("Food", new string[] { "Milk", "Bread", "Potato", "Salt", "Sugar" });

            var random = new Random();

            double minPrice = 0;
            double maxPrice = 100;
            double priceRange = maxPrice - minPrice;

            foreach(var region in regions) {
                foreach(var product in categoryProducts) {
                    var products = product.Value;
                    for(int i = 1; i < products.Length; i++) {
                        double price = random.NextDouble() * priceRange;
                        double extendedPrice = random.NextDouble() * priceRange;
                        data.Add(new DashboardTestData() {
                            Region = region,
                            Category = product.Key,
                            Product = products[i - 1],
                            OrderDate = new DateTime(2014, i, i * 2),
                            Count = random.Next(40),
                            Price = price,
                            ExtendedPrice = extendedPrice,
                            Discount = (extendedPrice - price) / 100
                        });
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// The order of the entries sets the tab order. TabName values must be unique, because
        /// lookups by tab name use SingleOrDefault, which throws when more than one entry matches.
        /// </summary>
        IList<DashboardInfo> dashboardRepository = new List<DashboardInfo>() {
            new DashboardInfo() { TabName = "Groups", ResourceName = "Dashboard_Groups" },
            new DashboardInfo() { TabName = "Grids", ResourceName = "Dashboard_Grids" },
            new DashboardInfo() { TabName = "Scrollable Controls", ResourceName = "Dashboard_ScrollableControls" },
            new DashboardInfo() { TabName = "Charts", ResourceName = "Dashboard_Charts" },
            new DashboardInfo() { TabName = "Filter Elements", ResourceName = "Dashboard_FilterElements" },
            new DashboardInfo() { TabName = "Date Filter", ResourceName = "Dashboard_DateFilter" },
        };
        /// <summary>
        /// Dashboards already loaded, keyed by tab name. Dispose disposes every non-null entry.
        /// </summary>
        Dictionary<string, Dashboard> loadedDashboards = new Dictionary<string, Dashboard>();

        /// <summary>
        /// Setup order matters. The designer is created first, then its toolbar hooks and data hook
        /// are attached. Next, each tab gets a SkinRootPanel as its first control, which
        /// LoadDashboardToTab relies on as Controls[0]. The header buttons and tab events are wired
        /// last, and only then is the currently selected tab's dashboard loaded.
        /// </summary>
        public PreviewDashboard() {
            designer = DashboardDesignerSkinEditorAccessor.CreateDashboardDesignerWithoutDataSourceBrowser();

            // Adds a "Check" toolbar item, with an action that does nothing, to the title only
            // when the title text is "Grids".
            designer.CustomizeDashboardTitle += (sender, e) => {
                if(e.Text == "Grids") {
                    e.Items.Add(new DashboardToolbarItem(false, args => { }) {
                        SvgImage = GetSvgImage(),
                        Caption = "Check"
                    });
                }
            };
            // Adds the same do-nothing "Check" item only to the captions of these three named
            // dashboard items.
            designer.CustomizeDashboardItemCaption += (sender, e) => {
                if(e.DashboardItemName == "pivotDashboardItem1" || e.DashboardItemName == "gridDashboardItem2" || e.DashboardItemName == "dashboardTabPage1") {
                    e.Items.Add(new DashboardToolbarItem(false, args => { }) {
                        SvgImage = GetSvgImage(),
                        Caption = "Check"
                    });
                }
            };

            designer.DataSourceOptions.ObjectDataSourceLoadingBehavior = DocumentLoadingBehavior.LoadAsIs;
            designer.Dock = DockStyle.Fill;
            // Each data load receives a new random list from CreateData.
            designer.DataLoading += (sender, e) => { e.Data = CreateData(); };
            CreateTabControl();
            foreach(var info in dashboardRepository) {
                DevExpress.XtraTab.XtraTabPage tabPage = xtraTabControl1.TabPages.Add(info.TabName);
                tabPage.Name = info.TabName;
                var rootPanel = new SkinRootPanel();
                rootPanel.Dock = DockStyle.Fill;
                tabPage.Controls.Add(rootPanel);
            }
            CreateHeaderButtons();
            xtraTabControl1.CustomHeaderButtonClick += OnXtraTabControlCustomHeaderButtonClick;
            xtraTabControl1.SelectedPageChanged += OnXtraTabControlSelectedPageChanged;
            LoadDashboardToTab(xtraTabControl1.SelectedTabPage);
        }
        /// <summary>
        /// After the base update, pushes the skin into the panel that currently hosts the designer
        /// and into that panel's children. If the designer's parent is not a SkinRootPanel, only
        /// the base update runs.
        /// </summary>
        public override void UpdateLookAndFeel(DevExpress.LookAndFeel.UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            var rootPanel = designer.Parent as SkinRootPanel;
            if(rootPanel != null) UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, rootPanel);
        }
        /// <summary>
        /// Releases the shared designer, the tab control and every cached dashboard, then empties
        /// the cache.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if(disposing) {
                designer.Dispose();
                designer = null;
                if(xtraTabControl1 != null) {
                    xtraTabControl1.Dispose();
                    xtraTabControl1 = null;
                }
                foreach(var kvp in loadedDashboards) {
                    if(kvp.Value != null)
                        kvp.Value.Dispose();
                }
                loadedDashboards.Clear();
            }
        }
        /// <summary>
        /// Each button keeps its behaviour as an Action in Tag, and
        /// OnXtraTabControlCustomHeaderButtonClick casts Tag and invokes it. Any custom header
        /// button added to this tab control must therefore carry an Action in Tag.
        /// </summary>
        void CreateHeaderButtons() {
            CustomHeaderButton designerButton = new CustomHeaderButton();
            designerButton.Caption = "Show in Designer";
            designerButton.ToolTip = "Show in Designer";
            designerButton.Kind = ButtonPredefines.Glyph;
            // Copies the current dashboard into a modal designer by saving it to XML, rewinding
            // the stream and loading it. The stream must be rewound because saving leaves its
            // position at the end. When the form is closing and the copy has been modified, the
            // copy is serialized the same way and loaded into the shared designer's dashboard, so
            // the edits return to the preview. Closing without changes leaves the preview as it
            // was.
            designerButton.Tag = new Action(() => {
                using(XtraForm form = new XtraForm()) {
                    form.Size = new Size(1200, 800);
                    form.LookAndFeel.ParentLookAndFeel = this.LookAndFeel.ActiveLookAndFeel;
                    using(Stream dashboardStream = new MemoryStream()) {
                        designer.Dashboard.SaveToXml(dashboardStream);
                        dashboardStream.Seek(0, SeekOrigin.Begin);
                        var modalDesigner = new DashboardDesigner() { Dock = DockStyle.Fill };
                        modalDesigner.ActionOnClose = DashboardActionOnClose.KeepDashboard;
                        modalDesigner.LookAndFeel.ParentLookAndFeel = this.LookAndFeel.ActiveLookAndFeel;
                        modalDesigner.DataSourceOptions.ObjectDataSourceLoadingBehavior = DocumentLoadingBehavior.LoadAsIs;
                        modalDesigner.DataLoading += (sender2, e2) => { e2.Data = CreateData(); };
                        modalDesigner.Dashboard.LoadFromXml(dashboardStream);
                        form.Controls.Add(modalDesigner);
                        modalDesigner.CreateRibbon();
                        modalDesigner.BarAndDockingController.LookAndFeel.ParentLookAndFeel = this.LookAndFeel.ActiveLookAndFeel;
                        form.FormClosing += (s, e) => {
                            if(modalDesigner.IsDashboardModified) {
                                using(Stream updatedDashboardStream = new MemoryStream()) {
                                    modalDesigner.Dashboard.SaveToXml(updatedDashboardStream);
                                    updatedDashboardStream.Seek(0, SeekOrigin.Begin);
                                    designer.Dashboard.LoadFromXml(updatedDashboardStream);
                                }
                            }
                        };
                        form.ShowDialog();
                    }
                }
            });

            CustomHeaderButton viewerButton = new CustomHeaderButton();
            viewerButton.Caption = "Show in Viewer";
            viewerButton.ToolTip = "Show in Viewer";
            viewerButton.Kind = ButtonPredefines.Plus;
            // Shows a copy of the current dashboard in a modal viewer, created through the same
            // XML round trip. Nothing is copied back to the preview.
            viewerButton.Tag = new Action(() => {
                using(var form = new XtraForm()) {
                    form.Size = new Size(1200, 800);
                    form.LookAndFeel.ParentLookAndFeel = this.LookAndFeel.ActiveLookAndFeel;
                    Stream dashboardStream = new MemoryStream();
                    designer.Dashboard.SaveToXml(dashboardStream);
                    dashboardStream.Seek(0, SeekOrigin.Begin);
                    var dashboardViewer = new DashboardViewer() { Dock = DockStyle.Fill };
                    dashboardViewer.LookAndFeel.ParentLookAndFeel = this.LookAndFeel.ActiveLookAndFeel;
                    dashboardViewer.DataSourceOptions.ObjectDataSourceLoadingBehavior = DocumentLoadingBehavior.LoadAsIs;
                    dashboardViewer.DataLoading += (sender2, e2) => { e2.Data = CreateData(); };
                    dashboardViewer.Dashboard = new Dashboard();
                    dashboardViewer.Dashboard.LoadFromXml(dashboardStream);
                    form.Controls.Add(dashboardViewer);
                    form.ShowDialog();
                }
            });
            CustomHeaderButton reloadButton = new CustomHeaderButton();
            reloadButton.Caption = "Reload Dashboard";
            reloadButton.ToolTip = "Reload Dashboard";
            reloadButton.Kind = ButtonPredefines.FontColor;
            // Looks up the selected tab's resource and reloads it into the dashboard object the
            // designer currently holds, which also records that object in the cache under the tab
            // name. Does nothing for a tab that has no repository entry.
            reloadButton.Tag = new Action(() => {
                string tabName = xtraTabControl1.SelectedTabPage.Name;
                var info = dashboardRepository.SingleOrDefault(info2 => info2.TabName == tabName);
                if(info != null) {
                    LoadDashboard(designer.Dashboard, tabName, info.ResourceName);
                }
            });
            xtraTabControl1.CustomHeaderButtons.AddRange(new CustomHeaderButton[] { designerButton, viewerButton, reloadButton });
        }
        /// <summary>
        /// Clears the tab pages so that only the pages later added from dashboardRepository remain.
        /// </summary>
        void CreateTabControl() {
            xtraTabControl1 = new SkinXtraTabControl();
            xtraTabControl1.TabPages.Clear();
            xtraTabControl1.Dock = DockStyle.Fill;
            this.Controls.Add(xtraTabControl1);
        }
        /// <summary>
        /// Reads the resource from the assembly that defines SkinItem; for example,
        /// "Dashboard_Grids" becomes "SkinEditor.Resources.Dashboard_Grids.xml". Overwrites any
        /// cache entry for the tab.
        /// </summary>
        void LoadDashboard(Dashboard dashboard, string tabName, string resourceName) {
            dashboard.LoadFromXml(typeof(SkinItem).Assembly.GetManifestResourceStream(string.Format("SkinEditor.Resources.{0}.xml", resourceName)));
            loadedDashboards[tabName] = dashboard;
        }
        /// <summary>
        /// Does nothing for a tab that has no repository entry. Otherwise it takes the cached
        /// dashboard, or loads and caches a new one, then detaches the designer, adds it to the
        /// tab's root panel at Controls[0], brings it to front and assigns the dashboard.
        /// </summary>
        void LoadDashboardToTab(XtraTabPage tabPage) {
            string tabName = tabPage.Name;
            var info = dashboardRepository.SingleOrDefault(info2 => info2.TabName == tabName);
            if(info != null) {
                Dashboard dashboard;
                if(!loadedDashboards.TryGetValue(tabName, out dashboard)) {
                    dashboard = new Dashboard();
                    LoadDashboard(dashboard, tabName, info.ResourceName);
                }
                designer.Parent = null;
                tabPage.Controls[0].Controls.Add(designer);
                designer.BringToFront();
                designer.Dashboard = dashboard;
            }
        }
        void OnXtraTabControlCustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e) {
            ((Action)e.Button.Tag)();
        }
        void OnXtraTabControlSelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            LoadDashboardToTab(e.Page);
        }
        /// <summary>
        /// Loads a new SvgImage from the embedded resource on each call and disposes the stream
        /// after loading.
        /// </summary>
        SvgImage GetSvgImage() {
            using(var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Resources.DashboardDefaultImage.svg"))
                return SvgLoader.LoadFromStream(stream);
        }
        /// <summary>
        /// Saves the current dashboard XML into a MemoryStream and leaves its position at the end;
        /// RestorePreview rewinds it before reading. The name of the selected item is stored only
        /// when an item is selected.
        /// </summary>
        public override object StorePreview() {
            MemoryStream stream = new MemoryStream();
            designer.Dashboard.SaveToXml(stream);

            PreviewSyncInfo info = new PreviewSyncInfo();
            info.Store("xtraTabControl1.SelectedTabPageIndex", xtraTabControl1.SelectedTabPageIndex);
            info.Store("dashboard", stream);
            if(designer.SelectedDashboardItem != null)
                info.Store("designer.SelectedDashboardItem.ComponentName", designer.SelectedDashboardItem.ComponentName);
            return info;
        }
        /// <summary>
        /// When it changes the index, setting the tab index first raises SelectedPageChanged, which
        /// puts the cached dashboard for that tab into the designer. The stored XML is then loaded
        /// over that dashboard. The stream is closed afterwards, so a stored snapshot can be
        /// restored only once. The selected item is looked up by component name among the reloaded
        /// dashboard's Items.
        /// </summary>
        public override void RestorePreview(object storeObject) {
            PreviewSyncInfo info = storeObject as PreviewSyncInfo;
            if(info == null) return;
            xtraTabControl1.SelectedTabPageIndex = info.Restore<int>("xtraTabControl1.SelectedTabPageIndex");
            MemoryStream stream = info.Restore<MemoryStream>("dashboard");
            stream.Position = 0;
            designer.Dashboard.LoadFromXml(stream);
            stream.Close();
            stream.Dispose();
            if(info.ContainsKey("designer.SelectedDashboardItem.ComponentName")) {
                designer.SelectedDashboardItem = designer.Dashboard.Items[info.Restore<string>("designer.SelectedDashboardItem.ComponentName")];
            }
        }
    }
}
