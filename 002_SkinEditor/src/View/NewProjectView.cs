/*
 * Binds the new-project form to NewSkinProjectViewModel: project name and location text, the
 * light-skin and load-new-elements options, and a template grid whose data source is
 * TemplateSkins. The location editor's button runs SelectLocationForNewProject, and CREATE runs
 * CreateProject while its DialogResult follows ShouldCloseDialog. Clicking a template row toggles
 * its Selected, and the category column sorts through
 * FilterSkinItemCollectionView.SortSkinCategory. The bindings are made once in OnLoad and are
 * skipped in design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// New project page: project name, location and the template skins to start from (one skin item
    /// per checked template). Used as the "NewProjectView" dialog and as the first page of the start
    /// form (ProjectDialogView.newSkinProjectView1), which handles createProjectSimpleButton itself.
    /// </summary>
    [ViewType("NewProjectView")]
    public class NewProjectView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext1;
        public SkinSimpleButton createProjectSimpleButton;
        TextEdit teProjectName;
        ButtonEdit beLocation;
        SkinCheckEdit ceLightSkin;
        SkinCheckEdit ceLoadNewElements;
        GridControl gridControlTemplates;
        SkinGridView gridViewTemplates;
        GridColumn colSelected;
        GridColumn colSkinName;
        GridColumn colCategory;
        bool isInitialized;

        public NewProjectView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultNotSizableFormSize; } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext1.OfType<NewSkinProjectViewModel>();
            fluentAPI.SetBinding(teProjectName, x => x.Text, x => x.ProjectName);
            fluentAPI.SetBinding(beLocation, x => x.Text, x => x.Location);
            fluentAPI.SetBinding(ceLightSkin, x => x.Checked, x => x.UseLightSkin);
            fluentAPI.SetBinding(ceLoadNewElements, x => x.Checked, x => x.LoadNewElements);
            // The grid's DataSource is a binding target, so it follows TemplateSkins when the view
            // model raises a change for that property.
            fluentAPI.SetBinding(gridControlTemplates, x => x.DataSource, x => x.TemplateSkins);
            fluentAPI.EventToCommand<ButtonPressedEventArgs>(beLocation, nameof(ButtonEdit.ButtonClick), x => x.SelectLocationForNewProject());
            fluentAPI.BindCommand(createProjectSimpleButton, x => x.CreateProject());
            // The dialog closes only when the chosen names are free (ShouldCloseDialog).
            fluentAPI.SetBinding(createProjectSimpleButton, x => x.DialogResult, x => x.ShouldCloseDialog,
                close => close ? DialogResult.OK : DialogResult.None);
        }
        void OnGridRowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
            // Rows with no TemplateSkinViewModel behind them are ignored.
            var template = gridViewTemplates.GetRow(e.RowHandle) as TemplateSkinViewModel;
            if(template == null) return;
            // Every column is read-only, so this toggle is the only way to check a template;
            // RefreshRow redraws the check at once.
            template.Selected = !template.Selected;
            gridViewTemplates.RefreshRow(e.RowHandle);
        }
        void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            // Only colCategory has SortMode set to Custom. It is ordered by its SkinCategory value
            // rather than by caption text, and other columns are left to the grid.
            if(e.Column == colCategory)
                FilterSkinItemCollectionView.SortSkinCategory(e);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext1 = DialogLayout.CreateContext(this, this.components, typeof(NewSkinProjectViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.teProjectName = DialogLayout.AddField(body, "PROJECT NAME", new TextEdit());
            this.beLocation = DialogLayout.AddField(body, "LOCATION", new ButtonEdit());
            this.gridControlTemplates = DialogLayout.AddFill(body, "TEMPLATE SKINS", new GridControl());
            this.gridViewTemplates = new SkinGridView();
            this.gridControlTemplates.MainView = this.gridViewTemplates;
            this.colSelected = new GridColumn() { FieldName = "Selected", Caption = " ", Visible = true, VisibleIndex = 0, Width = 30 };
            this.colSkinName = new GridColumn() { FieldName = "SkinName", Caption = "Skin", Visible = true, VisibleIndex = 1 };
            this.colCategory = new GridColumn() { FieldName = "Category", Caption = "Category", Visible = true, VisibleIndex = 2 };
            this.colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colSelected.OptionsColumn.AllowEdit = false;
            this.colSkinName.OptionsColumn.AllowEdit = false;
            this.colCategory.OptionsColumn.AllowEdit = false;
            this.gridViewTemplates.Columns.AddRange(new GridColumn[] { this.colSelected, this.colSkinName, this.colCategory });
            this.gridViewTemplates.OptionsView.ShowGroupPanel = false;
            this.gridViewTemplates.RowClick += OnGridRowClick;
            this.gridViewTemplates.CustomColumnSort += OnCustomColumnSort;
            this.ceLightSkin = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceLightSkin.Properties.Caption = "Create light skins (only the elements that differ from the template)";
            this.ceLoadNewElements = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceLoadNewElements.Properties.Caption = "Load new elements from the template";
            this.createProjectSimpleButton = DialogLayout.AddButton(bar, "CREATE", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "NewProjectView";
            this.Size = new Size(400, 600);
        }
    }
}
