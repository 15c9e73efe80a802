namespace SkinEditor.View {
    public partial class SkinEditorSettingsView {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinEditorSettingsView));
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            this.propertiesLayoutControl = new SkinEditor.Common.SkinLayoutControl();
            this.gridControlProperties = new DevExpress.XtraGrid.GridControl();
            this.skinEditorSettingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewProperties = new SkinEditor.View.Common.SkinGridView();
            this.colKeyProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSettingTypeProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValueProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSkinCategoryProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSkinElementNameProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPropertyNameProperties = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEditShowHiddenProperties = new SkinEditor.View.Common.SkinCheckEdit();
            this.checkEditAllowPropertyCategoryAttribute = new SkinEditor.View.Common.SkinCheckEdit();
            this.checkEditAllowPropertyDisplayNameAttribute = new SkinEditor.View.Common.SkinCheckEdit();
            this.btnRemoveProperties = new SkinEditor.View.Common.SkinSimpleButton();
            this.propertiesLayoutControlRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCheckEditShowHiddenProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckEditAllowPropertyCategoryAttribute = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckEditAllowPropertyDisplayNameAttribute = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup10 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGridControlProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnRemoveProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.gridControlElement = new DevExpress.XtraGrid.GridControl();
            this.gridViewElement = new SkinEditor.View.Common.SkinGridView();
            this.colKeyElements = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSettingTypeElements = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValueElements = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSkinCategoryElements = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSkinElementNameElements = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnRemoveElements = new SkinEditor.View.Common.SkinSimpleButton();
            this.elementsLayoutControl = new SkinEditor.Common.SkinLayoutControl();
            this.checkEditShowHiddenSkinElement = new SkinEditor.View.Common.SkinCheckEdit();
            this.checkEditAllowSkinElementGroupName = new SkinEditor.View.Common.SkinCheckEdit();
            this.checkEditAllowSkinElementDisplayName = new SkinEditor.View.Common.SkinCheckEdit();
            this.elementsLayoutControlRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCheckEditShowHiddenSkinElement = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckEditAllowSkinElementGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCheckEditAllowSkinElementDisplayName = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup11 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciGridControlElement = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnRemoveElements = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.imageEditorSelectButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.lcCommonSettings = new SkinEditor.Common.SkinLayoutControl();
            this.labelDescriptionUseInternalSvgIconEditor = new SkinEditor.View.Common.SkinLabelDescription();
            this.ceAutoSave = new SkinEditor.View.Common.SkinCheckEdit();
            this.ceLightSkinCreate = new SkinEditor.View.Common.SkinCheckEdit();
            this.cePreviewRefresh = new SkinEditor.View.Common.SkinCheckEdit();
            this.ceCopyScaledInfoFromTemplate = new SkinEditor.View.Common.SkinCheckEdit();
            this.svgImageEditorSelectButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.timeSpanEditAutoSaveInterval = new DevExpress.XtraEditors.TimeSpanEdit();
            this.ceUseInternalSvgIconEditor = new SkinEditor.View.Common.SkinCheckEdit();
            this.ceSynchronizeOpenedSkins = new SkinEditor.View.Common.SkinCheckEdit();
            this.ceCloseLoupe = new SkinEditor.View.Common.SkinCheckEdit();
            this.ceCloseFindEverything = new SkinEditor.View.Common.SkinCheckEdit();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCommonSettingsRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgCommonForSpacing = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgGeneralCommon = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgGeneralCommonSpacing = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCeLightSkinCreate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCePreviewRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCeSynchronizeOpenedSkins = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCeAutoSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTimeSpanEditAutoSaveInterval = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgEditingCommon = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup15 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCeUseInternalSvgIconEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLabelDescriptionUseInternalSvgIconEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgEditingCommonSpacing = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciImageEditorSelectButtonEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup18 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciSvgImageEditorSelectButtonEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgToolsCommon = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgToolsCommonSpacing = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCeCloseLoupe = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCeCloseFindEverything = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPage2 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.tabNavigationPage1 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.tabNavigationPage3 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.tabNavigationPage4 = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.lcExternalPreview = new SkinEditor.Common.SkinLayoutControl();
            this.labelControl1 = new SkinEditor.View.Common.SkinLabelDescription();
            this.removeSelectedExternalPreviewButton = new SkinEditor.View.Common.SkinSquareSimpleButton();
            this.addNewExternalPreview = new SkinEditor.View.Common.SkinSimpleButton();
            this.gridControlExternalPreview = new DevExpress.XtraGrid.GridControl();
            this.externalPreviewFileInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewExternalPreview = new SkinEditor.View.Common.SkinGridView();
            this.colFullFilePath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreviewName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbMoveDown = new SkinEditor.View.Common.SkinSquareSimpleButton();
            this.sbMoveUp = new SkinEditor.View.Common.SkinSquareSimpleButton();
            this.lcExternalPreviewRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcExternalPreviewRootSpacing = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAddNewExternalPreview = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSbMoveUp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSbMoveDown = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciRemoveSelectedExternalPreviewButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciGridControlExternalPreview = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciLabelControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainLayoutControl = new SkinEditor.Common.SkinLayoutControl();
            this.saveDropDownButton = new SkinEditor.View.Common.SkinDropDownButton();
            this.cancelButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.resetToDefaultButton = new SkinEditor.View.Common.SkinSimpleButton();
            this.mainLayoutControlRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSaveDropDownButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciResetToDefaultButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesLayoutControl)).BeginInit();
            this.propertiesLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinEditorSettingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowHiddenProperties.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowPropertyCategoryAttribute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowPropertyDisplayNameAttribute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesLayoutControlRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditShowHiddenProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowPropertyCategoryAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowPropertyDisplayNameAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRemoveProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsLayoutControl)).BeginInit();
            this.elementsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowHiddenSkinElement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowSkinElementGroupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowSkinElementDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsLayoutControlRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditShowHiddenSkinElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowSkinElementGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowSkinElementDisplayName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRemoveElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageEditorSelectButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommonSettings)).BeginInit();
            this.lcCommonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLightSkinCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePreviewRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCopyScaledInfoFromTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageEditorSelectButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEditAutoSaveInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseInternalSvgIconEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSynchronizeOpenedSkins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCloseLoupe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCloseFindEverything.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommonSettingsRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommonForSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGeneralCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGeneralCommonSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeLightSkinCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCePreviewRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeSynchronizeOpenedSkins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeAutoSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeSpanEditAutoSaveInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEditingCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeUseInternalSvgIconEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelDescriptionUseInternalSvgIconEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEditingCommonSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageEditorSelectButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSvgImageEditorSelectButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgToolsCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgToolsCommonSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeCloseLoupe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeCloseFindEverything)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPage2.SuspendLayout();
            this.tabNavigationPage1.SuspendLayout();
            this.tabNavigationPage3.SuspendLayout();
            this.tabNavigationPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreview)).BeginInit();
            this.lcExternalPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlExternalPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalPreviewFileInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExternalPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreviewRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreviewRootSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddNewExternalPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSbMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSbMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRemoveSelectedExternalPreviewButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlExternalPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveDropDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciResetToDefaultButton)).BeginInit();
            this.SuspendLayout();
            // 
            // propertiesLayoutControl
            // 
            this.propertiesLayoutControl.AllowCustomization = false;
            this.propertiesLayoutControl.Controls.Add(this.gridControlProperties);
            this.propertiesLayoutControl.Controls.Add(this.checkEditShowHiddenProperties);
            this.propertiesLayoutControl.Controls.Add(this.checkEditAllowPropertyCategoryAttribute);
            this.propertiesLayoutControl.Controls.Add(this.checkEditAllowPropertyDisplayNameAttribute);
            this.propertiesLayoutControl.Controls.Add(this.btnRemoveProperties);
            this.propertiesLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.propertiesLayoutControl.Name = "propertiesLayoutControl";
            this.propertiesLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(989, 291, 650, 400);
            this.propertiesLayoutControl.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.propertiesLayoutControl.Root = this.propertiesLayoutControlRoot;
            this.propertiesLayoutControl.Size = new System.Drawing.Size(780, 320);
            this.propertiesLayoutControl.TabIndex = 0;
            this.propertiesLayoutControl.Text = "dataLayoutControl1";
            // 
            // gridControlProperties
            // 
            this.gridControlProperties.DataSource = this.skinEditorSettingBindingSource;
            this.gridControlProperties.Location = new System.Drawing.Point(24, 75);
            this.gridControlProperties.MainView = this.gridViewProperties;
            this.gridControlProperties.Name = "gridControlProperties";
            this.gridControlProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {this.repositoryItemTextEdit2});
            this.gridControlProperties.Size = new System.Drawing.Size(732, 187);
            this.gridControlProperties.TabIndex = 4;
            this.gridControlProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProperties});
            // 
            // skinEditorSettingBindingSource
            // 
            this.skinEditorSettingBindingSource.DataSource = typeof(SkinEditor.Services.SkinEditorSetting);
            // 
            // gridViewProperties
            // 
            this.gridViewProperties.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridViewProperties.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyProperties,
            this.colSettingTypeProperties,
            this.colValueProperties,
            this.colSkinCategoryProperties,
            this.colSkinElementNameProperties,
            this.colPropertyNameProperties});
            this.gridViewProperties.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewProperties.GridControl = this.gridControlProperties;
            this.gridViewProperties.GroupCount = 3;
            this.gridViewProperties.GroupFormat = "{1} {2}";
            this.gridViewProperties.Name = "gridViewProperties";
            this.gridViewProperties.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewProperties.OptionsBehavior.Editable = false;
            this.gridViewProperties.OptionsCustomization.AllowFilter = false;
            this.gridViewProperties.OptionsCustomization.AllowGroup = false;
            this.gridViewProperties.OptionsCustomization.AllowSort = false;
            this.gridViewProperties.OptionsMenu.EnableColumnMenu = false;
            this.gridViewProperties.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewProperties.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewProperties.OptionsSelection.MultiSelect = true;
            this.gridViewProperties.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewProperties.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gridViewProperties.OptionsView.ShowAutoFilterRow = true;
            this.gridViewProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewProperties.OptionsView.ShowGroupPanel = false;
            this.gridViewProperties.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProperties.OptionsView.ShowIndicator = false;
            this.gridViewProperties.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSkinCategoryProperties, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSkinElementNameProperties, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSettingTypeProperties, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewProperties.ColumnFilterChanged += new System.EventHandler(this.gridViewProperties_ColumnFilterChanged);
            this.gridViewProperties.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewProperties_CustomUnboundColumnData);
            this.gridViewProperties.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewProperties_CustomColumnDisplayText);
            // 
            // colKeyProperties
            // 
            this.colKeyProperties.FieldName = "Key";
            this.colKeyProperties.Name = "colKeyProperties";
            // 
            // colSettingTypeProperties
            // 
            this.colSettingTypeProperties.FieldName = "SettingType";
            this.colSettingTypeProperties.Name = "colSettingTypeProperties";
            this.colSettingTypeProperties.Visible = true;
            this.colSettingTypeProperties.VisibleIndex = 3;
            // 
            // colValueProperties
            // 
            this.colValueProperties.ColumnEdit = this.repositoryItemTextEdit2;
            this.colValueProperties.FieldName = "Value";
            this.colValueProperties.Name = "colValueProperties";
            this.colValueProperties.Visible = true;
            this.colValueProperties.VisibleIndex = 2;
            this.colValueProperties.Width = 304;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // colSkinCategoryProperties
            // 
            this.colSkinCategoryProperties.Caption = "Skin";
            this.colSkinCategoryProperties.FieldName = "colSkinCategory";
            this.colSkinCategoryProperties.Name = "colSkinCategoryProperties";
            this.colSkinCategoryProperties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSkinCategoryProperties.Visible = true;
            this.colSkinCategoryProperties.VisibleIndex = 3;
            // 
            // colSkinElementNameProperties
            // 
            this.colSkinElementNameProperties.Caption = "SkinElement";
            this.colSkinElementNameProperties.FieldName = "colSkinElementName";
            this.colSkinElementNameProperties.Name = "colSkinElementNameProperties";
            this.colSkinElementNameProperties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSkinElementNameProperties.Visible = true;
            this.colSkinElementNameProperties.VisibleIndex = 1;
            this.colSkinElementNameProperties.Width = 361;
            // 
            // colPropertyNameProperties
            // 
            this.colPropertyNameProperties.Caption = "PropertyName";
            this.colPropertyNameProperties.FieldName = "colPropertyNameProperties";
            this.colPropertyNameProperties.Name = "colPropertyNameProperties";
            this.colPropertyNameProperties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colPropertyNameProperties.Visible = true;
            this.colPropertyNameProperties.VisibleIndex = 1;
            this.colPropertyNameProperties.Width = 426;
            // 
            // checkEditShowHiddenProperties
            // 
            this.checkEditShowHiddenProperties.Location = new System.Drawing.Point(24, 27);
            this.checkEditShowHiddenProperties.Name = "checkEditShowHiddenProperties";
            this.checkEditShowHiddenProperties.Properties.AllowFocused = false;
            this.checkEditShowHiddenProperties.Properties.Caption = "Show Hidden Properties";
            this.checkEditShowHiddenProperties.Size = new System.Drawing.Size(137, 20);
            this.checkEditShowHiddenProperties.StyleController = this.propertiesLayoutControl;
            this.checkEditShowHiddenProperties.TabIndex = 0;
            // 
            // checkEditAllowPropertyCategoryAttribute
            // 
            this.checkEditAllowPropertyCategoryAttribute.Location = new System.Drawing.Point(213, 27);
            this.checkEditAllowPropertyCategoryAttribute.Name = "checkEditAllowPropertyCategoryAttribute";
            this.checkEditAllowPropertyCategoryAttribute.Properties.AllowFocused = false;
            this.checkEditAllowPropertyCategoryAttribute.Properties.Caption = "Use Property Grouping";
            this.checkEditAllowPropertyCategoryAttribute.Size = new System.Drawing.Size(132, 20);
            this.checkEditAllowPropertyCategoryAttribute.StyleController = this.propertiesLayoutControl;
            this.checkEditAllowPropertyCategoryAttribute.TabIndex = 2;
            // 
            // checkEditAllowPropertyDisplayNameAttribute
            // 
            this.checkEditAllowPropertyDisplayNameAttribute.Location = new System.Drawing.Point(397, 27);
            this.checkEditAllowPropertyDisplayNameAttribute.Name = "checkEditAllowPropertyDisplayNameAttribute";
            this.checkEditAllowPropertyDisplayNameAttribute.Properties.AllowFocused = false;
            this.checkEditAllowPropertyDisplayNameAttribute.Properties.Caption = "Use Property Aliases";
            this.checkEditAllowPropertyDisplayNameAttribute.Size = new System.Drawing.Size(122, 20);
            this.checkEditAllowPropertyDisplayNameAttribute.StyleController = this.propertiesLayoutControl;
            this.checkEditAllowPropertyDisplayNameAttribute.TabIndex = 3;
            // 
            // btnRemoveProperties
            // 
            this.btnRemoveProperties.AllowFocus = false;
            this.btnRemoveProperties.Location = new System.Drawing.Point(24, 266);
            this.btnRemoveProperties.MaximumSize = new System.Drawing.Size(0, 30);
            this.btnRemoveProperties.MinimumSize = new System.Drawing.Size(0, 30);
            this.btnRemoveProperties.Name = "btnRemoveProperties";
            this.btnRemoveProperties.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.btnRemoveProperties.Size = new System.Drawing.Size(140, 30);
            this.btnRemoveProperties.StyleController = this.propertiesLayoutControl;
            this.btnRemoveProperties.TabIndex = 1;
            this.btnRemoveProperties.Text = "REMOVE SELECTED";
            // 
            // propertiesLayoutControlRoot
            // 
            this.propertiesLayoutControlRoot.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertiesLayoutControlRoot.AppearanceGroup.Options.UseFont = true;
            this.propertiesLayoutControlRoot.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertiesLayoutControlRoot.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.propertiesLayoutControlRoot.AppearanceItemCaption.Options.UseFont = true;
            this.propertiesLayoutControlRoot.AppearanceItemCaption.Options.UseForeColor = true;
            this.propertiesLayoutControlRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.propertiesLayoutControlRoot.GroupBordersVisible = false;
            this.propertiesLayoutControlRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup9,
            this.layoutControlGroup10,
            this.emptySpaceItem9});
            this.propertiesLayoutControlRoot.Name = "propertiesLayoutControlRoot";
            this.propertiesLayoutControlRoot.Size = new System.Drawing.Size(780, 320);
            this.propertiesLayoutControlRoot.TextVisible = false;
            // 
            // layoutControlGroup9
            // 
            this.layoutControlGroup9.GroupBordersVisible = false;
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCheckEditShowHiddenProperties,
            this.lciCheckEditAllowPropertyCategoryAttribute,
            this.lciCheckEditAllowPropertyDisplayNameAttribute,
            this.emptySpaceItem3});
            this.layoutControlGroup9.Location = new System.Drawing.Point(0, 3);
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            this.layoutControlGroup9.Size = new System.Drawing.Size(760, 48);
            // 
            // lciCheckEditShowHiddenProperties
            // 
            this.lciCheckEditShowHiddenProperties.Control = this.checkEditShowHiddenProperties;
            this.lciCheckEditShowHiddenProperties.CustomizationFormText = "layoutControlItem12";
            this.lciCheckEditShowHiddenProperties.Location = new System.Drawing.Point(0, 0);
            this.lciCheckEditShowHiddenProperties.Name = "lciCheckEditShowHiddenProperties";
            this.lciCheckEditShowHiddenProperties.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditShowHiddenProperties.Size = new System.Drawing.Size(189, 24);
            this.lciCheckEditShowHiddenProperties.Text = "layoutControlItem12";
            this.lciCheckEditShowHiddenProperties.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditShowHiddenProperties.TextVisible = false;
            // 
            // lciCheckEditAllowPropertyCategoryAttribute
            // 
            this.lciCheckEditAllowPropertyCategoryAttribute.Control = this.checkEditAllowPropertyCategoryAttribute;
            this.lciCheckEditAllowPropertyCategoryAttribute.CustomizationFormText = "layoutControlItem11";
            this.lciCheckEditAllowPropertyCategoryAttribute.Location = new System.Drawing.Point(189, 0);
            this.lciCheckEditAllowPropertyCategoryAttribute.Name = "lciCheckEditAllowPropertyCategoryAttribute";
            this.lciCheckEditAllowPropertyCategoryAttribute.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditAllowPropertyCategoryAttribute.Size = new System.Drawing.Size(184, 24);
            this.lciCheckEditAllowPropertyCategoryAttribute.Text = "layoutControlItem11";
            this.lciCheckEditAllowPropertyCategoryAttribute.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditAllowPropertyCategoryAttribute.TextVisible = false;
            // 
            // lciCheckEditAllowPropertyDisplayNameAttribute
            // 
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Control = this.checkEditAllowPropertyDisplayNameAttribute;
            this.lciCheckEditAllowPropertyDisplayNameAttribute.CustomizationFormText = "layoutControlItem11";
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Location = new System.Drawing.Point(373, 0);
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Name = "lciCheckEditAllowPropertyDisplayNameAttribute";
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Size = new System.Drawing.Size(174, 24);
            this.lciCheckEditAllowPropertyDisplayNameAttribute.Text = "layoutControlItem11";
            this.lciCheckEditAllowPropertyDisplayNameAttribute.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditAllowPropertyDisplayNameAttribute.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(547, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(189, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup10
            // 
            this.layoutControlGroup10.GroupBordersVisible = false;
            this.layoutControlGroup10.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGridControlProperties,
            this.lciBtnRemoveProperties,
            this.emptySpaceItem6});
            this.layoutControlGroup10.Location = new System.Drawing.Point(0, 51);
            this.layoutControlGroup10.Name = "layoutControlGroup10";
            this.layoutControlGroup10.Size = new System.Drawing.Size(760, 249);
            // 
            // lciGridControlProperties
            // 
            this.lciGridControlProperties.Control = this.gridControlProperties;
            this.lciGridControlProperties.Location = new System.Drawing.Point(0, 0);
            this.lciGridControlProperties.Name = "lciGridControlProperties";
            this.lciGridControlProperties.Size = new System.Drawing.Size(736, 191);
            this.lciGridControlProperties.TextSize = new System.Drawing.Size(0, 0);
            this.lciGridControlProperties.TextVisible = false;
            // 
            // lciBtnRemoveProperties
            // 
            this.lciBtnRemoveProperties.Control = this.btnRemoveProperties;
            this.lciBtnRemoveProperties.CustomizationFormText = "layoutControlItem10";
            this.lciBtnRemoveProperties.Location = new System.Drawing.Point(0, 191);
            this.lciBtnRemoveProperties.Name = "lciBtnRemoveProperties";
            this.lciBtnRemoveProperties.Size = new System.Drawing.Size(144, 34);
            this.lciBtnRemoveProperties.Text = "layoutControlItem10";
            this.lciBtnRemoveProperties.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnRemoveProperties.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem6.Location = new System.Drawing.Point(144, 191);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(592, 34);
            this.emptySpaceItem6.Text = "emptySpaceItem5";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 3);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(10, 3);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(760, 3);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // gridControlElement
            // 
            this.gridControlElement.DataSource = this.skinEditorSettingBindingSource;
            this.gridControlElement.Location = new System.Drawing.Point(24, 75);
            this.gridControlElement.MainView = this.gridViewElement;
            this.gridControlElement.Name = "gridControlElement";
            this.gridControlElement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridControlElement.Size = new System.Drawing.Size(732, 187);
            this.gridControlElement.TabIndex = 4;
            this.gridControlElement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewElement});
            // 
            // gridViewElement
            // 
            this.gridViewElement.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridViewElement.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewElement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyElements,
            this.colSettingTypeElements,
            this.colValueElements,
            this.colSkinCategoryElements,
            this.colSkinElementNameElements});
            this.gridViewElement.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewElement.GridControl = this.gridControlElement;
            this.gridViewElement.GroupCount = 2;
            this.gridViewElement.GroupFormat = "{1} {2}";
            this.gridViewElement.Name = "gridViewElement";
            this.gridViewElement.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewElement.OptionsBehavior.Editable = false;
            this.gridViewElement.OptionsCustomization.AllowFilter = false;
            this.gridViewElement.OptionsCustomization.AllowGroup = false;
            this.gridViewElement.OptionsCustomization.AllowSort = false;
            this.gridViewElement.OptionsMenu.EnableColumnMenu = false;
            this.gridViewElement.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewElement.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewElement.OptionsSelection.MultiSelect = true;
            this.gridViewElement.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewElement.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gridViewElement.OptionsView.ShowAutoFilterRow = true;
            this.gridViewElement.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewElement.OptionsView.ShowGroupPanel = false;
            this.gridViewElement.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewElement.OptionsView.ShowIndicator = false;
            this.gridViewElement.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewElement.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSkinCategoryElements, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSettingTypeElements, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSkinElementNameElements, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewElement.ColumnFilterChanged += new System.EventHandler(this.gridViewElement_ColumnFilterChanged);
            this.gridViewElement.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewSkinEditorSettings_CustomUnboundColumnData);
            this.gridViewElement.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewSkinEditorSettings_CustomColumnDisplayText);
            // 
            // colKeyElements
            // 
            this.colKeyElements.FieldName = "Key";
            this.colKeyElements.Name = "colKeyElements";
            // 
            // colSettingTypeElements
            // 
            this.colSettingTypeElements.FieldName = "SettingType";
            this.colSettingTypeElements.Name = "colSettingTypeElements";
            this.colSettingTypeElements.Visible = true;
            this.colSettingTypeElements.VisibleIndex = 3;
            // 
            // colValueElements
            // 
            this.colValueElements.ColumnEdit = this.repositoryItemTextEdit1;
            this.colValueElements.FieldName = "Value";
            this.colValueElements.Name = "colValueElements";
            this.colValueElements.Visible = true;
            this.colValueElements.VisibleIndex = 2;
            this.colValueElements.Width = 304;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colSkinCategoryElements
            // 
            this.colSkinCategoryElements.Caption = "Skin";
            this.colSkinCategoryElements.FieldName = "colSkinCategory";
            this.colSkinCategoryElements.Name = "colSkinCategoryElements";
            this.colSkinCategoryElements.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSkinCategoryElements.Visible = true;
            this.colSkinCategoryElements.VisibleIndex = 4;
            // 
            // colSkinElementNameElements
            // 
            this.colSkinElementNameElements.Caption = "SkinElement";
            this.colSkinElementNameElements.FieldName = "colSkinElementName";
            this.colSkinElementNameElements.Name = "colSkinElementNameElements";
            this.colSkinElementNameElements.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSkinElementNameElements.Visible = true;
            this.colSkinElementNameElements.VisibleIndex = 1;
            this.colSkinElementNameElements.Width = 350;
            // 
            // btnRemoveElements
            // 
            this.btnRemoveElements.AllowFocus = false;
            this.btnRemoveElements.Location = new System.Drawing.Point(24, 266);
            this.btnRemoveElements.MaximumSize = new System.Drawing.Size(0, 30);
            this.btnRemoveElements.MinimumSize = new System.Drawing.Size(0, 30);
            this.btnRemoveElements.Name = "btnRemoveElements";
            this.btnRemoveElements.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.btnRemoveElements.Size = new System.Drawing.Size(140, 30);
            this.btnRemoveElements.StyleController = this.elementsLayoutControl;
            this.btnRemoveElements.TabIndex = 1;
            this.btnRemoveElements.Text = "REMOVE SELECTED";
            // 
            // elementsLayoutControl
            // 
            this.elementsLayoutControl.AllowCustomization = false;
            this.elementsLayoutControl.Controls.Add(this.checkEditShowHiddenSkinElement);
            this.elementsLayoutControl.Controls.Add(this.gridControlElement);
            this.elementsLayoutControl.Controls.Add(this.checkEditAllowSkinElementGroupName);
            this.elementsLayoutControl.Controls.Add(this.btnRemoveElements);
            this.elementsLayoutControl.Controls.Add(this.checkEditAllowSkinElementDisplayName);
            this.elementsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.elementsLayoutControl.Name = "elementsLayoutControl";
            this.elementsLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(987, 224, 650, 400);
            this.elementsLayoutControl.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.elementsLayoutControl.Root = this.elementsLayoutControlRoot;
            this.elementsLayoutControl.Size = new System.Drawing.Size(780, 320);
            this.elementsLayoutControl.TabIndex = 0;
            this.elementsLayoutControl.Text = "layoutControl2";
            // 
            // checkEditShowHiddenSkinElement
            // 
            this.checkEditShowHiddenSkinElement.Location = new System.Drawing.Point(24, 27);
            this.checkEditShowHiddenSkinElement.Name = "checkEditShowHiddenSkinElement";
            this.checkEditShowHiddenSkinElement.Properties.AllowFocused = false;
            this.checkEditShowHiddenSkinElement.Properties.Caption = "Show Hidden Elements";
            this.checkEditShowHiddenSkinElement.Size = new System.Drawing.Size(131, 20);
            this.checkEditShowHiddenSkinElement.StyleController = this.elementsLayoutControl;
            this.checkEditShowHiddenSkinElement.TabIndex = 0;
            // 
            // checkEditAllowSkinElementGroupName
            // 
            this.checkEditAllowSkinElementGroupName.Location = new System.Drawing.Point(207, 27);
            this.checkEditAllowSkinElementGroupName.Name = "checkEditAllowSkinElementGroupName";
            this.checkEditAllowSkinElementGroupName.Properties.AllowFocused = false;
            this.checkEditAllowSkinElementGroupName.Properties.Caption = "Use Element Grouping";
            this.checkEditAllowSkinElementGroupName.Size = new System.Drawing.Size(128, 20);
            this.checkEditAllowSkinElementGroupName.StyleController = this.elementsLayoutControl;
            this.checkEditAllowSkinElementGroupName.TabIndex = 2;
            // 
            // checkEditAllowSkinElementDisplayName
            // 
            this.checkEditAllowSkinElementDisplayName.Location = new System.Drawing.Point(387, 27);
            this.checkEditAllowSkinElementDisplayName.Name = "checkEditAllowSkinElementDisplayName";
            this.checkEditAllowSkinElementDisplayName.Properties.AllowFocused = false;
            this.checkEditAllowSkinElementDisplayName.Properties.Caption = "Use Element Aliases";
            this.checkEditAllowSkinElementDisplayName.Size = new System.Drawing.Size(118, 20);
            this.checkEditAllowSkinElementDisplayName.StyleController = this.elementsLayoutControl;
            this.checkEditAllowSkinElementDisplayName.TabIndex = 3;
            // 
            // elementsLayoutControlRoot
            // 
            this.elementsLayoutControlRoot.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementsLayoutControlRoot.AppearanceGroup.Options.UseFont = true;
            this.elementsLayoutControlRoot.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementsLayoutControlRoot.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.elementsLayoutControlRoot.AppearanceItemCaption.Options.UseFont = true;
            this.elementsLayoutControlRoot.AppearanceItemCaption.Options.UseForeColor = true;
            this.elementsLayoutControlRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.elementsLayoutControlRoot.GroupBordersVisible = false;
            this.elementsLayoutControlRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup8,
            this.layoutControlGroup11,
            this.emptySpaceItem8});
            this.elementsLayoutControlRoot.Name = "elementsLayoutControlRoot";
            this.elementsLayoutControlRoot.Size = new System.Drawing.Size(780, 320);
            this.elementsLayoutControlRoot.TextVisible = false;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCheckEditShowHiddenSkinElement,
            this.lciCheckEditAllowSkinElementGroupName,
            this.lciCheckEditAllowSkinElementDisplayName,
            this.emptySpaceItem4});
            this.layoutControlGroup8.Location = new System.Drawing.Point(0, 3);
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            this.layoutControlGroup8.Size = new System.Drawing.Size(760, 48);
            // 
            // lciCheckEditShowHiddenSkinElement
            // 
            this.lciCheckEditShowHiddenSkinElement.Control = this.checkEditShowHiddenSkinElement;
            this.lciCheckEditShowHiddenSkinElement.Location = new System.Drawing.Point(0, 0);
            this.lciCheckEditShowHiddenSkinElement.Name = "lciCheckEditShowHiddenSkinElement";
            this.lciCheckEditShowHiddenSkinElement.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditShowHiddenSkinElement.Size = new System.Drawing.Size(183, 24);
            this.lciCheckEditShowHiddenSkinElement.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditShowHiddenSkinElement.TextVisible = false;
            // 
            // lciCheckEditAllowSkinElementGroupName
            // 
            this.lciCheckEditAllowSkinElementGroupName.Control = this.checkEditAllowSkinElementGroupName;
            this.lciCheckEditAllowSkinElementGroupName.Location = new System.Drawing.Point(183, 0);
            this.lciCheckEditAllowSkinElementGroupName.Name = "lciCheckEditAllowSkinElementGroupName";
            this.lciCheckEditAllowSkinElementGroupName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditAllowSkinElementGroupName.Size = new System.Drawing.Size(180, 24);
            this.lciCheckEditAllowSkinElementGroupName.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditAllowSkinElementGroupName.TextVisible = false;
            // 
            // lciCheckEditAllowSkinElementDisplayName
            // 
            this.lciCheckEditAllowSkinElementDisplayName.Control = this.checkEditAllowSkinElementDisplayName;
            this.lciCheckEditAllowSkinElementDisplayName.Location = new System.Drawing.Point(363, 0);
            this.lciCheckEditAllowSkinElementDisplayName.Name = "lciCheckEditAllowSkinElementDisplayName";
            this.lciCheckEditAllowSkinElementDisplayName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 50, 2, 2);
            this.lciCheckEditAllowSkinElementDisplayName.Size = new System.Drawing.Size(170, 24);
            this.lciCheckEditAllowSkinElementDisplayName.TextSize = new System.Drawing.Size(0, 0);
            this.lciCheckEditAllowSkinElementDisplayName.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(533, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(203, 24);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup11
            // 
            this.layoutControlGroup11.GroupBordersVisible = false;
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGridControlElement,
            this.lciBtnRemoveElements,
            this.emptySpaceItem5});
            this.layoutControlGroup11.Location = new System.Drawing.Point(0, 51);
            this.layoutControlGroup11.Name = "layoutControlGroup11";
            this.layoutControlGroup11.Size = new System.Drawing.Size(760, 249);
            // 
            // lciGridControlElement
            // 
            this.lciGridControlElement.Control = this.gridControlElement;
            this.lciGridControlElement.Location = new System.Drawing.Point(0, 0);
            this.lciGridControlElement.Name = "lciGridControlElement";
            this.lciGridControlElement.Size = new System.Drawing.Size(736, 191);
            this.lciGridControlElement.TextSize = new System.Drawing.Size(0, 0);
            this.lciGridControlElement.TextVisible = false;
            // 
            // lciBtnRemoveElements
            // 
            this.lciBtnRemoveElements.Control = this.btnRemoveElements;
            this.lciBtnRemoveElements.Location = new System.Drawing.Point(0, 191);
            this.lciBtnRemoveElements.Name = "lciBtnRemoveElements";
            this.lciBtnRemoveElements.Size = new System.Drawing.Size(144, 34);
            this.lciBtnRemoveElements.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnRemoveElements.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(144, 191);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(592, 34);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 3);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(10, 3);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(760, 3);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // imageEditorSelectButtonEdit
            // 
            this.imageEditorSelectButtonEdit.Location = new System.Drawing.Point(36, 248);
            this.imageEditorSelectButtonEdit.MaximumSize = new System.Drawing.Size(0, 30);
            this.imageEditorSelectButtonEdit.MinimumSize = new System.Drawing.Size(0, 30);
            this.imageEditorSelectButtonEdit.Name = "imageEditorSelectButtonEdit";
            this.imageEditorSelectButtonEdit.Properties.AllowFocused = false;
            this.imageEditorSelectButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.imageEditorSelectButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            toolTipItem1.Text = "Choose a graphics editor that the Skin Editor will invoke for raster images.";
            superToolTip1.Items.Add(toolTipItem1);
            this.imageEditorSelectButtonEdit.SuperTip = superToolTip1;
            this.imageEditorSelectButtonEdit.Size = new System.Drawing.Size(691, 30);
            this.imageEditorSelectButtonEdit.StyleController = this.lcCommonSettings;
            this.imageEditorSelectButtonEdit.TabIndex = 4;
            // 
            // lcCommonSettings
            // 
            this.lcCommonSettings.AllowCustomization = false;
            this.lcCommonSettings.Controls.Add(this.labelDescriptionUseInternalSvgIconEditor);
            this.lcCommonSettings.Controls.Add(this.ceAutoSave);
            this.lcCommonSettings.Controls.Add(this.ceLightSkinCreate);
            this.lcCommonSettings.Controls.Add(this.cePreviewRefresh);
            this.lcCommonSettings.Controls.Add(this.ceCopyScaledInfoFromTemplate);
            this.lcCommonSettings.Controls.Add(this.imageEditorSelectButtonEdit);
            this.lcCommonSettings.Controls.Add(this.svgImageEditorSelectButtonEdit);
            this.lcCommonSettings.Controls.Add(this.timeSpanEditAutoSaveInterval);
            this.lcCommonSettings.Controls.Add(this.ceUseInternalSvgIconEditor);
            this.lcCommonSettings.Controls.Add(this.ceSynchronizeOpenedSkins);
            this.lcCommonSettings.Controls.Add(this.ceCloseLoupe);
            this.lcCommonSettings.Controls.Add(this.ceCloseFindEverything);
            this.lcCommonSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcCommonSettings.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18});
            this.lcCommonSettings.Location = new System.Drawing.Point(0, 0);
            this.lcCommonSettings.Name = "lcCommonSettings";
            this.lcCommonSettings.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1524, 117, 949, 774);
            this.lcCommonSettings.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.lcCommonSettings.Root = this.lcCommonSettingsRoot;
            this.lcCommonSettings.Size = new System.Drawing.Size(780, 317);
            this.lcCommonSettings.TabIndex = 0;
            this.lcCommonSettings.Text = "layoutControl1";
            // 
            // labelDescriptionUseInternalSvgIconEditor
            // 
            this.labelDescriptionUseInternalSvgIconEditor.Location = new System.Drawing.Point(36, 403);
            this.labelDescriptionUseInternalSvgIconEditor.Name = "labelDescriptionUseInternalSvgIconEditor";
            this.labelDescriptionUseInternalSvgIconEditor.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.labelDescriptionUseInternalSvgIconEditor.Size = new System.Drawing.Size(180, 26);
            this.labelDescriptionUseInternalSvgIconEditor.StyleController = this.lcCommonSettings;
            this.labelDescriptionUseInternalSvgIconEditor.TabIndex = 17;
            this.labelDescriptionUseInternalSvgIconEditor.Text = "By default double-click open \r\nexternal SVG editor to edit image";
            // 
            // ceAutoSave
            // 
            this.ceAutoSave.Location = new System.Drawing.Point(36, 148);
            this.ceAutoSave.Name = "ceAutoSave";
            this.ceAutoSave.Properties.AllowFocused = false;
            this.ceAutoSave.Properties.Caption = "Auto-save every";
            toolTipItem2.Text = "Auto-save (Check this option to automatically save projects. The auto-save interv" +
    "al can be set in the \"Auto-save Time Interval\" field below).";
            superToolTip2.Items.Add(toolTipItem2);
            this.ceAutoSave.SuperTip = superToolTip2;
            this.ceAutoSave.Size = new System.Drawing.Size(104, 20);
            this.ceAutoSave.StyleController = this.lcCommonSettings;
            this.ceAutoSave.TabIndex = 16;
            // 
            // ceLightSkinCreate
            // 
            this.ceLightSkinCreate.Location = new System.Drawing.Point(36, 71);
            this.ceLightSkinCreate.Name = "ceLightSkinCreate";
            this.ceLightSkinCreate.Properties.AllowFocused = false;
            this.ceLightSkinCreate.Properties.Caption = "Create light skin";
            toolTipItem3.Text = resources.GetString("toolTipItem2.Text");
            superToolTip3.Items.Add(toolTipItem3);
            this.ceLightSkinCreate.SuperTip = superToolTip3;
            this.ceLightSkinCreate.Size = new System.Drawing.Size(100, 20);
            this.ceLightSkinCreate.StyleController = this.lcCommonSettings;
            this.ceLightSkinCreate.TabIndex = 15;
            // 
            // cePreviewRefresh
            // 
            this.cePreviewRefresh.Location = new System.Drawing.Point(36, 95);
            this.cePreviewRefresh.Name = "cePreviewRefresh";
            this.cePreviewRefresh.Properties.AllowFocused = false;
            this.cePreviewRefresh.Properties.Caption = "Instantly refresh preview";
            toolTipItem4.Text = "If this option is unchecked, you need to press F5 to refresh the Skin Editor pre" +
    "view window.";
            superToolTip4.Items.Add(toolTipItem4);
            this.cePreviewRefresh.SuperTip = superToolTip4;
            this.cePreviewRefresh.Size = new System.Drawing.Size(145, 20);
            this.cePreviewRefresh.StyleController = this.lcCommonSettings;
            this.cePreviewRefresh.TabIndex = 14;
            // 
            // ceCopyScaledInfoFromTemplate
            // 
            this.ceCopyScaledInfoFromTemplate.Location = new System.Drawing.Point(12, 110);
            this.ceCopyScaledInfoFromTemplate.Name = "ceCopyScaledInfoFromTemplate";
            this.ceCopyScaledInfoFromTemplate.Properties.AllowFocused = false;
            this.ceCopyScaledInfoFromTemplate.Properties.Caption = "Copy ScaledInfo from template";
            this.ceCopyScaledInfoFromTemplate.Size = new System.Drawing.Size(171, 20);
            this.ceCopyScaledInfoFromTemplate.StyleController = this.lcCommonSettings;
            this.ceCopyScaledInfoFromTemplate.TabIndex = 12;
            // 
            // svgImageEditorSelectButtonEdit
            // 
            this.svgImageEditorSelectButtonEdit.Location = new System.Drawing.Point(36, 321);
            this.svgImageEditorSelectButtonEdit.MaximumSize = new System.Drawing.Size(0, 30);
            this.svgImageEditorSelectButtonEdit.MinimumSize = new System.Drawing.Size(0, 30);
            this.svgImageEditorSelectButtonEdit.Name = "svgImageEditorSelectButtonEdit";
            this.svgImageEditorSelectButtonEdit.Properties.AllowFocused = false;
            this.svgImageEditorSelectButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.svgImageEditorSelectButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            toolTipItem5.Text = "Choose a graphics editor that the Skin Editor will invoke for vector images.";
            superToolTip5.Items.Add(toolTipItem5);
            this.svgImageEditorSelectButtonEdit.SuperTip = superToolTip5;
            this.svgImageEditorSelectButtonEdit.Size = new System.Drawing.Size(691, 30);
            this.svgImageEditorSelectButtonEdit.StyleController = this.lcCommonSettings;
            this.svgImageEditorSelectButtonEdit.TabIndex = 10;
            // 
            // timeSpanEditAutoSaveInterval
            // 
            this.timeSpanEditAutoSaveInterval.EditValue = System.TimeSpan.Parse("00:00:00");
            this.timeSpanEditAutoSaveInterval.Location = new System.Drawing.Point(144, 143);
            this.timeSpanEditAutoSaveInterval.MaximumSize = new System.Drawing.Size(100, 30);
            this.timeSpanEditAutoSaveInterval.MinimumSize = new System.Drawing.Size(100, 30);
            this.timeSpanEditAutoSaveInterval.Name = "timeSpanEditAutoSaveInterval";
            this.timeSpanEditAutoSaveInterval.Properties.AllowEditDays = false;
            this.timeSpanEditAutoSaveInterval.Properties.AllowEditHours = false;
            this.timeSpanEditAutoSaveInterval.Properties.AllowEditSeconds = false;
            this.timeSpanEditAutoSaveInterval.Properties.AllowFocused = false;
            this.timeSpanEditAutoSaveInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.timeSpanEditAutoSaveInterval.Properties.DisplayFormat.FormatString = "{0:%m} minutes";
            this.timeSpanEditAutoSaveInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeSpanEditAutoSaveInterval.Properties.Mask.EditMask = "mm";
            this.timeSpanEditAutoSaveInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            toolTipItem6.Text = "Set the auto-save interval to avoid losing changes.";
            superToolTip6.Items.Add(toolTipItem6);
            this.timeSpanEditAutoSaveInterval.SuperTip = superToolTip6;
            this.timeSpanEditAutoSaveInterval.Size = new System.Drawing.Size(100, 30);
            this.timeSpanEditAutoSaveInterval.StyleController = this.lcCommonSettings;
            this.timeSpanEditAutoSaveInterval.TabIndex = 8;
            // 
            // ceUseInternalSvgIconEditor
            // 
            this.ceUseInternalSvgIconEditor.Location = new System.Drawing.Point(36, 379);
            this.ceUseInternalSvgIconEditor.Name = "ceUseInternalSvgIconEditor";
            this.ceUseInternalSvgIconEditor.Properties.AllowFocused = false;
            this.ceUseInternalSvgIconEditor.Properties.Caption = "Use internal SVG Editor to paint skin elements";
            toolTipItem7.Text = "Invokes the embedded SVG Editor when you modify element vector images.";
            superToolTip7.Items.Add(toolTipItem7);
            this.ceUseInternalSvgIconEditor.SuperTip = superToolTip7;
            this.ceUseInternalSvgIconEditor.Size = new System.Drawing.Size(240, 20);
            this.ceUseInternalSvgIconEditor.StyleController = this.lcCommonSettings;
            this.ceUseInternalSvgIconEditor.TabIndex = 11;
            // 
            // ceSynchronizeOpenedSkins
            // 
            this.ceSynchronizeOpenedSkins.Location = new System.Drawing.Point(36, 119);
            this.ceSynchronizeOpenedSkins.Name = "ceSynchronizeOpenedSkins";
            this.ceSynchronizeOpenedSkins.Properties.AllowFocused = false;
            this.ceSynchronizeOpenedSkins.Properties.Caption = "Synchronize skin element selection between opened skins";
            toolTipItem8.Text = "As you navigate through open tabs, the Skin Editor keeps the same skin element se" +
    "lected in the navigation tree.";
            superToolTip8.Items.Add(toolTipItem8);
            this.ceSynchronizeOpenedSkins.SuperTip = superToolTip8;
            this.ceSynchronizeOpenedSkins.Size = new System.Drawing.Size(298, 20);
            this.ceSynchronizeOpenedSkins.StyleController = this.lcCommonSettings;
            this.ceSynchronizeOpenedSkins.TabIndex = 13;
            // 
            // ceCloseLoupe
            // 
            this.ceCloseLoupe.Location = new System.Drawing.Point(36, 489);
            this.ceCloseLoupe.Name = "ceCloseLoupe";
            this.ceCloseLoupe.Properties.AllowFocused = false;
            this.ceCloseLoupe.Properties.Caption = "Close magnifier by left mouse click";
            toolTipItem9.Text = "If this option is unchecked, the Magnifier remains visible after you pick a color" +
    ". Press Esc or right-click the Magnifier to close it.";
            superToolTip9.Items.Add(toolTipItem9);
            this.ceCloseLoupe.SuperTip = superToolTip9;
            this.ceCloseLoupe.Size = new System.Drawing.Size(186, 20);
            this.ceCloseLoupe.StyleController = this.lcCommonSettings;
            this.ceCloseLoupe.TabIndex = 13;
            // 
            // ceCloseFindEverything
            // 
            this.ceCloseFindEverything.Location = new System.Drawing.Point(36, 513);
            this.ceCloseFindEverything.Name = "ceCloseFindEverything";
            this.ceCloseFindEverything.Properties.AllowFocused = false;
            this.ceCloseFindEverything.Properties.Caption = "Close Search Element dialog by click on link";
            toolTipItem10.Text = "If this option is unchecked, the Search Element dialog remains visible after you" +
    " click on a link.";
            superToolTip10.Items.Add(toolTipItem10);
            this.ceCloseFindEverything.SuperTip = superToolTip10;
            this.ceCloseFindEverything.Size = new System.Drawing.Size(227, 20);
            this.ceCloseFindEverything.StyleController = this.lcCommonSettings;
            this.ceCloseFindEverything.TabIndex = 13;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.ceCopyScaledInfoFromTemplate;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(175, 24);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // lcCommonSettingsRoot
            // 
            this.lcCommonSettingsRoot.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcCommonSettingsRoot.AppearanceGroup.Options.UseFont = true;
            this.lcCommonSettingsRoot.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcCommonSettingsRoot.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lcCommonSettingsRoot.AppearanceItemCaption.Options.UseFont = true;
            this.lcCommonSettingsRoot.AppearanceItemCaption.Options.UseForeColor = true;
            this.lcCommonSettingsRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcCommonSettingsRoot.GroupBordersVisible = false;
            this.lcCommonSettingsRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgCommonForSpacing,
            this.emptySpaceItem2});
            this.lcCommonSettingsRoot.Name = "lcCommonSettingsRoot";
            this.lcCommonSettingsRoot.Size = new System.Drawing.Size(763, 570);
            this.lcCommonSettingsRoot.TextVisible = false;
            // 
            // lcgCommonForSpacing
            // 
            this.lcgCommonForSpacing.GroupBordersVisible = false;
            this.lcgCommonForSpacing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgGeneralCommon,
            this.lcgEditingCommon,
            this.lcgToolsCommon,
            this.emptySpaceItem1});
            this.lcgCommonForSpacing.Location = new System.Drawing.Point(0, 3);
            this.lcgCommonForSpacing.Name = "lcgCommonForSpacing";
            this.lcgCommonForSpacing.Size = new System.Drawing.Size(743, 547);
            // 
            // lcgGeneralCommon
            // 
            this.lcgGeneralCommon.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.lcgGeneralCommon.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgGeneralCommonSpacing,
            this.emptySpaceItem12});
            this.lcgGeneralCommon.Location = new System.Drawing.Point(0, 0);
            this.lcgGeneralCommon.Name = "lcgGeneralCommon";
            this.lcgGeneralCommon.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgGeneralCommon.Size = new System.Drawing.Size(719, 162);
            this.lcgGeneralCommon.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgGeneralCommon.Text = "GENERAL";
            // 
            // lcgGeneralCommonSpacing
            // 
            this.lcgGeneralCommonSpacing.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgGeneralCommonSpacing.GroupBordersVisible = false;
            this.lcgGeneralCommonSpacing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCeLightSkinCreate,
            this.lciCePreviewRefresh,
            this.lciCeSynchronizeOpenedSkins,
            this.lciCeAutoSave,
            this.lciTimeSpanEditAutoSaveInterval,
            this.emptySpaceItem11});
            this.lcgGeneralCommonSpacing.Location = new System.Drawing.Point(0, 10);
            this.lcgGeneralCommonSpacing.Name = "lcgGeneralCommonSpacing";
            this.lcgGeneralCommonSpacing.Size = new System.Drawing.Size(719, 130);
            // 
            // lciCeLightSkinCreate
            // 
            this.lciCeLightSkinCreate.Control = this.ceLightSkinCreate;
            this.lciCeLightSkinCreate.Location = new System.Drawing.Point(0, 0);
            this.lciCeLightSkinCreate.Name = "lciCeLightSkinCreate";
            this.lciCeLightSkinCreate.Size = new System.Drawing.Size(695, 24);
            this.lciCeLightSkinCreate.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeLightSkinCreate.TextVisible = false;
            // 
            // lciCePreviewRefresh
            // 
            this.lciCePreviewRefresh.Control = this.cePreviewRefresh;
            this.lciCePreviewRefresh.Location = new System.Drawing.Point(0, 24);
            this.lciCePreviewRefresh.Name = "lciCePreviewRefresh";
            this.lciCePreviewRefresh.Size = new System.Drawing.Size(695, 24);
            this.lciCePreviewRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.lciCePreviewRefresh.TextVisible = false;
            // 
            // lciCeSynchronizeOpenedSkins
            // 
            this.lciCeSynchronizeOpenedSkins.Control = this.ceSynchronizeOpenedSkins;
            this.lciCeSynchronizeOpenedSkins.Location = new System.Drawing.Point(0, 48);
            this.lciCeSynchronizeOpenedSkins.Name = "lciCeSynchronizeOpenedSkins";
            this.lciCeSynchronizeOpenedSkins.Size = new System.Drawing.Size(695, 24);
            this.lciCeSynchronizeOpenedSkins.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeSynchronizeOpenedSkins.TextVisible = false;
            // 
            // lciCeAutoSave
            // 
            this.lciCeAutoSave.Control = this.ceAutoSave;
            this.lciCeAutoSave.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciCeAutoSave.Location = new System.Drawing.Point(0, 72);
            this.lciCeAutoSave.Name = "lciCeAutoSave";
            this.lciCeAutoSave.Size = new System.Drawing.Size(108, 34);
            this.lciCeAutoSave.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeAutoSave.TextVisible = false;
            this.lciCeAutoSave.TrimClientAreaToControl = false;
            // 
            // lciTimeSpanEditAutoSaveInterval
            // 
            this.lciTimeSpanEditAutoSaveInterval.Control = this.timeSpanEditAutoSaveInterval;
            this.lciTimeSpanEditAutoSaveInterval.Location = new System.Drawing.Point(108, 72);
            this.lciTimeSpanEditAutoSaveInterval.Name = "lciTimeSpanEditAutoSaveInterval";
            this.lciTimeSpanEditAutoSaveInterval.Size = new System.Drawing.Size(104, 34);
            this.lciTimeSpanEditAutoSaveInterval.Text = "AUTO-SAVE TIME INTERVAL";
            this.lciTimeSpanEditAutoSaveInterval.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTimeSpanEditAutoSaveInterval.TextSize = new System.Drawing.Size(0, 0);
            this.lciTimeSpanEditAutoSaveInterval.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(212, 72);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(483, 34);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem12.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem12.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(719, 10);
            this.emptySpaceItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgEditingCommon
            // 
            this.lcgEditingCommon.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.lcgEditingCommon.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup15,
            this.lcgEditingCommonSpacing,
            this.layoutControlGroup18,
            this.emptySpaceItem13});
            this.lcgEditingCommon.Location = new System.Drawing.Point(0, 162);
            this.lcgEditingCommon.Name = "lcgEditingCommon";
            this.lcgEditingCommon.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgEditingCommon.Size = new System.Drawing.Size(719, 256);
            this.lcgEditingCommon.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgEditingCommon.Text = "EDITING";
            // 
            // layoutControlGroup15
            // 
            this.layoutControlGroup15.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup15.GroupBordersVisible = false;
            this.layoutControlGroup15.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCeUseInternalSvgIconEditor,
            this.lciLabelDescriptionUseInternalSvgIconEditor});
            this.layoutControlGroup15.Location = new System.Drawing.Point(0, 156);
            this.layoutControlGroup15.Name = "layoutControlGroup15";
            this.layoutControlGroup15.Size = new System.Drawing.Size(719, 78);
            // 
            // lciCeUseInternalSvgIconEditor
            // 
            this.lciCeUseInternalSvgIconEditor.Control = this.ceUseInternalSvgIconEditor;
            this.lciCeUseInternalSvgIconEditor.Location = new System.Drawing.Point(0, 0);
            this.lciCeUseInternalSvgIconEditor.Name = "lciCeUseInternalSvgIconEditor";
            this.lciCeUseInternalSvgIconEditor.Size = new System.Drawing.Size(695, 24);
            this.lciCeUseInternalSvgIconEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeUseInternalSvgIconEditor.TextVisible = false;
            // 
            // lciLabelDescriptionUseInternalSvgIconEditor
            // 
            this.lciLabelDescriptionUseInternalSvgIconEditor.Control = this.labelDescriptionUseInternalSvgIconEditor;
            this.lciLabelDescriptionUseInternalSvgIconEditor.Location = new System.Drawing.Point(0, 24);
            this.lciLabelDescriptionUseInternalSvgIconEditor.Name = "lciLabelDescriptionUseInternalSvgIconEditor";
            this.lciLabelDescriptionUseInternalSvgIconEditor.Size = new System.Drawing.Size(695, 30);
            this.lciLabelDescriptionUseInternalSvgIconEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelDescriptionUseInternalSvgIconEditor.TextVisible = false;
            // 
            // lcgEditingCommonSpacing
            // 
            this.lcgEditingCommonSpacing.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgEditingCommonSpacing.GroupBordersVisible = false;
            this.lcgEditingCommonSpacing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciImageEditorSelectButtonEdit});
            this.lcgEditingCommonSpacing.Location = new System.Drawing.Point(0, 10);
            this.lcgEditingCommonSpacing.Name = "lcgEditingCommonSpacing";
            this.lcgEditingCommonSpacing.Size = new System.Drawing.Size(719, 73);
            // 
            // lciImageEditorSelectButtonEdit
            // 
            this.lciImageEditorSelectButtonEdit.Control = this.imageEditorSelectButtonEdit;
            this.lciImageEditorSelectButtonEdit.Location = new System.Drawing.Point(0, 0);
            this.lciImageEditorSelectButtonEdit.Name = "lciImageEditorSelectButtonEdit";
            this.lciImageEditorSelectButtonEdit.Size = new System.Drawing.Size(695, 49);
            this.lciImageEditorSelectButtonEdit.Text = "EXTERNAL GRAPHICS EDITOR FOR RASTER IMAGES";
            this.lciImageEditorSelectButtonEdit.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciImageEditorSelectButtonEdit.TextSize = new System.Drawing.Size(218, 12);
            // 
            // layoutControlGroup18
            // 
            this.layoutControlGroup18.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup18.GroupBordersVisible = false;
            this.layoutControlGroup18.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciSvgImageEditorSelectButtonEdit});
            this.layoutControlGroup18.Location = new System.Drawing.Point(0, 83);
            this.layoutControlGroup18.Name = "layoutControlGroup18";
            this.layoutControlGroup18.Size = new System.Drawing.Size(719, 73);
            // 
            // lciSvgImageEditorSelectButtonEdit
            // 
            this.lciSvgImageEditorSelectButtonEdit.Control = this.svgImageEditorSelectButtonEdit;
            this.lciSvgImageEditorSelectButtonEdit.Location = new System.Drawing.Point(0, 0);
            this.lciSvgImageEditorSelectButtonEdit.Name = "lciSvgImageEditorSelectButtonEdit";
            this.lciSvgImageEditorSelectButtonEdit.Size = new System.Drawing.Size(695, 49);
            this.lciSvgImageEditorSelectButtonEdit.Text = "EXTERNAL GRAPHICS EDITOR FOR SVG IMAGES";
            this.lciSvgImageEditorSelectButtonEdit.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciSvgImageEditorSelectButtonEdit.TextSize = new System.Drawing.Size(218, 12);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem13.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(719, 10);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgToolsCommon
            // 
            this.lcgToolsCommon.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.lcgToolsCommon.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgToolsCommonSpacing,
            this.emptySpaceItem14});
            this.lcgToolsCommon.Location = new System.Drawing.Point(0, 418);
            this.lcgToolsCommon.Name = "lcgToolsCommon";
            this.lcgToolsCommon.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgToolsCommon.Size = new System.Drawing.Size(719, 104);
            this.lcgToolsCommon.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgToolsCommon.Text = "TOOLS";
            // 
            // lcgToolsCommonSpacing
            // 
            this.lcgToolsCommonSpacing.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgToolsCommonSpacing.GroupBordersVisible = false;
            this.lcgToolsCommonSpacing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCeCloseLoupe,
            this.lciCeCloseFindEverything});
            this.lcgToolsCommonSpacing.Location = new System.Drawing.Point(0, 10);
            this.lcgToolsCommonSpacing.Name = "lcgToolsCommonSpacing";
            this.lcgToolsCommonSpacing.Size = new System.Drawing.Size(719, 72);
            // 
            // lciCeCloseLoupe
            // 
            this.lciCeCloseLoupe.Control = this.ceCloseLoupe;
            this.lciCeCloseLoupe.Location = new System.Drawing.Point(0, 0);
            this.lciCeCloseLoupe.Name = "lciCeCloseLoupe";
            this.lciCeCloseLoupe.Size = new System.Drawing.Size(695, 24);
            this.lciCeCloseLoupe.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeCloseLoupe.TextVisible = false;
            // 
            // lciCeCloseFindEverything
            // 
            this.lciCeCloseFindEverything.Control = this.ceCloseFindEverything;
            this.lciCeCloseFindEverything.CustomizationFormText = "lciCeCloseLoupe";
            this.lciCeCloseFindEverything.Location = new System.Drawing.Point(0, 24);
            this.lciCeCloseFindEverything.Name = "lciCeCloseFindEverything";
            this.lciCeCloseFindEverything.Size = new System.Drawing.Size(695, 24);
            this.lciCeCloseFindEverything.Text = "lciCeCloseLoupe";
            this.lciCeCloseFindEverything.TextSize = new System.Drawing.Size(0, 0);
            this.lciCeCloseFindEverything.TextVisible = false;
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem14.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(719, 10);
            this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 522);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(719, 1);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 3);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 3);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(743, 3);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SkinEditorSettingsViewModel);
            // 
            // tabPane1
            // 
            this.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
            this.tabPane1.AppearanceButton.Hovered.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Hovered.Options.UseFont = true;
            this.tabPane1.AppearanceButton.Normal.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Normal.Options.UseFont = true;
            this.tabPane1.AppearanceButton.Pressed.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Pressed.Options.UseFont = true;
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage3);
            this.tabPane1.Controls.Add(this.tabNavigationPage4);
            this.tabPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPage3,
            this.tabNavigationPage2,
            this.tabNavigationPage1,
            this.tabNavigationPage4});
            this.tabPane1.RegularSize = new System.Drawing.Size(780, 346);
            this.tabPane1.SelectedPage = this.tabNavigationPage3;
            this.tabPane1.Size = new System.Drawing.Size(780, 346);
            this.tabPane1.TabAlignment = DevExpress.XtraEditors.Alignment.Near;
            this.tabPane1.TabIndex = 1;
            this.tabPane1.Text = "tabPane1";
            this.tabPane1.TransitionAnimationProperties.FrameCount = 500;
            this.tabPane1.TransitionAnimationProperties.FrameInterval = 4000;
            // 
            // tabNavigationPage2
            // 
            this.tabNavigationPage2.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabNavigationPage2.Caption = "SKIN ELEMENTS";
            this.tabNavigationPage2.Controls.Add(this.elementsLayoutControl);
            this.tabNavigationPage2.Name = "tabNavigationPage2";
            this.tabNavigationPage2.Size = new System.Drawing.Size(780, 320);
            // 
            // tabNavigationPage1
            // 
            this.tabNavigationPage1.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabNavigationPage1.Caption = "PROPERTIES";
            this.tabNavigationPage1.Controls.Add(this.propertiesLayoutControl);
            this.tabNavigationPage1.Name = "tabNavigationPage1";
            this.tabNavigationPage1.Size = new System.Drawing.Size(780, 320);
            // 
            // tabNavigationPage3
            // 
            this.tabNavigationPage3.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabNavigationPage3.Caption = "COMMON SETTINGS";
            this.tabNavigationPage3.Controls.Add(this.lcCommonSettings);
            this.tabNavigationPage3.Name = "tabNavigationPage3";
            this.tabNavigationPage3.Size = new System.Drawing.Size(780, 317);
            // 
            // tabNavigationPage4
            // 
            this.tabNavigationPage4.Caption = "EXTERNAL PREVIEW APPLICATIONS";
            this.tabNavigationPage4.Controls.Add(this.lcExternalPreview);
            this.tabNavigationPage4.Name = "tabNavigationPage4";
            this.tabNavigationPage4.Size = new System.Drawing.Size(780, 320);
            // 
            // lcExternalPreview
            // 
            this.lcExternalPreview.AllowCustomization = false;
            this.lcExternalPreview.Controls.Add(this.labelControl1);
            this.lcExternalPreview.Controls.Add(this.removeSelectedExternalPreviewButton);
            this.lcExternalPreview.Controls.Add(this.addNewExternalPreview);
            this.lcExternalPreview.Controls.Add(this.gridControlExternalPreview);
            this.lcExternalPreview.Controls.Add(this.sbMoveDown);
            this.lcExternalPreview.Controls.Add(this.sbMoveUp);
            this.lcExternalPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcExternalPreview.Location = new System.Drawing.Point(0, 0);
            this.lcExternalPreview.Name = "lcExternalPreview";
            this.lcExternalPreview.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1207, 125, 650, 400);
            this.lcExternalPreview.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.lcExternalPreview.Root = this.lcExternalPreviewRoot;
            this.lcExternalPreview.Size = new System.Drawing.Size(780, 320);
            this.lcExternalPreview.TabIndex = 1;
            this.lcExternalPreview.Text = "skinLayoutControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(24, 283);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(732, 13);
            this.labelControl1.StyleController = this.lcExternalPreview;
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = resources.GetString("labelControl1.Text");
            this.labelControl1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.labelControl1_HyperlinkClick);
            // 
            // removeSelectedExternalPreviewButton
            // 
            this.removeSelectedExternalPreviewButton.AllowFocus = false;
            this.removeSelectedExternalPreviewButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.removeSelectedExternalPreviewButton.ImageOptions.SvgImage = SkinEditor.Properties.Resources.PaletteColorDelete;
            this.removeSelectedExternalPreviewButton.Location = new System.Drawing.Point(128, 24);
            this.removeSelectedExternalPreviewButton.MaximumSize = new System.Drawing.Size(30, 30);
            this.removeSelectedExternalPreviewButton.MinimumSize = new System.Drawing.Size(30, 30);
            this.removeSelectedExternalPreviewButton.Name = "removeSelectedExternalPreviewButton";
            this.removeSelectedExternalPreviewButton.Size = new System.Drawing.Size(30, 30);
            this.removeSelectedExternalPreviewButton.StyleController = this.lcExternalPreview;
            toolTipItem11.Text = "Delete";
            superToolTip11.Items.Add(toolTipItem11);
            this.removeSelectedExternalPreviewButton.SuperTip = superToolTip11;
            this.removeSelectedExternalPreviewButton.TabIndex = 9;
            // 
            // addNewExternalPreview
            // 
            this.addNewExternalPreview.AllowFocus = false;
            this.addNewExternalPreview.Location = new System.Drawing.Point(24, 24);
            this.addNewExternalPreview.MaximumSize = new System.Drawing.Size(0, 30);
            this.addNewExternalPreview.MinimumSize = new System.Drawing.Size(0, 30);
            this.addNewExternalPreview.Name = "addNewExternalPreview";
            this.addNewExternalPreview.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.addNewExternalPreview.Size = new System.Drawing.Size(100, 30);
            this.addNewExternalPreview.StyleController = this.lcExternalPreview;
            this.addNewExternalPreview.TabIndex = 8;
            this.addNewExternalPreview.Text = "ADD";
            // 
            // gridControlExternalPreview
            // 
            this.gridControlExternalPreview.DataSource = this.externalPreviewFileInfoBindingSource;
            this.gridControlExternalPreview.Location = new System.Drawing.Point(24, 58);
            this.gridControlExternalPreview.MainView = this.gridViewExternalPreview;
            this.gridControlExternalPreview.Name = "gridControlExternalPreview";
            this.gridControlExternalPreview.Size = new System.Drawing.Size(732, 221);
            this.gridControlExternalPreview.TabIndex = 0;
            this.gridControlExternalPreview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExternalPreview});
            // 
            // externalPreviewFileInfoBindingSource
            // 
            this.externalPreviewFileInfoBindingSource.DataSource = typeof(SkinEditor.Services.ExternalPreviewFileInfo);
            // 
            // gridViewExternalPreview
            // 
            this.gridViewExternalPreview.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullFilePath,
            this.colPreviewName});
            this.gridViewExternalPreview.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewExternalPreview.GridControl = this.gridControlExternalPreview;
            this.gridViewExternalPreview.Name = "gridViewExternalPreview";
            this.gridViewExternalPreview.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewExternalPreview.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewExternalPreview.OptionsMenu.EnableColumnMenu = false;
            this.gridViewExternalPreview.OptionsMenu.EnableFooterMenu = false;
            this.gridViewExternalPreview.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewExternalPreview.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewExternalPreview.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewExternalPreview.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewExternalPreview.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gridViewExternalPreview.OptionsView.ShowColumnHeaders = false;
            this.gridViewExternalPreview.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewExternalPreview.OptionsView.ShowGroupPanel = false;
            this.gridViewExternalPreview.OptionsView.ShowGroupPanelColumnsAsSingleRow = true;
            this.gridViewExternalPreview.OptionsView.ShowIndicator = false;
            // 
            // colFullFilePath
            // 
            this.colFullFilePath.FieldName = "FullFilePath";
            this.colFullFilePath.Name = "colFullFilePath";
            this.colFullFilePath.OptionsColumn.AllowEdit = false;
            this.colFullFilePath.Visible = true;
            this.colFullFilePath.VisibleIndex = 1;
            this.colFullFilePath.Width = 481;
            // 
            // colPreviewName
            // 
            this.colPreviewName.FieldName = "PreviewName";
            this.colPreviewName.Name = "colPreviewName";
            this.colPreviewName.Visible = true;
            this.colPreviewName.VisibleIndex = 0;
            this.colPreviewName.Width = 250;
            // 
            // sbMoveDown
            // 
            this.sbMoveDown.AllowFocus = false;
            this.sbMoveDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbMoveDown.ImageOptions.SvgImage = SkinEditor.Properties.Resources.PaletteColorDown;
            this.sbMoveDown.Location = new System.Drawing.Point(163, 24);
            this.sbMoveDown.MaximumSize = new System.Drawing.Size(30, 30);
            this.sbMoveDown.MinimumSize = new System.Drawing.Size(30, 30);
            this.sbMoveDown.Name = "sbMoveDown";
            this.sbMoveDown.Size = new System.Drawing.Size(30, 30);
            this.sbMoveDown.StyleController = this.lcExternalPreview;
            toolTipItem13.Text = "Move Down";
            superToolTip13.Items.Add(toolTipItem13);
            this.sbMoveDown.SuperTip = superToolTip13;
            this.sbMoveDown.TabIndex = 3;
            // 
            // sbMoveUp
            // 
            this.sbMoveUp.AllowFocus = false;
            this.sbMoveUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sbMoveUp.ImageOptions.SvgImage = SkinEditor.Properties.Resources.PaletteColorUp;
            this.sbMoveUp.Location = new System.Drawing.Point(197, 24);
            this.sbMoveUp.MaximumSize = new System.Drawing.Size(30, 30);
            this.sbMoveUp.MinimumSize = new System.Drawing.Size(30, 30);
            this.sbMoveUp.Name = "sbMoveUp";
            this.sbMoveUp.Size = new System.Drawing.Size(30, 30);
            this.sbMoveUp.StyleController = this.lcExternalPreview;
            toolTipItem15.Text = "Move Up";
            superToolTip15.Items.Add(toolTipItem15);
            this.sbMoveUp.SuperTip = superToolTip15;
            this.sbMoveUp.TabIndex = 4;
            // 
            // lcExternalPreviewRoot
            // 
            this.lcExternalPreviewRoot.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcExternalPreviewRoot.AppearanceGroup.Options.UseFont = true;
            this.lcExternalPreviewRoot.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lcExternalPreviewRoot.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lcExternalPreviewRoot.AppearanceItemCaption.Options.UseFont = true;
            this.lcExternalPreviewRoot.AppearanceItemCaption.Options.UseForeColor = true;
            this.lcExternalPreviewRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcExternalPreviewRoot.GroupBordersVisible = false;
            this.lcExternalPreviewRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcExternalPreviewRootSpacing});
            this.lcExternalPreviewRoot.Name = "lcExternalPreviewRoot";
            this.lcExternalPreviewRoot.Size = new System.Drawing.Size(780, 320);
            this.lcExternalPreviewRoot.TextVisible = false;
            // 
            // lcExternalPreviewRootSpacing
            // 
            this.lcExternalPreviewRootSpacing.GroupBordersVisible = false;
            this.lcExternalPreviewRootSpacing.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAddNewExternalPreview,
            this.lciSbMoveUp,
            this.lciSbMoveDown,
            this.emptySpaceItem10,
            this.lciRemoveSelectedExternalPreviewButton,
            this.lciGridControlExternalPreview,
            this.simpleSeparator1,
            this.lciLabelControl1});
            this.lcExternalPreviewRootSpacing.Location = new System.Drawing.Point(0, 0);
            this.lcExternalPreviewRootSpacing.Name = "lcExternalPreviewRootSpacing";
            this.lcExternalPreviewRootSpacing.Size = new System.Drawing.Size(760, 300);
            // 
            // lciAddNewExternalPreview
            // 
            this.lciAddNewExternalPreview.Control = this.addNewExternalPreview;
            this.lciAddNewExternalPreview.Location = new System.Drawing.Point(0, 0);
            this.lciAddNewExternalPreview.Name = "lciAddNewExternalPreview";
            this.lciAddNewExternalPreview.Size = new System.Drawing.Size(104, 34);
            this.lciAddNewExternalPreview.TextSize = new System.Drawing.Size(0, 0);
            this.lciAddNewExternalPreview.TextVisible = false;
            // 
            // lciSbMoveUp
            // 
            this.lciSbMoveUp.Control = this.sbMoveUp;
            this.lciSbMoveUp.CustomizationFormText = "layoutControlItem4";
            this.lciSbMoveUp.Location = new System.Drawing.Point(173, 0);
            this.lciSbMoveUp.Name = "lciSbMoveUp";
            this.lciSbMoveUp.Size = new System.Drawing.Size(34, 34);
            this.lciSbMoveUp.Text = "layoutControlItem4";
            this.lciSbMoveUp.TextSize = new System.Drawing.Size(0, 0);
            this.lciSbMoveUp.TextVisible = false;
            // 
            // lciSbMoveDown
            // 
            this.lciSbMoveDown.Control = this.sbMoveDown;
            this.lciSbMoveDown.CustomizationFormText = "layoutControlItem3";
            this.lciSbMoveDown.Location = new System.Drawing.Point(139, 0);
            this.lciSbMoveDown.Name = "lciSbMoveDown";
            this.lciSbMoveDown.Size = new System.Drawing.Size(34, 34);
            this.lciSbMoveDown.Text = "layoutControlItem3";
            this.lciSbMoveDown.TextSize = new System.Drawing.Size(0, 0);
            this.lciSbMoveDown.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(207, 0);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(529, 34);
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciRemoveSelectedExternalPreviewButton
            // 
            this.lciRemoveSelectedExternalPreviewButton.Control = this.removeSelectedExternalPreviewButton;
            this.lciRemoveSelectedExternalPreviewButton.Location = new System.Drawing.Point(104, 0);
            this.lciRemoveSelectedExternalPreviewButton.Name = "lciRemoveSelectedExternalPreviewButton";
            this.lciRemoveSelectedExternalPreviewButton.Size = new System.Drawing.Size(34, 34);
            this.lciRemoveSelectedExternalPreviewButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciRemoveSelectedExternalPreviewButton.TextVisible = false;
            // 
            // lciGridControlExternalPreview
            // 
            this.lciGridControlExternalPreview.Control = this.gridControlExternalPreview;
            this.lciGridControlExternalPreview.Location = new System.Drawing.Point(0, 34);
            this.lciGridControlExternalPreview.Name = "lciGridControlExternalPreview";
            this.lciGridControlExternalPreview.Size = new System.Drawing.Size(736, 225);
            this.lciGridControlExternalPreview.TextSize = new System.Drawing.Size(0, 0);
            this.lciGridControlExternalPreview.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(138, 0);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(1, 34);
            // 
            // lciLabelControl1
            // 
            this.lciLabelControl1.Control = this.labelControl1;
            this.lciLabelControl1.Location = new System.Drawing.Point(0, 259);
            this.lciLabelControl1.Name = "lciLabelControl1";
            this.lciLabelControl1.Size = new System.Drawing.Size(736, 17);
            this.lciLabelControl1.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelControl1.TextVisible = false;
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.Controls.Add(this.saveDropDownButton);
            this.mainLayoutControl.Controls.Add(this.cancelButton);
            this.mainLayoutControl.Controls.Add(this.resetToDefaultButton);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 346);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1588, 192, 708, 828);
            this.mainLayoutControl.Root = this.mainLayoutControlRoot;
            this.mainLayoutControl.Size = new System.Drawing.Size(780, 54);
            this.mainLayoutControl.TabIndex = 2;
            this.mainLayoutControl.Text = "layoutControl3";
            // 
            // saveDropDownButton
            // 
            this.saveDropDownButton.AllowFocus = false;
            this.saveDropDownButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.saveDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.saveDropDownButton.DropDownButtonPadding = new System.Windows.Forms.Padding(-22, 0, 0, 0);
            this.saveDropDownButton.Location = new System.Drawing.Point(668, 12);
            this.saveDropDownButton.Name = "saveDropDownButton";
            this.saveDropDownButton.Size = new System.Drawing.Size(100, 30);
            this.saveDropDownButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.saveDropDownButton.MaximumSize = new System.Drawing.Size(0, 30);
            this.saveDropDownButton.MinimumSize = new System.Drawing.Size(0, 30);
            this.saveDropDownButton.StyleController = this.mainLayoutControl;
            this.saveDropDownButton.TabIndex = 5;
            this.saveDropDownButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.AllowFocus = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(564, 12);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.cancelButton.Size = new System.Drawing.Size(100, 30);
            this.cancelButton.StyleController = this.mainLayoutControl;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "CANCEL";
            this.cancelButton.MaximumSize = new System.Drawing.Size(0, 30);
            this.cancelButton.MinimumSize = new System.Drawing.Size(0, 30);
            // 
            // resetToDefaultButton
            // 
            this.resetToDefaultButton.AllowFocus = false;
            this.resetToDefaultButton.Location = new System.Drawing.Point(12, 12);
            this.resetToDefaultButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.resetToDefaultButton.MaximumSize = new System.Drawing.Size(0, 30);
            this.resetToDefaultButton.MinimumSize = new System.Drawing.Size(0, 30);
            this.resetToDefaultButton.Name = "resetToDefaultButton";
            this.resetToDefaultButton.Size = new System.Drawing.Size(142, 30);
            this.resetToDefaultButton.StyleController = this.mainLayoutControl;
            this.resetToDefaultButton.TabIndex = 4;
            this.resetToDefaultButton.Text = "RESET TO DEFAULT";
            this.resetToDefaultButton.Click += new System.EventHandler(this.resetToDefaultButton_Click);
            // 
            // mainLayoutControlRoot
            // 
            this.mainLayoutControlRoot.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainLayoutControlRoot.AppearanceGroup.Options.UseFont = true;
            this.mainLayoutControlRoot.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainLayoutControlRoot.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.mainLayoutControlRoot.AppearanceItemCaption.Options.UseFont = true;
            this.mainLayoutControlRoot.AppearanceItemCaption.Options.UseForeColor = true;
            this.mainLayoutControlRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutControlRoot.GroupBordersVisible = false;
            this.mainLayoutControlRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem7,
            this.lciCancelButton,
            this.lciSaveDropDownButton,
            this.lciResetToDefaultButton});
            this.mainLayoutControlRoot.Name = "mainLayoutControlRoot";
            this.mainLayoutControlRoot.Size = new System.Drawing.Size(780, 54);
            this.mainLayoutControlRoot.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(146, 0);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(406, 34);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCancelButton
            // 
            this.lciCancelButton.Control = this.cancelButton;
            this.lciCancelButton.Location = new System.Drawing.Point(552, 0);
            this.lciCancelButton.Name = "lciCancelButton";
            this.lciCancelButton.Size = new System.Drawing.Size(104, 34);
            this.lciCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciCancelButton.TextVisible = false;
            // 
            // lciSaveDropDownButton
            // 
            this.lciSaveDropDownButton.Control = this.saveDropDownButton;
            this.lciSaveDropDownButton.Location = new System.Drawing.Point(656, 0);
            this.lciSaveDropDownButton.Name = "lciSaveDropDownButton";
            this.lciSaveDropDownButton.Size = new System.Drawing.Size(104, 34);
            this.lciSaveDropDownButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciSaveDropDownButton.TextVisible = false;
            // 
            // lciResetToDefaultButton
            // 
            this.lciResetToDefaultButton.Control = this.resetToDefaultButton;
            this.lciResetToDefaultButton.CustomizationFormText = "layoutControlItem13";
            this.lciResetToDefaultButton.Location = new System.Drawing.Point(0, 0);
            this.lciResetToDefaultButton.Name = "lciResetToDefaultButton";
            this.lciResetToDefaultButton.Size = new System.Drawing.Size(146, 34);
            this.lciResetToDefaultButton.Text = "layoutControlItem13";
            this.lciResetToDefaultButton.TextSize = new System.Drawing.Size(0, 0);
            this.lciResetToDefaultButton.TextVisible = false;
            // 
            // SkinEditorSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabPane1);
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "SkinEditorSettingsView";
            this.Size = new System.Drawing.Size(780, 400);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesLayoutControl)).EndInit();
            this.propertiesLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinEditorSettingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowHiddenProperties.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowPropertyCategoryAttribute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowPropertyDisplayNameAttribute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesLayoutControlRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditShowHiddenProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowPropertyCategoryAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowPropertyDisplayNameAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRemoveProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsLayoutControl)).EndInit();
            this.elementsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowHiddenSkinElement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowSkinElementGroupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowSkinElementDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsLayoutControlRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditShowHiddenSkinElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowSkinElementGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCheckEditAllowSkinElementDisplayName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnRemoveElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageEditorSelectButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommonSettings)).EndInit();
            this.lcCommonSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLightSkinCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePreviewRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCopyScaledInfoFromTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageEditorSelectButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEditAutoSaveInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseInternalSvgIconEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSynchronizeOpenedSkins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCloseLoupe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCloseFindEverything.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommonSettingsRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommonForSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGeneralCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgGeneralCommonSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeLightSkinCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCePreviewRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeSynchronizeOpenedSkins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeAutoSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimeSpanEditAutoSaveInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEditingCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeUseInternalSvgIconEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelDescriptionUseInternalSvgIconEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgEditingCommonSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciImageEditorSelectButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSvgImageEditorSelectButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgToolsCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgToolsCommonSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeCloseLoupe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCeCloseFindEverything)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPage2.ResumeLayout(false);
            this.tabNavigationPage1.ResumeLayout(false);
            this.tabNavigationPage3.ResumeLayout(false);
            this.tabNavigationPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreview)).EndInit();
            this.lcExternalPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlExternalPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalPreviewFileInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExternalPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreviewRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExternalPreviewRootSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddNewExternalPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSbMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSbMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRemoveSelectedExternalPreviewButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGridControlExternalPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSaveDropDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciResetToDefaultButton)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
