/*
 * Builds and drives a fixed-size dialog for creating a skin from a template: a name box, a
 * searchable template grid grouped by category, a light-skin check box, a target-project combo,
 * and ADD and CANCEL buttons. The designer code creates the controls, the constructor adjusts
 * fonts and spacing, and OnLoad binds everything once to NewSkinItemViewModel through
 * mvvmContext1. Grid event handlers make the check-box column act like radio buttons, so only one
 * template is checked and copied to the view model's TemplateSkin. Categories are ordered by their
 * skin-category value rather than by their text.
 */
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SkinEditor.View {
    /// <summary>
    /// Registers the control under this name so DevExpress MVVM view services can create it by that
    /// string.
    /// </summary>
    [ViewType("NewSkinItemView")]
    public class NewSkinItemView : DevExpress.XtraEditors.XtraUserControl, SkinEditor.Common.ISupportDialogParameters
    {
        /// <summary>
        /// Set on the first real load so the bindings are created once, even if OnLoad runs again.
        /// </summary>
        bool isInitialized;

        public NewSkinItemView()
        {
            InitializeComponent();
            InitializeFont();
            // Setting the grid item's top spacing to 0 and the search item's bottom spacing to -1
            // pulls the grid up against the search box above it.
            layoutControlItem40.Spacing = new DevExpress.XtraLayout.Utils.Padding(layoutControlItem40.Spacing.Left, layoutControlItem40.Spacing.Right, 0, layoutControlItem40.Spacing.Bottom);
            layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(layoutControlItem4.Spacing.Left, layoutControlItem4.Spacing.Right, layoutControlItem4.Spacing.Top, -1);
        }
        #region ISupportDialogParameters

        /// <summary>
        /// The dialog has a fixed size and cannot be resized: the default width, and a height that
        /// holds the whole layout (681 high as designed) below the title, so ADD and CANCEL show.
        /// </summary>
        Size SkinEditor.Common.ISupportDialogParameters.FormSize
        {
            get
            {
                return new Size(SkinEditor.Common.DefaultDialogParameters.DefaultNotSizableFormSize.Width, 820);
            }
        }

        bool SkinEditor.Common.ISupportDialogParameters.AllowFormResize { get { return false; } }

        Image SkinEditor.Common.ISupportDialogParameters.CaptionImage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so whatever ApplyFont sets replaces the designer's
        /// fonts, such as the 6.75 pt captions, instead of being overwritten by them.
        /// </summary>
        private void InitializeFont()
        {
            SkinEditor.Common.SkinAppearance.ApplyFont(Appearance);
            SkinEditor.Common.SkinAppearance.ApplyFont(dataLayoutControl1.Appearance.Control);
            SkinEditor.Common.SkinAppearance.ApplyFont(dataLayoutControl1.Appearance.ControlFocused);
            SkinEditor.Common.SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceGroup);
            SkinEditor.Common.SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceItemCaption);
            SkinEditor.Common.SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceTabPage.Header);
            SkinEditor.Common.SkinAppearance.ApplyFont(gridView1.Appearance.Row);
            SkinEditor.Common.SkinAppearance.ApplyFont(gridView1.Appearance.HeaderPanel);
            SkinEditor.Common.SkinAppearance.ApplyFont(gridView1.Appearance.FilterPanel);
            SkinEditor.Common.SkinAppearance.ApplyFont(gridView1.Appearance.GroupPanel);
            SkinEditor.Common.SkinAppearance.ApplyFont(gridView1.Appearance.GroupRow);
        }
        #endregion
        /// <summary>
        /// The order of the two guards matters: in the designer the flag stays false and no view
        /// model is touched.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (isInitialized) return;
            if (mvvmContext1.IsDesignMode)
                return;
            isInitialized = true;
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .SetBinding(gridControlAddSkinItem, x => x.DataSource, x => x.TemplateSkins);
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .SetBinding(skinNameTextEdit, x => x.EditValue, x => x.SkinName);
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .SetBinding(ceLightSkinCreate, x => x.Checked, x => x.UseLightSkin);
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .BindCommand(simpleButton1, x => x.CreateSkin());
            // This binding replaces the designer's fixed DialogResult.Yes, so clicking ADD only
            // runs CreateSkin, and the dialog closes only once the view model sets
            // ShouldCloseDialog.
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .SetBinding(simpleButton1, x => x.DialogResult, x => x.ShouldCloseDialog,
                    args => args ? DialogResult.Yes : DialogResult.None);
            #region ImageComboBox
            // Read once at load: with a single project, or none, the combo is shown but disabled,
            // and later changes to Projects do not re-enable it.
            cbProjects.Enabled = mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>().ViewModel.Projects.Count > 1;
            // Each project becomes an item with its Name as caption and the project itself as
            // value; Equals matches existing items to entities when the collection changes.
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .SetItemsSourceBinding(cbProjects.Properties, cb => cb.Items, x => x.Projects,
                    (item, other) => Equals(item, other), (entity) => new DevExpress.XtraEditors.Controls.ImageComboBoxItem(entity.Name, entity),
                    null, null);
            // Two-way: the combo's SelectedValueChanged pushes EditValue into SelectedProject, and
            // a change to SelectedProject writes back into EditValue.
            mvvmContext1.OfType<ViewModel.NewSkinItemViewModel>()
                .WithEvent<DevExpress.XtraEditors.ImageComboBoxEdit, EventArgs>(cbProjects, nameof(cbProjects.SelectedValueChanged))
                .SetBinding(x => x.SelectedProject, args => cbProjects.EditValue, (imageCombobox, project) => { imageCombobox.EditValue = project; });
            #endregion
        }

        /// <summary>
        /// Together with the EditValueChanging handler, keeps exactly one template checked. The row
        /// is matched by SkinName, so every template with the clicked name is left as is and the
        /// last one becomes TemplateSkin. All others are cleared, and ResetItem tells the grid to
        /// repaint each cleared row.
        /// </summary>
        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == colSelected)
            {
                var vm = mvvmContext1.GetViewModel<ViewModel.NewSkinItemViewModel>();
                var skinName = gridView1.GetRowCellValue(e.RowHandle, colSkinName) as string;
                for (int i = 0; i < vm.TemplateSkins.Count; i++)
                {
                    var templateSkin = vm.TemplateSkins[i];
                    if (skinName == templateSkin.SkinName)
                    {
                        vm.TemplateSkin = templateSkin;
                        continue;
                    }
                    templateSkin.Selected = false;
                    vm.TemplateSkins.ResetItem(i);
                }
            }
        }

        /// <summary>
        /// Blocks unchecking by click: a checked box stays checked until another row is checked and
        /// the loop above clears it.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Dropdown items are 30 px high, the same as the combo's fixed 30 px editor height.
        /// </summary>
        private void Properties_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 30;
        }

        /// <summary>
        /// colCategory uses custom sort, and the grid both sorts and groups by it, so this sets the
        /// group order. Each category text is matched to the first skin with that DisplayCategory,
        /// falling back to the default category info, and the SkinCategory values are subtracted.
        /// For example, 3 and 1 give 2, so the first row's group comes after the second's.
        /// </summary>
        private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == colCategory)
            {
                e.Handled = true;
                var category1 = DevExpress.Skins.SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == e.Value1.ToString()).FirstOrDefault()
                   ?? ViewModel.TemplateSkinViewModel.DefaultCategoryInfo;
                var categor2 = DevExpress.Skins.SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == e.Value2.ToString()).FirstOrDefault()
                   ?? ViewModel.TemplateSkinViewModel.DefaultCategoryInfo;
                e.Result = category1.SkinCategory - categor2.SkinCategory;
            }
        }

        /// <summary>
        /// Writes the check value to the row at once, not when the editor closes, so the
        /// single-selection handler runs on the click.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            gridView1.PostEditor();
        }

        /// <summary>
        /// components owns the container-created parts, such as the binding source and
        /// mvvmContext1; disposing it releases them with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The search box filters gridControlAddSkinItem, whose view shows one group level by
        /// category with column headers, menus and grid lines hidden. Selected, SkinName and
        /// Category are the only bound columns, and only Selected can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dataLayoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            searchControl1 = new DevExpress.XtraEditors.SearchControl();
            gridControlAddSkinItem = new DevExpress.XtraGrid.GridControl();
            templateSkinBindingSource = new System.Windows.Forms.BindingSource(components);
            gridView1 = new SkinEditor.View.Common.SkinGridView();
            colSkinName = new DevExpress.XtraGrid.Columns.GridColumn();
            colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            cbProjects = new DevExpress.XtraEditors.ImageComboBoxEdit();
            simpleButton2 = new SkinEditor.View.Common.SkinSimpleButton();
            simpleButton1 = new SkinEditor.View.Common.SkinDropDownButton();
            skinNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            ceLightSkinCreate = new SkinEditor.View.Common.SkinCheckEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            ItemForSkinName = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem40 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            lciCeLightSkinCreate = new DevExpress.XtraLayout.LayoutControlItem();
            dataLayoutControlAddSkin = new SkinEditor.Common.SkinLayoutControl();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControl3 = new SkinEditor.Common.SkinLayoutControl();
            layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(components);
            ((System.ComponentModel.ISupportInitialize)(dataLayoutControl1)).BeginInit();
            dataLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(searchControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlAddSkinItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(templateSkinBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbProjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(skinNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ceLightSkinCreate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ItemForSkinName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciCeLightSkinCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataLayoutControlAddSkin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mvvmContext1)).BeginInit();
            SuspendLayout();
            // 
            // dataLayoutControl1
            // 
            dataLayoutControl1.AllowCustomization = false;
            dataLayoutControl1.Controls.Add(searchControl1);
            dataLayoutControl1.Controls.Add(cbProjects);
            dataLayoutControl1.Controls.Add(simpleButton2);
            dataLayoutControl1.Controls.Add(simpleButton1);
            dataLayoutControl1.Controls.Add(skinNameTextEdit);
            dataLayoutControl1.Controls.Add(gridControlAddSkinItem);
            dataLayoutControl1.Controls.Add(ceLightSkinCreate);
            dataLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            dataLayoutControl1.Location = new System.Drawing.Point(0, 0);
            dataLayoutControl1.Name = "dataLayoutControl1";
            dataLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(673, 112, 481, 742);
            dataLayoutControl1.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            dataLayoutControl1.Root = layoutControlGroup1;
            dataLayoutControl1.Size = new System.Drawing.Size(512, 681);
            dataLayoutControl1.TabIndex = 0;
            dataLayoutControl1.Text = "dataLayoutControl1";
            // 
            // searchControl1
            // 
            searchControl1.Client = gridControlAddSkinItem;
            searchControl1.Location = new System.Drawing.Point(24, 112);
            searchControl1.Name = "searchControl1";
            searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            searchControl1.Properties.Client = gridControlAddSkinItem;
            searchControl1.Properties.FindDelay = 100;
            searchControl1.Size = new System.Drawing.Size(464, 20);
            searchControl1.StyleController = dataLayoutControl1;
            searchControl1.TabIndex = 14;
            // 
            // gridControlAddSkinItem
            // 
            gridControlAddSkinItem.DataSource = templateSkinBindingSource;
            gridControlAddSkinItem.Location = new System.Drawing.Point(24, 136);
            gridControlAddSkinItem.MainView = gridView1;
            gridControlAddSkinItem.Name = "gridControlAddSkinItem";
            gridControlAddSkinItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckEdit1});
            gridControlAddSkinItem.Size = new System.Drawing.Size(464, 336);
            gridControlAddSkinItem.TabIndex = 9;
            gridControlAddSkinItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            // 
            // templateSkinBindingSource
            // 
            templateSkinBindingSource.DataSource = typeof(SkinEditor.ViewModel.TemplateSkinViewModel);
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colSkinName,
            colSelected,
            colCategory});
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            gridView1.GridControl = gridControlAddSkinItem;
            gridView1.GroupCount = 1;
            gridView1.GroupFormat = "[#image]{1} {2}";
            gridView1.GroupRowHeight = 24;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsMenu.EnableFooterMenu = false;
            gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            gridView1.OptionsSelection.UseIndicatorForSelection = false;
            gridView1.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            gridView1.OptionsView.ShowColumnHeaders = false;
            gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanging);
            gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(gridView1_CustomColumnSort);
            // 
            // colSkinName
            // 
            colSkinName.FieldName = "SkinName";
            colSkinName.Name = "colSkinName";
            colSkinName.OptionsColumn.AllowEdit = false;
            colSkinName.Visible = true;
            colSkinName.VisibleIndex = 1;
            colSkinName.Width = 421;
            // 
            // colSelected
            // 
            colSelected.ColumnEdit = repositoryItemCheckEdit1;
            colSelected.FieldName = "Selected";
            colSelected.MaxWidth = 41;
            colSelected.MinWidth = 41;
            colSelected.Name = "colSelected";
            colSelected.Visible = true;
            colSelected.VisibleIndex = 0;
            colSelected.Width = 41;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Caption = "";
            repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
            repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(repositoryItemCheckEdit1_EditValueChanged);
            repositoryItemCheckEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(repositoryItemCheckEdit1_EditValueChanging);
            // 
            // colCategory
            // 
            colCategory.FieldName = "Category";
            colCategory.Name = "colCategory";
            colCategory.OptionsColumn.ReadOnly = true;
            colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            colCategory.Visible = true;
            colCategory.VisibleIndex = 2;
            colCategory.Width = 643;
            // 
            // cbProjects
            // 
            cbProjects.Location = new System.Drawing.Point(24, 563);
            cbProjects.MaximumSize = new System.Drawing.Size(0, 30);
            cbProjects.MinimumSize = new System.Drawing.Size(0, 30);
            cbProjects.Name = "cbProjects";
            cbProjects.Properties.AllowFocused = false;
            cbProjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbProjects.Properties.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(Properties_MeasureItem);
            cbProjects.Size = new System.Drawing.Size(464, 30);
            cbProjects.StyleController = dataLayoutControl1;
            cbProjects.TabIndex = 13;
            // 
            // simpleButton2
            // 
            simpleButton2.AllowFocus = false;
            simpleButton2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            simpleButton2.Appearance.Options.UseFont = true;
            simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            simpleButton2.Location = new System.Drawing.Point(296, 639);
            simpleButton2.MaximumSize = new System.Drawing.Size(0, 30);
            simpleButton2.MinimumSize = new System.Drawing.Size(0, 30);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            simpleButton2.Size = new System.Drawing.Size(100, 30);
            simpleButton2.StyleController = dataLayoutControl1;
            simpleButton2.TabIndex = 12;
            simpleButton2.Text = "CANCEL";
            // 
            // simpleButton1
            // 
            simpleButton1.AllowFocus = false;
            simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            simpleButton1.Appearance.Options.UseFont = true;
            simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            simpleButton1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            simpleButton1.DropDownButtonPadding = new System.Windows.Forms.Padding(-22, 0, 0, 0);
            simpleButton1.Location = new System.Drawing.Point(400, 639);
            simpleButton1.MaximumSize = new System.Drawing.Size(0, 30);
            simpleButton1.MinimumSize = new System.Drawing.Size(90, 30);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            simpleButton1.Size = new System.Drawing.Size(100, 30);
            simpleButton1.StyleController = dataLayoutControl1;
            simpleButton1.TabIndex = 11;
            simpleButton1.Text = "ADD";
            // 
            // skinNameTextEdit
            // 
            skinNameTextEdit.Location = new System.Drawing.Point(24, 39);
            skinNameTextEdit.MaximumSize = new System.Drawing.Size(0, 30);
            skinNameTextEdit.MinimumSize = new System.Drawing.Size(0, 30);
            skinNameTextEdit.Name = "skinNameTextEdit";
            skinNameTextEdit.Size = new System.Drawing.Size(464, 30);
            skinNameTextEdit.StyleController = dataLayoutControl1;
            skinNameTextEdit.TabIndex = 9;
            // 
            // ceLightSkinCreate
            // 
            ceLightSkinCreate.Location = new System.Drawing.Point(24, 500);
            ceLightSkinCreate.Name = "ceLightSkinCreate";
            ceLightSkinCreate.Properties.AllowFocused = false;
            ceLightSkinCreate.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            ceLightSkinCreate.Properties.Appearance.Options.UseFont = true;
            ceLightSkinCreate.Properties.Caption = "Create light skin";
            ceLightSkinCreate.Size = new System.Drawing.Size(107, 20);
            ceLightSkinCreate.StyleController = dataLayoutControl1;
            ceLightSkinCreate.TabIndex = 15;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1,
            emptySpaceItem1,
            layoutControlItem2,
            layoutControlGroup2,
            layoutControlGroup5,
            layoutControlGroup7,
            emptySpaceItem2,
            layoutControlGroup8});
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(512, 681);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = simpleButton1;
            layoutControlItem1.Location = new System.Drawing.Point(388, 627);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(104, 34);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 627);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(284, 34);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButton2;
            layoutControlItem2.Location = new System.Drawing.Point(284, 627);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(104, 34);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForSkinName});
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(492, 73);
            // 
            // ItemForSkinName
            // 
            ItemForSkinName.Control = skinNameTextEdit;
            ItemForSkinName.Location = new System.Drawing.Point(0, 0);
            ItemForSkinName.Name = "ItemForSkinName";
            ItemForSkinName.Size = new System.Drawing.Size(468, 49);
            ItemForSkinName.Text = "SKIN NAME";
            ItemForSkinName.TextLocation = DevExpress.Utils.Locations.Top;
            ItemForSkinName.TextSize = new System.Drawing.Size(74, 12);
            // 
            // layoutControlGroup5
            // 
            layoutControlGroup5.GroupBordersVisible = false;
            layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem40,
            layoutControlItem4});
            layoutControlGroup5.Location = new System.Drawing.Point(0, 73);
            layoutControlGroup5.Name = "layoutControlGroup5";
            layoutControlGroup5.Size = new System.Drawing.Size(492, 403);
            // 
            // layoutControlItem40
            // 
            layoutControlItem40.Control = gridControlAddSkinItem;
            layoutControlItem40.CustomizationFormText = "layoutControlItem10";
            layoutControlItem40.Location = new System.Drawing.Point(0, 39);
            layoutControlItem40.Name = "layoutControlItem40";
            layoutControlItem40.Size = new System.Drawing.Size(468, 340);
            layoutControlItem40.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem40.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = searchControl1;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(468, 39);
            layoutControlItem4.Text = "SKIN TEMPLATE";
            layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem4.TextSize = new System.Drawing.Size(74, 12);
            // 
            // layoutControlGroup7
            // 
            layoutControlGroup7.GroupBordersVisible = false;
            layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem3});
            layoutControlGroup7.Location = new System.Drawing.Point(0, 524);
            layoutControlGroup7.Name = "layoutControlGroup7";
            layoutControlGroup7.Size = new System.Drawing.Size(492, 73);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = cbProjects;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(468, 49);
            layoutControlItem3.Text = "TARGET PROJECT";
            layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem3.TextSize = new System.Drawing.Size(74, 12);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 597);
            emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 30);
            emptySpaceItem2.MinSize = new System.Drawing.Size(10, 30);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(492, 30);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup8
            // 
            layoutControlGroup8.CustomizationFormText = "layoutControlGroup7";
            layoutControlGroup8.GroupBordersVisible = false;
            layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lciCeLightSkinCreate});
            layoutControlGroup8.Location = new System.Drawing.Point(0, 476);
            layoutControlGroup8.Name = "layoutControlGroup8";
            layoutControlGroup8.Size = new System.Drawing.Size(492, 48);
            layoutControlGroup8.Text = "layoutControlGroup7";
            // 
            // lciCeLightSkinCreate
            // 
            lciCeLightSkinCreate.Control = ceLightSkinCreate;
            lciCeLightSkinCreate.CustomizationFormText = "lciCeLightSkinCreate";
            lciCeLightSkinCreate.Location = new System.Drawing.Point(0, 0);
            lciCeLightSkinCreate.Name = "lciCeLightSkinCreate";
            lciCeLightSkinCreate.Size = new System.Drawing.Size(468, 24);
            lciCeLightSkinCreate.TextSize = new System.Drawing.Size(0, 0);
            lciCeLightSkinCreate.TextVisible = false;
            // 
            // dataLayoutControlAddSkin
            // 
            dataLayoutControlAddSkin.Dock = System.Windows.Forms.DockStyle.Fill;
            dataLayoutControlAddSkin.Location = new System.Drawing.Point(0, 32);
            dataLayoutControlAddSkin.Name = "dataLayoutControlAddSkin";
            dataLayoutControlAddSkin.Root = layoutControlGroup3;
            dataLayoutControlAddSkin.Size = new System.Drawing.Size(1366, 831);
            dataLayoutControlAddSkin.TabIndex = 0;
            dataLayoutControlAddSkin.Text = "dataLayoutControl1";
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlGroup4});
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.Size = new System.Drawing.Size(1366, 831);
            layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.AllowDrawBackground = false;
            layoutControlGroup4.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup4.GroupBordersVisible = false;
            layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup4.Name = "autoGeneratedGroup0";
            layoutControlGroup4.Size = new System.Drawing.Size(1346, 811);
            // 
            // layoutControl3
            // 
            layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl3.Location = new System.Drawing.Point(0, 32);
            layoutControl3.Name = "layoutControl3";
            layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(898, 558, 650, 400);
            layoutControl3.Root = layoutControlGroup9;
            layoutControl3.Size = new System.Drawing.Size(1366, 831);
            layoutControl3.TabIndex = 0;
            layoutControl3.Text = "layoutControl3";
            // 
            // layoutControlGroup9
            // 
            layoutControlGroup9.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup9.GroupBordersVisible = false;
            layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            emptySpaceItem3,
            emptySpaceItem4});
            layoutControlGroup9.Name = "Root";
            layoutControlGroup9.Size = new System.Drawing.Size(1366, 831);
            layoutControlGroup9.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new System.Drawing.Point(422, 0);
            emptySpaceItem3.Name = "emptySpaceItem4";
            emptySpaceItem3.Size = new System.Drawing.Size(924, 811);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            emptySpaceItem4.Name = "emptySpaceItem5";
            emptySpaceItem4.Size = new System.Drawing.Size(422, 811);
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // mvvmContext1
            // 
            mvvmContext1.ContainerControl = this;
            mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.NewSkinItemViewModel);
            // 
            // NewSkinItemView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(dataLayoutControl1);
            Name = "NewSkinItemView";
            Size = new System.Drawing.Size(512, 681);
            ((System.ComponentModel.ISupportInitialize)(dataLayoutControl1)).EndInit();
            dataLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(searchControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlAddSkinItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(templateSkinBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbProjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(skinNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ceLightSkinCreate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ItemForSkinName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciCeLightSkinCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataLayoutControlAddSkin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mvvmContext1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private SkinEditor.Common.SkinLayoutControl dataLayoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit skinNameTextEdit;
        private DevExpress.XtraGrid.GridControl gridControlAddSkinItem;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSkinName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private SkinEditor.Common.SkinLayoutControl dataLayoutControlAddSkin;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private SkinEditor.Common.SkinLayoutControl layoutControl3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        /// <summary>
        /// Its ViewModelType is NewSkinItemViewModel; OnLoad resolves that view model through this
        /// context, and the grid handlers read it through GetViewModel.
        /// </summary>
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private SkinEditor.View.Common.SkinGridView gridView1;
        private System.Windows.Forms.BindingSource templateSkinBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSkinName;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// The ADD button; its DialogResult is bound in OnLoad and its click runs CreateSkin.
        /// </summary>
        private SkinEditor.View.Common.SkinDropDownButton simpleButton1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The CANCEL button, which closes the dialog with DialogResult.Cancel and has no binding.
        /// </summary>
        private SkinEditor.View.Common.SkinSimpleButton simpleButton2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// The target-project selector; its items and selection come only from the bindings in
        /// OnLoad.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cbProjects;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private SkinEditor.View.Common.SkinCheckEdit ceLightSkinCreate;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem lciCeLightSkinCreate;
    }
}
