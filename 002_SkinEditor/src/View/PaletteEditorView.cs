/*
 * Hosts SVG palette editors in which each object state gets its own page in a tab pane, with OK,
 * CANCEL, SAVE and APPLY FOR ALL STATES buttons below. The shared base builds the controls. On the
 * first non-design load it registers the tab pane as the view model's "TabPane" document manager
 * service, lets the subclass load its view model and bind commands, then makes OK and CANCEL close
 * the hosting form. The two subclasses differ in view model type, caption, size and page
 * preselection. IconStateView is the per-state page for icons: a property grid over the state's
 * colours, opacity editors and a reset, all bound to its own view model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Palette editor with one page per state in tabPane1, which serves the view model's "TabPane"
    /// document service; OK and CANCEL close the form.
    /// </summary>
    public abstract class StatesPaletteEditorBase : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        protected MVVMContext mvvmContext1;
        protected TabPane tabPane1;
        protected SkinSimpleButton applyForAllStateSimpleButton;
        protected SkinSimpleButton saveSimpleButton;
        protected SkinSimpleButton okSimpleButton;
        SkinSimpleButton cancelSimpleButton;
        bool isInitialized;

        protected StatesPaletteEditorBase(Type viewModelType, string name, Size size) {
            InitializeComponent(viewModelType, name, size);
            // The design size is also the minimum, so the resizable dialog can shrink no further
            // than, for example, 900×600 for the element palette editor.
            this.MinimumSize = size;
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultSizableFormSize; } }
        #endregion

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            // The registration comes before BindViewModel, which calls the view model's Load.
            mvvmContext1.RegistrationExpressions.AddRange(new[] {
                RegistrationExpression.RegisterDocumentManagerService("TabPane", false, tabPane1) });
            BindViewModel();
            // OK runs the bound Save command as well as closing the form; CANCEL only closes it.
            okSimpleButton.Click += CloseForm;
            cancelSimpleButton.Click += CloseForm;
        }
        /// <summary>Loads the view model and binds the buttons to its commands.</summary>
        protected abstract void BindViewModel();
        void CloseForm(object sender, EventArgs e) {
            // Does nothing when the control isn't on a form.
            var form = FindForm();
            if(form != null) form.Close();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent(Type viewModelType, string name, Size size) {
            this.components = new Container();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = viewModelType;
            this.tabPane1 = new TabPane();
            this.tabPane1.Dock = DockStyle.Fill;
            this.tabPane1.Name = "tabPane1";
            this.Controls.Add(this.tabPane1);
            var bar = DialogLayout.CreateButtonBar(this);
            this.okSimpleButton = DialogLayout.AddButton(bar, "OK", DialogResult.OK);
            this.cancelSimpleButton = DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            this.saveSimpleButton = DialogLayout.AddButton(bar, "SAVE", DialogResult.None);
            this.applyForAllStateSimpleButton = DialogLayout.AddButton(bar, "APPLY FOR ALL STATES", DialogResult.None);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = name;
            this.Size = size;
        }
    }

    /// <summary>
    /// SVG palette editor of an element's image and glyph: one page (ImageStateView) per state.
    /// </summary>
    [ViewType("PaletteEditorView")]
    public class PaletteEditorView : StatesPaletteEditorBase {
        public PaletteEditorView() : base(typeof(PaletteEditorViewModel), "PaletteEditorView", new Size(900, 600)) {
        }
        public override string Text { get => "EDIT SVG PALETTE"; }

        protected override void BindViewModel() {
            var fluent = mvvmContext1.OfType<PaletteEditorViewModel>();
            fluent.ViewModel.Load();
            // OK and SAVE bind the same Save command; OK differs only in also closing the form.
            fluent.BindCommand(okSimpleButton, x => x.Save());
            fluent.BindCommand(saveSimpleButton, x => x.Save());
            fluent.BindCommand(applyForAllStateSimpleButton, x => x.ApplyForAllStates());
            // Set after Load, so the pane opens on the state the view model picks.
            tabPane1.SelectedPageIndex = fluent.ViewModel.SelectedStatesIndex;
        }
    }

    /// <summary>
    /// SVG icon palette editor: one page (IconStateView) per object state.
    /// </summary>
    [ViewType("IconPaletteEditor")]
    public class IconPaletteEditor : StatesPaletteEditorBase {
        public IconPaletteEditor() : base(typeof(IconPaletteEditorViewModel), "IconPaletteEditor", new Size(800, 550)) {
        }
        public override string Text { get => "SVG ICONS"; }

        protected override void BindViewModel() {
            var fluent = mvvmContext1.OfType<IconPaletteEditorViewModel>();
            // Unlike the element editor, no page is preselected after loading.
            fluent.ViewModel.Load();
            fluent.BindCommand(okSimpleButton, x => x.Save());
            fluent.BindCommand(saveSimpleButton, x => x.Save());
            fluent.BindCommand(applyForAllStateSimpleButton, x => x.ApplyForAllStates());
        }
    }

    /// <summary>
    /// One state of the icon palette: the colours of the state (a property grid over the view
    /// model's VirtualObject), the opacity and a reset.
    /// </summary>
    [ViewType("IconStateView")]
    public class IconStateView : XtraUserControl {
        IContainer components;
        MVVMContext mvvmContext1;
        PropertyGrid propertyGrid;
        SkinCheckEdit ceUseOpacity;
        SpinEdit seOpacity;
        SkinSimpleButton btnReset;
        bool isInitialized;

        public IconStateView() {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            var fluent = mvvmContext1.OfType<IconStatePaletteEditorViewModel>();
            // The trigger reselects the grid object whenever VirtualObject is replaced; the next
            // line covers the value already there at load.
            fluent.SetTrigger(x => x.VirtualObject, obj => propertyGrid.SelectedObject = obj);
            propertyGrid.SelectedObject = fluent.ViewModel.VirtualObject;
            fluent.SetBinding(ceUseOpacity, x => x.Checked, x => x.UseOpacity);
            fluent.SetBinding(seOpacity, x => x.EditValue, x => x.Opacity, v => (decimal)v, v => Convert.ToDouble(v));
            // The opacity spinner is enabled only while UseOpacity is checked.
            fluent.SetBinding(seOpacity, x => x.Enabled, x => x.UseOpacity);
            fluent.BindCommand(btnReset, x => x.Reset());
            propertyGrid.SelectedGridItemChanged += (s, args) => {
                var item = args.NewSelection;
                // A category row or an empty selection has no property descriptor and clears
                // SelectedColorName; otherwise it takes the property's name.
                MayBe.Do(fluent.ViewModel, vm => vm.SelectedColorName = item == null || item.PropertyDescriptor == null ? null : item.PropertyDescriptor.Name);
            };
            // Any value edit in the grid asks the view model to recompute its colours.
            propertyGrid.PropertyValueChanged += (s, args) => MayBe.Do(fluent.ViewModel, vm => vm.UpdateColors());
        }
        public override string Text {
            // The state name stands in for Text while a view model exists; without one, base.Text
            // is returned.
            get { return MayBe.Get(mvvmContext1.GetViewModel<IconStatePaletteEditorViewModel>(), x => x.StateName, base.Text); }
            set { base.Text = value; }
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
            this.mvvmContext1.ViewModelType = typeof(IconStatePaletteEditorViewModel);
            var body = DialogLayout.CreateBody(this);
            this.propertyGrid = DialogLayout.AddFill(body, "COLORS", new PropertyGrid());
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.HelpVisible = false;
            this.ceUseOpacity = DialogLayout.AddField(body, null, new SkinCheckEdit());
            this.ceUseOpacity.Properties.Caption = "Opacity";
            this.seOpacity = DialogLayout.AddField(body, null, new SpinEdit());
            this.seOpacity.Properties.IsFloatValue = true;
            this.seOpacity.Properties.Increment = 0.05m;
            this.seOpacity.Properties.MinValue = 0;
            this.seOpacity.Properties.MaxValue = 1;
            this.btnReset = DialogLayout.AddField(body, null, new SkinSimpleButton() { Text = "RESET", MinimumSize = SkinSimpleButton.DefaultMinSize, AutoSize = true });
            this.btnReset.Dock = DockStyle.Left;
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "IconStateView";
            this.Size = new Size(700, 450);
        }
    }
}
