/*
 * Binds the name text box, its caption label and the apply button to RenameViewModel once the
 * control first loads; the layout itself is built through DialogLayout helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Name dialog (rename a skin, element, state, palette, group; name a new one). The parameters
    /// come in and go out through RenameViewModel's object[] (RenameViewModel.GetDialogParameters).
    /// </summary>
    [ViewType("RenameEditor")]
    public class RenameEditor : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        TextEdit teName;
        LabelControl lblCaption;
        SkinSimpleButton btnApply;
        bool isInitialized;

        public RenameEditor() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        /// <summary>
        /// A fixed dialog size, because AllowFormResize is false.
        /// </summary>
        Size ISupportDialogParameters.FormSize { get { return new Size(450, 190); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<RenameViewModel>();
            fluentAPI.SetBinding(teName, x => x.Text, x => x.Name);
            fluentAPI.SetBinding(lblCaption, x => x.Text, x => x.TextBoxCaption);
            fluentAPI.SetBinding(lblCaption, x => x.Visible, x => x.TextBoxCaptionVisible);
            // A null or empty ApplyButtonCaption falls back to "OK". The trigger follows later
            // changes, and the direct call sets the caption the view model holds at load.
            Action<string> showCaption = caption => btnApply.Text = string.IsNullOrEmpty(caption) ? "OK" : caption;
            fluentAPI.SetTrigger(x => x.ApplyButtonCaption, showCaption);
            showCaption(mvvmContext.GetViewModel<RenameViewModel>().ApplyButtonCaption);
            // Read once rather than bound, so the prompt does not follow later changes to
            // NullValueText.
            teName.Properties.NullValuePrompt = mvvmContext.GetViewModel<RenameViewModel>().NullValueText;
            // The whole current name is selected before focusing, so typing replaces it.
            teName.SelectAll();
            teName.Focus();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The apply and cancel buttons carry DialogResult.OK and DialogResult.Cancel, which become
        /// the dialog's result.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(RenameViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.lblCaption = DialogLayout.AddCaption(body, "NAME");
            this.teName = DialogLayout.AddField(body, null, new TextEdit());
            this.btnApply = DialogLayout.AddButton(bar, "OK", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "RenameEditor";
            this.Size = new Size(450, 150);
        }
    }
}
