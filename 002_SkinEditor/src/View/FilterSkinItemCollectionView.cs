using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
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
    /// Check list of skin items (which skins to open, paste into, activate in ...). Apply closes the
    /// dialog with OK; the caller reads the checked wrappers from the view model's Result. The start
    /// form embeds it for big projects and listens to btnApply itself.
    /// </summary>
    [ViewType("FilterSkinItemCollectionView")]
    public class FilterSkinItemCollectionView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        public SkinSimpleButton btnApply;
        SkinSimpleButton btnCancel;
        SkinLabelDescription lblDescription;
        ComboBoxEdit cbSourceSkin;
        LabelControl lblSourceSkin;
        SkinCheckEdit ceUseTargetAsSource;
        GridControl gridControl;
        SkinGridView gridView;
        GridColumn colSelected;
        GridColumn colName;
        LabelControl linkSelectAll;
        LabelControl linkClearSelection;
        bool isInitialized;

        public FilterSkinItemCollectionView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion

        /// <summary>
        /// Orders skin categories by SkinCategory rather than by caption (grid CustomColumnSort).
        /// </summary>
        public static void SortSkinCategory(CustomColumnSortEventArgs e) {
            e.Handled = true;
            var category1 = SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == Convert.ToString(e.Value1)).FirstOrDefault()
                ?? TemplateSkinViewModel.DefaultCategoryInfo;
            var category2 = SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == Convert.ToString(e.Value2)).FirstOrDefault()
                ?? TemplateSkinViewModel.DefaultCategoryInfo;
            e.Result = category1.SkinCategory - category2.SkinCategory;
        }

        FilterSkinItemCollectionViewModel ViewModel { get { return mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<FilterSkinItemCollectionViewModel>();
            var vm = fluentAPI.ViewModel;
            fluentAPI.SetBinding(btnApply, x => x.Text, x => x.ApplyCaption);
            fluentAPI.SetBinding(lblDescription, x => x.Text, x => x.DescriptionText);
            fluentAPI.SetBinding(ceUseTargetAsSource, x => x.Checked, x => x.UseTargetAsSource);
            // Collection raises no change notification; it is replaced when the parent is set.
            fluentAPI.SetTrigger(x => x.ParentViewModel, parent => UpdateDataSource());
            fluentAPI.BindCommand(linkSelectAll, x => x.SelectAll());
            fluentAPI.BindCommand(linkClearSelection, x => x.ClearSelection());
            ceUseTargetAsSource.Visible = vm.ShowUseTargetAsSourceCheckBox;
            lblSourceSkin.Visible = cbSourceSkin.Visible = vm.ShowSourceSkinSelector;
            if(vm.ShowSourceSkinSelector && vm.SourceSkins != null) {
                foreach(var source in vm.SourceSkins)
                    cbSourceSkin.Properties.Items.Add(source.SkinName);
                if(vm.SelectedSourceSkin != null)
                    cbSourceSkin.EditValue = vm.SelectedSourceSkin.SkinName;
                cbSourceSkin.EditValueChanged += (s, args) => {
                    var model = ViewModel;
                    model.SelectedSourceSkin = model.SourceSkins.FirstOrDefault(x => x.SkinName == Convert.ToString(cbSourceSkin.EditValue));
                };
            }
            UpdateDataSource();
        }
        void UpdateDataSource() {
            gridControl.DataSource = MayBe.Get(ViewModel, x => x.Collection, null);
            gridControl.RefreshDataSource();
        }
        protected override bool ProcessDialogKey(Keys keyData) {
            if(keyData == Keys.Enter && MayBe.Get(ViewModel, x => x.AllowApplyOnEnter, false)) {
                btnApply.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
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
            this.mvvmContext.ViewModelType = typeof(FilterSkinItemCollectionViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.lblDescription = DialogLayout.AddDescription(body, string.Empty);
            this.lblSourceSkin = DialogLayout.AddCaption(body, "SOURCE SKIN");
            this.cbSourceSkin = DialogLayout.AddField(body, null, new ComboBoxEdit());
            this.cbSourceSkin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ceUseTargetAsSource = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceUseTargetAsSource.Properties.Caption = "Use target skin as color source";
            var links = DialogLayout.AddField(body, null, new FlowLayoutPanel() { Height = 24 });
            this.linkSelectAll = new LabelControl() { Text = "Select All", Cursor = Cursors.Hand };
            this.linkClearSelection = new LabelControl() { Text = "Clear Selection", Cursor = Cursors.Hand };
            links.Controls.Add(this.linkSelectAll);
            links.Controls.Add(this.linkClearSelection);
            this.gridControl = DialogLayout.AddFill(body, null, new GridControl());
            this.gridView = new SkinGridView();
            this.gridControl.MainView = this.gridView;
            this.colSelected = new GridColumn() { FieldName = "Selected", Caption = " ", Visible = true, VisibleIndex = 0, Width = 30 };
            this.colName = new GridColumn() { FieldName = "Name", Caption = "Skin", Visible = true, VisibleIndex = 1 };
            this.colSelected.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddRange(new GridColumn[] { this.colSelected, this.colName });
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.RowClick += OnGridRowClick;
            this.btnApply = DialogLayout.AddButton(bar, "OPEN", DialogResult.OK);
            this.btnCancel = DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "FilterSkinItemCollectionView";
            this.Size = new Size(500, 500);
        }
    }
}
