/*
 * A palette-editing dialog that lays out its controls in code and, on first load, binds them to
 * CommonSkinPaletteEditorViewModel through the MVVMContext fluent API. The palette combo lists the
 * view model's SvgPalettesKeys and is rebuilt whenever that list changes; SelectedSvgPaletteKey
 * flows both ways between it and the combo. The grid shows PaletteColors, and SelectedColor
 * follows the focused row and moves focus back through FocusRow. View-model triggers post, close
 * or open the grid's cell editor. AddCommandButton and AddColorGrid are also used by
 * GradientEditor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.View.Common.SkinControls;
using SkinEditor.View.PaletteEditors;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Editor of the common skin's SVG palettes: the palette to edit (default or a custom one, which
    /// can be renamed, cloned or deleted), its colours and gradient brushes.
    /// </summary>
    [ViewType("CommonSkinPaletteEditor")]
    public class CommonSkinPaletteEditor : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        MVVMContext mvvmContext1;
        ImageComboBoxEdit cbPalette;
        GridControl gridControl;
        SkinGridView gridView;
        /// <summary>
        /// Guards OnLoad so the bindings and handlers are attached only once.
        /// </summary>
        bool isInitialized;
        /// <summary>
        /// Holds rename, clone and delete, in the same order as the actions array in OnLoad.
        /// </summary>
        readonly SkinSimpleButton[] paletteButtons = new SkinSimpleButton[3];
        SkinSimpleButton btnAddColor, btnAddBrush, btnDuplicate, btnRemove, btnMoveUp, btnMoveDown, btnEditGradient, btnSave, btnClose;

        public CommonSkinPaletteEditor() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion
        public override string Text { get => "SVG COMMON PALETTE"; }
        /// <summary>
        /// The view model is looked up in the context on each access, so callers check it for null.
        /// </summary>
        CommonSkinPaletteEditorViewModel ViewModel { get { return mvvmContext1.GetViewModel<CommonSkinPaletteEditorViewModel>(); } }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            var fluent = mvvmContext1.OfType<CommonSkinPaletteEditorViewModel>();
            // Fills the combo with the keys present now; the ListChanged handler rebuilds it on
            // later changes.
            FillPalettes();
            fluent.ViewModel.SvgPalettesKeys.ListChanged += (s, args) => FillPalettes();
            // Pushes the view model's selected key into the combo.
            fluent.SetTrigger(x => x.SelectedSvgPaletteKey, key => cbPalette.EditValue = key);
            fluent.WithEvent<ImageComboBoxEdit, EventArgs>(cbPalette, nameof(ImageComboBoxEdit.EditValueChanged))
                .SetBinding(x => x.SelectedSvgPaletteKey, args => cbPalette.EditValue as SvgPaletteKey);
            fluent.SetBinding(gridControl, x => x.DataSource, x => x.PaletteColors);
            fluent.WithEvent<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(gridView, nameof(gridView.FocusedRowChanged))
                .SetBinding(x => x.SelectedColor, args => gridView.GetFocusedRow() as SvgColor);
            // Focuses the row of the colour the view model selects.
            fluent.SetTrigger(x => x.SelectedColor, color => FocusRow(color));
            // Each change of these trigger values posts, closes or opens the grid's active cell
            // editor.
            fluent.SetTrigger(x => x.PostEditorTrigger, value => gridView.PostEditor());
            fluent.SetTrigger(x => x.EndEditTrigger, value => gridView.CloseEditor());
            fluent.SetTrigger(x => x.NewColorAddedTrigger, value => gridView.ShowEditor());
            fluent.WithEvent<DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs>(gridView, nameof(gridView.CellValueChanged))
                .EventToCommand(x => x.CellValueChanged());
            // Forwards every grid key press to OnKeyDown, flagging whether a ColorEdit is the
            // active editor.
            gridControl.KeyDown += (s, args) => MayBe.Do(ViewModel, vm => vm.OnKeyDown(new SpecialKeyEventArgs(args, gridView.ActiveEditor is ColorEdit)));
            fluent.BindCommand(btnAddColor, x => x.AddColor());
            fluent.BindCommand(btnAddBrush, x => x.AddBrush());
            fluent.BindCommand(btnDuplicate, x => x.Duplicate());
            fluent.BindCommand(btnRemove, x => x.RemoveColor());
            fluent.BindCommand(btnMoveUp, x => x.MoveUp());
            fluent.BindCommand(btnMoveDown, x => x.MoveDown());
            fluent.BindCommand(btnEditGradient, x => x.EditGradient());
            fluent.BindCommand(btnSave, x => x.Save());
            fluent.BindCommand(btnClose, x => x.SaveIfNeedAndClose());
            // The order must match paletteButtons: index 0 is RENAME, 1 CLONE and 2 DELETE.
            string[] actions = { "renameButton", "cloneButton", "deleteButton" };
            for(int i = 0; i < paletteButtons.Length; i++) {
                // Copying into a local gives each handler its own action. The lambdas would
                // otherwise share i, which is 3 after the loop and would index past the array.
                string action = actions[i];
                paletteButtons[i].Click += (s, args) => {
                    // The key is read at click time; with no palette in the combo, the click does
                    // nothing.
                    var key = cbPalette.EditValue as SvgPaletteKey;
                    if(key != null) MayBe.Do(ViewModel, vm => vm.ContextButtonClick(new ClickInfo(key, action)));
                };
            }
        }
        void FillPalettes() {
            var vm = ViewModel;
            // The list is cleared even when there is no view model, leaving an empty combo.
            cbPalette.Properties.Items.Clear();
            if(vm == null) return;
            foreach(var key in vm.SvgPalettesKeys)
                cbPalette.Properties.Items.Add(new ImageComboBoxItem(string.IsNullOrEmpty(key.Name) ? "Default" : key.Name, key));
            // Clearing the items drops the selection, so the view model's key is selected again.
            cbPalette.EditValue = vm.SelectedSvgPaletteKey;
        }
        void FocusRow(SvgColor color) {
            if(color == null) return;
            // FindRow returns InvalidRowHandle for a colour not in the grid's data; focus then
            // stays where it is.
            int handle = gridView.FindRow(color);
            if(handle != GridControl.InvalidRowHandle)
                gridView.FocusedRowHandle = handle;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        internal static SkinSimpleButton AddCommandButton(FlowLayoutPanel panel, string text) {
            // Starts at DefaultMinSize and auto-sizes, so long captions widen the button but it
            // never shrinks below that size.
            var button = new SkinSimpleButton() { Text = text, Size = SkinSimpleButton.DefaultMinSize, MinimumSize = SkinSimpleButton.DefaultMinSize, AutoSize = true };
            panel.Controls.Add(button);
            return button;
        }
        /// <summary>
        /// Adds the grid (the rest of the body's height) with the columns in this order; colorColumn is
        /// edited with a colour picker and colours are shown as #RRGGBB.
        /// </summary>
        internal static GridControl AddColorGrid(TableLayoutPanel body, SkinGridView gridView, GridColumn colorColumn, params GridColumn[] columns) {
            // AddFill gives the grid the rest of the body's height.
            var gridControl = DialogLayout.AddFill(body, null, new GridControl());
            gridControl.MainView = gridView;
            var colorEdit = new RepositoryItemSkinColorPickEdit();
            gridControl.RepositoryItems.Add(colorEdit);
            // Only colorColumn gets the colour picker. It is still added to the view only if it is
            // among columns, which is why both callers pass it twice.
            colorColumn.ColumnEdit = colorEdit;
            gridView.Columns.AddRange(columns);
            gridView.OptionsView.ShowGroupPanel = false;
            // ColorTranslator.ToHtml gives "#FF0000" for Color.FromArgb(255, 0, 0), but a known
            // named colour such as Color.Red is shown as "Red". Alpha is dropped.
            gridView.CustomColumnDisplayText += (s, e) => { if(e.Value is Color) e.DisplayText = ColorTranslator.ToHtml((Color)e.Value); };
            return gridControl;
        }
        /// <summary>
        /// Body rows appear in call order. The button bar fills right to left, so OK stands
        /// rightmost with SAVE to its left. DialogResult.None keeps either button from closing the
        /// dialog, leaving that to the bound commands.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(CommonSkinPaletteEditorViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.cbPalette = DialogLayout.AddField(body, "PALETTE", new ImageComboBoxEdit());
            var paletteBar = DialogLayout.AddField(body, null, new FlowLayoutPanel() { Height = 40 });
            this.paletteButtons[0] = AddCommandButton(paletteBar, "RENAME");
            this.paletteButtons[1] = AddCommandButton(paletteBar, "CLONE");
            this.paletteButtons[2] = AddCommandButton(paletteBar, "DELETE");
            var colorBar = DialogLayout.AddField(body, "COLORS", new FlowLayoutPanel() { Height = 80 });
            this.btnAddColor = AddCommandButton(colorBar, "ADD COLOR");
            this.btnAddBrush = AddCommandButton(colorBar, "ADD GRADIENT");
            this.btnDuplicate = AddCommandButton(colorBar, "DUPLICATE");
            this.btnRemove = AddCommandButton(colorBar, "REMOVE");
            this.btnMoveUp = AddCommandButton(colorBar, "UP");
            this.btnMoveDown = AddCommandButton(colorBar, "DOWN");
            this.btnEditGradient = AddCommandButton(colorBar, "EDIT GRADIENT");
            this.gridView = new SkinGridView();
            var colName = new GridColumn() { FieldName = "Name", Caption = "Name", Visible = true, VisibleIndex = 0, Width = 200 };
            var colValue = new GridColumn() { FieldName = "Value", Caption = "Color", Visible = true, VisibleIndex = 1, Width = 200 };
            this.gridControl = AddColorGrid(body, this.gridView, colValue, colName, colValue);
            this.btnClose = DialogLayout.AddButton(bar, "OK", DialogResult.None);
            this.btnSave = DialogLayout.AddButton(bar, "SAVE", DialogResult.None);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "CommonSkinPaletteEditor";
            this.Size = new Size(700, 600);
        }
    }

    /// <summary>
    /// Gradient editor of a palette brush: its stops (colour and offset).
    /// </summary>
    [ViewType("GradientEditor")]
    public class GradientEditor : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        MVVMContext mvvmContext1;
        GridControl gridControl;
        SkinGridView gridView;
        SkinSimpleButton btnAddStop, btnRemoveStop, btnMoveUp, btnMoveDown, btnSave, btnClose;
        bool isInitialized;

        public GradientEditor() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(500, 450); } }
        #endregion
        public override string Text { get => "GRADIENT"; }
        GradientEditorViewModel ViewModel { get { return mvvmContext1.GetViewModel<GradientEditorViewModel>(); } }

        /// <summary>
        /// Uses the same binding scheme as the palette editor, with no palette list. Focus flows
        /// only from grid to SelectedStop, because no trigger moves it back.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            var fluent = mvvmContext1.OfType<GradientEditorViewModel>();
            // The grid shows the view model's Stops.
            fluent.SetBinding(gridControl, x => x.DataSource, x => x.Stops);
            fluent.WithEvent<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(gridView, nameof(gridView.FocusedRowChanged))
                .SetBinding(x => x.SelectedStop, args => gridView.GetFocusedRow() as SkinGradientStop);
            fluent.SetTrigger(x => x.PostEditorTrigger, value => gridView.PostEditor());
            fluent.SetTrigger(x => x.EndEditTrigger, value => gridView.CloseEditor());
            fluent.WithEvent<DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs>(gridView, nameof(gridView.CellValueChanged))
                .EventToCommand(x => x.CellValueChanged());
            // Key presses reach OnKeyDown with the same ColorEdit flag as in the palette editor.
            gridControl.KeyDown += (s, args) => MayBe.Do(ViewModel, vm => vm.OnKeyDown(new SpecialKeyEventArgs(args, gridView.ActiveEditor is ColorEdit)));
            fluent.BindCommand(btnAddStop, x => x.AddStop());
            fluent.BindCommand(btnRemoveStop, x => x.RemoveStop());
            fluent.BindCommand(btnMoveUp, x => x.MoveUp());
            fluent.BindCommand(btnMoveDown, x => x.MoveDown());
            fluent.BindCommand(btnSave, x => x.Save());
            fluent.BindCommand(btnClose, x => x.SaveIfNeedAndClose());
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(GradientEditorViewModel);
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            var stopBar = DialogLayout.AddField(body, "STOPS", new FlowLayoutPanel() { Height = 40 });
            this.btnAddStop = CommonSkinPaletteEditor.AddCommandButton(stopBar, "ADD");
            this.btnRemoveStop = CommonSkinPaletteEditor.AddCommandButton(stopBar, "REMOVE");
            this.btnMoveUp = CommonSkinPaletteEditor.AddCommandButton(stopBar, "UP");
            this.btnMoveDown = CommonSkinPaletteEditor.AddCommandButton(stopBar, "DOWN");
            this.gridView = new SkinGridView();
            var colColor = new GridColumn() { FieldName = "Color", Caption = "Color", Visible = true, VisibleIndex = 0, Width = 200 };
            var colOffset = new GridColumn() { FieldName = "Offset", Caption = "Offset (%)", Visible = true, VisibleIndex = 1, Width = 100 };
            this.gridControl = CommonSkinPaletteEditor.AddColorGrid(body, this.gridView, colColor, colColor, colOffset);
            this.btnClose = DialogLayout.AddButton(bar, "OK", DialogResult.None);
            this.btnSave = DialogLayout.AddButton(bar, "SAVE", DialogResult.None);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "GradientEditor";
            this.Size = new Size(500, 410);
        }
    }
}
