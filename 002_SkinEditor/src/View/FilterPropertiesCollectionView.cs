using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Check list of properties to paste; Apply closes with OK and the caller reads the checked
    /// wrappers from the view model's Result.
    /// </summary>
    [ViewType("FilterPropertiesCollectionView")]
    public class FilterPropertiesCollectionView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        public SkinSimpleButton btnApply;
        SkinSimpleButton btnCancel;
        SkinLabelDescription lblDescription;
        GridControl gridControl;
        SkinGridView gridView;
        GridColumn colSelected;
        GridColumn colName;
        LabelControl linkSelectAll;
        LabelControl linkClearSelection;
        bool isInitialized;

        public FilterPropertiesCollectionView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion

        FilterPropertiesCollectionViewModel ViewModel { get { return mvvmContext.GetViewModel<FilterPropertiesCollectionViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<FilterPropertiesCollectionViewModel>();
            var vm = fluentAPI.ViewModel;
            fluentAPI.SetBinding(btnApply, x => x.Text, x => x.ApplyCaption);
            fluentAPI.SetBinding(lblDescription, x => x.Text, x => x.DescriptionText);
            fluentAPI.SetBinding(btnCancel, x => x.Text, x => x.CancelCaption);
            fluentAPI.BindCommand(linkSelectAll, x => x.SelectAll());
            fluentAPI.BindCommand(linkClearSelection, x => x.ClearSelection());
            UpdateDataSource();
        }
        void UpdateDataSource() {
            gridControl.DataSource = MayBe.Get(ViewModel, x => x.Collection, null);
            gridControl.RefreshDataSource();
        }
        void OnGridRowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
            if(gridView.IsGroupRow(e.RowHandle)) return;
            var wrapper = gridView.GetRow(e.RowHandle) as Model.FilterSkinItemWrapper;
            if(wrapper == null) return;
            wrapper.Selected = !wrapper.Selected;
            gridView.RefreshRow(e.RowHandle);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = new MVVMContext(this.components);
            this.mvvmContext.ContainerControl = this;
            this.mvvmContext.ViewModelType = typeof(FilterPropertiesCollectionViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.lblDescription = DialogLayout.AddDescription(body, string.Empty);
            var links = DialogLayout.AddField(body, null, new FlowLayoutPanel() { Height = 24 });
            this.linkSelectAll = new LabelControl() { Text = "Select All", Cursor = Cursors.Hand };
            this.linkClearSelection = new LabelControl() { Text = "Clear Selection", Cursor = Cursors.Hand };
            links.Controls.Add(this.linkSelectAll);
            links.Controls.Add(this.linkClearSelection);
            this.gridControl = DialogLayout.AddFill(body, null, new GridControl());
            this.gridView = new SkinGridView();
            this.gridControl.MainView = this.gridView;
            this.colSelected = new GridColumn() { FieldName = "Selected", Caption = " ", Visible = true, VisibleIndex = 0, Width = 30 };
            this.colName = new GridColumn() { FieldName = "Name", Caption = "Property", Visible = true, VisibleIndex = 1 };
            this.colSelected.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddRange(new GridColumn[] { this.colSelected, this.colName });
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.RowClick += OnGridRowClick;
            this.btnApply = DialogLayout.AddButton(bar, "PASTE", DialogResult.OK);
            this.btnCancel = DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "FilterPropertiesCollectionView";
            this.Size = new Size(500, 500);
        }
    }
}
