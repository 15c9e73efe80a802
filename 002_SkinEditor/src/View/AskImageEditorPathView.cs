/*
 * Hosts a fixed-size dialog with two path fields, each bound both ways to
 * AskImageEditorPathViewModel. The button inside each field runs the view model's matching setter
 * command, and the OK button runs Save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SkinEditor.Common;
using SkinEditor.View.Common;
using SkinEditor.ViewModel.Dialogs;

namespace SkinEditor.View {
    /// <summary>
    /// Asks for the external raster and SVG image editors; OK stores both paths.
    /// </summary>
    [ViewType("AskImageEditorPathView")]
    public class AskImageEditorPathView : XtraUserControl, ISupportDialogParameters {
        IContainer components;
        public MVVMContext mvvmContext;
        ButtonEdit beImageEditorPath;
        ButtonEdit beSVGImageEditorPath;
        SkinSimpleButton btnApply;
        /// <summary>
        /// Keeps OnLoad from wiring the bindings a second time.
        /// </summary>
        bool isInitialized;

        public AskImageEditorPathView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(500, 260); } }
        #endregion
        /// <summary>
        /// The Text bindings keep the fields and the view model in step in both directions, so a
        /// path chosen through a command shows up in its field.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<AskImageEditorPathViewModel>();
            fluentAPI.SetBinding(beImageEditorPath, x => x.Text, x => x.ImageEditorPath);
            fluentAPI.SetBinding(beSVGImageEditorPath, x => x.Text, x => x.SVGImageEditorPath);
            fluentAPI.EventToCommand<ButtonPressedEventArgs>(beImageEditorPath, nameof(ButtonEdit.ButtonClick), x => x.SetImageEditorPath());
            fluentAPI.EventToCommand<ButtonPressedEventArgs>(beSVGImageEditorPath, nameof(ButtonEdit.ButtonClick), x => x.SetSVGImageEditorPath());
            fluentAPI.BindCommand(btnApply, x => x.Save());
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// OK carries DialogResult.OK and is also bound to Save; CANCEL has no command and only
        /// closes with DialogResult.Cancel.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(AskImageEditorPathViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            this.beImageEditorPath = DialogLayout.AddField(body, "IMAGE EDITOR", new ButtonEdit());
            this.beSVGImageEditorPath = DialogLayout.AddField(body, "SVG IMAGE EDITOR", new ButtonEdit());
            this.btnApply = DialogLayout.AddButton(bar, "OK", DialogResult.OK);
            DialogLayout.AddButton(bar, "CANCEL", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "AskImageEditorPathView";
            this.Size = new Size(500, 220);
        }
    }
}
