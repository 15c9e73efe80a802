/*
 * Main window of a skin editor built on DevExpress controls. It loads a skin project, lists the
 * project's skins in a combo box, and shows every skin element of the selected skin in a tree
 * grouped by product. The dock panels edit the focused element's colors, border, size and custom
 * properties. A live preview of the product is rebuilt or re-skinned as the selection changes.
 * Project changes flow through the Project setter into the title bar, the skin list and the
 * preview. Window layout, splitters, zoom and recent files are saved when the form closes and
 * restored when it is built, and `/build` on the command line compiles a skin assembly without
 * opening the window.
 */
using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Docking;
using System.Runtime.InteropServices;
using DevExpress.Utils.Design;
using System.Diagnostics;
using SkinEditor.Modules;
using SkinEditor.Preview;

namespace SkinEditor {
	public class frmMain : DevExpress.XtraEditors.XtraForm {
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
		private DevExpress.XtraBars.BarEditItem beSkin;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel6_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel7_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel8_Container;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel9_Container;
		private DevExpress.XtraBars.Docking.DockPanel panelContainer4;

		#region Skin Editor Controls
		
		private PropertyGrid peElementColor;
		private PropertyGrid peBorder;
		private PropertyGrid peSize;
		private PropertyEditor peElement;
		private PropertyEditor peColors;
		private PropertyEditor peProperties;

		#endregion
		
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
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbSkinList;
		private DevExpress.XtraBars.BarListItem biProjects;
		private DevExpress.XtraBars.BarButtonItem biCreateAssembly;
		private System.ComponentModel.IContainer components;
		private string[] args;
		private DevExpress.Skins.SkinContainer skin;
		private DevExpress.LookAndFeel.UserLookAndFeel skinLookAndFeel;

		#region Init

		private DevExpress.XtraBars.BarButtonItem biImport;
		private DevExpress.XtraBars.BarButtonItem biPreview;
		private DevExpress.XtraBars.BarButtonItem biAbout;
		private DevExpress.XtraBars.Bar barStandard;
		private DevExpress.XtraBars.BarButtonItem biProjectManager;
		private DevExpress.XtraBars.BarButtonItem biHelp;
		private DevExpress.XtraBars.BarButtonItem biExit;

		/// <summary>
		/// The order of calls matters. The property store must exist before RestoreLayout reads
		/// from it. UpdateProducts fills the product root nodes that UpdatePreview and the nav bar
		/// look up by key. InitWindows binds toolbar buttons to dock panels only after
		/// RestoreLayout has applied any saved dock layout.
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
			elementsEditor1.peImage.PropertyValueChanged += new PropertyValueChangedEventHandler(pe_PropertyValueChanged);
			elementsEditor1.peGlyph.PropertyValueChanged += new PropertyValueChangedEventHandler(pe_PropertyValueChanged);
			// These commands need a loaded project. OnProjectChanged and UpdateDirty enable them
			// again once a project is assigned or modified.
			biAddSkin.Enabled = biProjectManager.Enabled = biSave.Enabled = biCreateAssembly.Enabled = false;
			CreateImages();
			UpdateProducts();
			UpdateSkinList();
			InitWindows();
		}

		/// <summary>
		/// Icon strip indexes are fixed. Images 0 to 13 go to the toolbar glyphs, and images 4 to
		/// 10 are copied again into the dock manager's image list. As a result, a panel's
		/// ImageIndex of 0 to 6 shows the same glyph as its Windows-menu button; for example
		/// dpProduct uses ImageIndex 6, which is strip image 10, the biProducts glyph.
		/// </summary>
		private void CreateImages() {
			DevExpress.Utils.ImageCollection imgIcons = DevExpress.Utils.Controls.ImageHelper.CreateImageCollectionFromResources("SkinEditor.Images.navbar_icons.png", typeof(frmMain).Assembly, new Size(32, 32));
			this.navBarControl1.LargeImages = this.navBarControl1.SmallImages = imgIcons;
			imgIcons = DevExpress.Utils.Controls.ImageHelper.CreateImageCollectionFromResources("SkinEditor.Images.bars_icons.png", typeof(frmMain).Assembly, new Size(16, 16));
			this.biNew.Glyph = imgIcons.Images[0];
			this.biOpen.Glyph = imgIcons.Images[1];
			this.biSave.Glyph = imgIcons.Images[2];
			this.biRefresh.Glyph = imgIcons.Images[3];
			this.biColor.Glyph = imgIcons.Images[4];
			this.biBorder.Glyph = imgIcons.Images[5];
			this.biSize.Glyph = imgIcons.Images[6];
			this.biProperties.Glyph = imgIcons.Images[7];
			this.biSkinColors.Glyph = imgIcons.Images[8];
			this.biSkinProperties.Glyph = imgIcons.Images[9];
			this.biProducts.Glyph = imgIcons.Images[10];
			this.biAddSkin.Glyph = imgIcons.Images[11];
			this.biProjectManager.Glyph = imgIcons.Images[12];
			this.biPreview.Glyph = imgIcons.Images[13];
			ImageList imgListTemp = new ImageList();
			imgListTemp.ImageSize = new Size(16, 16);
			imgListTemp.ColorDepth = ColorDepth.Depth32Bit;
			// Seven images are copied (indexes 4 through 10). Changing this range shifts every
			// DockPanel.ImageIndex set in InitializeComponent.
			for(int i = 4; i < 11; i++) {
				imgListTemp.Images.Add(imgIcons.Images[i], Color.Transparent);
			}
			this.dockManager1.Images = imgListTemp;
		}

		/// <summary>
		/// The first command-line argument, if any, is treated as a project path. With no arguments
		/// an empty name is passed, so File.Exists fails, the project stays empty, and only the
		/// element tree is rebuilt.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e) {
			string fileName = "";
			if(args != null) {
				if(args.Length > 0) {
					fileName = args[0];
				}
			}
			// Clears the property editors so no stale hashtables remain before a project and skin
			// are chosen.
			peProperties.Properties = peColors.Properties = peElement.Properties = null;
			UpdatePreview();
			OpenProject(fileName);
			barManager1.ForceInitialize();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.biNew = new DevExpress.XtraBars.BarButtonItem();
			this.biOpen = new DevExpress.XtraBars.BarButtonItem();
			this.biSave = new DevExpress.XtraBars.BarButtonItem();
			this.biAddSkin = new DevExpress.XtraBars.BarButtonItem();
			this.biProjectManager = new DevExpress.XtraBars.BarButtonItem();
			this.biCreateAssembly = new DevExpress.XtraBars.BarButtonItem();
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
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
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
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.elementsEditor1 = new SkinEditor.Modules.ElementsEditor();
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
																				  this.biExit});
			this.barManager1.LayoutVersion = "1.0.0";
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 30;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												this.cbSkinList});
			this.barManager1.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.barManager1_BeforeLoadLayout);
			// 
			// bar1
			// 
			this.bar1.BarName = "Main Menu";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 1;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main Menu";
			// 
			// barSubItem1
			// 
			this.barSubItem1.Caption = "&File";
			this.barSubItem1.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem1.Id = 3;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biNew),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biOpen),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biSave),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biAddSkin),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProjectManager),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biCreateAssembly, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biImport),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biProjects, true),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biExit, true)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// biNew
			// 
			this.biNew.Caption = "&New";
			this.biNew.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biNew.Hint = "Create New Project";
			this.biNew.Id = 6;
			this.biNew.Name = "biNew";
			this.biNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNew_ItemClick);
			// 
			// biOpen
			// 
			this.biOpen.Caption = "&Open";
			this.biOpen.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biOpen.Hint = "Open Skin Project";
			this.biOpen.Id = 7;
			this.biOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
			this.biOpen.Name = "biOpen";
			this.biOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOpen_ItemClick);
			// 
			// biSave
			// 
			this.biSave.Caption = "&Save";
			this.biSave.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSave.Hint = "Save Skin Project";
			this.biSave.Id = 8;
			this.biSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S);
			this.biSave.Name = "biSave";
			this.biSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biSave_ItemClick);
			// 
			// biAddSkin
			// 
			this.biAddSkin.Caption = "&Add Skin To Project";
			this.biAddSkin.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biAddSkin.Hint = "Add Skin To Project";
			this.biAddSkin.Id = 21;
			this.biAddSkin.Name = "biAddSkin";
			this.biAddSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biAddSkin_ItemClick);
			// 
			// biProjectManager
			// 
			this.biProjectManager.Caption = "&Project Manager";
			this.biProjectManager.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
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
			this.biProjects.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.biProjects.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.biProjects_ListItemClick);
			// 
			// biExit
			// 
			this.biExit.Caption = "E&xit";
			this.biExit.Id = 29;
			this.biExit.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X);
			this.biExit.Name = "biExit";
			this.biExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExit_ItemClick);
			// 
			// barSubItem2
			// 
			this.barSubItem2.Caption = "&View";
			this.barSubItem2.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
			this.barSubItem2.Id = 4;
			this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biPreview),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.biRefresh, true)});
			this.barSubItem2.Name = "barSubItem2";
			// 
			// biPreview
			// 
			this.biPreview.Caption = "Show Preview";
			this.biPreview.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biPreview.Hint = "Show Preview Form";
			this.biPreview.Id = 26;
			this.biPreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
			this.biPreview.Name = "biPreview";
			this.biPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biPreview_ItemClick);
			// 
			// biRefresh
			// 
			this.biRefresh.Caption = "Refresh";
			this.biRefresh.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biRefresh.Hint = "Refresh";
			this.biRefresh.Id = 20;
			this.biRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.biRefresh.Name = "biRefresh";
			this.biRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRefresh_ItemClick);
			// 
			// barSubItem4
			// 
			this.barSubItem4.Caption = "&Windows";
			this.barSubItem4.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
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
			this.barSubItem4.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
			// 
			// biColor
			// 
			this.biColor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biColor.Caption = "Color";
			this.biColor.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biColor.Id = 11;
			this.biColor.Name = "biColor";
			this.biColor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biBorder
			// 
			this.biBorder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biBorder.Caption = "Border";
			this.biBorder.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biBorder.Id = 12;
			this.biBorder.Name = "biBorder";
			this.biBorder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSize
			// 
			this.biSize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSize.Caption = "Size";
			this.biSize.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSize.Id = 13;
			this.biSize.Name = "biSize";
			this.biSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biProperties
			// 
			this.biProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biProperties.Caption = "Properties";
			this.biProperties.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biProperties.Id = 14;
			this.biProperties.Name = "biProperties";
			this.biProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSkinColors
			// 
			this.biSkinColors.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSkinColors.Caption = "Skin Colors";
			this.biSkinColors.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSkinColors.Id = 17;
			this.biSkinColors.Name = "biSkinColors";
			this.biSkinColors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biSkinProperties
			// 
			this.biSkinProperties.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biSkinProperties.Caption = "Skin Properties";
			this.biSkinProperties.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biSkinProperties.Id = 18;
			this.biSkinProperties.Name = "biSkinProperties";
			this.biSkinProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// biProducts
			// 
			this.biProducts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.biProducts.Caption = "Products";
			this.biProducts.CategoryGuid = new System.Guid("00264a0b-a46e-4ec9-a432-7ef81bbde162");
			this.biProducts.Id = 19;
			this.biProducts.Name = "biProducts";
			this.biProducts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bi_ItemClick);
			// 
			// barSubItem3
			// 
			this.barSubItem3.Caption = "&Help";
			this.barSubItem3.CategoryGuid = new System.Guid("1114f867-ecc1-461e-b782-a2dc7de4eb52");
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
			this.barStandard.DockRow = 2;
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
			this.beSkin.EditValueChanged += new System.EventHandler(this.beSkin_EditValueChanged);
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
			this.bar4.DockCol = 0;
			this.bar4.DockRow = 0;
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
			this.dockManager1.LayoutVersion = "1.0.0";
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
																								  this.dpProduct,
																								  this.panelContainer2});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
																			  "DevExpress.XtraBars.BarDockControl",
																			  "System.Windows.Forms.StatusBar"});
			this.dockManager1.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.barManager1_BeforeLoadLayout);
			// 
			// dpProduct
			// 
			this.dpProduct.Controls.Add(this.dockPanel1_Container);
			this.dpProduct.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.dpProduct.FloatSize = new System.Drawing.Size(95, 622);
			this.dpProduct.ID = new System.Guid("dc82d509-d38f-46e9-ae7d-2164ebee0bca");
			this.dpProduct.ImageIndex = 6;
			this.dpProduct.Location = new System.Drawing.Point(0, 46);
			this.dpProduct.Name = "dpProduct";
			this.dpProduct.Size = new System.Drawing.Size(95, 630);
			this.dpProduct.Text = "Products";
			this.dpProduct.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.navBarControl1);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 20);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(89, 607);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.navBarGroup1;
			this.navBarControl1.AllowDrop = true;
			this.navBarControl1.Appearance.Background.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.Appearance.Background.Options.UseBackColor = true;
			this.navBarControl1.Appearance.GroupBackground.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.Appearance.GroupBackground.Options.UseBackColor = true;
			this.navBarControl1.BackColor = System.Drawing.Color.Transparent;
			this.navBarControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																							this.navBarGroup1});
			this.navBarControl1.HideGroupCaptions = true;
			this.navBarControl1.LinkInterval = 0;
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.Size = new System.Drawing.Size(89, 607);
			this.navBarControl1.TabIndex = 0;
			this.navBarControl1.Text = "navBarControl1";
			this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.Office3ViewInfoRegistrator();
			this.navBarControl1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl1_LinkClicked);
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "navBarGroup1";
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// panelContainer2
			// 
			this.panelContainer2.Controls.Add(this.panelContainer4);
			this.panelContainer2.Controls.Add(this.panelContainer1);
			this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.panelContainer2.FloatSize = new System.Drawing.Size(230, 164);
			this.panelContainer2.ID = new System.Guid("232d956c-9c98-47c8-b161-dac13f306774");
			this.panelContainer2.Location = new System.Drawing.Point(795, 46);
			this.panelContainer2.Name = "panelContainer2";
			this.panelContainer2.Size = new System.Drawing.Size(221, 630);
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
			this.dpSkinColors.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel8_Container
			// 
			this.dockPanel8_Container.Controls.Add(this.peColors);
			this.dockPanel8_Container.Name = "dockPanel8_Container";
			this.dockPanel8_Container.Size = new System.Drawing.Size(215, 255);
			this.dockPanel8_Container.TabIndex = 0;
			// 
			// peColors
			// 
			this.peColors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peColors.Name = "peColors";
			this.peColors.Size = new System.Drawing.Size(215, 255);
			this.peColors.TabIndex = 1;
			this.peColors.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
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
			this.dpSkinProperties.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel9_Container
			// 
			this.dockPanel9_Container.Controls.Add(this.peProperties);
			this.dockPanel9_Container.Name = "dockPanel9_Container";
			this.dockPanel9_Container.Size = new System.Drawing.Size(215, 255);
			this.dockPanel9_Container.TabIndex = 0;
			// 
			// peProperties
			// 
			this.peProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peProperties.Name = "peProperties";
			this.peProperties.Size = new System.Drawing.Size(215, 255);
			this.peProperties.TabIndex = 1;
			this.peProperties.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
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
			this.panelContainer1.Size = new System.Drawing.Size(221, 329);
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
			this.dpColor.Size = new System.Drawing.Size(215, 283);
			this.dpColor.Text = "Color";
			this.dpColor.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.peElementColor);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(215, 283);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// peElementColor
			// 
			this.peElementColor.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peElementColor.CommandsForeColor = System.Drawing.Color.Black;
			this.peElementColor.CommandsVisibleIfAvailable = true;
			this.peElementColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peElementColor.HelpVisible = false;
			this.peElementColor.LargeButtons = false;
			this.peElementColor.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peElementColor.Name = "peElementColor";
			this.peElementColor.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peElementColor.Size = new System.Drawing.Size(215, 283);
			this.peElementColor.TabIndex = 1;
			this.peElementColor.Text = "propertyGrid1";
			this.peElementColor.ToolbarVisible = false;
			this.peElementColor.ViewBackColor = System.Drawing.SystemColors.Window;
			this.peElementColor.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.peElementColor.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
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
			this.dpBorder.Size = new System.Drawing.Size(215, 283);
			this.dpBorder.Text = "Border";
			this.dpBorder.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel3_Container
			// 
			this.dockPanel3_Container.Controls.Add(this.peBorder);
			this.dockPanel3_Container.Name = "dockPanel3_Container";
			this.dockPanel3_Container.Size = new System.Drawing.Size(215, 283);
			this.dockPanel3_Container.TabIndex = 0;
			// 
			// peBorder
			// 
			this.peBorder.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peBorder.CommandsForeColor = System.Drawing.Color.Black;
			this.peBorder.CommandsVisibleIfAvailable = true;
			this.peBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peBorder.HelpVisible = false;
			this.peBorder.LargeButtons = false;
			this.peBorder.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peBorder.Name = "peBorder";
			this.peBorder.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peBorder.Size = new System.Drawing.Size(215, 283);
			this.peBorder.TabIndex = 2;
			this.peBorder.Text = "propertyGrid1";
			this.peBorder.ToolbarVisible = false;
			this.peBorder.ViewBackColor = System.Drawing.SystemColors.Window;
			this.peBorder.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.peBorder.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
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
			this.dpSize.Size = new System.Drawing.Size(215, 283);
			this.dpSize.Text = "Size";
			this.dpSize.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel6_Container
			// 
			this.dockPanel6_Container.Controls.Add(this.peSize);
			this.dockPanel6_Container.Name = "dockPanel6_Container";
			this.dockPanel6_Container.Size = new System.Drawing.Size(215, 283);
			this.dockPanel6_Container.TabIndex = 0;
			// 
			// peSize
			// 
			this.peSize.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(239)), ((System.Byte)(231)));
			this.peSize.CommandsForeColor = System.Drawing.Color.Black;
			this.peSize.CommandsVisibleIfAvailable = true;
			this.peSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peSize.HelpVisible = false;
			this.peSize.LargeButtons = false;
			this.peSize.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.peSize.Name = "peSize";
			this.peSize.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.peSize.Size = new System.Drawing.Size(215, 283);
			this.peSize.TabIndex = 3;
			this.peSize.Text = "propertyGrid1";
			this.peSize.ToolbarVisible = false;
			this.peSize.ViewBackColor = System.Drawing.SystemColors.Window;
			this.peSize.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.peSize.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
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
			this.dpProperties.Size = new System.Drawing.Size(215, 283);
			this.dpProperties.Text = "Properties";
			this.dpProperties.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dp_VisibilityChanged);
			// 
			// dockPanel7_Container
			// 
			this.dockPanel7_Container.Controls.Add(this.peElement);
			this.dockPanel7_Container.Name = "dockPanel7_Container";
			this.dockPanel7_Container.Size = new System.Drawing.Size(215, 283);
			this.dockPanel7_Container.TabIndex = 0;
			// 
			// peElement
			// 
			this.peElement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peElement.Name = "peElement";
			this.peElement.Size = new System.Drawing.Size(215, 283);
			this.peElement.TabIndex = 0;
			this.peElement.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pe_PropertyValueChanged);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.elementsEditor1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(95, 46);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(700, 630);
			this.panelControl1.TabIndex = 4;
			this.panelControl1.Text = "panelControl1";
			// 
			// elementsEditor1
			// 
			this.elementsEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementsEditor1.ElementsSplitter = 185;
			this.elementsEditor1.Location = new System.Drawing.Point(2, 2);
			this.elementsEditor1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
			this.elementsEditor1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.elementsEditor1.LookAndFeel.UseWindowsXPTheme = false;
			this.elementsEditor1.MainSplitter = 180;
			this.elementsEditor1.Name = "elementsEditor1";
			this.elementsEditor1.Size = new System.Drawing.Size(696, 626);
			this.elementsEditor1.TabIndex = 0;
			this.elementsEditor1.Zoom = 6;
			this.elementsEditor1.ActiveElementChanged += new System.EventHandler(this.elementsEditor1_ActiveElementChanged);
			this.elementsEditor1.ImageChanged += new System.EventHandler(this.elementsEditor1_ImageChanged);
			this.elementsEditor1.ProductChanged += new System.EventHandler(this.elementsEditor1_ProductChanged);
			this.elementsEditor1.MarginsChanged += new System.EventHandler(this.elementsEditor1_MarginsChanged);
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = false;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(1016, 676);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelControl1,
																		  this.panelContainer2,
																		  this.dpProduct,
																		  this.barDockControlLeft,
																		  this.barDockControlRight,
																		  this.barDockControlBottom,
																		  this.barDockControlTop});
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(900, 650);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skin Editor (for the Xtra products)";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Activated += new System.EventHandler(this.frmMain_Activated);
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
		[STAThread]
		static int Main(string[] args) {
			#region Create skin assembly
			// Batch mode needs `<project file> /build`. It returns 1 when the assembly is built
			// and 0 when the project fails to load, the builder returns false, or it throws; the
			// exception itself is discarded. No window is created on this path.
			if(args != null) {
				if(args.Length > 1) {
					if(args[1] == "/build") {
						SkinProject project = new SkinProject();
						if(project.Load(args[0])) {
							SkinAssemblyBuilderArgs ctor = new SkinAssemblyBuilderArgs(project.AssemblyName, project.ClassName, project.ExtraNamespace, project.Name);
							SkinAssemblyBuilder builder = new SkinAssemblyBuilder(ctor);
							bool bOk = false;
							try {
								bOk = builder.CreateAssembly(project);
							}
							catch {}
							if(!bOk) {
								return 0;
							}
							else {
								return 1;
							}
						}
						else {
							return 0;
						}
					}
				}
			}
			#endregion
			// Any other argument list starts the interactive editor, and the exit code is always
			// 0.
			Application.Run(new frmMain(args));
			return 0;
		}

		private DevExpress.XtraTreeList.TreeList TList { get { return elementsEditor1.TreeList; } }
		private SkinEditor.Modules.Elements Elements { get { return elementsEditor1.Elements; } }
		/// <summary>
		/// Every assignment, even of the same container, rebuilds the element tree through
		/// OnSkinChanged.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DevExpress.Skins.SkinContainer Skin {
			get { return skin; }
			set {
				skin = value;
				OnSkinChanged();
			}
		}

		private Cursor currentCursor = Cursors.Default;
		/// <summary>
		/// Shows the wait cursor and forces a repaint so the cursor appears before a long
		/// synchronous task. It is paired with RestoreCursor in a finally block.
		/// </summary>
		private void RememberCursor() {
			Cursor tmp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			Refresh();
		}
		/// <summary>
		/// Resets Cursor.Current to the currentCursor field, which holds Cursors.Default.
		/// </summary>
		private void RestoreCursor() {
			Cursor.Current = currentCursor;
		}
		/// <summary>
		/// Loads the application icon from the embedded resource stream. It is also applied to the
		/// preview form.
		/// </summary>
		private void AddIcon(Form frm) {
			System.IO.Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.SkinEditor.ico");
			frm.Icon = new Icon(st);
		}
		/// <summary>
		/// True only while OnSkinChanged calls the product-changed handler. It stops that call from
		/// disposing and re-creating the product preview.
		/// </summary>
		private bool updateSkin = false;
		/// <summary>
		/// Syncs the UI with the current Skin and the focused tree node. The preview form is closed
		/// and the editors are disabled when no skin is selected. When the focused node is a
		/// product root, the product preview is rebuilt, the remembered child is focused, and all
		/// other roots are collapsed. When the focused node is an element, it stops after
		/// refreshing the look and feel.
		/// </summary>
		private void UpdatePreview() {
			if(Skin == null && previewForm != null) previewForm.Close();
			navBarControl1.Enabled = biPreview.Enabled = (Skin != null);
			peColors.Enabled = peProperties.Enabled = peElement.Enabled = (Skin != null);
			elementsEditor1.ShowElementPanels(TList.FocusedNode);
			TList.BeginUpdate();
			try {
				DevExpress.XtraTreeList.Nodes.TreeListNode topNode = TList.FocusedNode;
				RefreshSkinLookAndFeel();
				// A child node means an element is already focused, so the product-level work
				// below is skipped. The finally block still calls EndUpdate.
				if(topNode.ParentNode != null)
					return;
				SkinEditor.Modules.Element el = TList.GetDataRecordByNode(topNode) as SkinEditor.Modules.Element;
				if(el != null)
					UpdateProductPreview(el.ElementObject);
				// A root node's Tag holds the index of the child to focus, and 0 is used when none
				// has been stored.
				if(topNode.Tag == null) topNode.Tag = 0;
				int selIndex = (int)topNode.Tag;
				if(topNode.Nodes.Count > 0)
					TList.FocusedNode = topNode.Nodes[selIndex];
				foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in TList.Nodes) {
					if(node != topNode)
						node.Expanded = false;
				}
			}
			finally {
				TList.EndUpdate();
			}
		}
		/// <summary>
		/// Returns null when nothing is selected in the combo box. Otherwise it looks the selected
		/// name up in SkinManager.Default; a name that is not registered there, such as the
		/// empty-project placeholder, yields whatever that lookup returns.
		/// </summary>
		private DevExpress.Skins.SkinContainer GetActiveSkin() {
			if(beSkin.EditValue == null) return null;
			string skinName = beSkin.EditValue.ToString();
			DevExpress.Skins.SkinContainer skin = DevExpress.Skins.SkinManager.Default.Skins[skinName];
			return skin;
		}
		/// <summary>
		/// The item caption is the object's ToString() text. navBarControl1_LinkClicked relies on
		/// this to find the matching root node by key.
		/// </summary>
		private DevExpress.XtraNavBar.NavBarItem CreateNavBarItem(object obj, int index) {
			DevExpress.XtraNavBar.NavBarItem item = new DevExpress.XtraNavBar.NavBarItem(obj.ToString());
			item.Tag = obj;
			item.LargeImageIndex = item.SmallImageIndex = index;
			return item;
		}

		/// <summary>
		/// Lists every SkinProductId enum value except UnknownProduct, boxed as objects. This sets
		/// the order in which products are scanned in OnSkinChanged.
		/// </summary>
		internal static object[] GetSkinIds() {
			ArrayList res = new ArrayList();
			Array list = System.Enum.GetValues(typeof(DevExpress.Skins.SkinProductId));
			foreach(DevExpress.Skins.SkinProductId product in list) {
				if(product == DevExpress.Skins.SkinProductId.UnknownProduct) continue;
				res.Add(product);
			}
			return res.ToArray(typeof(object)) as object[]; 
		}
		/// <summary>
		/// Builds one nav bar link and one tree root per product, both sorted by ElementComparer.
		/// The root's key is the product name, and its image index is the product's position in the
		/// sorted list. SetUpdating brackets the additions so the editor is refreshed once.
		/// </summary>
		protected void UpdateProducts() {
			navBarControl1.BeginUpdate();
			elementsEditor1.SetUpdating(true);
			ArrayList list = new ArrayList();
			foreach(object obj in GetSkinIds()) list.Add(obj);
			list.Sort(new SkinEditor.Modules.ElementComparer());
			int index = 0;
			foreach(object obj in list) {
				navBarGroup1.ItemLinks.Add(navBarControl1.Items.Add(CreateNavBarItem(obj, index++)));
				// Adds a root record whose key is the product name and whose parent is "product".
				// Element records created in OnSkinChanged use the product name as their parent
				// key.
				Elements.AddNew(obj.ToString(), "product", obj.ToString(), obj);
			}
			elementsEditor1.SetUpdating(false);
			navBarControl1.EndUpdate();
		}

		/// <summary>
		/// Runs when the user picks a skin and when UpdateSkinList changes the selection. It
		/// rebuilds the tree for the new skin container, then applies that skin to the previews.
		/// </summary>
		private void beSkin_EditValueChanged(object sender, System.EventArgs e) {
			Skin = GetActiveSkin();
			TestLF();
		}
		/// <summary>
		/// Rebuilds the element tree from the current skin container. For each product that has a
		/// skin, its elements are sorted and added under the product root with the key
		/// "Product/Element", for example "Grid/Header". The previously focused record ID is
		/// re-focused if it still exists. The product editors are then refreshed through the
		/// product-changed handler without rebuilding the preview.
		/// </summary>
		private void OnSkinChanged() {
			object prev = null;
			if(TList.FocusedNode != null) {
				SkinEditor.Modules.Element el = TList.GetDataRecordByNode(TList.FocusedNode) as SkinEditor.Modules.Element;
				if(el != null) prev = el.ID;
			}
			TList.BeginUpdate();
			try {
				elementsEditor1.ClearElements();
				elementsEditor1.SetUpdating(true);
				if(Skin != null) {
					foreach(object obj in GetSkinIds()) {
						DevExpress.Skins.Skin curSkin = Skin.GetSkin(obj);
						if(curSkin != null) {
							ICollection elements = curSkin.GetElements();
							if(elements != null) {
								ArrayList sortedList = new ArrayList();
								foreach(DevExpress.Skins.SkinElement el in elements) sortedList.Add(el);
								sortedList.Sort(new SkinEditor.Modules.ElementComparer());
								foreach(DevExpress.Skins.SkinElement el in sortedList) {
									Elements.AddNew(string.Format("{0}/{1}", obj, el), obj.ToString(), el.ToString(), el);
								}
							}
						}
					}
				}
				elementsEditor1.SetUpdating(false);
				if(prev != null) TList.FocusedNode = TList.FindNodeByKeyID(prev);
			}
			finally {
				TList.EndUpdate();
			}
			updateSkin = true;
			// OldProduct may be null, and in that case the handler returns without touching the
			// product editors.
			elementsEditor1_ProductChanged(elementsEditor1.OldProduct, EventArgs.Empty);
			updateSkin = false;
		}

		/// <summary>
		/// Jumps to the product's root node, whose key matches the link caption. It focuses the
		/// child stored in the root's Tag (0 by default) and collapses every other root.
		/// </summary>
		private void navBarControl1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
			TList.BeginUpdate();
			try {
				string name = e.Link.Item.Caption;
				DevExpress.XtraTreeList.Nodes.TreeListNode topNode = TList.FindNodeByKeyID(name);
				if(topNode.Tag == null)
					topNode.Tag = 0;
				int selIndex = (int)topNode.Tag;
				if(topNode.Nodes.Count > 0)
					TList.FocusedNode = topNode.Nodes[selIndex];
				foreach(DevExpress.XtraTreeList.Nodes.TreeListNode node in TList.Nodes) {
					if(node != topNode)
						node.Expanded = false;
				}
			}
			finally {
				TList.EndUpdate();
			}
		}
		/// <summary>
		/// Each Windows-menu button carries its dock panel in Tag. That single link drives both
		/// directions: a button click shows or hides its panel, and a panel's visibility change
		/// sets the button's pressed state.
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
		/// <summary>
		/// The button is drawn pressed only when its panel is fully Visible. AutoHide and Hidden
		/// both show it as up.
		/// </summary>
		private void UpdateWindowItem(DevExpress.XtraBars.BarButtonItem item) {
			DevExpress.XtraBars.Docking.DockPanel panel = item.Tag as DevExpress.XtraBars.Docking.DockPanel;
			if(panel == null) return;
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
		private void SetDockPanelVisibility(DevExpress.XtraBars.BarButtonItem item) {
			DevExpress.XtraBars.Docking.DockPanel panel = item.Tag as DevExpress.XtraBars.Docking.DockPanel;
			if(panel == null) return;
			panel.Visibility = item.Down ? DevExpress.XtraBars.Docking.DockVisibility.Visible : DevExpress.XtraBars.Docking.DockVisibility.Hidden;
		}
		/// <summary>
		/// Finds every bar item whose Tag is this panel and refreshes its checked state. Only the
		/// seven buttons tagged in InitWindows carry a DockPanel.
		/// </summary>
		private void SetBarButtonByDockPanelVisibility(DevExpress.XtraBars.Docking.DockPanel panel) {
			for(int i = 0; i < barManager1.Items.Count; i++) {
				if(panel.Equals(barManager1.Items[i].Tag)){
					UpdateWindowItem((DevExpress.XtraBars.BarButtonItem)barManager1.Items[i]);
				}
			}
		}

		private void bi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			SetDockPanelVisibility(e.Item as DevExpress.XtraBars.BarButtonItem);
		}
		private void dp_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e) {
			SetBarButtonByDockPanelVisibility(e.Panel);
		}

		/// <summary>
		/// Reads the non-public CustomProperties property of SkinCustomProperties through
		/// reflection, so the PropertyEditor can edit the underlying Hashtable directly. A null
		/// argument returns null, which empties the editor.
		/// </summary>
		private Hashtable GetHash(DevExpress.Skins.SkinCustomProperties properties) {
			if(properties == null) return null;
			System.Reflection.PropertyInfo pi = typeof(DevExpress.Skins.SkinCustomProperties).GetProperty("CustomProperties",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			return pi.GetValue(properties, null) as Hashtable;
		}
		/// <summary>
		/// The sender is the newly focused skin element, or something else when no element is
		/// active. Colors and borders are wrapped in VirtualColorWrapper before they go to the
		/// grids. The Image and Glyph tabs are shown only when the element has that part.
		/// </summary>
		private void elementsEditor1_ActiveElementChanged(object sender, System.EventArgs e) {
			DevExpress.Skins.SkinElement element = sender as DevExpress.Skins.SkinElement;
			if(element != null) {
				peElement.Properties = GetHash(element.Properties);
				peElementColor.SelectedObject = new VirtualColorWrapper(element.Color);
				elementsEditor1.peImage.SelectedObject = element.Image;
				elementsEditor1.peGlyph.SelectedObject = element.Glyph;
				peBorder.SelectedObject = new VirtualColorWrapper(element.Border);
				peSize.SelectedObject = element;
				elementsEditor1.SetElementCaption(element.ToString());
				elementsEditor1.tpImage.PageVisible = element.Image != null;
				elementsEditor1.tpGlyph.PageVisible = element.Glyph != null;
			}
			else {
				peElement.Properties = null;
				peElementColor.SelectedObject = 
					elementsEditor1.peImage.SelectedObject =
					elementsEditor1.peGlyph.SelectedObject =
					peBorder.SelectedObject =
					peSize.SelectedObject = null;
				elementsEditor1.SetElementCaption("");
			}
			// Passing -1 for both sizes asks Windows to trim the process working set after each
			// change of element.
			SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
		}
		/// <summary>
		/// The image, glyph, border and color editors change how an element is drawn, so the
		/// element preview is redrawn for them. Every edit from any editor marks the project dirty,
		/// which updates the title and the Save button through DirtyChanged.
		/// </summary>
		private void pe_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			if(s == elementsEditor1.peGlyph || s == elementsEditor1.peImage || s == peBorder || s == peElementColor) {
				elementsEditor1.iPreview.UpdateElement();
			}
			Update();
			Project.SetDirty();
		}
		/// <summary>
		/// The sender is the product id. The skin-level properties and colors editors bind to that
		/// product's skin, or clear when the container has none. Panel captions become, for
		/// example, "Grid Properties" or fall back to "Skin Properties".
		/// </summary>
		private void elementsEditor1_ProductChanged(object sender, System.EventArgs e) {
			if(sender == null) return; 
			DevExpress.Skins.Skin su = null;
			if(Skin != null) su = Skin.GetSkin(sender);
			if(su != null) {
				peProperties.Properties = GetHash(su.Properties);
				peColors.Properties = GetHash(su.Colors);
			}
			else {
				peProperties.Properties = peColors.Properties = null;
			}
			dpSkinProperties.Text = string.Format("{0} Properties", su != null ? sender : "Skin");
			dpSkinColors.Text = string.Format("{0} Colors", su != null ? sender : "Skin");
			if(!updateSkin) UpdateProductPreview(sender);
		}
		private void elementsEditor1_ImageChanged(object sender, System.EventArgs e) {
			Project.SetDirty();
		}
		private void elementsEditor1_MarginsChanged(object sender, System.EventArgs e) {
			elementsEditor1.peImage.Refresh();
			Project.SetDirty();
		}

		#region LookAndFeel Support
		private UserLookAndFeel SkinLookAndFeel {
			get { return skinLookAndFeel; }
			set { skinLookAndFeel = value; }
		}
		/// <summary>
		/// Creates a new look-and-feel object for the selected skin name each time the skin changes
		/// and pushes it to the embedded preview and the preview form. It assumes beSkin has a
		/// value.
		/// </summary>
		private void TestLF() {
			SkinLookAndFeel = new UserLookAndFeel(this);
			SkinLookAndFeel.SetSkinStyle(beSkin.EditValue.ToString());
			if(previewObject != null) previewObject.UpdateLookAndFeel(SkinLookAndFeel);
			if(previewForm != null) previewForm.UpdateLookAndFeel(SkinLookAndFeel);
		}
		PreviewObjectBase previewObject = null;
		/// <summary>
		/// Disposes any current preview and builds a new one for the product, but only when a
		/// project is loaded. Products without a case here get no preview control, although the
		/// product caption is still set.
		/// </summary>
		private void UpdateProductPreview(object product) {
			if(previewObject != null)
				previewObject.Dispose();
			previewObject = null;
			if(Project.IsEmpty) return;
			switch((SkinProductId)product) {
				case SkinProductId.Navigator:
					previewObject = new PreviewNavBar();
					break;
				case SkinProductId.NavigationPane:
					previewObject = new PreviewNavPane();
					break;
				case SkinProductId.Common:
					previewObject = new PreviewCommon();
					break;
				case SkinProductId.Docking:
					previewObject = new PreviewDocking();
					break;
				case SkinProductId.Editors:
					previewObject = new PreviewEditors();
					break;
				case SkinProductId.Grid:
					previewObject = new PreviewGrid();
					break;
				case SkinProductId.Bars:
					previewObject = new PreviewBars();
					break;
				case SkinProductId.Tab:
					previewObject = new PreviewTab();
					break;
				case SkinProductId.VGrid:
					previewObject = new PreviewVGrid();
					break;
				case SkinProductId.Scheduler:
					previewObject = new PreviewScheduler();
					break;
			}
			if(previewObject != null) {
				previewObject.InitObject(SkinLookAndFeel);
				previewObject.Dock = DockStyle.Fill;
				elementsEditor1.AddObjectToPreview(previewObject);
			}
			elementsEditor1.SetProductCaption(product.ToString());
		}
		/// <summary>
		/// Runs only while a product preview exists. It reloads the editor images and re-applies
		/// the skin style by name, so edited bitmaps reach both preview surfaces.
		/// </summary>
		private void RefreshSkinLookAndFeel() {
			if(previewObject != null) {
				elementsEditor1.iImageEditor.RefreshImages();
				SkinLookAndFeel.UseWindowsXPTheme = !DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme;
				SkinLookAndFeel.UseWindowsXPTheme = !DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme;
				SkinLookAndFeel.SetSkinStyle(beSkin.EditValue.ToString());
				previewObject.UpdateLookAndFeel(SkinLookAndFeel);
				if(previewForm != null) previewForm.UpdateLookAndFeel(SkinLookAndFeel);
			}
		}
		private void biRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RefreshSkinLookAndFeel();
		}
		frmPreview previewForm = null;
		/// <summary>
		/// Only one preview form exists at a time. The menu item stays disabled while it is open,
		/// and previewForm_Closed re-enables it.
		/// </summary>
		private void biPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RememberCursor();
			try {
				if(previewForm == null) {
					previewForm = new frmPreview();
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
		/// Unhooks, disposes and forgets the form, so the next Show Preview creates a new one.
		/// </summary>
		private void previewForm_Closed(object sender, EventArgs e) {
			previewForm.Closed -= new EventHandler(previewForm_Closed); 
			previewForm.Dispose();
			previewForm = null;
			biPreview.Enabled = true;
		}
		#endregion

		/// <summary>
		/// New, Open and closing the form all ask to save first. Choosing Cancel leaves the current
		/// project untouched.
		/// </summary>
		private void biNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(!SaveCancelQuestion()) return;
			CreateNewProject();
		}
		private void biAddSkin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			AddSkin();
		}

		private void biOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(!SaveCancelQuestion()) return;
			OpenProject();
		}

		/// <summary>
		/// Never null: EmptyProject stands for "no project". The setter maps null to it, and
		/// DirtyChanged is subscribed only for non-empty projects.
		/// </summary>
		private SkinProject project = SkinProject.EmptyProject;
		public SkinProject Project {
			get { return project; }
			// Setting the same instance again is a no-op. Otherwise the dirty-event subscription
			// moves to the new project, and the title, commands, skin list and preview are
			// refreshed.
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
		protected virtual void UpdateDirty() {
			if(!Project.IsEmpty) {
				// The title is the project file name, with "*" appended while unsaved changes
				// exist.
				Text = Project.FileName + (Project.IsDirty ? "*" : "");
				biSave.Enabled = Project.IsDirty;
			}
			else {
				Text = "Project is empty...";
				biSave.Enabled = false;
			}
		}
		protected virtual void OnProjectChanged() {
			biAddSkin.Enabled =	biProjectManager.Enabled = !Project.ReadOnly;
			biCreateAssembly.Enabled = !Project.IsEmpty;
			UpdateDirty();
			UpdateSkinList();
			UpdatePreview();
		}
		/// <summary>
		/// Refills the combo box from the project's skin items, or adds a single placeholder when
		/// the project has none, so Items[0] always exists. The previous selection is kept when its
		/// name survives. Otherwise the first entry is selected and the change handler is called
		/// explicitly to rebuild the tree and the look and feel.
		/// </summary>
		protected void UpdateSkinList() {
			string oldSkin = beSkin.EditValue == null ? string.Empty : beSkin.EditValue.ToString();
			cbSkinList.BeginUpdate();
			try {
				cbSkinList.Items.Clear();
				if(Project.Items.Count == 0) cbSkinList.Items.Add("< Project is empty > ");
				else foreach(SkinItem item in Project.Items) {
							cbSkinList.Items.Add(item.SkinItemName);
						}
			}
			finally {
				cbSkinList.EndUpdate();
				if(!cbSkinList.Items.Contains(oldSkin)) {
					beSkin.EditValue = cbSkinList.Items[0];
					beSkin_EditValueChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Returns the selected name only when SkinManager knows it, and an empty string otherwise,
		/// for example for the placeholder.
		/// </summary>
		public string GetCurrentSkin() {
			string name = beSkin.EditValue.ToString();
			return DevExpress.Skins.SkinManager.Default.Skins[name] != null ? name : "";
		}
		/// <summary>
		/// The dialog's UpdateProject must run before its Project is taken. Assigning it then
		/// triggers OnProjectChanged.
		/// </summary>
		private void CreateNewProject() {
			SkinEditor.Modules.frmNewProject frm = new SkinEditor.Modules.frmNewProject(this);
			if(frm.ShowDialog() == DialogResult.OK) {
				frm.UpdateProject();
				Project = frm.Project;
			}
		}
		/// <summary>
		/// Ignored for read-only projects. After the skin is added, the list is rebuilt and the new
		/// skin is selected, which fires beSkin_EditValueChanged.
		/// </summary>
		private void AddSkin() {
			if(Project.ReadOnly) return;
			SkinEditor.Modules.frmNewProject frm = new SkinEditor.Modules.frmNewProject(this, false, Project);
			if(frm.ShowDialog() == DialogResult.OK) {
				frm.UpdateProject();
				UpdateSkinList();
				beSkin.EditValue = frm.SkinName;
			}
		}
		private void OpenProject() {
			OpenFileDialog op = new OpenFileDialog();
			op.Multiselect = false;
			op.Title = "Select project file";
			op.Filter = "Skin Project Files(*.skin)|*.skin";
			if(op.ShowDialog(this) == DialogResult.OK) {
				OpenProject(op.FileName);
			}
		}
		/// <summary>
		/// A missing file leaves the project as it was. A file that fails to load resets to
		/// EmptyProject. A successful load moves the file to the top of the recent list. In every
		/// case the element tree is rebuilt afterwards.
		/// </summary>
		private void OpenProject(string name) {
			RememberCursor();
			try {
				if(System.IO.File.Exists(name)) {
					SkinProject newProject = new SkinProject();
					if(newProject.Load(name)) {
						Project = newProject;
						AddRecentProjects(Project.FileName);
					}
					else Project = SkinProject.EmptyProject;
				}
			}
			finally {
				RestoreCursor();
			}
			OnSkinChanged();
		}
		private void biProjectManaging_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ProjectManaging(); 
		}
		private void ProjectManaging() {
			SkinEditor.Modules.frmProjectProperties frm = new SkinEditor.Modules.frmProjectProperties(this, Project);
			if(frm.ShowDialog() == DialogResult.OK) {
				frm.UpdateProject();
				UpdateSkinList();
			}
		}

		/// <summary>
		/// Cancelling the save prompt keeps the form open and skips saving the layout.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if(!SaveCancelQuestion()) {
				e.Cancel = true;
				return;
			}
			SaveLayout();
		}
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
		public static extern bool SetProcessWorkingSetSize(IntPtr handle, int minimumWorkingSetSize, int maximumWorkingSetSize);
		private PropertyStore store;
		/// <summary>
		/// Must run before RestoreLayout, which reads every value from this store.
		/// </summary>
		private void CreatePropertyStore() {
			store = new PropertyStore(storePath);
			store.Restore();
		}
		/// <summary>
		/// Returns the stored integer, or the current value when none was saved.
		/// </summary>
		private int RestoreInt(int obj, string name) {
			return store.RestoreIntProperty(name, obj);
		}
		/// <summary>
		/// Recent files are read from Item5 down to Item0, and each is inserted at the front, so
		/// the saved order returns. For example, Item0=A and Item1=B are added as B then A, giving
		/// [A, B]. The bar layout is loaded from registryPath through BeforeLoadLayout, which can
		/// reject it.
		/// </summary>
		private void RestoreLayout() {
			store.RestoreForm(this);
			for(int i = 5; i >= 0; i--) {
				string proj = store.RestoreProperty(string.Format("Item{0}", i), "").ToString();
				if(proj != "")
					AddRecentProjects(proj);
			}
			elementsEditor1.MainSplitter = RestoreInt(elementsEditor1.MainSplitter, "MainSplitter");
			elementsEditor1.ElementsSplitter = RestoreInt(elementsEditor1.ElementsSplitter, "ElementsSplitter");
			elementsEditor1.Zoom = RestoreInt(elementsEditor1.Zoom, "EditorZoom");
			barManager1.RestoreFromRegistry(registryPath);
		}
		/// <summary>
		/// Writes the recent-file list, splitter positions and zoom into the store. It also saves
		/// the bar layout under registryPath, which BeforeLoadLayout checks on the next start.
		/// </summary>
		private void SaveLayout() {
			store.AddForm(this);
			for(int i = 0; i < biProjects.Strings.Count; i++) {
				store.AddProperty(string.Format("Item{0}", i), biProjects.Strings[i]);
			}
			store.AddProperty("MainSplitter", elementsEditor1.MainSplitter);
			store.AddProperty("ElementsSplitter", elementsEditor1.ElementsSplitter);
			store.AddProperty("EditorZoom", elementsEditor1.Zoom);
			store.Store();
			barManager1.SaveToRegistry(registryPath);
		}
		/// <summary>
		/// Moves the name to the top without duplicates and keeps at most five. For example,
		/// [A,B,C,D,E] plus C becomes [C,A,B,D,E], and adding F then gives [F,C,A,B,D].
		/// </summary>
		private void AddRecentProjects(string name) {
			int index = biProjects.Strings.IndexOf(name);
			if(index != -1) biProjects.Strings.RemoveAt(index);
			biProjects.Strings.Insert(0, name);
			while(biProjects.Strings.Count > 5)
				biProjects.Strings.RemoveAt(5);
		}

		/// <summary>
		/// The save prompt here has no Cancel button, so the chosen file is always opened
		/// afterwards.
		/// </summary>
		private void biProjects_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e) {
			string file = ((DevExpress.XtraBars.BarListItem)e.Item).Strings[e.Index];
			SaveQuestion();
			OpenProject(file); 
		}

		private void biSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			SaveProject(); 
		}
		private bool SaveCancelQuestion() {
			return DoSaveDialog(true);
		}
		/// <summary>
		/// Returns true without asking when there is nothing that can be saved. Yes saves first, No
		/// continues without saving, and only Cancel returns false to stop the caller.
		/// </summary>
		private bool DoSaveDialog(bool allowCancel) {
			if(Project.IsEmpty || !Project.IsDirty || !Project.CanSave) return true;
			DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "Skin project was modified.\r\nDo you want to save changes?",
				"Save Skin Project", allowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes) SaveProject();
			return (result != DialogResult.Cancel);
		}
		private void SaveQuestion() { DoSaveDialog(false); }
		/// <summary>
		/// Saving also moves the file to the top of the recent-projects list.
		/// </summary>
		private void SaveProject() {
			if(!Project.CanSave) return;
			RememberCursor();
			try {
				Project.Save();
				AddRecentProjects(Project.FileName);
			}
			finally {
				RestoreCursor();
			}
		}
		/// <summary>
		/// Builds the assembly from the project's assembly, class, namespace and name settings. A
		/// thrown error is shown in a message box. The summary dialog appears only when the builder
		/// reports success.
		/// </summary>
		private void biCreateAssembly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(Project.IsEmpty) return;
			SkinAssemblyBuilderArgs ctor = new SkinAssemblyBuilderArgs(Project.AssemblyName, Project.ClassName, Project.ExtraNamespace, Project.Name);
			SkinAssemblyBuilder builder = new SkinAssemblyBuilder(ctor);
			bool bOk = false;
			try {
				bOk = builder.CreateAssembly(Project);
			}
			catch(Exception ex) {
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if(!bOk) return;
			frmNotify n = new frmNotify();
			n.GenerateText(ctor);
			n.ShowDialog();
			n.Dispose();
		}

		/// <summary>
		/// A `.dll` file is loaded as a skin assembly, and anything else as skin XML. Failures are
		/// reported in a message box. The skin list is refreshed afterwards even when the dialog
		/// was cancelled.
		/// </summary>
		private void biImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			OpenFileDialog di = new OpenFileDialog();
			di.Multiselect = false;
			di.CheckFileExists = true;
			di.Title = "Select skin file";
			di.Filter = "Skin Xml(skin.xml)|skin.xml|Skin assembly(*.dll)|*.dll";
			if(di.ShowDialog(this) == DialogResult.OK) {
				try {
					string f = di.FileName;
					if(System.IO.Path.GetExtension(f).ToLower() == ".dll") {
						if(!SkinLoader.LoadFromAssembly(f))
							throw new Exception(System.IO.Path.GetFileName(f) + " isn't skin assembly!");
					}
					else SkinLoader.LoadFromXml(f);
				}
				catch(Exception ex) {
					DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Can't import skin({0}).", ex.Message), "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			UpdateSkinList();
		}

		private void About() {
			frmAbout f = new frmAbout();
			f.ShowDialog(this);
			f.Dispose();
		}

		private void biAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			About(); 
		}

		/// <summary>
		/// Shared by the bar manager and the dock manager. A saved layout whose version is not
		/// "1.0.0" is rejected. Accepting one clears firstLoad, so the About box is not shown on
		/// activation.
		/// </summary>
		private void barManager1_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e) {
			if(e.PreviousVersion != "1.0.0") {
				e.Allow = false;
				return;
			}
			firstLoad = false;
		}

		private void biHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			try {
				string name = System.IO.Path.Combine(Application.StartupPath, "SkinEditor.chm");
				if(!System.IO.File.Exists(name))
					throw new Exception("Help file not found.");
				Help.ShowHelp(this, name);
			}
			catch(Exception ex) {
				DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// On the first activation, and only when no saved layout was accepted, the bars are
		/// initialized and the About dialog is shown once.
		/// </summary>
		private void frmMain_Activated(object sender, System.EventArgs e) {
			if(firstLoad) {
				firstLoad = false;
				barManager1.ForceInitialize();
				About();
			}
		}
		private bool firstLoad = true;

		private void biExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Close();
		}

        /// <summary>
        /// Registry key used for the bar layout. storePath is the key passed to PropertyStore.
        /// </summary>
        private string registryPath = @"HKEY_CURRENT_USER\Software\Example Vendor\SkinEditor\";
        private string storePath = @"Software\Example Vendor\SkinEditor\";
    }
}
