/*
 * Lets the user edit a skin's settings through SkinItemSettingPageViewModel. InitializeComponent
 * builds the fields, the HiDPI checklist and the Apply and Cancel buttons, and OnLoad binds the
 * editors to the view model once. The scale factors are not bound. FillScaleFactors checks the
 * list from the view model's SelectedFactors, both on load and through a trigger. The Apply click
 * handler, StoreScaleFactors, writes the checked factors back as a new list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Skin settings page: skin name (rename), colorization mode, touch scale and the HiDPI scale
    /// factors the skin keeps images for. Apply closes with Yes, which the caller requires.
    /// </summary>
    [ViewType("SkinItemSettingPageView")]
    public class SkinItemSettingPageView : XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Item i of clbScaleFactors stands for ScaleFactors[i], and FillScaleFactors and
        /// StoreScaleFactors both rely on that index match, so this array's order is the list's
        /// order.
        /// </summary>
        static readonly float[] ScaleFactors = new float[] { 1f, 1.25f, 1.5f, 2f };
        IContainer components;
        public MVVMContext mvvmContext;
        TextEdit teSkinName;
        LabelControl lblTemplate;
        ComboBoxEdit cbColorizationMode;
        SpinEdit seTouchScale;
        CheckedListBoxControl clbScaleFactors;
        SkinSimpleButton btnApply;
        /// <summary>
        /// Set on the first Load so that a later Load adds no second set of bindings, trigger or
        /// click handler.
        /// </summary>
        bool isInitialized;

        public SkinItemSettingPageView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        /// <summary>
        /// Reported to the dialog host, which gets no resizing and no caption image; the control
        /// itself is built 450 by 480.
        /// </summary>
        Size ISupportDialogParameters.FormSize { get { return new Size(450, 520); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<SkinItemSettingPageViewModel>();
            fluentAPI.SetBinding(teSkinName, x => x.Text, x => x.SkinName);
            fluentAPI.SetBinding(lblTemplate, x => x.Text, x => x.TemplateSkinName);
            fluentAPI.SetBinding(cbColorizationMode, x => x.EditValue, x => x.SkinColorizationMode);
            // The SpinEdit holds a decimal while TouchScale is a float, so one converter casts the
            // view model's value to decimal and the other turns the editor's value back with
            // Convert.ToSingle, for example 1.5m to 1.5f.
            fluentAPI.SetBinding(seTouchScale, x => x.EditValue, x => x.TouchScale, v => (decimal)v, v => Convert.ToSingle(v));
            fluentAPI.SetTrigger(x => x.SelectedFactors, FillScaleFactors);
            // The factors were set before the dialog was shown, so the trigger has not run for them.
            FillScaleFactors(fluentAPI.ViewModel.SelectedFactors);
            // The factors reach the view model only on Apply, so Cancel leaves SelectedFactors
            // unchanged.
            btnApply.Click += (s, args) => StoreScaleFactors();
        }
        /// <summary>
        /// A null list unchecks all four items. An item is checked when some DpiInfo in the list
        /// has the same DpiScale, so a list holding 1.25 and 2 checks items 1 and 3.
        /// </summary>
        void FillScaleFactors(List<DpiInfo> selected) {
            for(int i = 0; i < ScaleFactors.Length; i++)
                clbScaleFactors.SetItemChecked(i, selected != null && selected.Any(x => x.DpiScale == ScaleFactors[i]));
        }
        void StoreScaleFactors() {
            var vm = mvvmContext.GetViewModel<SkinItemSettingPageViewModel>();
            var list = new List<DpiInfo>();
            for(int i = 0; i < ScaleFactors.Length; i++) {
                if(clbScaleFactors.GetItemChecked(i))
                    list.Add(new DpiInfo() { DpiScale = ScaleFactors[i] });
            }
            // List.Sort uses DpiInfo's default comparer.
            list.Sort();
            vm.SelectedFactors = list;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The combo lists every SkinColorizationMode value and takes no typed text, and the spin
        /// edit steps by 0.1 between 1 and 4.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(SkinItemSettingPageViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.teSkinName = DialogLayout.AddField(body, "SKIN NAME", new TextEdit());
            this.lblTemplate = DialogLayout.AddField(body, "TEMPLATE", new LabelControl());
            this.cbColorizationMode = DialogLayout.AddField(body, "COLORIZATION MODE", new ComboBoxEdit());
            this.cbColorizationMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach(SkinColorizationMode mode in Enum.GetValues(typeof(SkinColorizationMode)))
                this.cbColorizationMode.Properties.Items.Add(mode);
            this.seTouchScale = DialogLayout.AddField(body, "TOUCH SCALE", new SpinEdit());
            this.seTouchScale.Properties.IsFloatValue = true;
            this.seTouchScale.Properties.Increment = 0.1m;
            this.seTouchScale.Properties.MinValue = 1;
            this.seTouchScale.Properties.MaxValue = 4;
            this.clbScaleFactors = DialogLayout.AddFill(body, "HIDPI IMAGES", new CheckedListBoxControl());
            foreach(float factor in ScaleFactors)
                this.clbScaleFactors.Items.Add(new DpiInfo() { DpiScale = factor }.ToString());
            this.btnApply = DialogLayout.AddButton(bar, "APPLY", DialogResult.Yes);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "SkinItemSettingPageView";
            this.Size = new Size(450, 480);
        }
    }
}
