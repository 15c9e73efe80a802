/*
 * Shows a check list of properties that is bound to FilterPropertiesCollectionViewModel through
 * the MVVMContext created in InitializeComponent. OnLoad sets its bindings once, and never in
 * design mode: the button and description texts come from the view model, the Select All and Clear
 * Selection links run its commands, and the grid is filled from its Collection. The links and grid
 * come from the shared FilterSkinItemCollectionView.AddCheckList, so a click on a row toggles that
 * row's Selected there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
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
        LabelControl linkSelectAll;
        LabelControl linkClearSelection;
        /// <summary>
        /// Set on the first real load so the bindings are not added a second time if OnLoad runs
        /// again.
        /// </summary>
        bool isInitialized;

        public FilterPropertiesCollectionView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion

        /// <summary>
        /// Read from the context on every access rather than cached in a field.
        /// </summary>
        FilterPropertiesCollectionViewModel ViewModel { get { return mvvmContext.GetViewModel<FilterPropertiesCollectionViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<FilterPropertiesCollectionViewModel>();
            fluentAPI.SetBinding(btnApply, x => x.Text, x => x.ApplyCaption);
            fluentAPI.SetBinding(lblDescription, x => x.Text, x => x.DescriptionText);
            fluentAPI.SetBinding(btnCancel, x => x.Text, x => x.CancelCaption);
            fluentAPI.BindCommand(linkSelectAll, x => x.SelectAll());
            fluentAPI.BindCommand(linkClearSelection, x => x.ClearSelection());
            UpdateDataSource();
        }
        void UpdateDataSource() {
            // With no view model, MayBe.Get returns its default and the grid gets a null data
            // source. RefreshDataSource redraws the grid even when the same collection instance is
            // set again.
            gridControl.DataSource = MayBe.Get(ViewModel, x => x.Collection, null);
            gridControl.RefreshDataSource();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The body is filled top to bottom: the description first, then the check list, which
        /// takes the rest of the height. PASTE carries DialogResult.OK and CANCEL carries
        /// DialogResult.Cancel.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = new MVVMContext(this.components);
            this.mvvmContext.ContainerControl = this;
            this.mvvmContext.ViewModelType = typeof(FilterPropertiesCollectionViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.lblDescription = DialogLayout.AddDescription(body, string.Empty);
            this.gridView = new SkinGridView();
            this.gridControl = FilterSkinItemCollectionView.AddCheckList(body, this.gridView, "Property", out this.linkSelectAll, out this.linkClearSelection);
            this.btnApply = DialogLayout.AddButton(bar, "PASTE", DialogResult.OK);
            this.btnCancel = DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "FilterPropertiesCollectionView";
            this.Size = new Size(500, 500);
        }
    }
}
