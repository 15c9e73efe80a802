namespace SkinEditor.View {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.LookAndFeel;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Helpers;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using DevExpress.XtraBars.Ribbon.ViewInfo;
    using DevExpress.XtraBars.Styles;
    using DevExpress.Utils.MVVM;
    using DevExpress.Utils.MVVM.UI;
    using DevExpress.XtraEditors;

    using SkinEditor.ViewModel;
    using SkinEditor.Common;
    using SkinEditor.Services;
    using System.Linq;
    using SkinEditor.View.Common;
    using DevExpress.XtraEditors.ColorWheel;

    [ViewType("SkinItemView")]
    public class SkinItemView : XtraUserControl {
        DevExpress.Utils.ToolTipItem saveToolTip;
        public SkinItemView() {
            InitializeComponent();
            InitializeFont();
            this.bbiSave.SuperTip = new SuperToolTip();
            saveToolTip = this.bbiSave.SuperTip.Items.Add("Skin Item");
            barAndDockingController1.PropertiesRibbon.DefaultGlyphSize = 24;
            barAndDockingController1.PropertiesRibbon.DefaultLargeGlyphSize = 24;
            leftSidePanel.Width = ServiceContainer.Default.GetService<ISkinEditorSettingService>().LeftPanelWidth;
            rightSidePanel.Width = ServiceContainer.Default.GetService<ISkinEditorSettingService>().RightPanelWidth;
            bottomSidePanel.Height = ServiceContainer.Default.GetService<ISkinEditorSettingService>().BottomPanelHeight;
        }
        protected override void Dispose(bool disposing) {
            if(disposing) {
                ServiceContainer.Default.GetService<ISkinEditorSettingService>().LeftPanelWidth = leftSidePanel.Width;
                ServiceContainer.Default.GetService<ISkinEditorSettingService>().RightPanelWidth = rightSidePanel.Width;
                ServiceContainer.Default.GetService<ISkinEditorSettingService>().BottomPanelHeight = bottomSidePanel.Height;
            }
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeFont() {
            SkinAppearance.ApplyFont(Appearance);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.FormCaption);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.Item);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemDescription);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.PageCategory);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.PageGroupCaption);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.PageHeader);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemDescriptionDisabled);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemDescriptionHovered);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemDescriptionPressed);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemDisabled);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemHovered);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.ItemPressed);
            SkinAppearance.ApplyFont(barAndDockingController1.AppearancesRibbon.Editor);
            SkinAppearance.ApplyFont(toolTipController1.Appearance);
            SkinAppearance.ApplyFont(toolTipController1.AppearanceTitle);
        }
        void ShowColorWheel() {
            var form = new ColorWheelForm();
            form.StartPosition = FormStartPosition.CenterParent;
            form.SkinLookAndFeel = new UserLookAndFeel(null) { SkinMaskColor = MayBe.Get(MayBe.Get(ViewModel, x => x.Item, null), x => x.SkinMaskColor, default(Color)), SkinMaskColor2 = MayBe.Get(MayBe.Get(ViewModel, x => x.Item, null), x => x.SkinMaskColor2, default(Color)) };
            if( form.ShowDialog(this) == DialogResult.OK ) {
                MayBe.Do(MayBe.Get(ViewModel, x => x.Item, null), x => x.SkinMaskColor = form.SkinLookAndFeel.SkinMaskColor);
                MayBe.Do(MayBe.Get(ViewModel, x => x.Item, null), x => x.SkinMaskColor2 = form.SkinLookAndFeel.SkinMaskColor2);
                Messenger.Default.Send("Update LookAndFeelPreview", ViewModel.GetParentViewModel<SkinProjectViewModel>());
                MayBe.Do(MayBe.Get(MayBe.Get(ViewModel, x => x.Item, null), x => x.Project, null), x => x.SetDirty());
                ViewModel.RaiseCanExecuteChanged(x => x.Save());
            }
        }
        internal static Color ShowMagnifier() {
            var set = ServiceContainer.Default.GetService<ISkinEditorSettingService>();
            var result = MagnifierDialog.ShowDialog(null, set.MagnifierFactor, set.CloseMagnifierOnMouseClick, true, default(DevExpress.Utils.ColorFormat), true);
            set.MagnifierFactor = result.ZoomFactor;
            return result.SelectedColor ?? Color.Empty;
        }
        public SkinItemViewModel ViewModel { get { return mvvmContext1.GetViewModel<SkinItemViewModel>(); } }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            skinElementNavigationView1.BeginUpdate();
            MVVMContext.SetParentViewModel(skinElementNavigationView1, ViewModel);
            skinElementNavigationView1.EndUpdate();
            MVVMContext.SetParentViewModel(skinPropertiesView1, ViewModel);
            MVVMContext.SetParentViewModel(skinElementImageView1, ViewModel);
            MVVMContext.SetParentViewModel(skinProductPreviewView1, ViewModel);
            var fluentAPI = mvvmContext1.OfType<SkinItemViewModel>();
            fluentAPI.BindCommand(bbiSave, x => x.Save());
            fluentAPI.BindCommand(bbiRefresh, x => x.Refresh());
            fluentAPI.BindCommand(bbiUndo, x => x.UndoSelectedItem());
            fluentAPI.BindCommand(bbiRedo, x => x.RedoSelectedItem());
            fluentAPI.BindCommand(bbiRedo2ForShortcut, x => x.RedoSelectedItem());
            fluentAPI.BindCommand(refreshDPIBBI, x => x.RefreshHiDPI());
            fluentAPI.BindCommand(bbiHighlightElement, x => x.HighlightElement());
            fluentAPI.BindCommand(bbiReOpen, x => x.Reopen());
            BindCheckEdit(skinSettingsBBI, fluentAPI.ViewModel.ShowSkinSettings);
            BindCheckEdit(bbiEditCommonSvgPalette, fluentAPI.ViewModel.EditCommonPalette);
            BindCheckEdit(bbiShowPreview, fluentAPI.ViewModel.ShowPreview);
            BindCheckEdit(bbiMagnifier, () => SkinItemView.ShowMagnifier());
            BindCheckEdit(bbiFindAll, fluentAPI.ViewModel.FindAll);
            BindCheckEdit(colorwheelBBI, ShowColorWheel);
            BindCheckEdit(iconPaletteBBI, fluentAPI.ViewModel.ShowIconSvgPaletteForSelectedItem);
            this.collapsePropertyGridBBI.ItemClick += (s, q) => rightSidePanel.Visible = !rightSidePanel.Visible;
            fluentAPI.SetBinding(iconPaletteBBI, x => x.Enabled, x => x.ShowIconSvgPaletteForSelectedItemEnabled);
            fluentAPI.BindCommand(bbiCloseThis, x => x.CloseThis());
            fluentAPI.BindCommand(bbiCreateNewProject, x => x.CreateNewProject());
            fluentAPI.BindCommand(bbiOpenProject, x => x.OpenProject());
            fluentAPI.BindCommand(bbiRecentProject, x => x.RecentProject());
            fluentAPI.BindCommand(bbiOpenSkins, x => x.OpenSkins());
            fluentAPI.BindCommand(bbiSVGCollection, x => x.OpenSVGPrimitiveCollection());
            fluentAPI.SetBinding(saveToolTip, x => x.Text, x => x.SaveToolTip);
            UpdateScale(fluentAPI.ViewModel.DpiScale);
            fluentAPI.SetTrigger(x => x.DpiScale, dpiScale => UpdateScale(dpiScale));
            fluentAPI.SetBinding(allowTouchBBI, x => x.Checked, x => x.AllowTouchSelectedItem);
            fluentAPI.SetBinding(allowTouchBBI, x => x.Enabled, x => x.AllowTouchSelectedItemEnabled);
            fluentAPI.SetBinding(allowCompactBBI, x => x.Checked, x => x.AllowCompactSelectedItem);
            fluentAPI.SetBinding(allowCompactBBI, x => x.Enabled, x => x.AllowCompactSelectedItemEnabled);
            fluentAPI.SetBinding(color1BBI, x => x.Enabled, x => x.ColorizationModeSelectedItemEnabled);
            fluentAPI.SetBinding(color2BBI, x => x.Enabled, x => x.ColorizationModeSelectedItemEnabled);
            fluentAPI.SetBinding(noneColorBBI, x => x.Enabled, x => x.ColorizationModeSelectedItemEnabled);
            fluentAPI.SetBinding(color1BBI, x => x.Checked, x => x.ColorizationModeSelectedItem, x => x == ColorizationMode.Color1, x => x ? ColorizationMode.Color1 : ColorizationMode.Default);
            fluentAPI.SetBinding(color2BBI, x => x.Checked, x => x.ColorizationModeSelectedItem, x => x == ColorizationMode.Color2, x => x ? ColorizationMode.Color2 : ColorizationMode.Default);
            fluentAPI.SetBinding(noneColorBBI, x => x.Checked, x => x.ColorizationModeSelectedItem, x => x == ColorizationMode.None, x => x ? ColorizationMode.None : ColorizationMode.Default);
            fluentAPI.SetBinding(bciTouchUI, x => x.Checked, x => x.ProjectModel.TouchUI);
            fluentAPI.SetBinding(bciCompactUI, x => x.Checked, x => x.ProjectModel.CompactUI);
            fluentAPI.SetBinding(bciSkinnedColors, x => x.Checked, x => x.ProjectModel.SkinnedColors);
            fluentAPI.SetBinding(bciTouchScrolling, x => x.Checked, x => x.ProjectModel.TouchScrolling);
            fluentAPI.SetBinding(bbiUndo, x => x.Enabled, x => x.UndoEnabled);
            fluentAPI.SetBinding(bbiRedo, x => x.Enabled, x => x.RedoEnabled);
            fluentAPI.SetBinding(bbiRedo2ForShortcut, x => x.Enabled, x => x.RedoEnabled);
            fluentAPI.SetBinding(dpiModeBBI, x => x.Down, x => x.ProjectModel.DpiInfo, fromModel => dpiModeBBI.Down, toModel => dpiModeBBI.Down ? dpiModeBBI.Tag as DpiInfo : dpiInfoDefault);
            fluentAPI.SetTrigger(x => x.NavigationViewFocusedTrigger, focused => ribbonControl1.PreventAltKey(focused));
            fluentAPI.SetTrigger(x => x.InitializeSkinPaletteGalleryTrigger, _ => InitializeSkinPaletteGallery(fluentAPI));
            fluentAPI.SetTrigger(x => x.MakeSkinPaletteGalleryItemVisibleTrigger, _ => MakeItemVisible(fluentAPI));
            fluentAPI.EventToCommand<GalleryItemClickEventArgs>(ribbonGalleryBarItem1, "GalleryItemClick", x => x.SetActivePalette(null), args => args.Item.Tag);
            InitializeSkinPaletteGallery(fluentAPI);
        }
        List<BarButtonItem> items = new List<BarButtonItem>();
        void UpdateScale(List<DpiInfo> dpiScale) {
            dpiModePopupMenu.ClearLinks();
            foreach(var item in dpiScale)
                dpiModePopupMenu.AddItem(new BarCheckItem() { Tag = item, Caption = item.ToString(), GroupIndex = 128 });
            dpiModeBBI.Enabled = dpiScale.Count > 0;
            if(dpiScale.Count > 0) {
                ((BarCheckItem)dpiModePopupMenu.ItemLinks[0].Item).Checked = true;
                dpiModeBBI.Tag = dpiScale[0];
                dpiModeBBI.Caption = dpiScale[0].ToString();
            } else {
                dpiModeBBI.Tag = dpiInfoDefault;
                dpiModeBBI.Caption = dpiInfoDefault.ToString();
            }
            ViewModel.ProjectModel.DpiInfo = dpiInfoDefault;
        }
        DpiInfo dpiInfoDefault = new DpiInfo() { DpiScale = 1 };
        void OnDpiModePopupMenuCloseUp(object sender, EventArgs e) {
            var dpi = (dpiModePopupMenu.ItemLinks.First(x => ((DevExpress.XtraBars.BarCheckItem)x.Item).Checked).Item.Tag) as DpiInfo;
            dpiModeBBI.Tag = dpi;
            dpiModeBBI.Caption = dpi.ToString();
            if(dpiModeBBI.Down)
                ViewModel.ProjectModel.DpiInfo = dpiModeBBI.Tag as DpiInfo;
        }
        private void externalPreviewPopupMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach(var item in items) {
                item.Dispose();
            }
            items.Clear();
            if(ViewModel.ExternalPreviewManager.ExternalPreviewList.Count == 0){
                ViewModel.GetParentViewModel<MainViewModel>(true).ExternalPreview();
            }
            foreach(var item in ViewModel.ExternalPreviewManager.ExternalPreviewList) {
                var bbi = new BarButtonItem();
                bbi.ItemClick += (s, q) => ViewModel.ShowExternalPreview(item.FullFilePath);
                bbi.Caption = item.PreviewName;
                bbi.ImageOptions.Image = DevExpress.Utils.Helpers.FileSystemHelper.GetImage(item.FullFilePath, DevExpress.Utils.Helpers.IconSizeType.Small, new Size(16, 16));
                this.externalPreviewPopupMenu.AddItem(bbi);
                items.Add(bbi);
            }
        }
        private void ribbonControl1_Paint(object sender, PaintEventArgs e) {
            using(var cache = new GraphicsCache(e)) {
                var size = barAndDockingController1.AppearancesRibbon.PageGroupCaption.CalcTextSize(cache, "20.2", 1000);
                size.Height += 4;
                size.Width += 10;
                var r = PlacementHelper.Arrange(size.ToSize(), this.ribbonControl1.Bounds, ContentAlignment.BottomRight);
                cache.DrawString("20.2", barAndDockingController1.AppearancesRibbon.PageGroupCaption.GetFont(), cache.GetSolidBrush(SkinAppearance.LabelAndCaptionInLayoutColor), r.Location);
            }
        }
        void InitializeSkinPaletteGallery(MVVMContextFluentAPI<SkinItemViewModel> fluentAPI) {
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinPaletteGallery(ribbonGalleryBarItem1, fluentAPI.ViewModel.Item, true, false, false);
            var gallery = ribbonGalleryBarItem1.Gallery;
            gallery.ImageSize = new Size(20, 14);
            gallery.ItemImagePadding.All = 2;
            gallery.ColumnCount = Math.Min(7, gallery.Groups[0].Items.Count);
            ribbonPageGroup6.Visible = ribbonGalleryBarItem1.Enabled;
            MakeItemVisible(fluentAPI);
        }
        void MakeItemVisible(MVVMContextFluentAPI<SkinItemViewModel> fluentAPI) {
            var skin = fluentAPI.ViewModel.Item.Container.CommonSkin;
            int? paletteHashCode = skin.SvgPalettes[Skin.DefaultSkinPaletteName]?.GetCustomPaletteHashCode();
            foreach(var item in ribbonGalleryBarItem1.Gallery.GetAllItems()) {
                var palette = skin.CustomSvgPalettes[(string)item.Tag];
                if((palette?.GetHashCode() ?? -1) == (paletteHashCode ?? -1)) {
                    ribbonGalleryBarItem1.Gallery.SetItemCheck(item, true, true);
                    item.MakeVisible();
                    return;
                }
            }
        }

        static void BindCheckEdit(BarCheckItem barCheckItem, Action action) {
            barCheckItem.ItemClick += (s, q) => {
                barCheckItem.Checked = true;
                action();
                barCheckItem.Checked = false;
            };
        }

        private void RibbonGalleryBarItem1_GalleryCustomDrawItemImage(object sender, GalleryItemCustomDrawEventArgs e) {
            e.Handled = true;
            var itemInfo = e.ItemInfo as GalleryItemViewInfo;
            e.Cache.DrawImage(e.Item.ImageOptions.Image, itemInfo.ImageClientBounds);
        }

        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinItemView));
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip37 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem37 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip39 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem39 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.skinProductPreviewView1 = new SkinEditor.View.SkinProductPreviewView();
            this.bottomSidePanel = new DevExpress.XtraEditors.SidePanel();
            this.skinElementImageView1 = new SkinEditor.View.SkinElementImageView();
            this.leftSidePanel = new DevExpress.XtraEditors.SidePanel();
            this.skinElementNavigationView1 = new SkinEditor.View.SkinItemNavigationView();
            this.rightSidePanel = new DevExpress.XtraEditors.SidePanel();
            this.skinPropertiesView1 = new SkinEditor.View.SkinPropertiesView();
            this.ribbonControl1 = new SkinEditor.View.Common.SkinRibbonControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.bciTouchUI = new DevExpress.XtraBars.BarCheckItem();
            this.bbiShowPreview = new DevExpress.XtraBars.BarCheckItem();
            this.bciTouchScrolling = new DevExpress.XtraBars.BarCheckItem();
            this.colorwheelBBI = new DevExpress.XtraBars.BarCheckItem();
            this.bbiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMagnifier = new DevExpress.XtraBars.BarCheckItem();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUndo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRedo = new DevExpress.XtraBars.BarButtonItem();
            this.allowTouchBBI = new DevExpress.XtraBars.BarCheckItem();
            this.color1BBI = new DevExpress.XtraBars.BarCheckItem();
            this.color2BBI = new DevExpress.XtraBars.BarCheckItem();
            this.noneColorBBI = new DevExpress.XtraBars.BarCheckItem();
            this.skinSettingsBBI = new DevExpress.XtraBars.BarCheckItem();
            this.refreshDPIBBI = new DevExpress.XtraBars.BarButtonItem();
            this.dpiModeBBI = new DevExpress.XtraBars.BarButtonItem();
            this.dpiModePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiCloseThis = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditCommonSvgPalette = new DevExpress.XtraBars.BarCheckItem();
            this.bbiHighlightElement = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFindAll = new DevExpress.XtraBars.BarCheckItem();
            this.bbiCreateNewProject = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenProject = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRecentProject = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenSkins = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRedo2ForShortcut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSVGCollection = new DevExpress.XtraBars.BarButtonItem();
            this.iconPaletteBBI = new DevExpress.XtraBars.BarCheckItem();
            this.bbiReOpen = new DevExpress.XtraBars.BarButtonItem();
            this.collapsePropertyGridBBI = new DevExpress.XtraBars.BarCheckItem();
            this.bbiShowExternalPreview = new DevExpress.XtraBars.BarButtonItem();
            this.externalPreviewPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bciSkinnedColors = new DevExpress.XtraBars.BarCheckItem();
            this.bciCompactUI = new DevExpress.XtraBars.BarCheckItem();
            this.allowCompactBBI = new DevExpress.XtraBars.BarCheckItem();
            this.ribbonGalleryBarItem1 = new SkinEditor.View.Common.SkinEditorRibbonGalleryBarItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.xtraScrollableControl1.SuspendLayout();
            this.bottomSidePanel.SuspendLayout();
            this.leftSidePanel.SuspendLayout();
            this.rightSidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiModePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalPreviewPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.skinProductPreviewView1);
            this.xtraScrollableControl1.Controls.Add(this.bottomSidePanel);
            this.xtraScrollableControl1.Controls.Add(this.leftSidePanel);
            this.xtraScrollableControl1.Controls.Add(this.rightSidePanel);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 48);
            this.xtraScrollableControl1.Margin = new System.Windows.Forms.Padding(4);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(1988, 874);
            this.xtraScrollableControl1.TabIndex = 8;
            // 
            // skinProductPreviewView1
            // 
            this.skinProductPreviewView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinProductPreviewView1.Location = new System.Drawing.Point(428, 0);
            this.skinProductPreviewView1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.skinProductPreviewView1.Name = "skinProductPreviewView1";
            this.skinProductPreviewView1.Size = new System.Drawing.Size(1017, 342);
            this.skinProductPreviewView1.TabIndex = 6;
            // 
            // bottomSidePanel
            // 
            this.bottomSidePanel.Controls.Add(this.skinElementImageView1);
            this.bottomSidePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSidePanel.Location = new System.Drawing.Point(428, 342);
            this.bottomSidePanel.Margin = new System.Windows.Forms.Padding(4);
            this.bottomSidePanel.MinimumSize = new System.Drawing.Size(0, 150);
            this.bottomSidePanel.Name = "bottomSidePanel";
            this.bottomSidePanel.Size = new System.Drawing.Size(1017, 532);
            this.bottomSidePanel.TabIndex = 9;
            this.bottomSidePanel.Text = "sidePanel2";
            // 
            // skinElementImageView1
            // 
            this.skinElementImageView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinElementImageView1.Location = new System.Drawing.Point(0, 1);
            this.skinElementImageView1.Margin = new System.Windows.Forms.Padding(15);
            this.skinElementImageView1.Name = "skinElementImageView1";
            this.skinElementImageView1.Padding = new System.Windows.Forms.Padding(30);
            this.skinElementImageView1.Size = new System.Drawing.Size(1017, 531);
            this.skinElementImageView1.TabIndex = 2;
            // 
            // leftSidePanel
            // 
            this.leftSidePanel.Controls.Add(this.skinElementNavigationView1);
            this.leftSidePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSidePanel.Location = new System.Drawing.Point(0, 0);
            this.leftSidePanel.Margin = new System.Windows.Forms.Padding(4);
            this.leftSidePanel.Name = "leftSidePanel";
            this.leftSidePanel.Size = new System.Drawing.Size(428, 874);
            this.leftSidePanel.TabIndex = 8;
            this.leftSidePanel.Text = "sidePanel1";
            // 
            // skinElementNavigationView1
            // 
            this.skinElementNavigationView1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.skinElementNavigationView1.Appearance.Options.UseFont = true;
            this.skinElementNavigationView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinElementNavigationView1.Location = new System.Drawing.Point(0, 0);
            this.skinElementNavigationView1.Margin = new System.Windows.Forms.Padding(6);
            this.skinElementNavigationView1.MinimumSize = new System.Drawing.Size(150, 0);
            this.skinElementNavigationView1.Name = "skinElementNavigationView1";
            this.skinElementNavigationView1.Size = new System.Drawing.Size(427, 874);
            this.skinElementNavigationView1.TabIndex = 0;
            // 
            // rightSidePanel
            // 
            this.rightSidePanel.Controls.Add(this.skinPropertiesView1);
            this.rightSidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSidePanel.Location = new System.Drawing.Point(1445, 0);
            this.rightSidePanel.Margin = new System.Windows.Forms.Padding(4);
            this.rightSidePanel.Name = "rightSidePanel";
            this.rightSidePanel.Size = new System.Drawing.Size(543, 874);
            this.rightSidePanel.TabIndex = 11;
            this.rightSidePanel.Text = "sidePanel4";
            // 
            // skinPropertiesView1
            // 
            this.skinPropertiesView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPropertiesView1.Location = new System.Drawing.Point(1, 0);
            this.skinPropertiesView1.Margin = new System.Windows.Forms.Padding(6);
            this.skinPropertiesView1.MinimumSize = new System.Drawing.Size(150, 0);
            this.skinPropertiesView1.Name = "skinPropertiesView1";
            this.skinPropertiesView1.Size = new System.Drawing.Size(542, 874);
            this.skinPropertiesView1.TabIndex = 1;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowTrimPageText = false;
            this.ribbonControl1.Controller = this.barAndDockingController1;
            this.ribbonControl1.DrawGroupCaptions = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.DrawGroupsBorderMode = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.bciTouchUI,
            this.bbiShowPreview,
            this.bciTouchScrolling,
            this.colorwheelBBI,
            this.bbiRefresh,
            this.bbiMagnifier,
            this.bbiSave,
            this.bbiUndo,
            this.bbiRedo,
            this.allowTouchBBI,
            this.color1BBI,
            this.color2BBI,
            this.noneColorBBI,
            this.skinSettingsBBI,
            this.refreshDPIBBI,
            this.dpiModeBBI,
            this.bbiCloseThis,
            this.bbiEditCommonSvgPalette,
            this.bbiHighlightElement,
            this.bbiFindAll,
            this.bbiCreateNewProject,
            this.bbiOpenProject,
            this.bbiRecentProject,
            this.bbiOpenSkins,
            this.bbiRedo2ForShortcut,
            this.bbiSVGCollection,
            this.iconPaletteBBI,
            this.bbiReOpen,
            this.collapsePropertyGridBBI,
            this.bbiShowExternalPreview,
            this.bciSkinnedColors,
            this.bciCompactUI,
            this.allowCompactBBI,
            this.ribbonGalleryBarItem1});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(4);
            this.ribbonControl1.MaxItemId = 13;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2019;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowItemCaptionsInPageHeader = true;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.Size = new System.Drawing.Size(1988, 48);
            this.ribbonControl1.ToolTipController = this.toolTipController1;
            this.ribbonControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.ribbonControl1_Paint);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.AppearancesRibbon.PageGroupCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barAndDockingController1.AppearancesRibbon.PageGroupCaption.Options.UseFont = true;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // bciTouchUI
            // 
            this.bciTouchUI.Id = 8;
            this.bciTouchUI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.TouchMode;
            this.bciTouchUI.Name = "bciTouchUI";
            toolTipItem15.Text = "Touch Mode";
            superToolTip15.Items.Add(toolTipItem15);
            this.bciTouchUI.SuperTip = superToolTip15;
            // 
            // bbiShowPreview
            // 
            this.bbiShowPreview.Caption = "PW";
            this.bbiShowPreview.Id = 10;
            this.bbiShowPreview.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Preview;
            this.bbiShowPreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
            this.bbiShowPreview.Name = "bbiShowPreview";
            this.bbiShowPreview.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipItem16.Text = "Preview (F9)";
            superToolTip16.Items.Add(toolTipItem16);
            this.bbiShowPreview.SuperTip = superToolTip16;
            // 
            // bciTouchScrolling
            // 
            this.bciTouchScrolling.Id = 11;
            this.bciTouchScrolling.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.TouchScrolling;
            this.bciTouchScrolling.Name = "bciTouchScrolling";
            toolTipItem17.Text = "Touch Scrolling";
            superToolTip17.Items.Add(toolTipItem17);
            this.bciTouchScrolling.SuperTip = superToolTip17;
            // 
            // colorwheelBBI
            // 
            this.colorwheelBBI.Caption = "COLORWHEEL";
            this.colorwheelBBI.Id = 12;
            this.colorwheelBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ColorWheel;
            this.colorwheelBBI.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.W)));
            this.colorwheelBBI.Name = "colorwheelBBI";
            this.colorwheelBBI.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipItem18.Text = "Color Mixer";
            superToolTip18.Items.Add(toolTipItem18);
            this.colorwheelBBI.SuperTip = superToolTip18;
            // 
            // bbiRefresh
            // 
            this.bbiRefresh.Id = 1;
            this.bbiRefresh.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Refresh;
            this.bbiRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.bbiRefresh.Name = "bbiRefresh";
            toolTipItem19.Text = "Refresh (F5)";
            superToolTip19.Items.Add(toolTipItem19);
            this.bbiRefresh.SuperTip = superToolTip19;
            // 
            // bbiMagnifier
            // 
            this.bbiMagnifier.Caption = "LOUPE";
            this.bbiMagnifier.Id = 2;
            this.bbiMagnifier.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Magnifier;
            this.bbiMagnifier.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
            this.bbiMagnifier.Name = "bbiMagnifier";
            this.bbiMagnifier.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipItem20.Text = "Magnifier (F12)";
            superToolTip20.Items.Add(toolTipItem20);
            this.bbiMagnifier.SuperTip = superToolTip20;
            // 
            // bbiSave
            // 
            this.bbiSave.Id = 3;
            this.bbiSave.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Save;
            this.bbiSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.bbiSave.Name = "bbiSave";
            toolTipItem21.Text = "Save Skin (Ctrl+S)";
            superToolTip21.Items.Add(toolTipItem21);
            this.bbiSave.SuperTip = superToolTip21;
            // 
            // bbiUndo
            // 
            this.bbiUndo.Id = 2;
            this.bbiUndo.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Undo;
            this.bbiUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.bbiUndo.Name = "bbiUndo";
            this.bbiUndo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipItem22.Text = "Undo (Ctrl+Z)";
            superToolTip22.Items.Add(toolTipItem22);
            this.bbiUndo.SuperTip = superToolTip22;
            // 
            // bbiRedo
            // 
            this.bbiRedo.Id = 3;
            this.bbiRedo.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Redo;
            this.bbiRedo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.bbiRedo.Name = "bbiRedo";
            toolTipItem23.Text = "Redo (Ctrl+Y)";
            superToolTip23.Items.Add(toolTipItem23);
            this.bbiRedo.SuperTip = superToolTip23;
            // 
            // allowTouchBBI
            // 
            this.allowTouchBBI.Id = 6;
            this.allowTouchBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.AllowTouch;
            this.allowTouchBBI.Name = "allowTouchBBI";
            toolTipItem24.Text = "Allow Touch";
            superToolTip24.Items.Add(toolTipItem24);
            this.allowTouchBBI.SuperTip = superToolTip24;
            // 
            // color1BBI
            // 
            this.color1BBI.Id = 7;
            this.color1BBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Color1;
            this.color1BBI.Name = "color1BBI";
            toolTipItem25.Text = "Apply Color 1";
            superToolTip25.Items.Add(toolTipItem25);
            this.color1BBI.SuperTip = superToolTip25;
            // 
            // color2BBI
            // 
            this.color2BBI.Id = 8;
            this.color2BBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Color2;
            this.color2BBI.Name = "color2BBI";
            toolTipItem26.Text = "Apply Color 2";
            superToolTip26.Items.Add(toolTipItem26);
            this.color2BBI.SuperTip = superToolTip26;
            // 
            // noneColorBBI
            // 
            this.noneColorBBI.Id = 9;
            this.noneColorBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.NoColor;
            this.noneColorBBI.Name = "noneColorBBI";
            toolTipItem27.Text = "Desaturate";
            superToolTip27.Items.Add(toolTipItem27);
            this.noneColorBBI.SuperTip = superToolTip27;
            // 
            // skinSettingsBBI
            // 
            this.skinSettingsBBI.Id = 10;
            this.skinSettingsBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Settings;
            this.skinSettingsBBI.Name = "skinSettingsBBI";
            toolTipItem28.Text = "Skin Settings";
            superToolTip28.Items.Add(toolTipItem28);
            this.skinSettingsBBI.SuperTip = superToolTip28;
            // 
            // refreshDPIBBI
            // 
            this.refreshDPIBBI.Id = 11;
            this.refreshDPIBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Refresh;
            this.refreshDPIBBI.Name = "refreshDPIBBI";
            toolTipItem29.Text = "Refresh High DPI";
            superToolTip29.Items.Add(toolTipItem29);
            this.refreshDPIBBI.SuperTip = superToolTip29;
            this.refreshDPIBBI.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // dpiModeBBI
            // 
            this.dpiModeBBI.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.CheckDropDown;
            this.dpiModeBBI.Caption = "100%";
            this.dpiModeBBI.Description = "DPI Mode";
            this.dpiModeBBI.DropDownControl = this.dpiModePopupMenu;
            this.dpiModeBBI.Id = 12;
            this.dpiModeBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.HiDPIMode;
            this.dpiModeBBI.Name = "dpiModeBBI";
            toolTipTitleItem1.Text = "DPI Scale Mode";
            superToolTip30.Items.Add(toolTipTitleItem1);
            this.dpiModeBBI.SuperTip = superToolTip30;
            this.dpiModeBBI.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // dpiModePopupMenu
            // 
            this.dpiModePopupMenu.Name = "dpiModePopupMenu";
            this.dpiModePopupMenu.Ribbon = this.ribbonControl1;
            this.dpiModePopupMenu.CloseUp += new System.EventHandler(this.OnDpiModePopupMenuCloseUp);
            // 
            // bbiCloseThis
            // 
            this.bbiCloseThis.Caption = "close";
            this.bbiCloseThis.Id = 18;
            this.bbiCloseThis.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.bbiCloseThis.Name = "bbiCloseThis";
            // 
            // bbiEditCommonSvgPalette
            // 
            this.bbiEditCommonSvgPalette.Id = 2;
            this.bbiEditCommonSvgPalette.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Palette;
            this.bbiEditCommonSvgPalette.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.bbiEditCommonSvgPalette.Name = "bbiEditCommonSvgPalette";
            toolTipItem31.Text = "Common Svg Palette (F7)";
            superToolTip31.Items.Add(toolTipItem31);
            this.bbiEditCommonSvgPalette.SuperTip = superToolTip31;
            // 
            // bbiHighlightElement
            // 
            this.bbiHighlightElement.Id = 3;
            this.bbiHighlightElement.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Highlighting;
            this.bbiHighlightElement.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.bbiHighlightElement.Name = "bbiHighlightElement";
            toolTipItem32.Text = "Highlight Skin Elements";
            superToolTip32.Items.Add(toolTipItem32);
            this.bbiHighlightElement.SuperTip = superToolTip32;
            // 
            // bbiFindAll
            // 
            this.bbiFindAll.Id = 4;
            this.bbiFindAll.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Search;
            this.bbiFindAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.bbiFindAll.Name = "bbiFindAll";
            toolTipItem33.Text = "Search (CTRL+F)";
            superToolTip33.Items.Add(toolTipItem33);
            this.bbiFindAll.SuperTip = superToolTip33;
            // 
            // bbiCreateNewProject
            // 
            this.bbiCreateNewProject.Caption = "Create New Project";
            this.bbiCreateNewProject.Id = 5;
            this.bbiCreateNewProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.bbiCreateNewProject.Name = "bbiCreateNewProject";
            // 
            // bbiOpenProject
            // 
            this.bbiOpenProject.Caption = "Open Project";
            this.bbiOpenProject.Id = 6;
            this.bbiOpenProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.bbiOpenProject.Name = "bbiOpenProject";
            // 
            // bbiRecentProject
            // 
            this.bbiRecentProject.Caption = "Recent Project";
            this.bbiRecentProject.Id = 7;
            this.bbiRecentProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.bbiRecentProject.Name = "bbiRecentProject";
            // 
            // bbiOpenSkins
            // 
            this.bbiOpenSkins.Caption = "OpenSkins";
            this.bbiOpenSkins.Id = 8;
            this.bbiOpenSkins.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.L)));
            this.bbiOpenSkins.Name = "bbiOpenSkins";
            // 
            // bbiRedo2ForShortcut
            // 
            this.bbiRedo2ForShortcut.Caption = "Redo for shortcut";
            this.bbiRedo2ForShortcut.Id = 9;
            this.bbiRedo2ForShortcut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Z)));
            this.bbiRedo2ForShortcut.Name = "bbiRedo2ForShortcut";
            // 
            // bbiSVGCollection
            // 
            this.bbiSVGCollection.Id = 10;
            this.bbiSVGCollection.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.SvgWorkshop;
            this.bbiSVGCollection.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
            this.bbiSVGCollection.Name = "bbiSVGCollection";
            toolTipItem34.Text = "SVG Workshop (F4)";
            superToolTip34.Items.Add(toolTipItem34);
            this.bbiSVGCollection.SuperTip = superToolTip34;
            // 
            // iconPaletteBBI
            // 
            this.iconPaletteBBI.Enabled = false;
            this.iconPaletteBBI.Id = 11;
            this.iconPaletteBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.IconSvgColors;
            this.iconPaletteBBI.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.iconPaletteBBI.Name = "iconPaletteBBI";
            toolTipItem35.Text = "Icon SVG Palette (F6)";
            superToolTip35.Items.Add(toolTipItem35);
            this.iconPaletteBBI.SuperTip = superToolTip35;
            // 
            // bbiReOpen
            // 
            this.bbiReOpen.Caption = "REOPEN";
            this.bbiReOpen.Id = 1;
            this.bbiReOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F5)));
            this.bbiReOpen.Name = "bbiReOpen";
            // 
            // collapsePropertyGridBBI
            // 
            this.collapsePropertyGridBBI.BindableChecked = true;
            this.collapsePropertyGridBBI.Checked = true;
            this.collapsePropertyGridBBI.Id = 4;
            this.collapsePropertyGridBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.PropertyGrid;
            this.collapsePropertyGridBBI.Name = "collapsePropertyGridBBI";
            toolTipItem36.Text = "Property Grid";
            superToolTip36.Items.Add(toolTipItem36);
            this.collapsePropertyGridBBI.SuperTip = superToolTip36;
            // 
            // bbiShowExternalPreview
            // 
            this.bbiShowExternalPreview.ActAsDropDown = true;
            this.bbiShowExternalPreview.AllowDrawArrow = false;
            this.bbiShowExternalPreview.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiShowExternalPreview.Caption = "EP";
            this.bbiShowExternalPreview.DropDownControl = this.externalPreviewPopupMenu;
            this.bbiShowExternalPreview.Id = 5;
            this.bbiShowExternalPreview.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ExternalPreview;
            this.bbiShowExternalPreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F9)));
            this.bbiShowExternalPreview.Name = "bbiShowExternalPreview";
            this.bbiShowExternalPreview.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            superToolTip37.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem37.Text = resources.GetString("toolTipItem22.Text");
            superToolTip37.Items.Add(toolTipItem37);
            this.bbiShowExternalPreview.SuperTip = superToolTip37;
            // 
            // externalPreviewPopupMenu
            // 
            this.externalPreviewPopupMenu.Name = "externalPreviewPopupMenu";
            this.externalPreviewPopupMenu.Ribbon = this.ribbonControl1;
            this.externalPreviewPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.externalPreviewPopupMenu_BeforePopup);
            // 
            // bciSkinnedColors
            // 
            this.bciSkinnedColors.Id = 6;
            this.bciSkinnedColors.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.SkinnedColors;
            this.bciSkinnedColors.Name = "bciSkinnedColors";
            toolTipItem38.Text = "Skinned Colors";
            superToolTip38.Items.Add(toolTipItem38);
            this.bciSkinnedColors.SuperTip = superToolTip38;
            // 
            // bciCompactUI
            // 
            this.bciCompactUI.Id = 9;
            this.bciCompactUI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.CompactMode;
            this.bciCompactUI.Name = "bciCompactUI";
            toolTipItem39.Text = "Compact Mode";
            superToolTip39.Items.Add(toolTipItem39);
            this.bciCompactUI.SuperTip = superToolTip39;
            // 
            // allowCompactBBI
            // 
            this.allowCompactBBI.Id = 10;
            this.allowCompactBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.AllowCompact;
            this.allowCompactBBI.Name = "allowCompactBBI";
            toolTipItem40.Text = "Allow Compact";
            superToolTip40.Items.Add(toolTipItem40);
            this.allowCompactBBI.SuperTip = superToolTip40;
            // 
            // ribbonGalleryBarItem1
            // 
            this.ribbonGalleryBarItem1.Caption = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.Id = 11;
            this.ribbonGalleryBarItem1.Name = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.GalleryCustomDrawItemImage += new DevExpress.XtraBars.Ribbon.GalleryItemCustomDrawEventHandler(this.RibbonGalleryBarItem1_GalleryCustomDrawItemImage);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup1,
            this.ribbonPageGroup6,
            this.ribbonPageGroup5,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiUndo);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiRedo);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiSave, true);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiRefresh, true);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "HOME";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.allowTouchBBI);
            this.ribbonPageGroup4.ItemLinks.Add(this.allowCompactBBI);
            this.ribbonPageGroup4.ItemLinks.Add(this.color1BBI, true);
            this.ribbonPageGroup4.ItemLinks.Add(this.color2BBI);
            this.ribbonPageGroup4.ItemLinks.Add(this.noneColorBBI);
            this.ribbonPageGroup4.ItemLinks.Add(this.iconPaletteBBI, true);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "ELEMENT";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.dpiModeBBI);
            this.ribbonPageGroup1.ItemLinks.Add(this.refreshDPIBBI);
            this.ribbonPageGroup1.ItemLinks.Add(this.bciTouchUI, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.bciCompactUI);
            this.ribbonPageGroup1.ItemLinks.Add(this.bciSkinnedColors);
            this.ribbonPageGroup1.ItemLinks.Add(this.bciTouchScrolling);
            this.ribbonPageGroup1.ItemLinks.Add(this.collapsePropertyGridBBI);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "VIEW";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.ribbonGalleryBarItem1);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.ShowCaptionButton = false;
            this.ribbonPageGroup6.Text = "PALETTES";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiFindAll);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiHighlightElement);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiMagnifier);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiSVGCollection, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.colorwheelBBI, true);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiShowPreview);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiShowExternalPreview);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            this.ribbonPageGroup5.Text = "TOOLS";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.bbiEditCommonSvgPalette);
            this.ribbonPageGroup2.ItemLinks.Add(this.skinSettingsBBI);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "SETTINGS";
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SkinItemViewModel);

            // 
            // SkinItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "SkinItemView";
            this.Size = new System.Drawing.Size(1988, 922);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.bottomSidePanel.ResumeLayout(false);
            this.leftSidePanel.ResumeLayout(false);
            this.rightSidePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiModePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalPreviewPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private SkinEditor.View.SkinItemNavigationView skinElementNavigationView1;
        private SkinEditor.View.SkinPropertiesView skinPropertiesView1;
        private SkinEditor.View.SkinElementImageView skinElementImageView1;
        private SkinEditor.View.SkinProductPreviewView skinProductPreviewView1;
        private SkinEditor.View.Common.SkinRibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarCheckItem bciTouchUI;
        private DevExpress.XtraBars.BarCheckItem bbiShowPreview;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarCheckItem bciTouchScrolling;
        private DevExpress.XtraBars.BarCheckItem colorwheelBBI;
        private DevExpress.XtraBars.BarButtonItem bbiRefresh;
        private DevExpress.XtraBars.BarCheckItem bbiMagnifier;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarButtonItem bbiUndo;
        private DevExpress.XtraBars.BarButtonItem bbiRedo;
        private DevExpress.XtraEditors.SidePanel rightSidePanel;
        private DevExpress.XtraEditors.SidePanel bottomSidePanel;
        private DevExpress.XtraEditors.SidePanel leftSidePanel;
        private DevExpress.XtraBars.BarCheckItem allowTouchBBI;
        private DevExpress.XtraBars.BarCheckItem color1BBI;
        private DevExpress.XtraBars.BarCheckItem color2BBI;
        private DevExpress.XtraBars.BarCheckItem noneColorBBI;
        private DevExpress.XtraBars.BarCheckItem skinSettingsBBI;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem refreshDPIBBI;
        private DevExpress.XtraBars.BarButtonItem dpiModeBBI;
        private PopupMenu dpiModePopupMenu;
        private BarAndDockingController barAndDockingController1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private BarButtonItem bbiCloseThis;
        private BarCheckItem bbiEditCommonSvgPalette;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem bbiHighlightElement;
        private BarCheckItem bbiFindAll;
        private BarButtonItem bbiCreateNewProject;
        private BarButtonItem bbiOpenProject;
        private BarButtonItem bbiRecentProject;
        private BarButtonItem bbiOpenSkins;
        private BarButtonItem bbiRedo2ForShortcut;
        private BarButtonItem bbiSVGCollection;
        private BarCheckItem iconPaletteBBI;
        private BarButtonItem bbiReOpen;
        private BarCheckItem collapsePropertyGridBBI;
        private BarButtonItem bbiShowExternalPreview;
        private BarCheckItem bciSkinnedColors;
        private PopupMenu externalPreviewPopupMenu;
        private BarCheckItem bciCompactUI;
        private BarCheckItem allowCompactBBI;
        private SkinEditorRibbonGalleryBarItem ribbonGalleryBarItem1;
        private RibbonPageGroup ribbonPageGroup6;
    }
}
