namespace SkinEditor.View.Dialogs
{
    partial class SvgPrimitiveCollectionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SvgPrimitiveCollectionView));
            DevExpress.Utils.Controls.SnapOptions snapOptions1 = new DevExpress.Utils.Controls.SnapOptions();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.imageTabNavigationPage = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.imageGridControl = new SkinEditor.View.Common.SkinControls.SkinWinExplorerGridControl();
            this.svgPrimitiveImageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.imageWinExplorerView = new SkinEditor.View.Common.SkinControls.SkinWinExplorerView();
            this.imageWinExplorerViewColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBorderImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBorderWeightImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCornerRadiusImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFillImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarginImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeparatorImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sidePanel4 = new DevExpress.XtraEditors.SidePanel();
            this.skinLayoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            this.imageDescriptionLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.imageSvgImageViewer = new DevExpress.Utils.Svg.SvgImageViewer();
            this.imageNameLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.imageBorderWeightLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.imageMarginLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.imageCornerRadiusLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgImagePreview = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPanelControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciImageNameLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciImageBorderWeightLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciImageMarginLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciImageCornerRadiusLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciImageDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.sidePanel3 = new DevExpress.XtraEditors.SidePanel();
            this.imageAccordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionContentContainer5 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.MarginImageFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.imageFilteringUIContext = new DevExpress.Utils.Filtering.FilteringUIContext(this.components);
            this.accordionContentContainer3 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SeparatorImageFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.BorderImageFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.FillImageFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer4 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.CornerRadiusImageFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer16 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.BorderWeightFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionControlElement16 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator1 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement17 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator2 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement21 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement27 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator5 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement19 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator3 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement18 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator4 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement20 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement6 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.glyphTabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.glyphGridControl = new SkinEditor.View.Common.SkinControls.SkinWinExplorerGridControl();
            this.svgPrimitiveGlyphBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.glyphWinExplorerView = new SkinEditor.View.Common.SkinControls.SkinWinExplorerView();
            this.glyphWinExplorerViewColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectionGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayCategotyGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSizeGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStyleGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSvgSizeGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategoryGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubCategoryGlyph = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sidePanel1 = new DevExpress.XtraEditors.SidePanel();
            this.glyphSkinLayoutControl = new SkinEditor.Common.SkinLayoutControl();
            this.glyphDescriptionLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.glyphStyleLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.glyphSvgSizeLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.glyphPreviewPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.glyphSvgImageViewer = new DevExpress.Utils.Svg.SvgImageViewer();
            this.glyphSizeLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.glyphNameLabel = new SkinEditor.View.Common.SkinLabelDescription();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgGlyphPreview = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGlyphPreviewPanelControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGlyphNameLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciGlyphSizeLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGlyphSvgSizeLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGlyphStyleLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGlyphDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.sidePanel2 = new DevExpress.XtraEditors.SidePanel();
            this.glyphAccordionControl = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionContentContainer6 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.DirectionGlyphFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.glyphFilteringUIContext = new DevExpress.Utils.Filtering.FilteringUIContext(this.components);
            this.accordionContentContainer11 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.CategoryFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer8 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SizeGlyphFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionContentContainer10 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.SvgSizeGlyphFilterUIEditorContainerEdit = new DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit();
            this.accordionControlElement8 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement12 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator7 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement14 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement9 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator6 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement15 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement11 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSeparator8 = new DevExpress.XtraBars.Navigation.AccordionControlSeparator();
            this.accordionControlElement13 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement7 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.imageTabNavigationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPrimitiveImageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageWinExplorerView)).BeginInit();
            this.sidePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinLayoutControl1)).BeginInit();
            this.skinLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgImagePreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPanelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageBorderWeightLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageMarginLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageCornerRadiusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageDescriptionLabel)).BeginInit();
            this.sidePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageAccordionControl)).BeginInit();
            this.imageAccordionControl.SuspendLayout();
            this.accordionContentContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MarginImageFilterUIEditorContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageFilteringUIContext)).BeginInit();
            this.accordionContentContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorImageFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderImageFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FillImageFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusImageFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderWeightFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.glyphTabNavigationPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.glyphGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPrimitiveGlyphBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.glyphWinExplorerView)).BeginInit();
            this.sidePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.glyphSkinLayoutControl)).BeginInit();
            this.glyphSkinLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.glyphPreviewPanelControl)).BeginInit();
            this.glyphPreviewPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGlyphPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphPreviewPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphSizeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphSvgSizeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphStyleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphDescriptionLabel)).BeginInit();
            this.sidePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.glyphAccordionControl)).BeginInit();
            this.glyphAccordionControl.SuspendLayout();
            this.accordionContentContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DirectionGlyphFilterUIEditorContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.glyphFilteringUIContext)).BeginInit();
            this.accordionContentContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SizeGlyphFilterUIEditorContainerEdit.Properties)).BeginInit();
            this.accordionContentContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SvgSizeGlyphFilterUIEditorContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPane1
            // 
            this.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.True;
            // 
            // 
            // 
            this.tabPane1.AppearanceButton.Hovered.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Hovered.Options.UseFont = true;
            // 
            // 
            // 
            this.tabPane1.AppearanceButton.Normal.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Normal.Options.UseFont = true;
            // 
            // 
            // 
            this.tabPane1.AppearanceButton.Pressed.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Pressed.Options.UseFont = true;
            this.tabPane1.Controls.Add(this.imageTabNavigationPage);
            this.tabPane1.Controls.Add(this.glyphTabNavigationPage2);
            this.tabPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPane1.Location = new System.Drawing.Point(0, 40);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.imageTabNavigationPage,
            this.glyphTabNavigationPage2});
            this.tabPane1.RegularSize = new System.Drawing.Size(1200, 810);
            this.tabPane1.SelectedPage = this.glyphTabNavigationPage2;
            this.tabPane1.Size = new System.Drawing.Size(1200, 810);
            this.tabPane1.TabAlignment = DevExpress.XtraEditors.Alignment.Far;
            this.tabPane1.TabIndex = 0;
            this.tabPane1.Text = "tabPane1";
            this.tabPane1.TransitionAnimationProperties.FrameCount = 500;
            this.tabPane1.TransitionAnimationProperties.FrameInterval = 4000;
            // 
            // imageTabNavigationPage
            // 
            this.imageTabNavigationPage.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.imageTabNavigationPage.Caption = "IMAGE";
            this.imageTabNavigationPage.Controls.Add(this.imageGridControl);
            this.imageTabNavigationPage.Controls.Add(this.sidePanel4);
            this.imageTabNavigationPage.Controls.Add(this.sidePanel3);
            this.imageTabNavigationPage.Name = "imageTabNavigationPage";
            this.imageTabNavigationPage.Size = new System.Drawing.Size(1200, 784);
            // 
            // imageGridControl
            // 
            this.imageGridControl.DataSource = this.svgPrimitiveImageBindingSource;
            this.imageGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageGridControl.Location = new System.Drawing.Point(260, 0);
            this.imageGridControl.MainView = this.imageWinExplorerView;
            this.imageGridControl.Name = "imageGridControl";
            this.imageGridControl.Size = new System.Drawing.Size(940, 444);
            this.imageGridControl.TabIndex = 0;
            this.imageGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.imageWinExplorerView});
            // 
            // svgPrimitiveImageBindingSource
            // 
            this.svgPrimitiveImageBindingSource.DataSource = typeof(SkinEditor.Model.SvgPrimitiveImage);
            // 
            // imageWinExplorerView
            // 
            this.imageWinExplorerView.ActiveFilterString = "[BorderImage] = \'NoBorder\' And [BorderWeightImage] = \'B1\' And [CornerRadiusImage] " +
    "= \'None\' And [FillImage] = \'Fill\' And [MarginImage] = \'None\' And [SeparatorImage" +
    "] = \'None\'";
            this.imageWinExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imageWinExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.imageWinExplorerViewColumn,
            this.colBorderImage,
            this.colBorderWeightImage,
            this.colCornerRadiusImage,
            this.colFillImage,
            this.colMarginImage,
            this.colSeparatorImage});
            this.imageWinExplorerView.ColumnSet.MediumImageColumn = this.imageWinExplorerViewColumn;
            this.imageWinExplorerView.GridControl = this.imageGridControl;
            this.imageWinExplorerView.Name = "imageWinExplorerView";
            this.imageWinExplorerView.OptionsView.ImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
            this.imageWinExplorerView.OptionsViewStyles.Medium.HorizontalIndent = 0;
            this.imageWinExplorerView.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Frame;
            this.imageWinExplorerView.OptionsViewStyles.Medium.VerticalIndent = 0;
            this.imageWinExplorerView.ItemDrag += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewDragEventHandler(this.imageWinExplorerView_ItemDrag);
            this.imageWinExplorerView.FilterPopupExcelCustomizeTemplate += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelCustomizeTemplateEventHandler(this.winExplorerView_FilterPopupExcelCustomizeTemplate);
            // 
            // imageWinExplorerViewColumn
            // 
            this.imageWinExplorerViewColumn.Caption = "tileViewColumn1";
            this.imageWinExplorerViewColumn.FieldName = "Image";
            this.imageWinExplorerViewColumn.Name = "imageWinExplorerViewColumn";
            this.imageWinExplorerViewColumn.Visible = true;
            this.imageWinExplorerViewColumn.VisibleIndex = 0;
            // 
            // colBorderImage
            // 
            this.colBorderImage.FieldName = "BorderImage";
            this.colBorderImage.Name = "colBorderImage";
            this.colBorderImage.Visible = true;
            this.colBorderImage.VisibleIndex = 0;
            // 
            // colBorderWeightImage
            // 
            this.colBorderWeightImage.FieldName = "BorderWeightImage";
            this.colBorderWeightImage.Name = "colBorderWeightImage";
            this.colBorderWeightImage.Visible = true;
            this.colBorderWeightImage.VisibleIndex = 0;
            // 
            // colCornerRadiusImage
            // 
            this.colCornerRadiusImage.FieldName = "CornerRadiusImage";
            this.colCornerRadiusImage.Name = "colCornerRadiusImage";
            this.colCornerRadiusImage.Visible = true;
            this.colCornerRadiusImage.VisibleIndex = 0;
            // 
            // colFillImage
            // 
            this.colFillImage.FieldName = "FillImage";
            this.colFillImage.Name = "colFillImage";
            this.colFillImage.Visible = true;
            this.colFillImage.VisibleIndex = 0;
            // 
            // colMarginImage
            // 
            this.colMarginImage.FieldName = "MarginImage";
            this.colMarginImage.Name = "colMarginImage";
            this.colMarginImage.Visible = true;
            this.colMarginImage.VisibleIndex = 0;
            // 
            // colSeparatorImage
            // 
            this.colSeparatorImage.FieldName = "SeparatorImage";
            this.colSeparatorImage.Name = "colSeparatorImage";
            this.colSeparatorImage.Visible = true;
            this.colSeparatorImage.VisibleIndex = 0;
            // 
            // sidePanel4
            // 
            this.sidePanel4.AllowSnap = false;
            this.sidePanel4.Controls.Add(this.skinLayoutControl1);
            this.sidePanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sidePanel4.Location = new System.Drawing.Point(260, 444);
            this.sidePanel4.MinimumSize = new System.Drawing.Size(0, 340);
            this.sidePanel4.Name = "sidePanel4";
            this.sidePanel4.Size = new System.Drawing.Size(940, 340);
            this.sidePanel4.TabIndex = 5;
            this.sidePanel4.Text = "sidePanel4";
            // 
            // skinLayoutControl1
            // 
            this.skinLayoutControl1.AllowCustomization = false;
            this.skinLayoutControl1.Controls.Add(this.imageDescriptionLabel);
            this.skinLayoutControl1.Controls.Add(this.panelControl1);
            this.skinLayoutControl1.Controls.Add(this.imageNameLabel);
            this.skinLayoutControl1.Controls.Add(this.imageBorderWeightLabel);
            this.skinLayoutControl1.Controls.Add(this.imageMarginLabel);
            this.skinLayoutControl1.Controls.Add(this.imageCornerRadiusLabel);
            this.skinLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinLayoutControl1.Location = new System.Drawing.Point(0, 1);
            this.skinLayoutControl1.Name = "skinLayoutControl1";
            this.skinLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1320, 420, 650, 400);
            this.skinLayoutControl1.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.skinLayoutControl1.Root = this.layoutControlGroup4;
            this.skinLayoutControl1.Size = new System.Drawing.Size(940, 339);
            this.skinLayoutControl1.TabIndex = 0;
            this.skinLayoutControl1.Text = "skinLayoutControl1";
            // 
            // imageDescriptionLabel
            // 
            this.imageDescriptionLabel.Location = new System.Drawing.Point(12, 280);
            this.imageDescriptionLabel.Name = "imageDescriptionLabel";
            this.imageDescriptionLabel.Size = new System.Drawing.Size(560, 26);
            this.imageDescriptionLabel.StyleController = this.skinLayoutControl1;
            this.imageDescriptionLabel.TabIndex = 19;
            this.imageDescriptionLabel.Text = "Choose an image (background element), set up its parameters, and drag it into the " +
    "state preview area in Skin Editor.\r\nSwitch to the \"Glyph\" tab (upper right corner" +
    ") to browse glyphs.";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.imageSvgImageViewer);
            this.panelControl1.Location = new System.Drawing.Point(24, 24);
            this.panelControl1.MaximumSize = new System.Drawing.Size(240, 240);
            this.panelControl1.MinimumSize = new System.Drawing.Size(240, 240);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(240, 240);
            this.panelControl1.TabIndex = 16;
            // 
            // imageSvgImageViewer
            // 
            this.imageSvgImageViewer.AllowDragIcon = false;
            this.imageSvgImageViewer.AllowElementSelection = false;
            this.imageSvgImageViewer.AllowZoomChange = false;
            this.imageSvgImageViewer.Appearance.BackColor = System.Drawing.Color.White;
            this.imageSvgImageViewer.Appearance.Options.UseBackColor = true;
            this.imageSvgImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSvgImageViewer.GlyphStatePalette = null;
            this.imageSvgImageViewer.ImageStatePalette = null;
            this.imageSvgImageViewer.Location = new System.Drawing.Point(2, 2);
            this.imageSvgImageViewer.Name = "imageSvgImageViewer";
            this.imageSvgImageViewer.SelectedElement = null;
            this.imageSvgImageViewer.Selection = ((System.Collections.Hashtable)(resources.GetObject("imageSvgImageViewer.Selection")));
            this.imageSvgImageViewer.SelectionUpdate = false;
            this.imageSvgImageViewer.Size = new System.Drawing.Size(236, 236);
            this.imageSvgImageViewer.SkinPalette = null;
            this.imageSvgImageViewer.TabIndex = 1;
            this.imageSvgImageViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageSvgImageViewer_MouseDown);
            // 
            // imageNameLabel
            // 
            this.imageNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageNameLabel.Appearance.Options.UseFont = true;
            this.imageNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.imageNameLabel.Location = new System.Drawing.Point(292, 24);
            this.imageNameLabel.Name = "imageNameLabel";
            this.imageNameLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.imageNameLabel.Size = new System.Drawing.Size(624, 30);
            this.imageNameLabel.StyleController = this.skinLayoutControl1;
            this.imageNameLabel.TabIndex = 14;
            this.imageNameLabel.Text = "Element";
            // 
            // imageBorderWeightLabel
            // 
            this.imageBorderWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.imageBorderWeightLabel.Location = new System.Drawing.Point(292, 58);
            this.imageBorderWeightLabel.Name = "imageBorderWeightLabel";
            this.imageBorderWeightLabel.Size = new System.Drawing.Size(624, 13);
            this.imageBorderWeightLabel.StyleController = this.skinLayoutControl1;
            this.imageBorderWeightLabel.TabIndex = 15;
            this.imageBorderWeightLabel.Text = "imageBorderWeight";
            // 
            // imageMarginLabel
            // 
            this.imageMarginLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.imageMarginLabel.Location = new System.Drawing.Point(292, 92);
            this.imageMarginLabel.Name = "imageMarginLabel";
            this.imageMarginLabel.Size = new System.Drawing.Size(624, 13);
            this.imageMarginLabel.StyleController = this.skinLayoutControl1;
            this.imageMarginLabel.TabIndex = 17;
            this.imageMarginLabel.Text = "imageMargin";
            // 
            // imageCornerRadiusLabel
            // 
            this.imageCornerRadiusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.imageCornerRadiusLabel.Location = new System.Drawing.Point(292, 75);
            this.imageCornerRadiusLabel.Name = "imageCornerRadiusLabel";
            this.imageCornerRadiusLabel.Size = new System.Drawing.Size(624, 13);
            this.imageCornerRadiusLabel.StyleController = this.skinLayoutControl1;
            this.imageCornerRadiusLabel.TabIndex = 18;
            this.imageCornerRadiusLabel.Text = "imageCornerRadius";
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup4.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup4.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup4.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.layoutControlGroup4.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup4.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgImagePreview,
            this.layoutControlGroup7,
            this.lciImageDescriptionLabel});
            this.layoutControlGroup4.Name = "Root";
            this.layoutControlGroup4.Size = new System.Drawing.Size(940, 339);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // lcgImagePreview
            // 
            this.lcgImagePreview.CustomizationFormText = "layoutControlGroup2";
            this.lcgImagePreview.GroupBordersVisible = false;
            this.lcgImagePreview.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPanelControl1});
            this.lcgImagePreview.Location = new System.Drawing.Point(0, 0);
            this.lcgImagePreview.Name = "lcgImagePreview";
            this.lcgImagePreview.Size = new System.Drawing.Size(268, 268);
            this.lcgImagePreview.Text = "layoutControlGroup2";
            // 
            // lciPanelControl1
            // 
            this.lciPanelControl1.Control = this.panelControl1;
            this.lciPanelControl1.CustomizationFormText = "layoutControlItem4";
            this.lciPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.lciPanelControl1.Name = "lciPanelControl1";
            this.lciPanelControl1.Size = new System.Drawing.Size(244, 244);
            this.lciPanelControl1.Text = "layoutControlItem4";
            this.lciPanelControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lciPanelControl1.TextVisible = false;
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciImageNameLabel,
            this.emptySpaceItem2,
            this.lciImageBorderWeightLabel,
            this.lciImageMarginLabel,
            this.lciImageCornerRadiusLabel});
            this.layoutControlGroup7.Location = new System.Drawing.Point(268, 0);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Size = new System.Drawing.Size(652, 268);
            this.layoutControlGroup7.Text = "layoutControlGroup3";
            // 
            // lciImageNameLabel
            // 
            this.lciImageNameLabel.Control = this.imageNameLabel;
            this.lciImageNameLabel.CustomizationFormText = "layoutControlItem2";
            this.lciImageNameLabel.Location = new System.Drawing.Point(0, 0);
            this.lciImageNameLabel.Name = "lciImageNameLabel";
            this.lciImageNameLabel.Size = new System.Drawing.Size(628, 34);
            this.lciImageNameLabel.Text = "layoutControlItem2";
            this.lciImageNameLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageNameLabel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 85);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(628, 159);
            this.emptySpaceItem2.Text = "emptySpaceItem1";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciImageBorderWeightLabel
            // 
            this.lciImageBorderWeightLabel.Control = this.imageBorderWeightLabel;
            this.lciImageBorderWeightLabel.CustomizationFormText = "layoutControlItem3";
            this.lciImageBorderWeightLabel.Location = new System.Drawing.Point(0, 34);
            this.lciImageBorderWeightLabel.Name = "lciImageBorderWeightLabel";
            this.lciImageBorderWeightLabel.Size = new System.Drawing.Size(628, 17);
            this.lciImageBorderWeightLabel.Text = "layoutControlItem3";
            this.lciImageBorderWeightLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageBorderWeightLabel.TextVisible = false;
            // 
            // lciImageMarginLabel
            // 
            this.lciImageMarginLabel.Control = this.imageMarginLabel;
            this.lciImageMarginLabel.CustomizationFormText = "layoutControlItem1";
            this.lciImageMarginLabel.Location = new System.Drawing.Point(0, 68);
            this.lciImageMarginLabel.Name = "lciImageMarginLabel";
            this.lciImageMarginLabel.Size = new System.Drawing.Size(628, 17);
            this.lciImageMarginLabel.Text = "layoutControlItem1";
            this.lciImageMarginLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageMarginLabel.TextVisible = false;
            // 
            // lciImageCornerRadiusLabel
            // 
            this.lciImageCornerRadiusLabel.Control = this.imageCornerRadiusLabel;
            this.lciImageCornerRadiusLabel.CustomizationFormText = "layoutControlItem5";
            this.lciImageCornerRadiusLabel.Location = new System.Drawing.Point(0, 51);
            this.lciImageCornerRadiusLabel.Name = "lciImageCornerRadiusLabel";
            this.lciImageCornerRadiusLabel.Size = new System.Drawing.Size(628, 17);
            this.lciImageCornerRadiusLabel.Text = "layoutControlItem5";
            this.lciImageCornerRadiusLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageCornerRadiusLabel.TextVisible = false;
            // 
            // lciImageDescriptionLabel
            // 
            this.lciImageDescriptionLabel.Control = this.imageDescriptionLabel;
            this.lciImageDescriptionLabel.Location = new System.Drawing.Point(0, 268);
            this.lciImageDescriptionLabel.Name = "lciImageDescriptionLabel";
            this.lciImageDescriptionLabel.Size = new System.Drawing.Size(920, 51);
            this.lciImageDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciImageDescriptionLabel.TextVisible = false;
            // 
            // sidePanel3
            // 
            this.sidePanel3.Controls.Add(this.imageAccordionControl);
            this.sidePanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidePanel3.Location = new System.Drawing.Point(0, 0);
            this.sidePanel3.Name = "sidePanel3";
            this.sidePanel3.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.sidePanel3.Size = new System.Drawing.Size(260, 784);
            this.sidePanel3.TabIndex = 4;
            this.sidePanel3.Text = "sidePanel3";
            // 
            // imageAccordionControl
            // 
            // 
            // 
            // 
            this.imageAccordionControl.Appearance.Group.Disabled.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.imageAccordionControl.Appearance.Group.Disabled.Options.UseFont = true;
            this.imageAccordionControl.Appearance.Group.Disabled.Options.UseTextOptions = true;
            this.imageAccordionControl.Appearance.Group.Disabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageAccordionControl.Appearance.Group.Disabled.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.imageAccordionControl.Appearance.Group.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.imageAccordionControl.Appearance.Group.Hovered.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.imageAccordionControl.Appearance.Group.Hovered.Options.UseFont = true;
            this.imageAccordionControl.Appearance.Group.Hovered.Options.UseTextOptions = true;
            this.imageAccordionControl.Appearance.Group.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageAccordionControl.Appearance.Group.Hovered.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.imageAccordionControl.Appearance.Group.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.imageAccordionControl.Appearance.Group.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.imageAccordionControl.Appearance.Group.Normal.Options.UseFont = true;
            this.imageAccordionControl.Appearance.Group.Normal.Options.UseTextOptions = true;
            this.imageAccordionControl.Appearance.Group.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageAccordionControl.Appearance.Group.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.imageAccordionControl.Appearance.Group.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.imageAccordionControl.Appearance.Group.Pressed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.imageAccordionControl.Appearance.Group.Pressed.Options.UseFont = true;
            this.imageAccordionControl.Appearance.Group.Pressed.Options.UseTextOptions = true;
            this.imageAccordionControl.Appearance.Group.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageAccordionControl.Appearance.Group.Pressed.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.imageAccordionControl.Appearance.Group.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer5);
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer3);
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer2);
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer1);
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer4);
            this.imageAccordionControl.Controls.Add(this.accordionContentContainer16);
            this.imageAccordionControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.imageAccordionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageAccordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement16,
            this.accordionControlSeparator1,
            this.accordionControlElement17,
            this.accordionControlSeparator2,
            this.accordionControlElement21,
            this.accordionControlSeparator5,
            this.accordionControlElement19,
            this.accordionControlSeparator3,
            this.accordionControlElement18,
            this.accordionControlSeparator4,
            this.accordionControlElement20});
            this.imageAccordionControl.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.imageAccordionControl.Location = new System.Drawing.Point(0, 20);
            this.imageAccordionControl.Name = "imageAccordionControl";
            this.imageAccordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.imageAccordionControl.Size = new System.Drawing.Size(259, 764);
            this.imageAccordionControl.TabIndex = 3;
            // 
            // accordionContentContainer5
            // 
            this.accordionContentContainer5.Controls.Add(this.MarginImageFilterUIEditorContainerEdit);
            this.accordionContentContainer5.Name = "accordionContentContainer5";
            this.accordionContentContainer5.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer5.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer5.TabIndex = 5;
            // 
            // MarginImageFilterUIEditorContainerEdit
            // 
            this.MarginImageFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "MarginImage", true));
            this.MarginImageFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MarginImageFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.MarginImageFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.MarginImageFilterUIEditorContainerEdit.Name = "MarginImageFilterUIEditorContainerEdit";
            this.MarginImageFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.MarginImageFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.MarginImageFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // imageFilteringUIContext
            // 
            this.imageFilteringUIContext.Client = this.imageWinExplorerView;
            this.imageFilteringUIContext.Control = this.imageAccordionControl;
            // 
            // accordionContentContainer3
            // 
            this.accordionContentContainer3.Controls.Add(this.SeparatorImageFilterUIEditorContainerEdit);
            this.accordionContentContainer3.Name = "accordionContentContainer3";
            this.accordionContentContainer3.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer3.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer3.TabIndex = 3;
            // 
            // SeparatorImageFilterUIEditorContainerEdit
            // 
            this.SeparatorImageFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "SeparatorImage", true));
            this.SeparatorImageFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SeparatorImageFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SeparatorImageFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.SeparatorImageFilterUIEditorContainerEdit.Name = "SeparatorImageFilterUIEditorContainerEdit";
            this.SeparatorImageFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.SeparatorImageFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.SeparatorImageFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer2
            // 
            this.accordionContentContainer2.Controls.Add(this.BorderImageFilterUIEditorContainerEdit);
            this.accordionContentContainer2.Name = "accordionContentContainer2";
            this.accordionContentContainer2.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer2.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer2.TabIndex = 2;
            // 
            // BorderImageFilterUIEditorContainerEdit
            // 
            this.BorderImageFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "BorderImage", true));
            this.BorderImageFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BorderImageFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.BorderImageFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.BorderImageFilterUIEditorContainerEdit.Name = "BorderImageFilterUIEditorContainerEdit";
            this.BorderImageFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.BorderImageFilterUIEditorContainerEdit.Properties.UseFlags = true;
            this.BorderImageFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.BorderImageFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer1
            // 
            this.accordionContentContainer1.Controls.Add(this.FillImageFilterUIEditorContainerEdit);
            this.accordionContentContainer1.Name = "accordionContentContainer1";
            this.accordionContentContainer1.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer1.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer1.TabIndex = 1;
            // 
            // FillImageFilterUIEditorContainerEdit
            // 
            this.FillImageFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "FillImage", true));
            this.FillImageFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FillImageFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.FillImageFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.FillImageFilterUIEditorContainerEdit.Name = "FillImageFilterUIEditorContainerEdit";
            this.FillImageFilterUIEditorContainerEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.FillImageFilterUIEditorContainerEdit.Properties.Appearance.Options.UseBackColor = true;
            this.FillImageFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.FillImageFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.FillImageFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer4
            // 
            this.accordionContentContainer4.Controls.Add(this.CornerRadiusImageFilterUIEditorContainerEdit);
            this.accordionContentContainer4.Name = "accordionContentContainer4";
            this.accordionContentContainer4.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer4.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer4.TabIndex = 4;
            // 
            // CornerRadiusImageFilterUIEditorContainerEdit
            // 
            this.CornerRadiusImageFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "CornerRadiusImage", true));
            this.CornerRadiusImageFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CornerRadiusImageFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.CornerRadiusImageFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.CornerRadiusImageFilterUIEditorContainerEdit.Name = "CornerRadiusImageFilterUIEditorContainerEdit";
            this.CornerRadiusImageFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.CornerRadiusImageFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.CornerRadiusImageFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer16
            // 
            this.accordionContentContainer16.Controls.Add(this.BorderWeightFilterUIEditorContainerEdit);
            this.accordionContentContainer16.Name = "accordionContentContainer16";
            this.accordionContentContainer16.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer16.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer16.TabIndex = 12;
            // 
            // BorderWeightFilterUIEditorContainerEdit
            // 
            this.BorderWeightFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.imageFilteringUIContext, "BorderWeightImage", true));
            this.BorderWeightFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BorderWeightFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit6";
            this.BorderWeightFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.BorderWeightFilterUIEditorContainerEdit.Name = "BorderWeightFilterUIEditorContainerEdit";
            this.BorderWeightFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.BorderWeightFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.BorderWeightFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionControlElement16
            // 
            this.accordionControlElement16.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement2});
            this.accordionControlElement16.Expanded = true;
            this.accordionControlElement16.Name = "accordionControlElement16";
            this.accordionControlElement16.Text = "FILL";
            // 
            // accordionControlElement2
            // 
            this.accordionControlElement2.ContentContainer = this.accordionContentContainer1;
            this.accordionControlElement2.Expanded = true;
            this.accordionControlElement2.HeaderVisible = false;
            this.accordionControlElement2.Name = "accordionControlElement2";
            this.accordionControlElement2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement2.Text = "FillImage";
            // 
            // accordionControlSeparator1
            // 
            this.accordionControlSeparator1.Name = "accordionControlSeparator1";
            // 
            // accordionControlElement17
            // 
            this.accordionControlElement17.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement3});
            this.accordionControlElement17.Expanded = true;
            this.accordionControlElement17.Name = "accordionControlElement17";
            this.accordionControlElement17.Text = "BORDER";
            // 
            // accordionControlElement3
            // 
            this.accordionControlElement3.ContentContainer = this.accordionContentContainer2;
            this.accordionControlElement3.Expanded = true;
            this.accordionControlElement3.HeaderVisible = false;
            this.accordionControlElement3.Name = "accordionControlElement3";
            this.accordionControlElement3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement3.Text = "BorderImage";
            // 
            // accordionControlSeparator2
            // 
            this.accordionControlSeparator2.Name = "accordionControlSeparator2";
            // 
            // accordionControlElement21
            // 
            this.accordionControlElement21.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement27});
            this.accordionControlElement21.Expanded = true;
            this.accordionControlElement21.Name = "accordionControlElement21";
            this.accordionControlElement21.Text = "BORDER WEIGHT";
            // 
            // accordionControlElement27
            // 
            this.accordionControlElement27.ContentContainer = this.accordionContentContainer16;
            this.accordionControlElement27.Expanded = true;
            this.accordionControlElement27.HeaderVisible = false;
            this.accordionControlElement27.Name = "accordionControlElement27";
            this.accordionControlElement27.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement27.Text = "BorderWeight";
            // 
            // accordionControlSeparator5
            // 
            this.accordionControlSeparator5.Name = "accordionControlSeparator5";
            // 
            // accordionControlElement19
            // 
            this.accordionControlElement19.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement5});
            this.accordionControlElement19.Expanded = true;
            this.accordionControlElement19.Name = "accordionControlElement19";
            this.accordionControlElement19.Text = "CORNER RADIUS";
            // 
            // accordionControlElement5
            // 
            this.accordionControlElement5.ContentContainer = this.accordionContentContainer4;
            this.accordionControlElement5.Expanded = true;
            this.accordionControlElement5.HeaderVisible = false;
            this.accordionControlElement5.Name = "accordionControlElement5";
            this.accordionControlElement5.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement5.Text = "CornerRadiusImage";
            // 
            // accordionControlSeparator3
            // 
            this.accordionControlSeparator3.Name = "accordionControlSeparator3";
            // 
            // accordionControlElement18
            // 
            this.accordionControlElement18.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement4});
            this.accordionControlElement18.Expanded = true;
            this.accordionControlElement18.Name = "accordionControlElement18";
            this.accordionControlElement18.Text = "SEPARATOR";
            // 
            // accordionControlElement4
            // 
            this.accordionControlElement4.ContentContainer = this.accordionContentContainer3;
            this.accordionControlElement4.Expanded = true;
            this.accordionControlElement4.HeaderVisible = false;
            this.accordionControlElement4.Name = "accordionControlElement4";
            this.accordionControlElement4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement4.Text = "SeparatorImage";
            // 
            // accordionControlSeparator4
            // 
            this.accordionControlSeparator4.Name = "accordionControlSeparator4";
            // 
            // accordionControlElement20
            // 
            this.accordionControlElement20.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement6});
            this.accordionControlElement20.Expanded = true;
            this.accordionControlElement20.Name = "accordionControlElement20";
            this.accordionControlElement20.Text = "MARGIN";
            // 
            // accordionControlElement6
            // 
            this.accordionControlElement6.ContentContainer = this.accordionContentContainer5;
            this.accordionControlElement6.Expanded = true;
            this.accordionControlElement6.HeaderVisible = false;
            this.accordionControlElement6.Name = "accordionControlElement6";
            this.accordionControlElement6.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement6.Text = "MarginImage";
            // 
            // glyphTabNavigationPage2
            // 
            this.glyphTabNavigationPage2.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.glyphTabNavigationPage2.Caption = "GLYPH";
            this.glyphTabNavigationPage2.Controls.Add(this.glyphGridControl);
            this.glyphTabNavigationPage2.Controls.Add(this.sidePanel1);
            this.glyphTabNavigationPage2.Controls.Add(this.sidePanel2);
            this.glyphTabNavigationPage2.Name = "glyphTabNavigationPage2";
            this.glyphTabNavigationPage2.Size = new System.Drawing.Size(1200, 784);
            // 
            // glyphGridControl
            // 
            this.glyphGridControl.DataSource = this.svgPrimitiveGlyphBindingSource;
            this.glyphGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glyphGridControl.Location = new System.Drawing.Point(260, 0);
            this.glyphGridControl.MainView = this.glyphWinExplorerView;
            this.glyphGridControl.Name = "glyphGridControl";
            this.glyphGridControl.Size = new System.Drawing.Size(940, 444);
            this.glyphGridControl.TabIndex = 0;
            this.glyphGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.glyphWinExplorerView});
            // 
            // svgPrimitiveGlyphBindingSource
            // 
            this.svgPrimitiveGlyphBindingSource.DataSource = typeof(SkinEditor.Model.SvgPrimitiveGlyph);
            // 
            // glyphWinExplorerView
            // 
            this.glyphWinExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.glyphWinExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.glyphWinExplorerViewColumn,
            this.colDirectionGlyph,
            this.colDisplayCategotyGlyph,
            this.colSizeGlyph,
            this.colStyleGlyph,
            this.colSvgSizeGlyph,
            this.colCategoryGlyph,
            this.colSubCategoryGlyph});
            this.glyphWinExplorerView.ColumnSet.GroupColumn = this.colDisplayCategotyGlyph;
            this.glyphWinExplorerView.ColumnSet.MediumImageColumn = this.glyphWinExplorerViewColumn;
            this.glyphWinExplorerView.GridControl = this.glyphGridControl;
            this.glyphWinExplorerView.GroupCount = 1;
            this.glyphWinExplorerView.Name = "glyphWinExplorerView";
            this.glyphWinExplorerView.OptionsView.ImageLayoutMode = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
            this.glyphWinExplorerView.OptionsViewStyles.Medium.HorizontalIndent = 0;
            this.glyphWinExplorerView.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Frame;
            this.glyphWinExplorerView.OptionsViewStyles.Medium.VerticalIndent = 0;
            this.glyphWinExplorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDisplayCategotyGlyph, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.glyphWinExplorerView.ItemDrag += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewDragEventHandler(this.glyphWinExplorerView_ItemDrag);
            this.glyphWinExplorerView.ShowFilterPopupExcel += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelEventHandler(this.glyphWinExplorerView_ShowFilterPopupExcel);
            this.glyphWinExplorerView.FilterPopupExcelCustomizeTemplate += new DevExpress.XtraGrid.Views.Grid.FilterPopupExcelCustomizeTemplateEventHandler(this.winExplorerView_FilterPopupExcelCustomizeTemplate);
            // 
            // glyphWinExplorerViewColumn
            // 
            this.glyphWinExplorerViewColumn.Caption = "Glyph";
            this.glyphWinExplorerViewColumn.FieldName = "Image";
            this.glyphWinExplorerViewColumn.Name = "glyphWinExplorerViewColumn";
            this.glyphWinExplorerViewColumn.Visible = true;
            this.glyphWinExplorerViewColumn.VisibleIndex = 0;
            // 
            // colDirectionGlyph
            // 
            this.colDirectionGlyph.FieldName = "DirectionGlyph";
            this.colDirectionGlyph.Name = "colDirectionGlyph";
            this.colDirectionGlyph.Visible = true;
            this.colDirectionGlyph.VisibleIndex = 0;
            // 
            // colDisplayCategotyGlyph
            // 
            this.colDisplayCategotyGlyph.FieldName = "displayCategory";
            this.colDisplayCategotyGlyph.Name = "colDisplayCategotyGlyph";
            this.colDisplayCategotyGlyph.UnboundExpression = "[Category] + \' - \' + [SubCategory]";
            this.colDisplayCategotyGlyph.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colDisplayCategotyGlyph.Visible = true;
            this.colDisplayCategotyGlyph.VisibleIndex = 0;
            // 
            // colSizeGlyph
            // 
            this.colSizeGlyph.FieldName = "SizeGlyph";
            this.colSizeGlyph.Name = "colSizeGlyph";
            this.colSizeGlyph.Visible = true;
            this.colSizeGlyph.VisibleIndex = 0;
            // 
            // colStyleGlyph
            // 
            this.colStyleGlyph.FieldName = "StyleGlyph";
            this.colStyleGlyph.Name = "colStyleGlyph";
            this.colStyleGlyph.Visible = true;
            this.colStyleGlyph.VisibleIndex = 0;
            // 
            // colSvgSizeGlyph
            // 
            this.colSvgSizeGlyph.FieldName = "SvgSizeGlyph";
            this.colSvgSizeGlyph.Name = "colSvgSizeGlyph";
            this.colSvgSizeGlyph.Visible = true;
            this.colSvgSizeGlyph.VisibleIndex = 0;
            // 
            // colCategoryGlyph
            // 
            this.colCategoryGlyph.FieldName = "Category";
            this.colCategoryGlyph.Name = "colCategoryGlyph";
            this.colCategoryGlyph.Visible = true;
            this.colCategoryGlyph.VisibleIndex = 0;
            // 
            // colSubCategoryGlyph
            // 
            this.colSubCategoryGlyph.FieldName = "SubCategory";
            this.colSubCategoryGlyph.Name = "colSubCategoryGlyph";
            this.colSubCategoryGlyph.Visible = true;
            this.colSubCategoryGlyph.VisibleIndex = 0;
            // 
            // sidePanel1
            // 
            this.sidePanel1.AllowSnap = false;
            this.sidePanel1.Controls.Add(this.glyphSkinLayoutControl);
            this.sidePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sidePanel1.Location = new System.Drawing.Point(260, 444);
            this.sidePanel1.MinimumSize = new System.Drawing.Size(0, 340);
            this.sidePanel1.Name = "sidePanel1";
            this.sidePanel1.Size = new System.Drawing.Size(940, 340);
            this.sidePanel1.TabIndex = 5;
            this.sidePanel1.Text = "sidePanel1";
            // 
            // glyphSkinLayoutControl
            // 
            this.glyphSkinLayoutControl.AllowCustomization = false;
            this.glyphSkinLayoutControl.Controls.Add(this.glyphDescriptionLabel);
            this.glyphSkinLayoutControl.Controls.Add(this.glyphStyleLabel);
            this.glyphSkinLayoutControl.Controls.Add(this.glyphSvgSizeLabel);
            this.glyphSkinLayoutControl.Controls.Add(this.glyphPreviewPanelControl);
            this.glyphSkinLayoutControl.Controls.Add(this.glyphSizeLabel);
            this.glyphSkinLayoutControl.Controls.Add(this.glyphNameLabel);
            this.glyphSkinLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glyphSkinLayoutControl.Location = new System.Drawing.Point(0, 1);
            this.glyphSkinLayoutControl.Name = "glyphSkinLayoutControl";
            this.glyphSkinLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1220, 1240, 838, 585);
            this.glyphSkinLayoutControl.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.glyphSkinLayoutControl.Root = this.layoutControlGroup1;
            this.glyphSkinLayoutControl.Size = new System.Drawing.Size(940, 339);
            this.glyphSkinLayoutControl.TabIndex = 2;
            this.glyphSkinLayoutControl.Text = "skinLayoutControl1";
            // 
            // glyphDescriptionLabel
            // 
            this.glyphDescriptionLabel.Location = new System.Drawing.Point(12, 280);
            this.glyphDescriptionLabel.Name = "glyphDescriptionLabel";
            this.glyphDescriptionLabel.Size = new System.Drawing.Size(515, 26);
            this.glyphDescriptionLabel.StyleController = this.glyphSkinLayoutControl;
            this.glyphDescriptionLabel.TabIndex = 19;
            this.glyphDescriptionLabel.Text = "Choose a glyph (element icon), set up its parameters, and drag it into the state " +
    "preview area in Skin Editor.\r\nSwitch to the \"Image\" tab (upper right corner) to " +
    "browse images.";
            // 
            // glyphStyleLabel
            // 
            this.glyphStyleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.glyphStyleLabel.Location = new System.Drawing.Point(292, 75);
            this.glyphStyleLabel.Name = "glyphStyleLabel";
            this.glyphStyleLabel.Size = new System.Drawing.Size(624, 13);
            this.glyphStyleLabel.StyleController = this.glyphSkinLayoutControl;
            this.glyphStyleLabel.TabIndex = 18;
            this.glyphStyleLabel.Text = "glyphStyle";
            // 
            // glyphSvgSizeLabel
            // 
            this.glyphSvgSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.glyphSvgSizeLabel.Location = new System.Drawing.Point(292, 92);
            this.glyphSvgSizeLabel.Name = "glyphSvgSizeLabel";
            this.glyphSvgSizeLabel.Size = new System.Drawing.Size(624, 13);
            this.glyphSvgSizeLabel.StyleController = this.glyphSkinLayoutControl;
            this.glyphSvgSizeLabel.TabIndex = 17;
            this.glyphSvgSizeLabel.Text = "glyphSvgSize";
            // 
            // glyphPreviewPanelControl
            // 
            this.glyphPreviewPanelControl.Controls.Add(this.glyphSvgImageViewer);
            this.glyphPreviewPanelControl.Location = new System.Drawing.Point(24, 24);
            this.glyphPreviewPanelControl.MaximumSize = new System.Drawing.Size(240, 240);
            this.glyphPreviewPanelControl.MinimumSize = new System.Drawing.Size(240, 240);
            this.glyphPreviewPanelControl.Name = "glyphPreviewPanelControl";
            this.glyphPreviewPanelControl.Size = new System.Drawing.Size(240, 240);
            this.glyphPreviewPanelControl.TabIndex = 16;
            // 
            // glyphSvgImageViewer
            // 
            this.glyphSvgImageViewer.AllowDragIcon = false;
            this.glyphSvgImageViewer.AllowElementSelection = false;
            this.glyphSvgImageViewer.AllowZoomChange = false;
            this.glyphSvgImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glyphSvgImageViewer.GlyphStatePalette = null;
            this.glyphSvgImageViewer.ImageStatePalette = null;
            this.glyphSvgImageViewer.Location = new System.Drawing.Point(2, 2);
            this.glyphSvgImageViewer.Name = "glyphSvgImageViewer";
            this.glyphSvgImageViewer.SelectedElement = null;
            this.glyphSvgImageViewer.Selection = ((System.Collections.Hashtable)(resources.GetObject("glyphSvgImageViewer.Selection")));
            this.glyphSvgImageViewer.SelectionUpdate = false;
            this.glyphSvgImageViewer.Size = new System.Drawing.Size(236, 236);
            this.glyphSvgImageViewer.SkinPalette = null;
            this.glyphSvgImageViewer.TabIndex = 1;
            this.glyphSvgImageViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glyphSvgImageViewer_MouseDown);
            // 
            // glyphSizeLabel
            // 
            this.glyphSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.glyphSizeLabel.Location = new System.Drawing.Point(292, 58);
            this.glyphSizeLabel.Name = "glyphSizeLabel";
            this.glyphSizeLabel.Size = new System.Drawing.Size(624, 13);
            this.glyphSizeLabel.StyleController = this.glyphSkinLayoutControl;
            this.glyphSizeLabel.TabIndex = 15;
            this.glyphSizeLabel.Text = "glyphSize";
            // 
            // glyphNameLabel
            // 
            this.glyphNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.glyphNameLabel.Appearance.Options.UseFont = true;
            this.glyphNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.glyphNameLabel.Location = new System.Drawing.Point(292, 24);
            this.glyphNameLabel.Name = "glyphNameLabel";
            this.glyphNameLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.glyphNameLabel.Size = new System.Drawing.Size(624, 30);
            this.glyphNameLabel.StyleController = this.glyphSkinLayoutControl;
            this.glyphNameLabel.TabIndex = 14;
            this.glyphNameLabel.Text = "Summury Glyph Name";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgGlyphPreview,
            this.layoutControlGroup3,
            this.lciGlyphDescriptionLabel});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(940, 339);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcgGlyphPreview
            // 
            this.lcgGlyphPreview.GroupBordersVisible = false;
            this.lcgGlyphPreview.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGlyphPreviewPanelControl});
            this.lcgGlyphPreview.Location = new System.Drawing.Point(0, 0);
            this.lcgGlyphPreview.Name = "lcgGlyphPreview";
            this.lcgGlyphPreview.Size = new System.Drawing.Size(268, 268);
            // 
            // lciGlyphPreviewPanelControl
            // 
            this.lciGlyphPreviewPanelControl.Control = this.glyphPreviewPanelControl;
            this.lciGlyphPreviewPanelControl.Location = new System.Drawing.Point(0, 0);
            this.lciGlyphPreviewPanelControl.Name = "lciGlyphPreviewPanelControl";
            this.lciGlyphPreviewPanelControl.Size = new System.Drawing.Size(244, 244);
            this.lciGlyphPreviewPanelControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphPreviewPanelControl.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGlyphNameLabel,
            this.emptySpaceItem1,
            this.lciGlyphSizeLabel,
            this.lciGlyphSvgSizeLabel,
            this.lciGlyphStyleLabel});
            this.layoutControlGroup3.Location = new System.Drawing.Point(268, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(652, 268);
            // 
            // lciGlyphNameLabel
            // 
            this.lciGlyphNameLabel.Control = this.glyphNameLabel;
            this.lciGlyphNameLabel.Location = new System.Drawing.Point(0, 0);
            this.lciGlyphNameLabel.Name = "lciGlyphNameLabel";
            this.lciGlyphNameLabel.Size = new System.Drawing.Size(628, 34);
            this.lciGlyphNameLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphNameLabel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 85);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(628, 159);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciGlyphSizeLabel
            // 
            this.lciGlyphSizeLabel.Control = this.glyphSizeLabel;
            this.lciGlyphSizeLabel.Location = new System.Drawing.Point(0, 34);
            this.lciGlyphSizeLabel.Name = "lciGlyphSizeLabel";
            this.lciGlyphSizeLabel.Size = new System.Drawing.Size(628, 17);
            this.lciGlyphSizeLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphSizeLabel.TextVisible = false;
            // 
            // lciGlyphSvgSizeLabel
            // 
            this.lciGlyphSvgSizeLabel.Control = this.glyphSvgSizeLabel;
            this.lciGlyphSvgSizeLabel.Location = new System.Drawing.Point(0, 68);
            this.lciGlyphSvgSizeLabel.Name = "lciGlyphSvgSizeLabel";
            this.lciGlyphSvgSizeLabel.Size = new System.Drawing.Size(628, 17);
            this.lciGlyphSvgSizeLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphSvgSizeLabel.TextVisible = false;
            // 
            // lciGlyphStyleLabel
            // 
            this.lciGlyphStyleLabel.Control = this.glyphStyleLabel;
            this.lciGlyphStyleLabel.Location = new System.Drawing.Point(0, 51);
            this.lciGlyphStyleLabel.Name = "lciGlyphStyleLabel";
            this.lciGlyphStyleLabel.Size = new System.Drawing.Size(628, 17);
            this.lciGlyphStyleLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphStyleLabel.TextVisible = false;
            // 
            // lciGlyphDescriptionLabel
            // 
            this.lciGlyphDescriptionLabel.Control = this.glyphDescriptionLabel;
            this.lciGlyphDescriptionLabel.Location = new System.Drawing.Point(0, 268);
            this.lciGlyphDescriptionLabel.Name = "lciGlyphDescriptionLabel";
            this.lciGlyphDescriptionLabel.Size = new System.Drawing.Size(920, 51);
            this.lciGlyphDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciGlyphDescriptionLabel.TextVisible = false;
            // 
            // sidePanel2
            // 
            this.sidePanel2.Controls.Add(this.glyphAccordionControl);
            this.sidePanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidePanel2.Location = new System.Drawing.Point(0, 0);
            this.sidePanel2.Name = "sidePanel2";
            this.sidePanel2.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.sidePanel2.Size = new System.Drawing.Size(260, 784);
            this.sidePanel2.TabIndex = 4;
            this.sidePanel2.Text = "sidePanel2";
            // 
            // glyphAccordionControl
            // 
            // 
            // 
            // 
            this.glyphAccordionControl.Appearance.Group.Disabled.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.glyphAccordionControl.Appearance.Group.Disabled.Options.UseFont = true;
            this.glyphAccordionControl.Appearance.Group.Disabled.Options.UseTextOptions = true;
            this.glyphAccordionControl.Appearance.Group.Disabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.glyphAccordionControl.Appearance.Group.Disabled.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.glyphAccordionControl.Appearance.Group.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.glyphAccordionControl.Appearance.Group.Hovered.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.glyphAccordionControl.Appearance.Group.Hovered.Options.UseFont = true;
            this.glyphAccordionControl.Appearance.Group.Hovered.Options.UseTextOptions = true;
            this.glyphAccordionControl.Appearance.Group.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.glyphAccordionControl.Appearance.Group.Hovered.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.glyphAccordionControl.Appearance.Group.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.glyphAccordionControl.Appearance.Group.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.glyphAccordionControl.Appearance.Group.Normal.Options.UseFont = true;
            this.glyphAccordionControl.Appearance.Group.Normal.Options.UseTextOptions = true;
            this.glyphAccordionControl.Appearance.Group.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.glyphAccordionControl.Appearance.Group.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.glyphAccordionControl.Appearance.Group.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // 
            // 
            // 
            this.glyphAccordionControl.Appearance.Group.Pressed.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.glyphAccordionControl.Appearance.Group.Pressed.Options.UseFont = true;
            this.glyphAccordionControl.Appearance.Group.Pressed.Options.UseTextOptions = true;
            this.glyphAccordionControl.Appearance.Group.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.glyphAccordionControl.Appearance.Group.Pressed.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.glyphAccordionControl.Appearance.Group.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.glyphAccordionControl.Controls.Add(this.accordionContentContainer6);
            this.glyphAccordionControl.Controls.Add(this.accordionContentContainer11);
            this.glyphAccordionControl.Controls.Add(this.accordionContentContainer8);
            this.glyphAccordionControl.Controls.Add(this.accordionContentContainer10);
            this.glyphAccordionControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.glyphAccordionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glyphAccordionControl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement8,
            this.accordionControlSeparator7,
            this.accordionControlElement14,
            this.accordionControlSeparator6,
            this.accordionControlElement15,
            this.accordionControlSeparator8,
            this.accordionControlElement13});
            this.glyphAccordionControl.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.glyphAccordionControl.Location = new System.Drawing.Point(0, 20);
            this.glyphAccordionControl.Name = "glyphAccordionControl";
            this.glyphAccordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            this.glyphAccordionControl.Size = new System.Drawing.Size(259, 764);
            this.glyphAccordionControl.TabIndex = 3;
            // 
            // accordionContentContainer6
            // 
            this.accordionContentContainer6.Controls.Add(this.DirectionGlyphFilterUIEditorContainerEdit);
            this.accordionContentContainer6.Name = "accordionContentContainer6";
            this.accordionContentContainer6.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer6.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer6.TabIndex = 1;
            // 
            // DirectionGlyphFilterUIEditorContainerEdit
            // 
            this.DirectionGlyphFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.glyphFilteringUIContext, "DirectionGlyph", true));
            this.DirectionGlyphFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DirectionGlyphFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.DirectionGlyphFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.DirectionGlyphFilterUIEditorContainerEdit.Name = "DirectionGlyphFilterUIEditorContainerEdit";
            this.DirectionGlyphFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.DirectionGlyphFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.DirectionGlyphFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // glyphFilteringUIContext
            // 
            this.glyphFilteringUIContext.Client = this.glyphWinExplorerView;
            this.glyphFilteringUIContext.Control = this.glyphAccordionControl;
            // 
            // accordionContentContainer11
            // 
            this.accordionContentContainer11.Controls.Add(this.CategoryFilterUIEditorContainerEdit);
            this.accordionContentContainer11.Name = "accordionContentContainer11";
            this.accordionContentContainer11.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer11.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer11.TabIndex = 6;
            // 
            // CategoryFilterUIEditorContainerEdit
            // 
            this.CategoryFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.glyphFilteringUIContext, "Category", true));
            this.CategoryFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoryFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.CategoryFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.CategoryFilterUIEditorContainerEdit.Name = "CategoryFilterUIEditorContainerEdit";
            this.CategoryFilterUIEditorContainerEdit.Properties.LookupOptions.ShowSearchControl = DevExpress.Utils.DefaultBoolean.False;
            this.CategoryFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.CategoryFilterUIEditorContainerEdit.Properties.UseFlags = true;
            this.CategoryFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.CategoryFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer8
            // 
            this.accordionContentContainer8.Controls.Add(this.SizeGlyphFilterUIEditorContainerEdit);
            this.accordionContentContainer8.Name = "accordionContentContainer8";
            this.accordionContentContainer8.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer8.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer8.TabIndex = 3;
            // 
            // SizeGlyphFilterUIEditorContainerEdit
            // 
            this.SizeGlyphFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.glyphFilteringUIContext, "SizeGlyph", true));
            this.SizeGlyphFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeGlyphFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SizeGlyphFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.SizeGlyphFilterUIEditorContainerEdit.Name = "SizeGlyphFilterUIEditorContainerEdit";
            this.SizeGlyphFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.SizeGlyphFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.SizeGlyphFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionContentContainer10
            // 
            this.accordionContentContainer10.Controls.Add(this.SvgSizeGlyphFilterUIEditorContainerEdit);
            this.accordionContentContainer10.Name = "accordionContentContainer10";
            this.accordionContentContainer10.Padding = new System.Windows.Forms.Padding(-1);
            this.accordionContentContainer10.Size = new System.Drawing.Size(242, 40);
            this.accordionContentContainer10.TabIndex = 5;
            // 
            // SvgSizeGlyphFilterUIEditorContainerEdit
            // 
            this.SvgSizeGlyphFilterUIEditorContainerEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.glyphFilteringUIContext, "SvgSizeGlyph", true));
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SvgSizeGlyphFilterUIEditorContainerEdit.EditValue = "filterUIEditorContainerEdit1";
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Location = new System.Drawing.Point(25, 4);
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Name = "SvgSizeGlyphFilterUIEditorContainerEdit";
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Properties.LookupOptions.ShowSearchControl = DevExpress.Utils.DefaultBoolean.False;
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Properties.LookupUIEditorType = DevExpress.Utils.Filtering.LookupUIEditorType.List;
            this.SvgSizeGlyphFilterUIEditorContainerEdit.Size = new System.Drawing.Size(205, 22);
            this.SvgSizeGlyphFilterUIEditorContainerEdit.TabIndex = 0;
            // 
            // accordionControlElement8
            // 
            this.accordionControlElement8.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement12});
            this.accordionControlElement8.Expanded = true;
            this.accordionControlElement8.Name = "accordionControlElement8";
            this.accordionControlElement8.Text = "CATEGORY";
            // 
            // accordionControlElement12
            // 
            this.accordionControlElement12.ContentContainer = this.accordionContentContainer11;
            this.accordionControlElement12.Expanded = true;
            this.accordionControlElement12.HeaderVisible = false;
            this.accordionControlElement12.Name = "accordionControlElement12";
            this.accordionControlElement12.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement12.Text = "Category";
            // 
            // accordionControlSeparator7
            // 
            this.accordionControlSeparator7.Name = "accordionControlSeparator7";
            // 
            // accordionControlElement14
            // 
            this.accordionControlElement14.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement9});
            this.accordionControlElement14.Expanded = true;
            this.accordionControlElement14.Name = "accordionControlElement14";
            this.accordionControlElement14.Text = "SIZE";
            // 
            // accordionControlElement9
            // 
            this.accordionControlElement9.ContentContainer = this.accordionContentContainer8;
            this.accordionControlElement9.Expanded = true;
            this.accordionControlElement9.HeaderVisible = false;
            this.accordionControlElement9.Name = "accordionControlElement9";
            this.accordionControlElement9.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement9.Text = "SizeGlyph";
            // 
            // accordionControlSeparator6
            // 
            this.accordionControlSeparator6.Name = "accordionControlSeparator6";
            // 
            // accordionControlElement15
            // 
            this.accordionControlElement15.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement11});
            this.accordionControlElement15.Expanded = true;
            this.accordionControlElement15.Name = "accordionControlElement15";
            this.accordionControlElement15.Text = "SVG SIZE";
            // 
            // accordionControlElement11
            // 
            this.accordionControlElement11.ContentContainer = this.accordionContentContainer10;
            this.accordionControlElement11.Expanded = true;
            this.accordionControlElement11.HeaderVisible = false;
            this.accordionControlElement11.Name = "accordionControlElement11";
            this.accordionControlElement11.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement11.Text = "SvgSizeGlyph";
            // 
            // accordionControlSeparator8
            // 
            this.accordionControlSeparator8.Name = "accordionControlSeparator8";
            // 
            // accordionControlElement13
            // 
            this.accordionControlElement13.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement7});
            this.accordionControlElement13.Expanded = true;
            this.accordionControlElement13.Name = "accordionControlElement13";
            this.accordionControlElement13.Text = "DIRECTION";
            // 
            // accordionControlElement7
            // 
            this.accordionControlElement7.ContentContainer = this.accordionContentContainer6;
            this.accordionControlElement7.Expanded = true;
            this.accordionControlElement7.HeaderVisible = false;
            this.accordionControlElement7.Name = "accordionControlElement7";
            this.accordionControlElement7.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement7.Text = "DirectionGlyph";
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SvgPrimitiveCollectionViewModel);
            // 
            // behaviorManager1
            // 
            snapOptions1.SnapThreshold = 7;
            snapOptions1.SnapToSnapForms = DevExpress.Utils.DefaultBoolean.True;
            this.behaviorManager1.SetBehaviors(this, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.Behaviors.Common.SnapWindowBehavior.Create(typeof(DevExpress.Utils.BehaviorSource.SnapWindowBehaviorSourceForForm), snapOptions1)});
            // 
            // SvgPrimitiveCollectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 850);
            this.Controls.Add(this.tabPane1);
            this.MinimumSize = new System.Drawing.Size(350, 500);
            this.Name = "SvgPrimitiveCollectionView";
            this.Text = "SVG WORKSHOP";
            this.TitleImage = global::SkinEditor.Properties.Resources.SvgWorkshopTitle;
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.imageTabNavigationPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPrimitiveImageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageWinExplorerView)).EndInit();
            this.sidePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinLayoutControl1)).EndInit();
            this.skinLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgImagePreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPanelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageBorderWeightLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageMarginLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageCornerRadiusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageDescriptionLabel)).EndInit();
            this.sidePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageAccordionControl)).EndInit();
            this.imageAccordionControl.ResumeLayout(false);
            this.accordionContentContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MarginImageFilterUIEditorContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageFilteringUIContext)).EndInit();
            this.accordionContentContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorImageFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BorderImageFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FillImageFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusImageFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BorderWeightFilterUIEditorContainerEdit.Properties)).EndInit();
            this.glyphTabNavigationPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.glyphGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPrimitiveGlyphBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.glyphWinExplorerView)).EndInit();
            this.sidePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.glyphSkinLayoutControl)).EndInit();
            this.glyphSkinLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.glyphPreviewPanelControl)).EndInit();
            this.glyphPreviewPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGlyphPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphPreviewPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphSizeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphSvgSizeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphStyleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGlyphDescriptionLabel)).EndInit();
            this.sidePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.glyphAccordionControl)).EndInit();
            this.glyphAccordionControl.ResumeLayout(false);
            this.accordionContentContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DirectionGlyphFilterUIEditorContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.glyphFilteringUIContext)).EndInit();
            this.accordionContentContainer11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CategoryFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SizeGlyphFilterUIEditorContainerEdit.Properties)).EndInit();
            this.accordionContentContainer10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SvgSizeGlyphFilterUIEditorContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage imageTabNavigationPage;
        private DevExpress.XtraBars.Navigation.TabNavigationPage glyphTabNavigationPage2;
        private View.Common.SkinControls.SkinWinExplorerGridControl imageGridControl;
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private System.Windows.Forms.BindingSource svgPrimitiveImageBindingSource;
        private System.Windows.Forms.BindingSource svgPrimitiveGlyphBindingSource;
        private DevExpress.XtraBars.Navigation.AccordionControl imageAccordionControl;
        private DevExpress.Utils.Filtering.FilteringUIContext imageFilteringUIContext;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer1;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit FillImageFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer2;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit BorderImageFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer3;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SeparatorImageFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer4;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit CornerRadiusImageFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer5;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit MarginImageFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement4;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement5;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement6;
        private DevExpress.XtraBars.Navigation.AccordionControl glyphAccordionControl;
        private DevExpress.Utils.Filtering.FilteringUIContext glyphFilteringUIContext;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private View.Common.SkinControls.SkinWinExplorerView glyphWinExplorerView;
        private DevExpress.XtraGrid.Columns.GridColumn glyphWinExplorerViewColumn;
        private View.Common.SkinControls.SkinWinExplorerView imageWinExplorerView;
        private DevExpress.XtraGrid.Columns.GridColumn imageWinExplorerViewColumn;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement16;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement17;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement18;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement19;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement20;
        private DevExpress.XtraEditors.SidePanel sidePanel3;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator1;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator2;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator3;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator4;
        private DevExpress.XtraEditors.SidePanel sidePanel2;
        private View.Common.SkinControls.SkinWinExplorerGridControl glyphGridControl;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer16;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit BorderWeightFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement21;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement27;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator5;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectionGlyph;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayCategotyGlyph;
        private DevExpress.XtraGrid.Columns.GridColumn colSizeGlyph;
        private DevExpress.XtraGrid.Columns.GridColumn colStyleGlyph;
        private DevExpress.XtraGrid.Columns.GridColumn colSvgSizeGlyph;
        private DevExpress.XtraGrid.Columns.GridColumn colBorderImage;
        private DevExpress.XtraGrid.Columns.GridColumn colBorderWeightImage;
        private DevExpress.XtraGrid.Columns.GridColumn colCornerRadiusImage;
        private DevExpress.XtraGrid.Columns.GridColumn colFillImage;
        private DevExpress.XtraGrid.Columns.GridColumn colMarginImage;
        private DevExpress.XtraGrid.Columns.GridColumn colSeparatorImage;
        private DevExpress.XtraEditors.SidePanel sidePanel1;
        private SkinEditor.Common.SkinLayoutControl glyphSkinLayoutControl;
        private DevExpress.Utils.Svg.SvgImageViewer glyphSvgImageViewer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lcgGlyphPreview;
        private View.Common.SkinLabelDescription glyphNameLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphNameLabel;
        private View.Common.SkinLabelDescription glyphSizeLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphSizeLabel;
        private DevExpress.XtraEditors.PanelControl glyphPreviewPanelControl;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphPreviewPanelControl;
        private View.Common.SkinLabelDescription glyphSvgSizeLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphSvgSizeLabel;
        private View.Common.SkinLabelDescription glyphStyleLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphStyleLabel;
        private DevExpress.XtraEditors.SidePanel sidePanel4;
        private SkinEditor.Common.SkinLayoutControl skinLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.Utils.Svg.SvgImageViewer imageSvgImageViewer;
        private View.Common.SkinLabelDescription imageNameLabel;
        private View.Common.SkinLabelDescription imageBorderWeightLabel;
        private View.Common.SkinLabelDescription imageMarginLabel;
        private View.Common.SkinLabelDescription imageCornerRadiusLabel;
        private DevExpress.XtraLayout.LayoutControlGroup lcgImagePreview;
        private DevExpress.XtraLayout.LayoutControlItem lciPanelControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem lciImageNameLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lciImageBorderWeightLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciImageMarginLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciImageCornerRadiusLabel;
        private DevExpress.XtraGrid.Columns.GridColumn colCategoryGlyph;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer6;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit DirectionGlyphFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer11;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit CategoryFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer8;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SizeGlyphFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer10;
        private DevExpress.XtraEditors.Filtering.FilterUIEditorContainerEdit SvgSizeGlyphFilterUIEditorContainerEdit;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement8;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement12;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement14;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement9;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement15;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement11;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement13;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement7;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator7;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator6;
        private DevExpress.XtraBars.Navigation.AccordionControlSeparator accordionControlSeparator8;
        private DevExpress.XtraGrid.Columns.GridColumn colSubCategoryGlyph;
        private View.Common.SkinLabelDescription glyphDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciGlyphDescriptionLabel;
        private View.Common.SkinLabelDescription imageDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lciImageDescriptionLabel;
    }
}
