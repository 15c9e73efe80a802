/*
 * A dialog that compares skins. Its checked list shows CompareSkinList by name, and each check
 * change sets SelectedSkins to a new list of the checked skins. The view model answers through
 * CompareSource, which FillCompareGrid flattens into a DataTable for a read-only DataGridView.
 * Each item becomes one row, followed depth-first by its children, with a Name column and one
 * column per selected skin. The ShowValues combo is bound straight to the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Compares the checked skins side by side: one row per product, element and property (indented
    /// by level), one column per skin; ShowValues keeps all rows, only equal or only different ones.
    /// </summary>
    [ViewType("CompareSkinItemView")]
    public class CompareSkinItemView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        CheckedListBoxControl clbSkins;
        ComboBoxEdit cbShowValues;
        DataGridView gridCompare;
        bool isInitialized;

        public CompareSkinItemView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion
        CompareSkinItemViewModel ViewModel { get { return mvvmContext.GetViewModel<CompareSkinItemViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<CompareSkinItemViewModel>();
            // Lists every ShowValues value; the chosen one goes to the view model's ShowValues.
            fluentAPI.SetBinding(cbShowValues, x => x.EditValue, x => x.ShowValues);
            fluentAPI.SetTrigger(x => x.CompareSkinList, FillSkins);
            fluentAPI.SetTrigger(x => x.CompareSource, FillCompareGrid);
            // The skins were listed when the view model got its parent, before this view was bound.
            FillSkins(ViewModel.CompareSkinList);
            // Read the check states after the change has been applied.
            clbSkins.ItemCheck += (s, args) => BeginInvoke(new Action(UpdateSelectedSkins));
        }
        /// <summary>
        /// Items are added in CompareSkinList order, and UpdateSelectedSkins relies on that order
        /// to map item index to skin.
        /// </summary>
        void FillSkins(BindingList<SkinContainer> skins) {
            clbSkins.Items.Clear();
            if(skins != null) {
                foreach(var skin in skins)
                    clbSkins.Items.Add(skin.SkinName);
            }
        }
        void UpdateSelectedSkins() {
            var vm = ViewModel;
            if(vm == null || vm.CompareSkinList == null) return;
            var selected = new List<SkinContainer>();
            // Stops at the shorter of the item count and the list count if the two differ.
            for(int i = 0; i < clbSkins.ItemCount && i < vm.CompareSkinList.Count; i++) {
                if(clbSkins.GetItemChecked(i))
                    selected.Add(vm.CompareSkinList[i]);
            }
            // A new list is assigned so the view model rebuilds the comparison.
            vm.SelectedSkins = selected;
        }
        void FillCompareGrid(List<VirtualData> source) {
            var vm = ViewModel;
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            // With no view model or no selection, only the Name column is built.
            var skins = vm == null || vm.SelectedSkins == null ? new List<SkinContainer>() : vm.SelectedSkins;
            foreach(var skin in skins)
                table.Columns.Add(skin.SkinName + " (" + table.Columns.Count + ")", typeof(string));
            if(source != null) {
                // Children are grouped by ParentID. A root is any item whose ParentID matches no
                // ID in source, for example one whose parent is Guid.Empty.
                var children = source.ToLookup(x => x.ParentID);
                var ids = new HashSet<Guid>(source.Select(x => x.ID));
                foreach(var root in source.Where(x => !ids.Contains(x.ParentID)))
                    AddRows(table, root, children, 0, skins.Count);
            }
            gridCompare.DataSource = table;
        }
        static void AddRows(DataTable table, VirtualData data, ILookup<Guid, VirtualData> children, int level, int skinCount) {
            var row = table.NewRow();
            // Indents 4 spaces per level, so a level-2 caption starts with 8 spaces.
            row[0] = new string(' ', level * 4) + data.Caption;
            // Copies values up to the smaller of the skin count and the Values length. Remaining
            // cells stay DBNull, and null Values leaves only the name.
            for(int i = 0; i < skinCount && data.Values != null && i < data.Values.Length; i++)
                row[i + 1] = data.Values[i];
            table.Rows.Add(row);
            // An ID with no children gives an empty group, which ends the recursion.
            foreach(var child in children[data.ID])
                AddRows(table, child, children, level + 1, skinCount);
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
            this.mvvmContext.ViewModelType = typeof(CompareSkinItemViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.clbSkins = DialogLayout.AddField(body, "SKINS TO COMPARE", new CheckedListBoxControl());
            this.clbSkins.Height = 120;
            this.cbShowValues = DialogLayout.AddField(body, "SHOW", new ComboBoxEdit());
            this.cbShowValues.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach(ShowValues value in Enum.GetValues(typeof(ShowValues)))
                this.cbShowValues.Properties.Items.Add(value);
            this.gridCompare = DialogLayout.AddFill(body, null, new DataGridView());
            this.gridCompare.ReadOnly = true;
            this.gridCompare.AllowUserToAddRows = false;
            this.gridCompare.AllowUserToDeleteRows = false;
            this.gridCompare.RowHeadersVisible = false;
            this.gridCompare.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DialogLayout.AddButton(bar, "CLOSE", DialogResult.OK);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "CompareSkinItemView";
            this.Size = new Size(1000, 660);
        }
    }
}
