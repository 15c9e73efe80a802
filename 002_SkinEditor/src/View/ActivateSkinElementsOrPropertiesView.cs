/*
 * Hosts a dialog that binds two skin pickers, a grid and two buttons to
 * ActivateSkinElementsOrPropertiesViewModel through a DevExpress MVVMContext. The view model
 * supplies the skin lists, the chosen skins and the rows. The view sends skin choices, the focused
 * row, double-clicks and button presses back to it. Setup happens once in OnLoad: it registers
 * triggers for later view-model changes, copies the current values into the controls, then
 * subscribes to control events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Lists the elements, colours and properties the template skin has and the own skin lacks;
    /// the checked ones are copied into the own skin (Activate). Double-clicking a row navigates to
    /// it in the template.
    /// </summary>
    [ViewType("ActivateSkinElementsOrPropertiesView")]
    public class ActivateSkinElementsOrPropertiesView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        ImageComboBoxEdit cbOwnSkin;
        ImageComboBoxEdit cbTemplateSkin;
        GridControl gridControl;
        SkinGridView gridView;
        SkinSimpleButton btnActivate;
        SkinSimpleButton btnRefresh;
        /// <summary>
        /// Set on the first non-design OnLoad, so bindings and event handlers are never attached
        /// twice if the control is loaded again.
        /// </summary>
        bool isInitialized;

        public ActivateSkinElementsOrPropertiesView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion
        /// <summary>
        /// Order matters: triggers first so later view-model changes reach the combos, then the
        /// initial values, and only then the EditValueChanged bindings, so filling the combos does
        /// not write straight back into the view model.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<ActivateSkinElementsOrPropertiesViewModel>();
            fluentAPI.SetTrigger(x => x.OwnSkinList, list => FillSkins(cbOwnSkin, list));
            fluentAPI.SetTrigger(x => x.TemplateSkinList, list => FillSkins(cbTemplateSkin, list));
            fluentAPI.SetTrigger(x => x.OwnSkin, skin => cbOwnSkin.EditValue = skin);
            fluentAPI.SetTrigger(x => x.TemplateSkin, skin => cbTemplateSkin.EditValue = skin);
            // The lists and skins were set when the view model got its parent, before this view was bound.
            var vm = fluentAPI.ViewModel;
            FillSkins(cbOwnSkin, vm.OwnSkinList);
            FillSkins(cbTemplateSkin, vm.TemplateSkinList);
            cbOwnSkin.EditValue = vm.OwnSkin;
            cbTemplateSkin.EditValue = vm.TemplateSkin;
            fluentAPI.WithEvent<ImageComboBoxEdit, EventArgs>(cbOwnSkin, nameof(ImageComboBoxEdit.EditValueChanged))
                .SetBinding(x => x.OwnSkin, args => cbOwnSkin.EditValue as SkinContainer);
            fluentAPI.WithEvent<ImageComboBoxEdit, EventArgs>(cbTemplateSkin, nameof(ImageComboBoxEdit.EditValueChanged))
                .SetBinding(x => x.TemplateSkin, args => cbTemplateSkin.EditValue as SkinContainer);
            fluentAPI.SetBinding(gridControl, x => x.DataSource, x => x.ActivateList);
            fluentAPI.WithEvent<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(gridView, nameof(gridView.FocusedRowChanged))
                .SetBinding(x => x.FocusedActiveElement, args => gridView.GetFocusedRow() as ActivateSkinElementOrPropertiesModel);
            fluentAPI.WithEvent<EventArgs>(gridView, nameof(gridView.DoubleClick))
                .EventToCommand(x => x.Navigate());
            // Commits a check box still being edited before the checked rows are read.
            fluentAPI.SetTrigger(x => x.InvalidateSelectionTrigger, value => { gridView.PostEditor(); gridView.CloseEditor(); });
            fluentAPI.BindCommand(btnActivate, x => x.Activate());
            fluentAPI.BindCommand(btnRefresh, x => x.Refresh());
        }
        /// <summary>
        /// Clears before refilling so repeated triggers never duplicate items; a null list leaves
        /// the combo empty. Each item shows SkinName and carries the SkinContainer itself as its
        /// value, which is what the EditValue assignments select by.
        /// </summary>
        static void FillSkins(ImageComboBoxEdit edit, List<SkinContainer> skins) {
            edit.Properties.Items.Clear();
            if(skins == null) return;
            foreach(var skin in skins)
                edit.Properties.Items.Add(new ImageComboBoxItem(skin.SkinName, skin));
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Grid columns bind by FieldName to properties of the row model; all but the
        /// ShouldActivate check column are read-only. Both buttons use DialogResult.None, so
        /// pressing them runs their command without closing the dialog.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = new MVVMContext(this.components);
            this.mvvmContext.ContainerControl = this;
            this.mvvmContext.ViewModelType = typeof(ActivateSkinElementsOrPropertiesViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.cbOwnSkin = DialogLayout.AddField(body, "OWN SKIN", new ImageComboBoxEdit());
            this.cbTemplateSkin = DialogLayout.AddField(body, "TEMPLATE SKIN", new ImageComboBoxEdit());
            this.gridControl = DialogLayout.AddFill(body, "MISSING ELEMENTS AND PROPERTIES", new GridControl());
            this.gridView = new SkinGridView();
            this.gridControl.MainView = this.gridView;
            var colShouldActivate = new GridColumn() { FieldName = "ShouldActivate", Caption = " ", Visible = true, VisibleIndex = 0, Width = 30 };
            var colDisplayName = new GridColumn() { FieldName = "FullPath", Caption = "Name", Visible = true, VisibleIndex = 1, Width = 250 };
            var colGroupPath = new GridColumn() { FieldName = "GroupPath", Caption = "Group", Visible = true, VisibleIndex = 2 };
            var colActivateType = new GridColumn() { FieldName = "ActivateType", Caption = "Kind", Visible = true, VisibleIndex = 3 };
            var colProductId = new GridColumn() { FieldName = "ProductId", Caption = "Product", Visible = true, VisibleIndex = 4 };
            colDisplayName.OptionsColumn.AllowEdit = false;
            colGroupPath.OptionsColumn.AllowEdit = false;
            colActivateType.OptionsColumn.AllowEdit = false;
            colProductId.OptionsColumn.AllowEdit = false;
            this.gridView.Columns.AddRange(new GridColumn[] { colShouldActivate, colDisplayName, colGroupPath, colActivateType, colProductId });
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.btnActivate = DialogLayout.AddButton(bar, "ACTIVATE", DialogResult.None);
            this.btnRefresh = DialogLayout.AddButton(bar, "REFRESH", DialogResult.None);
            this.btnActivate.Width = this.btnRefresh.Width = 120;
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "ActivateSkinElementsOrPropertiesView";
            this.Size = new Size(700, 550);
        }
    }
}
