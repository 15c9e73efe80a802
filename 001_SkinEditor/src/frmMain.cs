/*
 * Main window of a skin editor that loads a skin project, lists its skins in a toolbar combo, and
 * fills an element tree and property grids from the selected skin so each element can be edited. A
 * product (nav bar link or root tree node) picks a live preview control, and element selection
 * feeds the color, border, size, image and custom-property editors. Every edit marks the project
 * dirty; the dirty state drives the window title, the Save button and the save prompts. Window
 * layout, splitters, zoom, recent projects and look-and-feel are restored from the registry in the
 * constructor and written back when the form closes. Main can also build a skin assembly from a
 * project file without showing any window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;
using System.Runtime.InteropServices;
using System.IO;
using SkinEditor.Modules;

namespace SkinEditor {
	/// <summary>
	/// Holds the shared editing state (current project, selected skin container, preview objects)
	/// that the event handlers below read and update.
	/// </summary>
	public class frmMain : DevExpress.XtraEditors.XtraForm {
		#region designer stuff...
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private SkinEditor.Modules.ElementsEditor elementsEditor1;
		/// <summary>
		/// Toolbar editor whose text is the name of the active skin; changing it reloads the
		/// element tree through beSkin_EditValueChanged.
		/// </summary>
		private DevExpress.XtraBars.BarEditItem beSkin;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel6_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel7_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel8_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel9_Container;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer4;
		private System.Windows.Forms.PropertyGrid peElementColor;
		private System.Windows.Forms.PropertyGrid peBorder;
		private System.Windows.Forms.PropertyGrid peSize;
		private SkinEditor.Modules.PropertyEditor peElement;
		private SkinEditor.Modules.PropertyEditor peColors;
		private SkinEditor.Modules.PropertyEditor peProperties;
		private DevExpress.XtraBars.Bar bar4;
		private DevExpress.XtraBars.BarSubItem barSubItem4;
		private DevExpress.XtraBars.BarButtonItem biColor;
		private DevExpress.XtraBars.BarButtonItem biBorder;
		private DevExpress.XtraBars.BarButtonItem biSize;
		private DevExpress.XtraBars.BarButtonItem biProperties;
		private DevExpress.XtraBars.BarButtonItem biSkinColors;
		private DevExpress.XtraBars.BarButtonItem biSkinProperties;
		private DevExpress.XtraBars.BarButtonItem biProducts;
		private DevExpress.XtraBars.Docking.DockPanel dpProduct;
		private DevExpress.XtraBars.Docking.DockPanel dpColor;
		private DevExpress.XtraBars.Docking.DockPanel dpBorder;
		private DevExpress.XtraBars.Docking.DockPanel dpSize;
		private DevExpress.XtraBars.Docking.DockPanel dpProperties;
		private DevExpress.XtraBars.Docking.DockPanel dpSkinColors;
		private DevExpress.XtraBars.Docking.DockPanel dpSkinProperties;
		private DevExpress.XtraBars.BarButtonItem biNew;
		private DevExpress.XtraBars.BarButtonItem biOpen;
		private DevExpress.XtraBars.BarButtonItem biSave;
		private DevExpress.XtraBars.BarButtonItem biRefresh;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer2;
		private DevExpress.XtraBars.BarButtonItem biAddSkin;
		/// <summary>
		/// Items are the project's skin names, or a single placeholder when the project has no
		/// skins, so the list is never empty after UpdateSkinList.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbSkinList;
		private DevExpress.XtraBars.BarListItem biProjects;
		private DevExpress.XtraBars.BarButtonItem biCreateAssembly;
		// Components.
		// -------------------------------------------------------------------------
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarButtonItem biImport;
		private DevExpress.XtraBars.BarButtonItem biPreview;
		private DevExpress.XtraBars.BarButtonItem biAbout;
		private DevExpress.XtraBars.Bar barStandard;
		private DevExpress.XtraBars.BarButtonItem biProjectManager;
		private DevExpress.XtraBars.BarButtonItem biHelp;
		private DevExpress.XtraBars.BarButtonItem biExit;
		private DevExpress.XtraBars.BarButtonItem biCreateResources;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem biSaveAs;
		private DevExpress.XtraBars.BarSubItem barSubItem5;
		private DevExpress.XtraBars.BarButtonItem biOptions;
        /// <summary>
        /// Fills the same panel as elementsEditor1 and shows a wait message while the editor is
        /// hidden during project loading.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lbWait;
        private BarSubItem bsiChooseLookAndFeel;
        private BarButtonItem biFlat;
        private BarButtonItem biOffice2003;
        private BarButtonItem biWinXp;
		#endregion
		/// <summary>
		/// Command-line arguments; the first one, if present, is a project file opened on load.
		/// </summary>
		private string[] args = null;
		/// <summary>
		/// Backing field for Skin; set through the property so the tree is rebuilt.
		/// </summary>
		private SkinContainer skin=null;
		/// <summary>
		/// True only while OnSkinChanged calls the product-changed handler, so that handler does
		/// not rebuild the preview control.
		/// </summary>
		private bool updateSkin=false;
		/// <summary>
		/// True while UpdatePreview moves focus in the tree, so element help is not refreshed for
		/// each intermediate focus change.
		/// </summary>
		private bool updateHelp = false;
		/// <summary>
		/// Created lazily by the HelpInfo property.
		/// </summary>
		private HelpInfo helpInfo = null;
		/// <summary>
		/// Look-and-feel bound to the current skin style and handed to the preview control and
		/// preview form.
		/// </summary>
		private UserLookAndFeel skinLookAndFeel;
		private SkinEditor.Preview.PreviewObjectBase previewObject;
		private SkinEditor.Preview.frmPreview previewForm;
		/// <summary>
		/// Settings storage opened in CreatePropertyStore and used by RestoreLayout and SaveLayout.
		/// </summary>
		private PropertyStore store;
		/// <summary>
		/// Starts as the shared empty project, so Project is never null.
		/// </summary>
		private SkinProject project = SkinProject.EmptyProject;

		/// <summary>
		/// Win32 call used after element selection; passing -1 for both sizes asks Windows to trim
		/// the process working set.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool SetProcessWorkingSetSize(IntPtr handle, int minimumWorkingSetSize, int maximumWorkingSetSize);
		
		/// <summary>
		/// The order matters: the property store must exist before RestoreLayout reads from it, and
		/// the product roots must be in the tree before UpdateSkinList selects a skin and fills
		/// their children.
		/// </summary>
		public frmMain(string[] args) {
		  this.args = args;
		  //
		  // Required for Windows Form Designer support
		  //
		  InitializeComponent();
		  AddIcon(this);
		  CreatePropertyStore();
		  RestoreLayout();
		  // attach events...
		  elementsEditor1.peImage.PropertyValueChanged += new PropertyValueChangedEventHandler(pe_PropertyValueChanged);
		  elementsEditor1.peGlyph.PropertyValueChanged += new PropertyValueChangedEventHandler(pe_PropertyValueChanged);
		  // Project-dependent commands stay disabled until OnProjectChanged enables them for a
		  // loaded project.
		  biAddSkin.Enabled = biProjectManager.Enabled = biSave.Enabled = biCreateAssembly.Enabled = false;
		  biSaveAs.Visibility = BarItemVisibility.Never;
		  biSaveAs.Enabled = false;
		  CreateImages();
		  UpdateProducts();
		  // With an empty combo the previous value is not in the list, so this selects the first
		  // item and loads that skin.
		  UpdateSkinList();
		  // Links each window button to its dock panel and sets the button's pressed state from
		  // the restored panel visibility.
		  InitWindows();
		}
		/// <summary>
		/// Loads icon strips embedded in the assembly and assigns them by position, so the order of
		/// images in the resource files must match these indices.
		/// </summary>
		private void CreateImages() {
			ImageCollection images = DevExpress.Utils.Controls.ImageHelper.CreateImageCollectionFromResources("SkinEditor.Images.navbar_icons.png", typeof(frmMain).Assembly, new Size(32, 32));
			navBarControl1.LargeImages = images;
			navBarControl1.SmallImages = images;
			images = DevExpress.Utils.Controls.ImageHelper.CreateImageCollectionFromResources("SkinEditor.Images.bars_icons.png", typeof(frmMain).Assembly, new Size(16, 16));
			biNew.Glyph = images.Images[0];
			biOpen.Glyph = images.Images[1];
			biSave.Glyph = images.Images[2];
			biRefresh.Glyph = images.Images[3];
			biColor.Glyph = images.Images[4];
			biBorder.Glyph = images.Images[5];
			biSize.Glyph = images.Images[6];
			biProperties.Glyph = images.Images[7];
			biSkinColors.Glyph = images.Images[8];
			biSkinProperties.Glyph = images.Images[9];
			biProducts.Glyph = images.Images[10];
			biAddSkin.Glyph = images.Images[11];
			biProjectManager.Glyph = images.Images[12];
			biPreview.Glyph = images.Images[13];
			ImageList panelImages = new ImageList();
			panelImages.ImageSize = new Size(16, 16);
			panelImages.ColorDepth = ColorDepth.Depth32Bit;
			// Copies bar images 4 to 10 (seven images) into the dock manager's list, so a panel's
			// ImageIndex n shows bar image n+4: dpColor with 0 gets biColor's image 4, and
			// dpProduct with 6 gets biProducts' image 10.
			for(int i = 4; i < 11; i++)
				panelImages.Images.Add(images.Images[i], Color.Transparent);
			dockManager1.Images = panelImages;
		}
		/// <summary>
		/// With no argument the file name is empty; File.Exists then fails, the empty project
		/// stays, and OpenProject only rebuilds the tree.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e) {
			string fileName = "";
			if(args != null && args.Length > 0) fileName = args[0];
			peElement.Properties = null;
			peProperties.Properties = peColors.Properties = null;
			UpdatePreview();
			OpenProject(fileName);
			// Forces the bar manager to finish initialization before the form is first shown and
			// activated.
			barManager1.ForceInitialize();
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.biNew = new DevExpress.XtraBars.BarButtonItem();
			this.biOpen = new DevExpress.XtraBars.BarButtonItem();
			this.biSave = new DevExpress.XtraBars.BarButtonItem();
			this.biSaveAs = new DevExpress.XtraBars.BarButtonItem();
			this.biAddSkin = new DevExpress.XtraBars.BarButtonItem();
			this.biProjectManager = new DevExpress.XtraBars.BarButtonItem();
			this.biCreateAssembly = new DevExpress.XtraBars.BarButtonItem();
			this.biCreateResources = new DevExpress.XtraBars.BarButtonItem();
			this.biImport = new DevExpress.XtraBars.BarButtonItem();
			this.biProjects = new DevExpress.XtraBars.BarListItem();
			this.biExit = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.biPreview = new DevExpress.XtraBars.BarButtonItem();
			this.biRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
			this.biColor = new DevExpress.XtraBars.BarButtonItem();
			this.biBorder = new DevExpress.XtraBars.BarButtonItem();
			this.biSize = new DevExpress.XtraBars.BarButtonItem();
			this.biProperties = new DevExpress.XtraBars.BarButtonItem();
			this.biSkinColors = new DevExpress.XtraBars.BarButtonItem();
			this.biSkinProperties = new DevExpress.XtraBars.BarButtonItem();
			this.biProducts = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
			this.biOptions = new DevExpress.XtraBars.BarButtonItem();
			this.bsiChooseLookAndFeel = new DevExpress.XtraBars.BarSubItem();
			this.biFlat = new DevExpress.XtraBars.BarButtonItem();
			this.biOffice2003 = new DevExpress.XtraBars.BarButtonItem();
			this.biWinXp = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
			this.biAbout = new DevExpress.XtraBars.BarButtonItem();
			this.biHelp = new DevExpress.XtraBars.BarButtonItem();
			this.barStandard = new DevExpress.XtraBars.Bar();
			this.beSkin = new DevExpress.XtraBars.BarEditItem();
			this.cbSkinList = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.bar4 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.dpProduct = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
			this.panelContainer4 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dpSkinColors = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel8_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peColors = new SkinEditor.Modules.PropertyEditor();
			this.dpSkinProperties = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel9_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peProperties = new SkinEditor.Modules.PropertyEditor();
			this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dpColor = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peElementColor = new System.Windows.Forms.PropertyGrid();
			this.dpBorder = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peBorder = new System.Windows.Forms.PropertyGrid();
			this.dpSize = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel6_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peSize = new System.Windows.Forms.PropertyGrid();
			this.dpProperties = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel7_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.peElement = new SkinEditor.Modules.PropertyEditor();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.elementsEditor1 = new SkinEditor.Modules.ElementsEditor();
			this.lbWait = new DevExpress.XtraEditors.LabelControl();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSkinList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.dpProduct.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
			this.panelContainer2.SuspendLayout();
			this.panelContainer4.SuspendLayout();
			this.dpSkinColors.SuspendLayout();
			this.dockPanel8_Container.SuspendLayout();
			this.dpSkinProperties.SuspendLayout();
			this.dockPanel9_Container.SuspendLayout();
			this.panelContainer1.SuspendLayout();
			this.dpColor.SuspendLayout();
			this.dockPanel2_Container.SuspendLayout();
			this.dpBorder.SuspendLayout();
			this.dockPanel3_Container.SuspendLayout();
			this.dpSize.SuspendLayout();
			this.dockPanel6_Container.SuspendLayout();
			this.dpProperties.SuspendLayout();
			this.dockPanel7_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			this.bar1,
																			this.barStandard,
																			this.bar4});
			this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
																								  new DevExpress.XtraBars.BarManagerCategory("SubMenu", new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52")),
																								  new DevExpress.XtraBars.BarManagerCategory("BarItems", new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162"))});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.DockManager = this.dockManager1;
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				  this.barSubItem1,
																				  this.barSubItem2,
																				  this.barSubItem3,
																				  this.biNew,
																				  this.biOpen,
																				  this.biSave,
																				  this.beSkin,
																				  this.barSubItem4,
																				  this.biColor,
																				  this.biBorder,
																				  this.biSize,
																				  this.biProperties,
																				  this.biSkinColors,
																				  this.biSkinProperties,
																				  this.biProducts,
																				  this.biRefresh,
																				  this.biAddSkin,
																				  this.biProjects,
																				  this.biCreateAssembly,
																				  this.biProjectManager,
																				  this.biImport,
																				  this.biPreview,
																				  this.biAbout,
																				  this.biHelp,
																				  this.biExit,
																				  this.biCreateResources,
                                                                                  this.barButtonItem1,
                                                                                  this.biSaveAs,
                                                                                  this.barSubItem5,
                                                                                  this.biOptions,
                                                                                  this.bsiChooseLookAndFeel,
                                                                                  this.biFlat,
                                                                                  this.biOffice2003,
                                                                                  this.biWinXp});
			this.barManager1.LayoutVersion = "1.0.2";
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 39;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												this.cbSkinList});
            this.barManager1.BeforeLoadLayout += new LayoutAllowEventHandler(barManager1_BeforeLoadLayout);
            // 
			// bar1
			// 
			this.bar1.BarName = "Main Menu";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main Menu";
			// 
			// barSubItem1
			// 
			this.barSubItem1.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem1.Caption = "&File";
			this.barSubItem1.Id = 3;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biNew),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biOpen),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSave),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSaveAs),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biAddSkin),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProjectManager),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biCreateAssembly, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biCreateResources),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biImport),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProjects, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biExit, true)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// biNew
			// 
			this.biNew.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biNew.Caption = "&New";
			this.biNew.Hint = "Create New Project";
			this.biNew.Id = 6;
			this.biNew.Name = "biNew";
			this.biNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNew_ItemClick);
			// 
			// biOpen
			// 
			this.biOpen.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biOpen.Caption = "&Open";
			this.biOpen.Hint = "Open Skin Project";
			this.biOpen.Id = 7;
			this.biOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
			this.biOpen.Name = "biOpen";
			this.biOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOpen_ItemClick);
			// 
			// biSave
			// 
			this.biSave.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSave.Caption = "&Save";
			this.biSave.Hint = "Save Skin Project";
			this.biSave.Id = 8;
			this.biSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
			this.biSave.Name = "biSave";
			this.biSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSave_ItemClick);
			// 
			// biSaveAs
			// 
			this.biSaveAs.Caption = "Save as ...";
			this.biSaveAs.Id = 32;
			this.biSaveAs.Name = "biSaveAs";
			this.biSaveAs.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
			this.biSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSaveAs_ItemClick);
			// 
			// biAddSkin
			// 
			this.biAddSkin.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biAddSkin.Caption = "&Add Skin To Project";
			this.biAddSkin.Hint = "Add Skin To Project";
			this.biAddSkin.Id = 21;
			this.biAddSkin.Name = "biAddSkin";
			this.biAddSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAddSkin_ItemClick);
			// 
			// biProjectManager
			// 
			this.biProjectManager.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biProjectManager.Caption = "&Project Manager";
			this.biProjectManager.Hint = "Project Manager";
			this.biProjectManager.Id = 24;
			this.biProjectManager.Name = "biProjectManager";
			this.biProjectManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biProjectManaging_ItemClick);
			// 
			// biCreateAssembly
			// 
			this.biCreateAssembly.Caption = "Create Assembly";
			this.biCreateAssembly.Id = 23;
			this.biCreateAssembly.Name = "biCreateAssembly";
			this.biCreateAssembly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCreateAssembly_ItemClick);
			// 
			// biCreateResources
			// 
			this.biCreateResources.Caption = "Create Resources";
			this.biCreateResources.Id = 30;
			this.biCreateResources.Name = "biCreateResources";
			this.biCreateResources.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.biCreateResources.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCreateResources_ItemClick);
			// 
			// biImport
			// 
			this.biImport.Caption = "&Import";
			this.biImport.Id = 25;
			this.biImport.Name = "biImport";
			this.biImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biImport_ItemClick);
			// 
			// biProjects
			// 
			this.biProjects.Caption = "recent projects";
			this.biProjects.Id = 22;
			this.biProjects.MaxSubItemTextWidth = 200;
			this.biProjects.Name = "biProjects";
			this.biProjects.ShowNumbers = true;
			this.biProjects.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
			this.biProjects.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.biProjects_ListItemClick);
			// 
			// biExit
			// 
			this.biExit.Caption = "E&xit";
			this.biExit.Id = 29;
			this.biExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X));
			this.biExit.Name = "biExit";
			this.biExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExit_ItemClick);
			// 
			// barSubItem2
			// 
			this.barSubItem2.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem2.Caption = "&View";
			this.barSubItem2.Id = 4;
			this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biPreview),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biRefresh, true)});
			this.barSubItem2.Name = "barSubItem2";
			// 
			// biPreview
			// 
			this.biPreview.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biPreview.Caption = "Show Preview";
			this.biPreview.Hint = "Show Preview Form";
			this.biPreview.Id = 26;
			this.biPreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
			this.biPreview.Name = "biPreview";
			this.biPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPreview_ItemClick);
			// 
			// biRefresh
			// 
			this.biRefresh.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biRefresh.Caption = "Refresh";
			this.biRefresh.Hint = "Refresh";
			this.biRefresh.Id = 20;
			this.biRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.biRefresh.Name = "biRefresh";
			this.biRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRefresh_ItemClick);
			// 
			// barSubItem4
			// 
			this.barSubItem4.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem4.Caption = "&Windows";
			this.barSubItem4.Id = 10;
			this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biColor),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biBorder),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSize),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProperties),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSkinColors, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSkinProperties),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProducts, true)});
			this.barSubItem4.Name = "barSubItem4";
			this.barSubItem4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// biColor
			// 
			this.biColor.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biColor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biColor.Caption = "Color";
			this.biColor.Id = 11;
			this.biColor.Name = "biColor";
			this.biColor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biBorder
			// 
			this.biBorder.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biBorder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biBorder.Caption = "Border";
			this.biBorder.Id = 12;
			this.biBorder.Name = "biBorder";
			this.biBorder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSize
			// 
			this.biSize.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSize.Caption = "Size";
			this.biSize.Id = 13;
			this.biSize.Name = "biSize";
			this.biSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biProperties
			// 
			this.biProperties.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biProperties.Caption = "Properties";
			this.biProperties.Id = 14;
			this.biProperties.Name = "biProperties";
			this.biProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSkinColors
			// 
			this.biSkinColors.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSkinColors.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSkinColors.Caption = "Skin Colors";
			this.biSkinColors.Id = 17;
			this.biSkinColors.Name = "biSkinColors";
			this.biSkinColors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSkinProperties
			// 
			this.biSkinProperties.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSkinProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSkinProperties.Caption = "Skin Properties";
			this.biSkinProperties.Id = 18;
			this.biSkinProperties.Name = "biSkinProperties";
			this.biSkinProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biProducts
			// 
			this.biProducts.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biProducts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biProducts.Caption = "Products";
			this.biProducts.Id = 19;
			this.biProducts.Name = "biProducts";
			this.biProducts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// barSubItem5
			// 
			this.barSubItem5.Caption = "&Tools";
			this.barSubItem5.Id = 33;
			this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biOptions),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.bsiChooseLookAndFeel)});
			this.barSubItem5.Name = "barSubItem5";
			// 
			// biOptions
			// 
			this.biOptions.Caption = "Options...";
			this.biOptions.Id = 34;
			this.biOptions.Name = "biOptions";
			this.biOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOptions_ItemClick);
			// 
			// bsiChooseLookAndFeel
			// 
			this.bsiChooseLookAndFeel.Caption = "Choose Look And Feel";
			this.bsiChooseLookAndFeel.Id = 35;
            this.bsiChooseLookAndFeel.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biFlat),
            new DevExpress.XtraBars.LinkPersistInfo(this.biOffice2003),
            new DevExpress.XtraBars.LinkPersistInfo(this.biWinXp)});
            this.bsiChooseLookAndFeel.Name = "bsiChooseLookAndFeel";
            this.bsiChooseLookAndFeel.Popup += new EventHandler(this.bsiChooseLookAndFeel_Popup);
            // 
            // biFlat
            // 
            this.biFlat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.biFlat.Caption = "Flat";
            this.biFlat.Id = 36;
            this.biFlat.Name = "biFlat";
            this.biFlat.ItemClick += new ItemClickEventHandler(this.biFlat_ItemClick);
            // 
            // biOffice2003
            // 
            this.biOffice2003.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.biOffice2003.Caption = "Office 2003";
            this.biOffice2003.Id = 37;
            this.biOffice2003.Name = "biOffice2003";
            this.biOffice2003.ItemClick += new ItemClickEventHandler(this.biOffice2003_ItemClick);
            // 
            // biWinXp
            // 
            this.biWinXp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.biWinXp.Caption = "Windows XP";
            this.biWinXp.Id = 38;
            this.biWinXp.Name = "biWinXp";
            this.biWinXp.ItemClick += new ItemClickEventHandler(this.biWinXp_ItemClick);
            // 
			// barSubItem3
			// 
			this.barSubItem3.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem3.Caption = "&Help";
			this.barSubItem3.Id = 5;
			this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biAbout),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biHelp)});
			this.barSubItem3.Name = "barSubItem3";
			// 
			// biAbout
			// 
			this.biAbout.Caption = "About";
			this.biAbout.Id = 27;
			this.biAbout.Name = "biAbout";
			this.biAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAbout_ItemClick);
			// 
			// biHelp
			// 
			this.biHelp.Caption = "Help";
			this.biHelp.Id = 28;
			this.biHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.biHelp.Name = "biHelp";
			this.biHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biHelp_ItemClick);
			// 
			// barStandard
			// 
			this.barStandard.BarName = "barStandard";
			this.barStandard.DockCol = 0;
			this.barStandard.DockRow = 1;
			this.barStandard.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barStandard.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biNew),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biOpen),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSave),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biAddSkin, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProjectManager),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biRefresh, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.beSkin, "", true, true, true, 158)});
			this.barStandard.Text = "Standard";
			// 
			// beSkin
			// 
            this.beSkin.Edit = this.cbSkinList;
			this.beSkin.Id = 9;
			this.beSkin.Name = "beSkin";
            this.beSkin.EditValueChanged += new EventHandler(this.beSkin_EditValueChanged);
			// 
			// cbSkinList
			// 
			this.cbSkinList.AutoHeight = false;
			this.cbSkinList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSkinList.Name = "cbSkinList";
			this.cbSkinList.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// bar4
			// 
			this.bar4.BarName = "Windows";
			this.bar4.DockCol = 1;
			this.bar4.DockRow = 1;
			this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biColor),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biBorder),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biSize),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biProperties),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biSkinColors, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biSkinProperties),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.biProducts, true)});
			this.bar4.OptionsBar.Hidden = true;
			this.bar4.Text = "Windows";
			this.bar4.Visible = false;
			// 
			// dockManager1
			// 
			this.dockManager1.DockingOptions.ShowCloseButton = false;
			this.dockManager1.Form = this;
			this.dockManager1.LayoutVersion = "1.0.2";
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
																								  this.dpProduct,
																								  this.panelContainer2});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
																		  "DevExpress.XtraBars.BarDockControl",
																		  "System.Windows.Forms.StatusBar"});
            this.dockManager1.BeforeLoadLayout += new LayoutAllowEventHandler(barManager1_BeforeLoadLayout);
			// 
			// dpProduct
			// 
			this.dpProduct.Controls.Add(this.dockPanel1_Container);
			this.dpProduct.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.dpProduct.FloatSize = new System.Drawing.Size(95, 622);
			this.dpProduct.ID = new System.Guid("dc82d509-d38f-46e9-ae7d-2164ebee0bca");
			this.dpProduct.ImageIndex = 6;
			this.dpProduct.Location = new System.Drawing.Point(0, 47);
			this.dpProduct.Name = "dpProduct";
			this.dpProduct.Size = new System.Drawing.Size(95, 629);
			this.dpProduct.Text = "Products";
            this.dpProduct.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.navBarControl1);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 20);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(89, 606);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.navBarGroup1;
			this.navBarControl1.Appearance.Background.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.Appearance.Background.Options.UseBackColor = true;
			this.navBarControl1.Appearance.GroupBackground.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.Appearance.GroupBackground.Options.UseBackColor = true;
			this.navBarControl1.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																							navBarGroup1});
			this.navBarControl1.HideGroupCaptions = true;
			this.navBarControl1.LinkInterval = 0;
			this.navBarControl1.Location = new System.Drawing.Point(0, 0);
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.Size = new System.Drawing.Size(89, 606);
			this.navBarControl1.TabIndex = 0;
			this.navBarControl1.Text = "navBarControl1";
			this.navBarControl1.View = (DevExpress.XtraNavBar.ViewInfo.BaseViewInfoRegistrator)new DevExpress.XtraNavBar.ViewInfo.Office3ViewInfoRegistrator();
			this.navBarControl1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl1_LinkClicked);
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "navBarGroup1";
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// panelContainer2
			// 
			this.panelContainer2.Controls.Add(this.panelContainer4);
			this.panelContainer2.Controls.Add(this.panelContainer1);
			this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.panelContainer2.FloatSize = new System.Drawing.Size(230, 164);
			this.panelContainer2.ID = new System.Guid("232d956c-9c98-47c8-b161-dac13f306774");
			this.panelContainer2.Location = new System.Drawing.Point(795, 47);
			this.panelContainer2.Name = "panelContainer2";
			this.panelContainer2.Size = new System.Drawing.Size(221, 629);
			this.panelContainer2.Text = "panelContainer2";
			// 
			// panelContainer4
			// 
			this.panelContainer4.ActiveChild = this.dpSkinColors;
			this.panelContainer4.Controls.Add(this.dpSkinColors);
			this.panelContainer4.Controls.Add(this.dpSkinProperties);
			this.panelContainer4.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.panelContainer4.FloatSize = new System.Drawing.Size(230, 164);
			this.panelContainer4.FloatVertical = true;
			this.panelContainer4.ID = new System.Guid("fcb0ec8b-7acb-4bdd-a751-fec717343830");
			this.panelContainer4.Location = new System.Drawing.Point(0, 0);
			this.panelContainer4.Name = "panelContainer4";
			this.panelContainer4.Size = new System.Drawing.Size(221, 301);
			this.panelContainer4.Tabbed = true;
			this.panelContainer4.Text = "panelContainer4";
			// 
			// dpSkinColors
			// 
			this.dpSkinColors.Controls.Add(this.dockPanel8_Container);
			this.dpSkinColors.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpSkinColors.FloatSize = new System.Drawing.Size(230, 164);
			this.dpSkinColors.ID = new System.Guid("42f8eb72-ac6c-40c3-af22-9b6d11a6ad91");
			this.dpSkinColors.ImageIndex = 4;
			this.dpSkinColors.Location = new System.Drawing.Point(3, 20);
			this.dpSkinColors.Name = "dpSkinColors";
			this.dpSkinColors.Size = new System.Drawing.Size(215, 255);
			this.dpSkinColors.TabText = "Colors";
			this.dpSkinColors.Text = "Skin Colors";
            this.dpSkinColors.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel8_Container
			// 
			this.dockPanel8_Container.Controls.Add(this.peColors);
			this.dockPanel8_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel8_Container.Name = "dockPanel8_Container";
			this.dockPanel8_Container.Size = new System.Drawing.Size(215, 255);
			this.dockPanel8_Container.TabIndex = 0;
			// 
			// peColors
			// 
			this.peColors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peColors.Location = new System.Drawing.Point(0, 0);
			this.peColors.Name = "peColors";
			this.peColors.Size = new System.Drawing.Size(215, 255);
			this.peColors.TabIndex = 1;
			this.peColors.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// dpSkinProperties
			// 
			this.dpSkinProperties.Controls.Add(this.dockPanel9_Container);
			this.dpSkinProperties.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpSkinProperties.FloatSize = new System.Drawing.Size(230, 164);
			this.dpSkinProperties.ID = new System.Guid("6193ec9e-5943-41bb-86ab-edc83d8769e7");
			this.dpSkinProperties.ImageIndex = 5;
			this.dpSkinProperties.Location = new System.Drawing.Point(3, 20);
			this.dpSkinProperties.Name = "dpSkinProperties";
			this.dpSkinProperties.Size = new System.Drawing.Size(215, 255);
			this.dpSkinProperties.TabText = "Properties";
			this.dpSkinProperties.Text = "Skin Properties";
            this.dpSkinProperties.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel9_Container
			// 
			this.dockPanel9_Container.Controls.Add(this.peProperties);
			this.dockPanel9_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel9_Container.Name = "dockPanel9_Container";
			this.dockPanel9_Container.Size = new System.Drawing.Size(215, 255);
			this.dockPanel9_Container.TabIndex = 0;
			// 
			// peProperties
			// 
			this.peProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peProperties.Location = new System.Drawing.Point(0, 0);
			this.peProperties.Name = "peProperties";
			this.peProperties.Size = new System.Drawing.Size(215, 255);
			this.peProperties.TabIndex = 1;
			this.peProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// panelContainer1
			// 
			this.panelContainer1.ActiveChild = this.dpColor;
			this.panelContainer1.Controls.Add(this.dpColor);
			this.panelContainer1.Controls.Add(this.dpBorder);
			this.panelContainer1.Controls.Add(this.dpSize);
			this.panelContainer1.Controls.Add(this.dpProperties);
			this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Top;
			this.panelContainer1.ID = new System.Guid("40ca2d77-f130-432b-803d-275319d479a7");
			this.panelContainer1.Location = new System.Drawing.Point(0, 301);
			this.panelContainer1.Name = "panelContainer1";
			this.panelContainer1.Size = new System.Drawing.Size(221, 328);
			this.panelContainer1.Tabbed = true;
			this.panelContainer1.Text = "panelContainer1";
			// 
			// dpColor
			// 
			this.dpColor.Controls.Add(this.dockPanel2_Container);
			this.dpColor.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpColor.FloatSize = new System.Drawing.Size(230, 164);
			this.dpColor.ID = new System.Guid("c709ce3a-1848-46d1-a5be-3d818d392a63");
			this.dpColor.ImageIndex = 0;
			this.dpColor.Location = new System.Drawing.Point(3, 20);
			this.dpColor.Name = "dpColor";
			this.dpColor.Size = new System.Drawing.Size(215, 282);
			this.dpColor.Text = "Color";
            this.dpColor.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.peElementColor);
			this.dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(215, 282);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// peElementColor
			// 
			this.peElementColor.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peElementColor.CommandsForeColor = System.Drawing.Color.Black;
			this.peElementColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peElementColor.HelpVisible = false;
			this.peElementColor.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peElementColor.Location = new System.Drawing.Point(0, 0);
			this.peElementColor.Name = "peElementColor";
			this.peElementColor.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peElementColor.Size = new System.Drawing.Size(215, 282);
			this.peElementColor.TabIndex = 1;
			this.peElementColor.ToolbarVisible = false;
			this.peElementColor.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// dpBorder
			// 
			this.dpBorder.Controls.Add(this.dockPanel3_Container);
			this.dpBorder.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpBorder.FloatSize = new System.Drawing.Size(230, 164);
			this.dpBorder.ID = new System.Guid("93685561-b3fc-480c-ade4-e20b5871f5aa");
			this.dpBorder.ImageIndex = 1;
			this.dpBorder.Location = new System.Drawing.Point(3, 20);
			this.dpBorder.Name = "dpBorder";
			this.dpBorder.Size = new System.Drawing.Size(215, 282);
			this.dpBorder.Text = "Border";
            this.dpBorder.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel3_Container
			// 
			this.dockPanel3_Container.Controls.Add(this.peBorder);
			this.dockPanel3_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel3_Container.Name = "dockPanel3_Container";
			this.dockPanel3_Container.Size = new System.Drawing.Size(215, 282);
			this.dockPanel3_Container.TabIndex = 0;
			// 
			// peBorder
			// 
			this.peBorder.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peBorder.CommandsForeColor = System.Drawing.Color.Black;
			this.peBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peBorder.HelpVisible = false;
			this.peBorder.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peBorder.Location = new System.Drawing.Point(0, 0);
			this.peBorder.Name = "peBorder";
			this.peBorder.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peBorder.Size = new System.Drawing.Size(215, 282);
			this.peBorder.TabIndex = 2;
			this.peBorder.ToolbarVisible = false;
			this.peBorder.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// dpSize
			// 
			this.dpSize.Controls.Add(this.dockPanel6_Container);
			this.dpSize.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpSize.FloatSize = new System.Drawing.Size(230, 164);
			this.dpSize.ID = new System.Guid("42bbb08c-3bf0-4d11-8825-be62a843d4e4");
			this.dpSize.ImageIndex = 2;
			this.dpSize.Location = new System.Drawing.Point(3, 20);
			this.dpSize.Name = "dpSize";
			this.dpSize.Size = new System.Drawing.Size(215, 282);
			this.dpSize.Text = "Size";
            this.dpSize.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel6_Container
			// 
			this.dockPanel6_Container.Controls.Add(this.peSize);
			this.dockPanel6_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel6_Container.Name = "dockPanel6_Container";
			this.dockPanel6_Container.Size = new System.Drawing.Size(215, 282);
			this.dockPanel6_Container.TabIndex = 0;
			// 
			// peSize
			// 
			this.peSize.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peSize.CommandsForeColor = System.Drawing.Color.Black;
			this.peSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peSize.HelpVisible = false;
			this.peSize.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peSize.Location = new System.Drawing.Point(0, 0);
			this.peSize.Name = "peSize";
			this.peSize.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peSize.Size = new System.Drawing.Size(215, 282);
			this.peSize.TabIndex = 3;
			this.peSize.ToolbarVisible = false;
			this.peSize.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// dpProperties
			// 
			this.dpProperties.Controls.Add(this.dockPanel7_Container);
			this.dpProperties.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.dpProperties.FloatSize = new System.Drawing.Size(230, 164);
			this.dpProperties.ID = new System.Guid("5248023a-df1c-4867-8ff3-928b80520005");
			this.dpProperties.ImageIndex = 3;
			this.dpProperties.Location = new System.Drawing.Point(3, 20);
			this.dpProperties.Name = "dpProperties";
			this.dpProperties.Size = new System.Drawing.Size(215, 282);
			this.dpProperties.Text = "Properties";
            this.dpProperties.VisibilityChanged += new VisibilityChangedEventHandler(this.dp_VisibilityChanged);
            // 
			// dockPanel7_Container
			// 
			this.dockPanel7_Container.Controls.Add(this.peElement);
			this.dockPanel7_Container.Location = new System.Drawing.Point(0, 0);
			this.dockPanel7_Container.Name = "dockPanel7_Container";
			this.dockPanel7_Container.Size = new System.Drawing.Size(215, 282);
			this.dockPanel7_Container.TabIndex = 0;
			// 
			// peElement
			// 
			this.peElement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peElement.Location = new System.Drawing.Point(0, 0);
			this.peElement.Name = "peElement";
			this.peElement.Size = new System.Drawing.Size(215, 282);
			this.peElement.TabIndex = 0;
			this.peElement.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "barButtonItem1";
			this.barButtonItem1.Id = 31;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.elementsEditor1);
			this.panelControl1.Controls.Add(this.lbWait);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(95, 47);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(700, 629);
			this.panelControl1.TabIndex = 4;
			this.panelControl1.Text = "panelControl1";
			// 
			// elementsEditor1
			// 
			this.elementsEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementsEditor1.ElementsSplitter = 185;
			this.elementsEditor1.Location = new System.Drawing.Point(2, 2);
			this.elementsEditor1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.elementsEditor1.MainSplitter = 180;
			this.elementsEditor1.Name = "elementsEditor1";
			this.elementsEditor1.Size = new System.Drawing.Size(696, 625);
			this.elementsEditor1.TabIndex = 0;
			this.elementsEditor1.Zoom = 6;
			this.elementsEditor1.Zoom2 = 6;
			this.elementsEditor1.ImageChanged += new System.EventHandler(this.elementsEditor1_ImageChanged);
			this.elementsEditor1.ActiveElementChanged += new System.EventHandler(this.elementsEditor1_ActiveElementChanged);
			this.elementsEditor1.ProductChanged += new System.EventHandler(this.elementsEditor1_ProductChanged);
			this.elementsEditor1.MarginsChanged += new EventHandler(elementsEditor1_MarginsChanged);
			// 
			// lbWait
			// 
			this.lbWait.Appearance.Options.UseTextOptions = true;
			this.lbWait.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lbWait.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbWait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbWait.Location = new System.Drawing.Point(2, 2);
			this.lbWait.Name = "lbWait";
			this.lbWait.Size = new System.Drawing.Size(696, 625);
			this.lbWait.TabIndex = 1;
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(1016, 676);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelContainer2);
			this.Controls.Add(this.dpProduct);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(900, 650);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skin Editor (for the Xtra products)";
            this.Activated += new EventHandler(this.frmMain_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSkinList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.dpProduct.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
			this.panelContainer2.ResumeLayout(false);
			this.panelContainer4.ResumeLayout(false);
			this.dpSkinColors.ResumeLayout(false);
			this.dockPanel8_Container.ResumeLayout(false);
			this.dpSkinProperties.ResumeLayout(false);
			this.dockPanel9_Container.ResumeLayout(false);
			this.panelContainer1.ResumeLayout(false);
			this.dpColor.ResumeLayout(false);
			this.dockPanel2_Container.ResumeLayout(false);
			this.dpBorder.ResumeLayout(false);
			this.dockPanel3_Container.ResumeLayout(false);
			this.dpSize.ResumeLayout(false);
			this.dockPanel6_Container.ResumeLayout(false);
			this.dpProperties.ResumeLayout(false);
			this.dockPanel7_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[System.STAThread]
		static int Main(string[] args) {
            // With arguments "<project file> /build" the skin assembly is generated without UI and
            // the exit code is 1 on success; a failed load, a false result or any exception from
            // Generate gives 0.
            SkinManager.EnableFormSkins();
            if(args != null && args.Length > 1 && args[1] == "/build") {
				SkinProject prj = SkinProject.LoadProject(args[0]);
				if(prj != null) {
					SkinAssemblyBuilderArgs project = new SkinAssemblyBuilderArgs(
						prj.AssemblyName, prj.ClassName, prj.ExtraNamespace, prj.Name);
					SkinAssemblyBuilder builder = new SkinAssemblyBuilder(project);
					bool res = false;
					try {
						res = builder.Generate(prj);
					}catch {
					}
					if(!res) { return 0; }
					return 1;
				} return 0;
			}
			// Any other arguments start the editor; the exit code is then always 0.
			Application.Run(new frmMain(args));
			return 0;
		}
        /// <summary>
        /// Tree list of skin elements owned by the embedded elements editor.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList TList { get { return elementsEditor1.TreeList; } }
		private SkinEditor.Modules.Elements Elements { get { return elementsEditor1.Elements; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SkinContainer Skin {
			get { return skin; }
			// Each assignment rebuilds the element tree through OnSkinChanged, even when the same
			// container is assigned again.
			set { 
				skin = value; 
				OnSkinChanged();
			}
		}
		Cursor currentCursor = Cursors.Default;
		/// <summary>
		/// Shows the wait cursor and repaints at once, so changes made just before (such as the
		/// wait label) are visible during the long operation that follows.
		/// </summary>
		private void RememberCursor() {
			Cursor.Current = Cursors.WaitCursor;
			Refresh();
		}
		/// <summary>
		/// Always returns to the cursor held in currentCursor, which is the default cursor.
		/// </summary>
		private void RestoreCursor() {
			Cursor.Current = currentCursor;
		}
		/// <summary>
		/// Loads the application icon from an embedded resource; used for this form and the preview
		/// form.
		/// </summary>
		private void AddIcon(Form frm) {
			Stream strm = System.Reflection.Assembly.GetExecutingAssembly().
				GetManifestResourceStream("SkinEditor.SkinEditor.ico");
			frm.Icon = new Icon(strm);
		}
		#region Preview...
		/// <summary>
		/// Syncs the UI with the current skin: closes the preview form when there is no skin,
		/// enables the editors only when a skin is selected, and refreshes the preview
		/// look-and-feel.
		/// </summary>
		private void UpdatePreview() {
            if (Skin == null && previewForm != null) previewForm.Close();
            navBarControl1.Enabled = biPreview.Enabled = Skin != null;
            peColors.Enabled = peProperties.Enabled = peElement.Enabled = Skin != null;
            elementsEditor1.ShowElementPanels(TList.FocusedNode);
            updateHelp = true;
            TList.BeginUpdate();
            try {
                TreeListNode current = TList.FocusedNode;
                RefreshSkinLookAndFeel();
                // A child (element) node is focused, so only the look-and-feel refresh applies;
                // the finally block still ends the update and clears updateHelp.
                if (current.ParentNode != null) return;
                SkinEditor.Modules.Element eleme = TList.GetDataRecordByNode(current) as SkinEditor.Modules.Element;
                if (eleme != null)
                    UpdateProductPreview(eleme.ElementObject);
                // A root node's Tag holds the index of the child to focus; it defaults to 0, so
                // the first element of the product is selected.
                if (current.Tag == null) current.Tag = 0;
                int n = (int)current.Tag;
                if (current.Nodes.Count > 0)
                    TList.FocusedNode = current.Nodes[n];
                // Only the focused product stays expanded; every other root node is collapsed.
                foreach (TreeListNode node in TList.Nodes) {
                    if (node != current)
                        node.Expanded = false;
                }
            }
            finally {
                TList.EndUpdate();
                updateHelp = false;
            }
        }
		#endregion

		/// <summary>
		/// Looks up the skin container registered under the combo's text; returns null when the
		/// combo has no value.
		/// </summary>
		private SkinContainer GetActiveSkin() {
			if(beSkin.EditValue == null) return null;
			string name = beSkin.EditValue.ToString();
            SkinContainer res = SkinManager.Default.Skins[name];
			return res;
		}
		/// <summary>
		/// The item caption is the product's text and its Tag the product object, so a clicked link
		/// can be matched to the tree node with the same key.
		/// </summary>
		private NavBarItem CreateNavBarItem(object obj, int index) {
			NavBarItem nbi = new NavBarItem(obj.ToString());
			nbi.Tag = obj;
			nbi.LargeImageIndex = nbi.SmallImageIndex = index;
			return nbi;
		}
		/// <summary>
		/// Boxes every SkinProductId enum value into an object array; its order is the enum order,
		/// not sorted.
		/// </summary>
		internal static object[] GetSkinIds() {
            ArrayList res = new ArrayList();
            foreach(SkinProductId spid in Enum.GetValues(typeof(SkinProductId))) {
                res.Add(spid);
            }
            return res.ToArray(typeof(object)) as object[];
        }
		/// <summary>
		/// Adds one nav bar link and one root tree element per product, both in ElementComparer
		/// order, so nav bar image index i matches the product's sorted position.
		/// </summary>
		protected void UpdateProducts() {
			navBarControl1.BeginUpdate();
			elementsEditor1.SetUpdating(true);
			ArrayList sortedProducts = new ArrayList();
			foreach(object product in GetSkinIds()) { sortedProducts.Add(product); }
			sortedProducts.Sort(new ElementComparer());
			int i = 0;
			foreach(object product in sortedProducts) {
				navBarGroup1.ItemLinks.Add(navBarControl1.Items.Add(CreateNavBarItem(product, i++)));
				// Root elements use the product name as key and the literal "product" as parent;
				// skin elements added in OnSkinChanged use that product name as their parent.
				Elements.AddNew(product.ToString(), "product", product.ToString(), product);
			}
			elementsEditor1.SetUpdating(false);
			navBarControl1.EndUpdate();
		}

		/// <summary>
		/// Switching skins rebuilds the tree and then creates a fresh look-and-feel from the combo
		/// text for the previews.
		/// </summary>
		private void beSkin_EditValueChanged(object sender, System.EventArgs e) {
			Skin = GetActiveSkin();
            TestLF();
        }
		/// <summary>
		/// Rebuilds the element tree from the current skin while keeping the focused element if it
		/// still exists, then reloads the product-level property grids without rebuilding the
		/// preview.
		/// </summary>
		private void OnSkinChanged() {
			// Key of the focused element before the rebuild, used to focus it again afterwards.
			object focusedID = null;
			if(TList.FocusedNode != null) {
				SkinEditor.Modules.Element eleme = TList.GetDataRecordByNode(TList.FocusedNode) as SkinEditor.Modules.Element;
				if(eleme != null) { focusedID = eleme.ID; }
			}
			TList.BeginUpdate();
			TList.LockReloadNodes();
			try {
				elementsEditor1.ClearElements();
				elementsEditor1.SetUpdating(true);
				if(Skin != null) {
					foreach(object product in GetSkinIds()) {
						Skin skn = Skin.GetSkin(product);
						if(skn != null) {
							ICollection skinelements = skn.GetElements();
							if(skinelements != null) {
								ArrayList sortedElements = new ArrayList();
								foreach(SkinElement e in skinelements) { sortedElements.Add(e); }
								sortedElements.Sort(new ElementComparer());
								foreach(SkinElement e in sortedElements) {
									// Each element is keyed "Product/Element" (for example "Grid/"
									// followed by the element text) and placed under its product's
									// root node.
									Elements.AddNew(string.Format("{0}/{1}", product, e), product.ToString(), e.ToString(), e);
								}
							}
						}
					}
				}
				elementsEditor1.SetUpdating(false);
			} finally {
				TList.UnlockReloadNodes();
				TList.EndUpdate();
			}
			// If the saved key no longer exists in the new skin, focus goes to whatever
			// FindNodeByKeyID returns.
			if(focusedID != null) TList.FocusedNode = TList.FindNodeByKeyID(focusedID);
			updateSkin = true;
			// Feeds the last product the editor recorded into the product-changed handler;
			// updateSkin keeps the current preview control instead of creating a new one.
			elementsEditor1_ProductChanged(this.elementsEditor1.OldProduct, EventArgs.Empty);
			updateSkin = false;
			// A freshly loaded skin starts with no element marked as changed.
			elementsEditor1.ClearDirty();
		}

		/// <summary>
		/// Jumps from a nav bar link to its product node, using the link caption as the tree key,
		/// and focuses the child remembered in the node's Tag.
		/// </summary>
		private void navBarControl1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
			TList.BeginUpdate();
			try {
				string id = e.Link.Item.Caption;
				TreeListNode node = TList.FindNodeByKeyID(id);
				if(node.Tag == null) node.Tag = 0;
				int focused = (int)node.Tag;
				if(node.Nodes.Count > 0)
					TList.FocusedNode = node.Nodes[focused];
				foreach(TreeListNode n in TList.Nodes) {
					if(n != node) n.Expanded = false;
				}
			}finally {
				TList.EndUpdate();
			}
		}
		/// <summary>
		/// Ties each window button to its dock panel through Tag; UpdateWindowItem and
		/// SetDockPanelVisibility rely on this link.
		/// </summary>
		private void InitWindows() {
			biColor.Tag = dpColor;
			biBorder.Tag = dpBorder;
			biSize.Tag = dpSize;
			biProperties.Tag = dpProperties;
			biSkinColors.Tag = dpSkinColors;
			biSkinProperties.Tag = dpSkinProperties;
			biProducts.Tag = dpProduct;
			UpdateWindowItems();
		}
		private void UpdateWindowItem(BarButtonItem item) {
			DockPanel panel = item.Tag as DockPanel;
			if(panel == null) return;
			// A pressed button means the panel is visible; auto-hidden or hidden panels leave it
			// released.
			item.Down = panel.Visibility == DockVisibility.Visible;
		}
		private void UpdateWindowItems() {
			UpdateWindowItem(biColor);
			UpdateWindowItem(biBorder);
			UpdateWindowItem(biSize);
			UpdateWindowItem(biProperties);
			UpdateWindowItem(biSkinColors);
			UpdateWindowItem(biSkinProperties);
			UpdateWindowItem(biProducts);
		}
		/// <summary>
		/// Button to panel: shows or hides the panel to match the button's checked state.
		/// </summary>
		private void SetDockPanelVisibility(BarButtonItem item) {
			DockPanel panel = item.Tag as DockPanel;
			if(panel == null) return;
            panel.Visibility = item.Down ? DevExpress.XtraBars.Docking.DockVisibility.Visible : DevExpress.XtraBars.Docking.DockVisibility.Hidden;
		}
		/// <summary>
		/// Panel to button: scans every bar item for one whose Tag is this panel and updates its
		/// pressed state.
		/// </summary>
		private void SetBarButtonByDockPanelVisibility(DockPanel panel) {
			for(int i = 0; i < barManager1.Items.Count; i++) {
				if(panel.Equals(barManager1.Items[i].Tag)) UpdateWindowItem((BarButtonItem)barManager1.Items[i]);
			}
		}
		private void bi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			SetDockPanelVisibility((BarButtonItem)e.Item);
        }
		private void dp_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e) {
			SetBarButtonByDockPanelVisibility(e.Panel);
        }
        /// <summary>
        /// Reads the non-public CustomProperties property by reflection so the custom property
        /// editors can edit the underlying Hashtable; a null input gives null.
        /// </summary>
        private System.Collections.Hashtable GetHash(SkinCustomProperties properties) {
            if(properties == null) return null;
            System.Reflection.PropertyInfo pi = typeof(SkinCustomProperties).GetProperty("CustomProperties", 
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return pi.GetValue(properties, null) as Hashtable;
        }

		/// <summary>
		/// The sender is the newly selected skin element, or something else when nothing is
		/// selected, which clears every element editor.
		/// </summary>
		private void elementsEditor1_ActiveElementChanged(object sender, System.EventArgs e) {
			SkinElement elem = sender as SkinElement;
            if (elem != null) {
				peElement.Properties = GetHash(elem.Properties);
				// Color and border are wrapped in VirtualColorWrapper before being shown in the
				// property grids.
				peElementColor.SelectedObject = new VirtualColorWrapper(elem.Color);
				elementsEditor1.peImage.SelectedObject = elem.Image;
				elementsEditor1.peGlyph.SelectedObject = elem.Glyph;
				peBorder.SelectedObject = new VirtualColorWrapper(elem.Border);
				peSize.SelectedObject = elem;
				elementsEditor1.SetElementCaption(elem.ToString());
				
				// Image and glyph tabs are shown only when the element has that part.
				elementsEditor1.tpImage.PageVisible = elem.Image != null;
				elementsEditor1.tpGlyph.PageVisible = elem.Glyph != null;
				// Help is skipped while UpdatePreview moves focus, so it is only computed for the
				// selection the user ends up on.
				if(!updateHelp) ShowElementHelp(elem);
            }else {
                peElement.Properties = null;
                peSize.SelectedObject = peBorder.SelectedObject = elementsEditor1.peGlyph.SelectedObject = 
                    elementsEditor1.peImage.SelectedObject = null;
                peElementColor.SelectedObject = null;
                elementsEditor1.SetElementCaption("");
				elementsEditor1.tpHelp.PageVisible = false;
			}
            SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
        }
		/// <summary>
		/// Shows the help tab only when HelpInfo reports a topic for the element.
		/// </summary>
		void ShowElementHelp(SkinElement activeElement) {
			elementsEditor1.ClearInfo();
			elementsEditor1.tpHelp.PageVisible = HelpInfo.HasHelpTopic;
			if(elementsEditor1.tpHelp.PageVisible) elementsEditor1.ShowInfo();
		}
		HelpInfo HelpInfo {
			get {
				if(helpInfo == null) helpInfo = new HelpInfo(TList);
				return helpInfo;
			}
		}
		/// <summary>
		/// Changes from the glyph, image, border or color editors also redraw the element image
		/// preview; size and custom-property changes only raise the element-changed notice.
		/// </summary>
		private void pe_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			if(s == elementsEditor1.peGlyph || s == elementsEditor1.peImage || s == peBorder || s == peElementColor){
				elementsEditor1.iPreview.UpdateElement();
				elementsEditor1.DoElementChanged();
			}
            if (s == peSize || s == peElement.PGrid) elementsEditor1.DoElementChanged();
            // Repaints right away, and any edit in any of these editors marks the project dirty.
            Update();
			Project.SetDirty();
		}

		/// <summary>
		/// The sender is a product id; reloads that product's skin-level properties and colors and
		/// titles the two panels after it, for example "Grid Properties", or "Skin Properties" when
		/// the skin has no part for the product.
		/// </summary>
		private void elementsEditor1_ProductChanged(object sender, System.EventArgs e) {
			if(sender == null) return;
			Skin skin = null;
			if(Skin != null) skin = Skin.GetSkin(sender);
			if(skin != null) {
				peProperties.Properties = GetHash(skin.Properties);
				peColors.Properties = GetHash(skin.Colors);
			}else {
                peProperties.Properties = null;
                peColors.Properties = null;
            }
            dpSkinProperties.Text = string.Format("{0} Properties", skin != null ? sender : "Skin");
            dpSkinColors.Text = string.Format("{0} Colors", skin != null ? sender : "Skin");
            // OnSkinChanged sets updateSkin so rebuilding the tree does not replace the preview
            // control.
            if(!updateSkin) UpdateProductPreview(sender);
		}

		private void elementsEditor1_ImageChanged(object sender, System.EventArgs e) {
			Project.SetDirty();
		}
        /// <summary>
        /// Margin edits change the image, so the image property grid is refreshed before the
        /// project is marked dirty.
        /// </summary>
        private void elementsEditor1_MarginsChanged(object sender, EventArgs e) {
            elementsEditor1.peImage.Refresh();
            Project.SetDirty();
        }

        UserLookAndFeel SkinLookAndFeel {
            get {return skinLookAndFeel;}
            set {skinLookAndFeel = value;}
        }
        /// <summary>
        /// Creates a look-and-feel owned by this form, set to the skin named in the combo, and
        /// pushes it to any open preview.
        /// </summary>
        private void TestLF() {
            SkinLookAndFeel = new UserLookAndFeel(this);
            SkinLookAndFeel.SetSkinStyle(beSkin.EditValue.ToString());
            if(previewObject != null) previewObject.UpdateLookAndFeel(SkinLookAndFeel);
            if(previewForm != null) previewForm.UpdateLookAndFeel(SkinLookAndFeel);
        }

		/// <summary>
		/// Replaces the preview control with one matching the product; an empty project gets no
		/// preview, and a product missing from the switch passes null, leaving the preview area
		/// without a control.
		/// </summary>
		private void UpdateProductPreview(object product) {
			if(previewObject != null) previewObject.Dispose();
			previewObject = null;
			if(Project.IsEmpty) return;
			SkinEditor.Preview.PreviewObjectBase obj = null;
            // The product must be a boxed SkinProductId; any other object makes this cast throw.
            switch ((SkinProductId)product) {
                case SkinProductId.NavBar: obj = new SkinEditor.Preview.PreviewNavBar(); break;
                case SkinProductId.NavPane : obj = new SkinEditor.Preview.PreviewNavPane(); break; 
                case SkinProductId.Common: obj = new SkinEditor.Preview.PreviewCommon(); break;
                case SkinProductId.Docking: obj = new SkinEditor.Preview.PreviewDocking(); break;
                case SkinProductId.Editors: obj = new SkinEditor.Preview.PreviewEditors(); break;
                case SkinProductId.Grid: obj = new SkinEditor.Preview.PreviewGrid(); break;
                case SkinProductId.Bars: obj = new SkinEditor.Preview.PreviewBars(); break;
                case SkinProductId.Tab: obj = new SkinEditor.Preview.PreviewTab(); break;
                case SkinProductId.VGrid: obj = new SkinEditor.Preview.PreviewVGrid(); break;
                case SkinProductId.Scheduler: obj = new SkinEditor.Preview.PreviewScheduler(); break;
                case SkinProductId.Ribbon: obj = new SkinEditor.Preview.PreviewRibbonsWithForm(); break;
                case SkinProductId.Form: obj = new SkinEditor.Preview.PreviewForm(); break;
                case SkinProductId.Reports: obj = new SkinEditor.Preview.PreviewReports(); break;
                case SkinProductId.Printing: obj = new SkinEditor.Preview.PreviewPrinting(); break;
            }
            UpdatePreviewObject(obj);
			elementsEditor1.SetProductCaption(product.ToString());
		}
		/// <summary>
		/// Disposes the old preview before installing the new one; the new one receives the current
		/// skin look-and-feel before it is docked into the editor.
		/// </summary>
		internal void UpdatePreviewObject(SkinEditor.Preview.PreviewObjectBase newPreviewObject) {
			if(previewObject != null) previewObject.Dispose();
			previewObject = newPreviewObject;
			if(previewObject != null){
				previewObject.InitObject(SkinLookAndFeel);
				previewObject.Dock = DockStyle.Fill;
				elementsEditor1.AddObjectToPreview(previewObject);
			}
		}

		/// <summary>
		/// Does nothing when there is no preview control; otherwise reloads the edited images and
		/// reapplies the skin style, so edits appear in both the embedded preview and the preview
		/// form.
		/// </summary>
		private void RefreshSkinLookAndFeel() {
			if(previewObject != null) {
				elementsEditor1.iImageEditor.RefreshImages();
				SkinLookAndFeel.UseWindowsXPTheme = !DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme;
				SkinLookAndFeel.UseWindowsXPTheme = !DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme;
                SkinLookAndFeel.SetSkinStyle(beSkin.EditValue.ToString());
				previewObject.UpdateLookAndFeel(SkinLookAndFeel);
				if(previewForm != null)
					previewForm.UpdateLookAndFeel(SkinLookAndFeel);
			}
		}
		private void biRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RefreshSkinLookAndFeel();
		}
		/// <summary>
		/// Only one preview form exists at a time; the menu item stays disabled until that form
		/// closes.
		/// </summary>
		private void biPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RememberCursor();
			try {
				if(previewForm == null) {
					previewForm = new SkinEditor.Preview.frmPreview();
					AddIcon(previewForm);
					previewForm.Closed += new EventHandler(previewForm_Closed);
					biPreview.Enabled = false;
				}
				previewForm.Show();
				RefreshSkinLookAndFeel();
			}
			finally {
				RestoreCursor();
			}
		}

		/// <summary>
		/// Releases the form and clears the field so the next Show Preview creates a new one.
		/// </summary>
		private void previewForm_Closed(object sender, EventArgs e) {
			previewForm.Closed -= new EventHandler(previewForm_Closed);
			previewForm.Dispose();
			previewForm = null;
			biPreview.Enabled = true;
		}
		/// <summary>
		/// A Cancel answer in the save prompt keeps the current project.
		/// </summary>
		private void biNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(!SaveCancelQuestion())
				return;			
			CreateNewProject();
		}

		private void biAddSkin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			AddSkin();
		}

		private void biOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(!SaveCancelQuestion())
				return;
			OpenProject();
		}

        /// <summary>
        /// Assigning null stores the empty project; assigning the current project does nothing. The
        /// dirty handler moves from the old project to the new one, and the empty project is never
        /// subscribed.
        /// </summary>
        public SkinProject Project {
			get { return project;}
			set {
				if(value == null) value = SkinProject.EmptyProject;
				if(Project == value) return;
				if(!Project.IsEmpty) Project.DirtyChanged -= new EventHandler(OnProjectDirtyChanged);
				project = value;
				if(!Project.IsEmpty) Project.DirtyChanged += new EventHandler(OnProjectDirtyChanged);
				OnProjectChanged();
			}
		}
		protected virtual void OnProjectDirtyChanged(object sender, EventArgs e) {
			UpdateDirty();
		}
		/// <summary>
		/// Title is the project file name followed by "*" when there are unsaved changes, and Save
		/// is enabled only then; saving also clears the editor's per-element dirty marks.
		/// </summary>
		protected virtual void UpdateDirty() {
			if(!Project.IsEmpty) {
				Text = Project.FileName + (Project.IsDirty ? "*" : "");
				biSave.Enabled = Project.IsDirty;
				if(!Project.IsDirty) elementsEditor1.ClearDirty();
			} else {
				Text = "Project is empty...";
				biSave.Enabled = false;
			}
		}
		/// <summary>
		/// Read-only projects cannot take new skins or be managed; an empty project cannot be saved
		/// or built.
		/// </summary>
		protected virtual void OnProjectChanged() {
			biAddSkin.Enabled = biProjectManager.Enabled = !Project.ReadOnly;
			biSave.Enabled = biCreateAssembly.Enabled = !Project.IsEmpty;
			biSaveAs.Enabled = !Project.IsEmpty;
			
			UpdateDirty();
			UpdateSkinList();
			UpdatePreview();
		}
		/// <summary>
		/// Refills the skin combo from the project but keeps the current selection if that name is
		/// still listed.
		/// </summary>
		protected void UpdateSkinList() {
			string active = beSkin.EditValue == null ? string.Empty : beSkin.EditValue.ToString();
			cbSkinList.BeginUpdate();
			try {
				cbSkinList.Items.Clear();
				if(Project.Items.Count == 0) {
					cbSkinList.Items.Add("< Project is empty > ");
				} else {
					foreach(SkinItem item in Project.Items) {
						cbSkinList.Items.Add(item.SkinItemName);
					}
				}
			}finally {
				cbSkinList.EndUpdate();
				// When the old selection is gone, the first item (a skin or the placeholder) is
				// selected and the change handler is called directly so the tree is rebuilt.
				if(!cbSkinList.Items.Contains(active)) {
					beSkin.EditValue = cbSkinList.Items[0];
					beSkin_EditValueChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Returns the combo's skin name only if a skin with that name is registered, otherwise an
		/// empty string.
		/// </summary>
		public string GetCurrentSkin() {
			string skinItemName = beSkin.EditValue.ToString();
			if(SkinManager.Default.Skins[skinItemName] != null)
				return skinItemName;
			return "";
		}
		#region Project methods...
		/// <summary>
		/// The editor is hidden behind the wait label while the new-project dialog's settings are
		/// applied and the project is assigned.
		/// </summary>
		private void CreateNewProject() {
			SkinEditor.Modules.frmNewProject frm = new SkinEditor.Modules.frmNewProject(this);
			if(frm.ShowDialog() == DialogResult.OK) {
				elementsEditor1.Visible = false;
				lbWait.Text = string.Format("Creating new project. Please wait");
                RememberCursor();
                try {
					frm.UpdateProject();
					Project = frm.Project;
				}finally {
					RestoreCursor();
				}
				// Rebuilds the tree explicitly after the project assignment, which on its own only
				// refreshes the skin list.
				OnSkinChanged();
				elementsEditor1.Visible = true;
			}
		}
		private void AddSkin() {
			if(Project.ReadOnly) return;			
			SkinEditor.Modules.frmNewProject frm = new SkinEditor.Modules.frmNewProject(this, false, Project);
			if(frm.ShowDialog() == DialogResult.OK) {
				frm.UpdateProject();
				UpdateSkinList();
				// Selecting the new skin's name fires the combo change handler, which loads that
				// skin.
				beSkin.EditValue = frm.SkinName;
			}
		}
		private string GetFilter() {
			string res = "Skin Project Files(*.skin)|*.skin";
			return res;
		}
		/// <summary>
		/// Starts in the last used project folder, or the default folder the first time, and
		/// remembers the chosen folder.
		/// </summary>
		private void OpenProject() {
			OpenFileDialog ofd = new OpenFileDialog();
			if(StaticFolders.ProjectFolder == string.Empty) ofd.InitialDirectory = SkinEditor.Modules.frmNewProject.DefaultFolderPath;
			else ofd.InitialDirectory = StaticFolders.ProjectFolder;
			ofd.Multiselect =false;
			ofd.Title = "Select project file";
			ofd.Filter = GetFilter();
			DialogResult res = ofd.ShowDialog(this);
			if(res == DialogResult.OK) {
				StaticFolders.ProjectFolder = new System.IO.FileInfo(ofd.FileName).DirectoryName;
				OpenProject(ofd.FileName);
			}
		}
		/// <summary>
		/// A path that does not exist leaves the current project in place; a file that fails to
		/// load switches to the empty project. The tree is rebuilt in either case.
		/// </summary>
		private void OpenProject(string name) {
			elementsEditor1.Visible = false;
			lbWait.Text = string.Format("Loading {0} project. Please wait", System.IO.Path.GetFileNameWithoutExtension(name));
			RememberCursor();
			try {
				if(File.Exists(name)) {
					SkinProject prj = SkinProject.LoadProject(name);
					if(prj != null) {
						Project = prj;
						AddRecentProjects(Project.FileName);
					}else Project = SkinProject.EmptyProject;
				}
			}finally {
				RestoreCursor();
			}
			OnSkinChanged();
			elementsEditor1.Visible = true;
		}
		#endregion

		private void biProjectManaging_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ProjectManaging();
		}

		private void ProjectManaging() {
			SkinEditor.Modules.frmProjectProperties frm = new SkinEditor.Modules.frmProjectProperties(this, Project);
			if(frm.ShowDialog() == DialogResult.OK) {
				frm.UpdateProject(); UpdateSkinList();
			}
		}		
		/// <summary>
		/// Layout is saved only when the close goes ahead.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if(!SaveCancelQuestion()) {
				e.Cancel = true;
				return;
            }
            SaveLayout();
		}
		#region restore/store layout...
		/// <summary>
		/// The bar manager takes the full key path including the hive, while PropertyStore gets the
		/// path relative to the current user hive.
		/// </summary>
		string registryPath = @"HKEY_CURRENT_USER\Software\Developer Express\SkinEditor\";
        string storePath = @"Software\Developer Express\SkinEditor\";
		void CreatePropertyStore() {
			store = new PropertyStore(this.storePath);
			store.Restore();
		}
		int RestoreInt(int obj, string name) {
			return store.RestoreIntProperty(name, obj); 
		}
		/// <summary>
		/// Recent projects are read from Item5 down to Item0 and each is inserted at the front, so
		/// the saved order comes back: Item0=A and Item1=B give the list A, B.
		/// </summary>
		private void RestoreLayout() {
			store.RestoreForm(this);
			for(int i = 5; i >= 0; i--){
				string s = store.RestoreProperty("Item" + i.ToString(), "").ToString();
				if(s != "")	AddRecentProjects(s);
			}
			elementsEditor1.MainSplitter = RestoreInt(elementsEditor1.MainSplitter, "MainSplitter");
			elementsEditor1.ElementsSplitter = RestoreInt(elementsEditor1.ElementsSplitter, "ElementsSplitter");
			elementsEditor1.Zoom = RestoreInt(elementsEditor1.Zoom, "EditorZoom");
			elementsEditor1.Zoom2 = RestoreInt(elementsEditor1.Zoom2, "EditorZoom2");
			SkinEditor.Modules.Data.ImageEditorPath =  store.RestoreProperty("ImageEditor", "").ToString();
            // An empty stored value keeps the style set in the designer.
            SetDefaultLookAndFeel(store.RestoreProperty("LookAndFeel", "").ToString());
			barManager1.RestoreFromRegistry(registryPath);
		}
		private const string WinXP = "WindowsXP";
        /// <summary>
        /// Returns "WindowsXP" when the XP theme is active, otherwise the style name;
        /// SetDefaultLookAndFeel reads these strings back.
        /// </summary>
        private string GetDefaultLookAndFeel() {
			if(defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.UseWindowsXPTheme)
                return WinXP;
            return defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.Style.ToString();
        }

        /// <summary>
        /// Maps a stored name to a style: "WindowsXP" and the Flat style name are matched, and any
        /// other non-empty value selects Office 2003.
        /// </summary>
        private void SetDefaultLookAndFeel(string lf) {
            if (lf == string.Empty) return;
            if (lf == WinXP){
                SetXPStyle();
                return;
            }
            if (lf == LookAndFeelStyle.Flat.ToString()) {
                SetFlatStyle();
                return;
            }
            SetOffice2003Style();
        }
		/// <summary>
		/// Writes recent projects as Item0 upward in list order, the reverse of the order
		/// RestoreLayout reads them.
		/// </summary>
		private void SaveLayout() {
			store.AddForm(this);
			for(int i = 0; i < biProjects.Strings.Count; i++)
				store.AddProperty("Item" + i.ToString(), biProjects.Strings[i]);
			store.AddProperty("MainSplitter", elementsEditor1.MainSplitter);
			store.AddProperty("ElementsSplitter", elementsEditor1.ElementsSplitter);
			store.AddProperty("EditorZoom", elementsEditor1.Zoom);
			store.AddProperty("EditorZoom2", elementsEditor1.Zoom2);
			store.AddProperty("ImageEditor", SkinEditor.Modules.Data.ImageEditorPath);
            store.AddProperty("LookAndFeel", GetDefaultLookAndFeel());
            store.Store();
            barManager1.SaveToRegistry(registryPath);
		}
		#endregion
		/// <summary>
		/// Moves the name to the top without duplicates and keeps at most five entries: A,B,C,D,E
		/// plus C gives C,A,B,D,E, and then plus F gives F,C,A,B,D.
		/// </summary>
		private void AddRecentProjects(string name) {
			int index = biProjects.Strings.IndexOf(name);
			if(index != -1) biProjects.Strings.RemoveAt(index);
			biProjects.Strings.Insert(0, name);
			while(biProjects.Strings.Count > 5)
				biProjects.Strings.RemoveAt(5);
		}

		/// <summary>
		/// The prompt here offers no Cancel, so the chosen project is always opened.
		/// </summary>
		private void biProjects_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e) {
			string s = biProjects.Strings[e.Index];
			SaveQuestion();
			OpenProject(s);
		}

		private void biSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			SaveProject();
		}

		private bool SaveCancelQuestion() {
			return DoSaveDialog(true);
		}
		/// <summary>
		/// Returns true when there is nothing to save or the user answers Yes or No (Yes also
		/// saves); false only when the user cancels.
		/// </summary>
		private bool DoSaveDialog(bool allowCancel) {
			if(Project.IsEmpty || !Project.IsDirty || !Project.CanSave) return true;
			DialogResult res = XtraMessageBox.Show(this, "The skin project has been modified.\r\nDo you want to save the changes?", "Save Skin Project", allowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(res == DialogResult.Yes) SaveProject();
			return res != DialogResult.Cancel;
		}
		private void SaveQuestion() {
			DoSaveDialog(false);
		}
		/// <summary>
		/// Does nothing for projects that cannot be saved; after a save the file moves to the top
		/// of the recent list.
		/// </summary>
		internal void SaveProject() {
			if(Project.CanSave) {
				RememberCursor();
				try {
					Project.Save();
					AddRecentProjects(Project.FileName);
				}finally {
					RestoreCursor();
				}
			}
		}
		/// <summary>
		/// Build errors are shown in a message box; the notification dialog appears only when
		/// Generate returns true.
		/// </summary>
		private void biCreateAssembly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (!Project.IsEmpty) {
				SkinAssemblyBuilderArgs project = new SkinAssemblyBuilderArgs(
					Project.AssemblyName, Project.ClassName, Project.ExtraNamespace, Project.Name);
				SkinAssemblyBuilder builder = new SkinAssemblyBuilder(project);
				bool res = false;
                try {
                    res = builder.Generate(Project);
                } catch (Exception ex) {
                    XtraMessageBox.Show(ex.Message, "Error",
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
				if(!res) { return; }
				frmNotify frmNotify = new frmNotify();
				frmNotify.GenerateText(project);
				frmNotify.ShowDialog();
				frmNotify.Dispose();
			}
		}
		/// <summary>
		/// A DLL that does not load as a skin assembly raises an exception, which the handler
		/// reports like any other import error.
		/// </summary>
		private void biImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Multiselect = false;
			ofd.CheckFileExists = true;
			ofd.Title = "Select skin file";
			ofd.Filter = "Skin Xml(skin.xml)|skin.xml|Skin assembly(*.dll)|*.dll";
			DialogResult res = ofd.ShowDialog(this);
			if(res == DialogResult.OK) {
				try {
					string fileName = ofd.FileName;
					if(Path.GetExtension(fileName).ToLower() == ".dll") {
						if(!SkinLoader.LoadFromAssembly(fileName))
							throw new Exception(Path.GetFileName(fileName) + " isn't skin assembly!");
					}else 
						SkinLoader.LoadFromXml(fileName);

					string msg = "";
					string file = new FileInfo(fileName).Name;
					if(!Project.IsEmpty) msg = string.Format("Assembly {0} has been imported successfully.\r\nThe following template skins are now available for new skin projects: {1}",
						 file, Project.Name); 
					else  msg = string.Format("Assembly {0} has been imported successfully.\r\nCreate a new project and select the imported skin in the Template Skin combo.",
						file);
					XtraMessageBox.Show(msg, "Normal Completion",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}catch(Exception ex) {
					XtraMessageBox.Show(string.Format("Can't import skin({0}).", ex.Message), "Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Runs even when the dialog is cancelled.
			UpdateSkinList();
		}

		private void About() {
			frmAbout frm = new frmAbout();
			frm.ShowDialog(this);
			frm.Dispose();
		}
		private void biAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			About();
        }
        bool firstLoad = true;
        /// <summary>
        /// Handles both managers: a stored layout whose version differs from the bar manager's
        /// LayoutVersion is rejected, and an accepted one clears firstLoad.
        /// </summary>
        private void barManager1_BeforeLoadLayout(object sender, LayoutAllowEventArgs e) {
            if (((LayoutUpgadeEventArgs)e).PreviousVersion != barManager1.LayoutVersion) {
                e.Allow = false; return;
            }
            firstLoad = false;
        }
		private void biHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				// The help file is expected next to the executable.
				string path = System.IO.Path.Combine(Application.StartupPath, @"SkinEditor.chm");
				if(!System.IO.File.Exists(path)) throw new Exception("Help file not found.");
				Help.ShowHelp(this, path);
			}catch(Exception ex) {
				XtraMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// On the first activation with no accepted stored layout, finishes bar initialization and
		/// shows the About dialog once.
		/// </summary>
		private void frmMain_Activated(object sender, EventArgs e) {
			if(firstLoad) {
				firstLoad = false;
				barManager1.ForceInitialize();
				About();
			}
		}

		private void biExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Close();
		}

		/// <summary>
		/// Writes resources for a non-empty project into a fixed folder.
		/// </summary>
		private void biCreateResources_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(Project.IsEmpty) return;
			string folder = @"c:\temppath\";
			SkinBlobResourcesBuilder builder = new SkinBlobResourcesBuilder(folder);
			builder.Generate(Project);
		}

        private void biSaveAs_ItemClick(object sender, ItemClickEventArgs e) {

        }
        /// <summary>
        /// Static so it can be called without this form; the image editor path is updated only on
        /// OK.
        /// </summary>
        public static void ShowOptionsDialog() {
            SkinEditor.Modules.frmOptions frm = new frmOptions();
            if (frm.ShowDialog() == DialogResult.OK) {
                SkinEditor.Modules.Data.ImageEditorPath = frm.FileName;
            }
            frm.Dispose();
        }
        private void biOptions_ItemClick(object sender, ItemClickEventArgs e) {
            ShowOptionsDialog();
        }

        /// <summary>
        /// Checks exactly one of the three style buttons to match the active look-and-feel, testing
        /// XP theme first, then Flat, with Office 2003 otherwise.
        /// </summary>
        private void bsiChooseLookAndFeel_Popup(object sender, EventArgs e) {
            biWinXp.Down = biOffice2003.Down = biFlat.Down = false;
            if(defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.UseWindowsXPTheme){
                biWinXp.Down = true;
                return;
            }
            if(defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.Style == LookAndFeelStyle.Flat){
                biFlat.Down = true;
                return;
            }
            biOffice2003.Down = true;
        }

        private void biFlat_ItemClick(object sender, ItemClickEventArgs e) {
            SetFlatStyle();
        }

        private void biOffice2003_ItemClick(object sender, ItemClickEventArgs e) {
            SetOffice2003Style();
        }

        private void biWinXp_ItemClick(object sender, ItemClickEventArgs e) {
            SetXPStyle();
        }
        /// <summary>
        /// Each style setter changes both the default look-and-feel and the bar paint style so
        /// menus match the controls.
        /// </summary>
        private void SetXPStyle() {
            defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.SetWindowsXPStyle();
            barManager1.GetController().PaintStyleName = WinXP;
        }
        /// <summary>
        /// The Flat control style is paired with the "OfficeXP" bar paint style.
        /// </summary>
        private void SetFlatStyle() {
            defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.SetFlatStyle();
            barManager1.GetController().PaintStyleName = "OfficeXP";
        }
        private void SetOffice2003Style() {
            defaultLookAndFeel1.LookAndFeel.ActiveLookAndFeel.SetOffice2003Style();
            barManager1.GetController().PaintStyleName = "Office2003";
        }
    }
}
