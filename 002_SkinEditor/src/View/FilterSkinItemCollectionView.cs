/*
 * Shows a check list of skin items bound to FilterSkinItemCollectionViewModel, with a source-skin
 * combo and a "use target as source" check box that the view model's flags show or hide. OnLoad
 * wires everything once: it binds texts and commands, fills the combo from SourceSkins and maps
 * the chosen name back to SelectedSourceSkin, then loads the grid. The grid is reloaded whenever
 * ParentViewModel changes, and Enter presses Apply when the view model allows it. The static
 * AddCheckList and SortSkinCategory are also used by FilterPropertiesCollectionView and
 * NewProjectView.
 */
using System;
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
        SkinLabelDescription lblDescription;
        ComboBoxEdit cbSourceSkin;
        LabelControl lblSourceSkin;
        SkinCheckEdit ceUseTargetAsSource;
        GridControl gridControl;
        SkinGridView gridView;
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
            // Marks the comparison as handled so the grid uses e.Result instead of its own text
            // order.
            e.Handled = true;
            // Each caption is matched to the first OrderedSkins entry with that DisplayCategory. A
            // caption with no match falls back to DefaultCategoryInfo, so it sorts under that
            // category instead of failing.
            var category1 = SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == Convert.ToString(e.Value1)).FirstOrDefault()
                ?? TemplateSkinViewModel.DefaultCategoryInfo;
            var category2 = SkinCollectionHelper.OrderedSkins.Where(x => x.DisplayCategory == Convert.ToString(e.Value2)).FirstOrDefault()
                ?? TemplateSkinViewModel.DefaultCategoryInfo;
            // The difference of the two SkinCategory values gives the order. For example, values 1
            // and 3 give -2, so the first row sorts ahead, and equal categories give 0.
            e.Result = category1.SkinCategory - category2.SkinCategory;
        }

        FilterSkinItemCollectionViewModel ViewModel { get { return mvvmContext.GetViewModel<FilterSkinItemCollectionViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<FilterSkinItemCollectionViewModel>();
            // Read once here for the visibility flags and the source list; the combo handler below
            // reads ViewModel again on each change.
            var vm = fluentAPI.ViewModel;
            fluentAPI.SetBinding(btnApply, x => x.Text, x => x.ApplyCaption);
            fluentAPI.SetBinding(lblDescription, x => x.Text, x => x.DescriptionText);
            fluentAPI.SetBinding(ceUseTargetAsSource, x => x.Checked, x => x.UseTargetAsSource);
            // Collection raises no change notification; it is replaced when the parent is set.
            fluentAPI.SetTrigger(x => x.ParentViewModel, parent => UpdateDataSource());
            fluentAPI.BindCommand(linkSelectAll, x => x.SelectAll());
            fluentAPI.BindCommand(linkClearSelection, x => x.ClearSelection());
            // The visibility flags are read only at load, so later changes to them are not shown.
            ceUseTargetAsSource.Visible = vm.ShowUseTargetAsSourceCheckBox;
            lblSourceSkin.Visible = cbSourceSkin.Visible = vm.ShowSourceSkinSelector;
            // The combo is filled only when the selector is shown and SourceSkins is not null. Its
            // items are skin names, not the source objects.
            if(vm.ShowSourceSkinSelector && vm.SourceSkins != null) {
                foreach(var source in vm.SourceSkins)
                    cbSourceSkin.Properties.Items.Add(source.SkinName);
                if(vm.SelectedSourceSkin != null)
                    cbSourceSkin.EditValue = vm.SelectedSourceSkin.SkinName;
                // The handler is attached after the initial EditValue is set, so loading the
                // current choice does not write back to the view model.
                cbSourceSkin.EditValueChanged += (s, args) => {
                    var model = ViewModel;
                    // The picked name is mapped back to the first source with that SkinName. A
                    // name with no match sets SelectedSourceSkin to null.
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
            // keyData includes modifier keys, so only a plain Enter matches. With no view model,
            // the false default applies and the key goes on to base handling.
            if(keyData == Keys.Enter && MayBe.Get(ViewModel, x => x.AllowApplyOnEnter, false)) {
                // PerformClick raises btnApply's Click, so a form that listens to btnApply itself
                // treats Enter the same as a mouse click.
                btnApply.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Adds the Select All / Clear Selection links and the check list (the rest of the body's
        /// height): a click on a row toggles the wrapper's Selected.
        /// </summary>
        internal static GridControl AddCheckList(TableLayoutPanel body, SkinGridView gridView, string nameCaption, out LabelControl linkSelectAll, out LabelControl linkClearSelection) {
            // The link row is a 24-pixel flow panel added before the grid, so the links sit above
            // the list.
            var links = DialogLayout.AddField(body, null, new FlowLayoutPanel() { Height = 24 });
            linkSelectAll = new LabelControl() { Text = "Select All", Cursor = Cursors.Hand };
            linkClearSelection = new LabelControl() { Text = "Clear Selection", Cursor = Cursors.Hand };
            links.Controls.Add(linkSelectAll);
            links.Controls.Add(linkClearSelection);
            var gridControl = DialogLayout.AddFill(body, null, new GridControl());
            gridControl.MainView = gridView;
            // Both columns are read-only, so a click never opens an editor; Selected changes only
            // through the RowClick handler below.
            var colSelected = new GridColumn() { FieldName = "Selected", Caption = " ", Visible = true, VisibleIndex = 0, Width = 30 };
            var colName = new GridColumn() { FieldName = "Name", Caption = nameCaption, Visible = true, VisibleIndex = 1 };
            colSelected.OptionsColumn.AllowEdit = false;
            colName.OptionsColumn.AllowEdit = false;
            gridView.Columns.AddRange(new GridColumn[] { colSelected, colName });
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.RowClick += (s, e) => {
                // Group rows are skipped, and the cast ignores any row whose object is not a
                // FilterSkinItemWrapper.
                if(gridView.IsGroupRow(e.RowHandle)) return;
                var wrapper = gridView.GetRow(e.RowHandle) as Model.FilterSkinItemWrapper;
                if(wrapper == null) return;
                wrapper.Selected = !wrapper.Selected;
                // Redraws the row so the toggled check shows at once.
                gridView.RefreshRow(e.RowHandle);
            };
            return gridControl;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The source-skin caption and combo come before the check box and the grid. The combo's
        /// text editor is disabled, so only listed names can be picked.
        /// </summary>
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
            this.gridView = new SkinGridView();
            this.gridControl = AddCheckList(body, this.gridView, "Skin", out this.linkSelectAll, out this.linkClearSelection);
            this.btnApply = DialogLayout.AddButton(bar, "OPEN", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "FilterSkinItemCollectionView";
            this.Size = new Size(500, 500);
        }
    }
}
