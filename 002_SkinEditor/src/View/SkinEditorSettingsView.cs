/*
 * Implements the skin editor's settings dialog page as a DevExpress user control. Its
 * designer-created fields hold four tab pages, layout controls, three grids, many check edits, two
 * binding sources and an MVVM context. The constructor builds those controls and applies the skin
 * font to their appearances. It then lays a text label over the external preview grid, round-trips
 * the two grid filter strings through their grids, and trims layout padding. The
 * ISupportDialogParameters members give the hosting dialog its caption image, its size and a flag
 * that turns off resizing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM.UI;
using SkinEditor.Common;
using SkinEditor.ViewModel;
using SkinEditor.View.Common;
using SkinEditor.Properties;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace SkinEditor.View {
    [ViewType("SkinEditorSettingsView")]
    public partial class SkinEditorSettingsView : DevExpress.XtraEditors.XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Created in the constructor, not by the designer. It is a child of the external preview
        /// grid, docked to fill the grid's whole area, and holds the two-line text that explains
        /// preview applications.
        /// </summary>
        Common.SkinLabelDescription emptyExternalPreviewLabelControl;
        bool isInitialized;
        /// <summary>
        /// Holds the non-visual components created through the designer, following the usual
        /// WinForms user control pattern.
        /// </summary>
        IContainer components;
        SkinLayoutControl propertiesLayoutControl;
        DevExpress.XtraLayout.LayoutControlGroup propertiesLayoutControlRoot;
        DevExpress.XtraEditors.ButtonEdit imageEditorSelectButtonEdit;
        Common.SkinCheckEdit checkEditShowHiddenSkinElement;
        Common.SkinCheckEdit checkEditShowHiddenProperties;
        DevExpress.XtraGrid.GridControl gridControlElement;
        Common.SkinGridView gridViewElement;
        Common.SkinSimpleButton btnRemoveElements;
        DevExpress.XtraEditors.TimeSpanEdit timeSpanEditAutoSaveInterval;
        DevExpress.XtraEditors.ButtonEdit svgImageEditorSelectButtonEdit;
        DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        Common.SkinCheckEdit checkEditAllowSkinElementGroupName;
        Common.SkinCheckEdit checkEditAllowSkinElementDisplayName;
        Common.SkinCheckEdit checkEditAllowPropertyCategoryAttribute;
        Common.SkinCheckEdit checkEditAllowPropertyDisplayNameAttribute;
        SkinLayoutControl lcCommonSettings;
        DevExpress.XtraLayout.LayoutControlGroup lcCommonSettingsRoot;
        DevExpress.XtraBars.Navigation.TabPane tabPane1;
        DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage1;
        DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage2;
        DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage3;
        SkinLayoutControl elementsLayoutControl;
        DevExpress.XtraLayout.LayoutControlGroup elementsLayoutControlRoot;
        SkinLayoutControl mainLayoutControl;
        Common.SkinDropDownButton saveDropDownButton;
        Common.SkinSimpleButton cancelButton;
        DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlRoot;
        BindingSource skinEditorSettingBindingSource;
        /// <summary>
        /// Columns of the elements grid: key, setting type, value, skin category and skin element
        /// name.
        /// </summary>
        GridColumn colKeyElements;
        GridColumn colSettingTypeElements;
        GridColumn colValueElements;
        GridColumn colSkinCategoryElements;
        GridColumn colSkinElementNameElements;
        DevExpress.XtraGrid.GridControl gridControlProperties;
        Common.SkinGridView gridViewProperties;
        /// <summary>
        /// Columns of the properties grid. They repeat the elements grid's set and add a property
        /// name column.
        /// </summary>
        GridColumn colKeyProperties;
        GridColumn colSettingTypeProperties;
        GridColumn colValueProperties;
        GridColumn colSkinCategoryProperties;
        GridColumn colSkinElementNameProperties;
        Common.SkinSimpleButton btnRemoveProperties;
        GridColumn colPropertyNameProperties;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        DevExpress.XtraLayout.LayoutControlItem lciCancelButton;
        DevExpress.XtraLayout.LayoutControlItem lciSaveDropDownButton;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditShowHiddenProperties;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditAllowPropertyCategoryAttribute;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditAllowPropertyDisplayNameAttribute;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
        DevExpress.XtraLayout.LayoutControlItem lciGridControlProperties;
        DevExpress.XtraLayout.LayoutControlItem lciBtnRemoveProperties;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditShowHiddenSkinElement;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditAllowSkinElementGroupName;
        DevExpress.XtraLayout.LayoutControlItem lciCheckEditAllowSkinElementDisplayName;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;
        DevExpress.XtraLayout.LayoutControlItem lciGridControlElement;
        DevExpress.XtraLayout.LayoutControlItem lciBtnRemoveElements;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        Common.SkinSimpleButton resetToDefaultButton;
        DevExpress.XtraLayout.LayoutControlItem lciResetToDefaultButton;
        Common.SkinCheckEdit ceUseInternalSvgIconEditor;
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        Common.SkinCheckEdit ceCopyScaledInfoFromTemplate;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        Common.SkinCheckEdit ceSynchronizeOpenedSkins;
        Common.SkinCheckEdit ceCloseLoupe;
        Common.SkinCheckEdit cePreviewRefresh;
        Common.SkinCheckEdit ceLightSkinCreate;
        DevExpress.XtraBars.Navigation.TabNavigationPage tabNavigationPage4;
        SkinLayoutControl lcExternalPreview;
        DevExpress.XtraGrid.GridControl gridControlExternalPreview;
        Common.SkinGridView gridViewExternalPreview;
        DevExpress.XtraLayout.LayoutControlGroup lcExternalPreviewRoot;
        DevExpress.XtraLayout.LayoutControlItem lciGridControlExternalPreview;
        DevExpress.XtraLayout.LayoutControlGroup lcExternalPreviewRootSpacing;
        Common.SkinSimpleButton addNewExternalPreview;
        DevExpress.XtraLayout.LayoutControlItem lciAddNewExternalPreview;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        BindingSource externalPreviewFileInfoBindingSource;
        /// <summary>
        /// Columns of the external preview grid: the file's full path and the preview's name.
        /// </summary>
        GridColumn colFullFilePath;
        GridColumn colPreviewName;
        Common.SkinSquareSimpleButton sbMoveDown;
        Common.SkinSquareSimpleButton sbMoveUp;
        DevExpress.XtraLayout.LayoutControlItem lciSbMoveUp;
        DevExpress.XtraLayout.LayoutControlItem lciSbMoveDown;
        Common.SkinSquareSimpleButton removeSelectedExternalPreviewButton;
        DevExpress.XtraLayout.LayoutControlItem lciRemoveSelectedExternalPreviewButton;
        DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        Common.SkinLabelDescription labelControl1;
        DevExpress.XtraLayout.LayoutControlItem lciLabelControl1;
        Common.SkinCheckEdit ceAutoSave;
        DevExpress.XtraLayout.LayoutControlGroup lcgEditingCommon;
        DevExpress.XtraLayout.LayoutControlGroup lcgToolsCommon;
        DevExpress.XtraLayout.LayoutControlGroup lcgGeneralCommon;
        Common.SkinLabelDescription labelDescriptionUseInternalSvgIconEditor;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        Common.SkinCheckEdit ceCloseFindEverything;
        DevExpress.XtraLayout.LayoutControlItem lciImageEditorSelectButtonEdit;
        DevExpress.XtraLayout.LayoutControlItem lciSvgImageEditorSelectButtonEdit;
        DevExpress.XtraLayout.LayoutControlItem lciCeUseInternalSvgIconEditor;
        DevExpress.XtraLayout.LayoutControlItem lciLabelDescriptionUseInternalSvgIconEditor;
        DevExpress.XtraLayout.LayoutControlItem lciCeCloseLoupe;
        DevExpress.XtraLayout.LayoutControlItem lciCeCloseFindEverything;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        DevExpress.XtraLayout.LayoutControlItem lciCeLightSkinCreate;
        DevExpress.XtraLayout.LayoutControlItem lciCePreviewRefresh;
        DevExpress.XtraLayout.LayoutControlItem lciCeSynchronizeOpenedSkins;
        DevExpress.XtraLayout.LayoutControlItem lciCeAutoSave;
        DevExpress.XtraLayout.LayoutControlItem lciTimeSpanEditAutoSaveInterval;
        DevExpress.XtraLayout.LayoutControlGroup lcgCommonForSpacing;
        DevExpress.XtraLayout.LayoutControlGroup lcgGeneralCommonSpacing;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup15;
        DevExpress.XtraLayout.LayoutControlGroup lcgToolsCommonSpacing;
        DevExpress.XtraLayout.LayoutControlGroup lcgEditingCommonSpacing;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup18;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// InitializeComponent has to run first, because InitializeFont and every later step read
        /// fields that it fills in. Calling them before it would dereference unset fields.
        /// </summary>
        public SkinEditorSettingsView() {
            InitializeComponent();
            InitializeFont();
            // With Dock Fill and the grid control as Parent, the label covers the grid's client
            // area. AutoSizeMode None stops it from shrinking or growing to fit its text, so the
            // docking decides its size.
            emptyExternalPreviewLabelControl = new SkinLabelDescription {
                Dock = DockStyle.Fill,
                AutoSizeMode = LabelAutoSizeMode.None,
                Parent = gridControlExternalPreview
            };
            // NoWrap means the only line break is the explicit Environment.NewLine between the two
            // sentences. Center alignment and a 50-pixel padding on every side keep the text away
            // from the grid's edges.
            emptyExternalPreviewLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            emptyExternalPreviewLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            emptyExternalPreviewLabelControl.Padding = new Padding(50);
            emptyExternalPreviewLabelControl.Text = "External Preview Applications allow you to live-preview a currently opened skins." +
                Environment.NewLine +
                "Click the Add button to choose any C#/VB.NET application as a preview app.";
            // elementFilter is written into the grid and then read back from ActiveFilterString.
            // From this point on, the field holds the same text the grid reports for its active
            // filter, not just the text first assigned.
            gridViewElement.ActiveFilterString = elementFilter;
            elementFilter = gridViewElement.ActiveFilterString;
            // The same write-then-read round trip, done for the properties grid and its
            // propertiesFilter field.
            gridViewProperties.ActiveFilterString = propertiesFilter;
            propertiesFilter = gridViewProperties.ActiveFilterString;
            // Only the bottom padding changes. Left, right and top are copied from the current
            // value, and the bottom becomes 5 on both the elements root and the properties root.
            // For example, a padding of (10, 10, 10, 10) becomes (10, 10, 10, 5).
            elementsLayoutControlRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(elementsLayoutControlRoot.Padding.Left, elementsLayoutControlRoot.Padding.Right, elementsLayoutControlRoot.Padding.Top, 5);
            propertiesLayoutControlRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(propertiesLayoutControlRoot.Padding.Left, propertiesLayoutControlRoot.Padding.Right, propertiesLayoutControlRoot.Padding.Top, 5);
            // The common settings root and lcgCommonForSpacing both lose their bottom gap (set to
            // 0). All other sides keep their designer values.
            lcCommonSettingsRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(lcCommonSettingsRoot.Padding.Left, lcCommonSettingsRoot.Padding.Right, lcCommonSettingsRoot.Padding.Top, 0);
            lcgCommonForSpacing.Spacing = new DevExpress.XtraLayout.Utils.Padding(lcgCommonForSpacing.Spacing.Left, lcgCommonForSpacing.Spacing.Right, lcgCommonForSpacing.Spacing.Top, 0);
            // The description label loses its top spacing and the internal SVG icon editor check
            // edit loses its bottom spacing. This closes the gap between the two items at the edge
            // they share.
            lciLabelDescriptionUseInternalSvgIconEditor.Spacing = new DevExpress.XtraLayout.Utils.Padding(lciLabelDescriptionUseInternalSvgIconEditor.Spacing.Left, lciLabelDescriptionUseInternalSvgIconEditor.Spacing.Right, 0, lciLabelDescriptionUseInternalSvgIconEditor.Spacing.Bottom);
            lciCeUseInternalSvgIconEditor.Spacing = new DevExpress.XtraLayout.Utils.Padding(lciCeUseInternalSvgIconEditor.Spacing.Left, lciCeUseInternalSvgIconEditor.Spacing.Right, lciCeUseInternalSvgIconEditor.Spacing.Top, 0);
        }
        /// <summary>
        /// Supplies the hosting dialog's caption image, read from the project resources on each
        /// get.
        /// </summary>
        Image ISupportDialogParameters.CaptionImage {
            get { return Resources.SkinEditorSettings; }
        }
        /// <summary>
        /// Passes each appearance object to SkinAppearance.ApplyFont, one call per object. The
        /// objects are the control's own appearance and the tab pane, then the normal and focused
        /// control appearances plus the group, item caption and tab header appearances of the
        /// properties and elements layouts. After those come five areas of each grid view and the
        /// appearances of two editors.
        /// </summary>
        void InitializeFont() {
            SkinAppearance.ApplyFont(Appearance);
            SkinAppearance.ApplyFont(tabPane1.Appearance);
            SkinAppearance.ApplyFont(propertiesLayoutControl.Appearance.Control);
            SkinAppearance.ApplyFont(propertiesLayoutControl.Appearance.ControlFocused);
            SkinAppearance.ApplyFont(propertiesLayoutControlRoot.AppearanceGroup);
            SkinAppearance.ApplyFont(propertiesLayoutControlRoot.AppearanceItemCaption);
            SkinAppearance.ApplyFont(propertiesLayoutControlRoot.AppearanceTabPage.Header);
            SkinAppearance.ApplyFont(elementsLayoutControl.Appearance.Control);
            SkinAppearance.ApplyFont(elementsLayoutControl.Appearance.ControlFocused);
            SkinAppearance.ApplyFont(elementsLayoutControlRoot.AppearanceGroup);
            SkinAppearance.ApplyFont(elementsLayoutControlRoot.AppearanceItemCaption);
            SkinAppearance.ApplyFont(elementsLayoutControlRoot.AppearanceTabPage.Header);
            // Each grid view gets the same five areas: row, header panel, filter panel, group
            // panel and group row. The elements, properties and external preview grids are handled
            // one after another in that order.
            SkinAppearance.ApplyFont(gridViewElement.Appearance.Row);
            SkinAppearance.ApplyFont(gridViewElement.Appearance.HeaderPanel);
            SkinAppearance.ApplyFont(gridViewElement.Appearance.FilterPanel);
            SkinAppearance.ApplyFont(gridViewElement.Appearance.GroupPanel);
            SkinAppearance.ApplyFont(gridViewElement.Appearance.GroupRow);
            SkinAppearance.ApplyFont(gridViewProperties.Appearance.Row);
            SkinAppearance.ApplyFont(gridViewProperties.Appearance.HeaderPanel);
            SkinAppearance.ApplyFont(gridViewProperties.Appearance.FilterPanel);
            SkinAppearance.ApplyFont(gridViewProperties.Appearance.GroupPanel);
            SkinAppearance.ApplyFont(gridViewProperties.Appearance.GroupRow);
            SkinAppearance.ApplyFont(gridViewExternalPreview.Appearance.Row);
            SkinAppearance.ApplyFont(gridViewExternalPreview.Appearance.HeaderPanel);
            SkinAppearance.ApplyFont(gridViewExternalPreview.Appearance.FilterPanel);
            SkinAppearance.ApplyFont(gridViewExternalPreview.Appearance.GroupPanel);
            SkinAppearance.ApplyFont(gridViewExternalPreview.Appearance.GroupRow);
            // For these two editors, the font goes on Properties.Appearance, the appearance object
            // the repository properties keep for the editor.
            SkinAppearance.ApplyFont(ceUseInternalSvgIconEditor.Properties.Appearance);
            SkinAppearance.ApplyFont(timeSpanEditAutoSaveInterval.Properties.Appearance);
        }
        /// <summary>
        /// Hands the dialog the shared default size defined for sizable forms, rather than a size
        /// specific to this view.
        /// </summary>
        Size ISupportDialogParameters.FormSize {
            get { return DefaultDialogParameters.DefaultSizableFormSize; }
        }
        /// <summary>
        /// Always false, so the dialog cannot be resized away from the FormSize given above.
        /// </summary>
        bool ISupportDialogParameters.AllowFormResize {
            get { return false; }
        }
    }
}
