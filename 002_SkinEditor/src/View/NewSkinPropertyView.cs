/*
 * Collects a new skin property's name and value type and keeps both editors in step with the view
 * model's Property model. On first load it subscribes to changes of Property and fills the editors
 * from the current model. Only after that does it hook the editors, so each edit writes straight
 * back into whatever model Property holds at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// New property dialog: the property name and its value type.
    /// </summary>
    [ViewType("NewSkinPropertyView")]
    public class NewSkinPropertyView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        TextEdit tePropertyName;
        ImageComboBoxEdit cbType;
        bool isInitialized;

        public NewSkinPropertyView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(450, 250); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // The flag keeps the trigger and the handlers from being attached twice if OnLoad runs
            // again, and nothing is bound in design mode.
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<NewSkinPropertyViewModel>();
            fluentAPI.SetTrigger(x => x.Property, OnPropertyChanged);
            OnPropertyChanged(Model);
            tePropertyName.TextChanged += (s, args) => MayBe.Do(Model, x => x.PropertyName = tePropertyName.Text);
            cbType.EditValueChanged += (s, args) => MayBe.Do(Model, x => x.TypeWrapper = cbType.EditValue as TypeWrapper);
        }
        /// <summary>
        /// Falls back to null when there is no view model.
        /// </summary>
        NewSkinPropertyModel Model { get { return MayBe.Get(mvvmContext.GetViewModel<NewSkinPropertyViewModel>(), x => x.Property, null); } }
        void OnPropertyChanged(NewSkinPropertyModel model) {
            // Old items are dropped first, so a null model leaves an empty type list.
            cbType.Properties.Items.Clear();
            if(model == null) return;
            foreach(var wrapper in model.AvailableTypes)
                cbType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(wrapper.TypeName, wrapper));
            // The type is read before the editors change, because their change handlers write back
            // into this model; the last line restores it so the model ends with the type it
            // started with.
            var type = model.TypeWrapper;
            tePropertyName.Text = model.PropertyName;
            cbType.EditValue = type;
            model.TypeWrapper = type;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(NewSkinPropertyViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.tePropertyName = DialogLayout.AddField(body, "PROPERTY NAME", new TextEdit());
            this.cbType = DialogLayout.AddField(body, "PROPERTY TYPE", new ImageComboBoxEdit());
            this.cbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            DialogLayout.AddButton(bar, "CREATE", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "NewSkinPropertyView";
            this.Size = new Size(450, 210);
        }
    }
}
