/*
 * Shows the preview of a skin document and hosts SkinProductPreviewViewModel. The view model's
 * document manager service opens preview documents inside previewPanel. A centered HTML label
 * fills the same panel, and OnLoad binds that label's text once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Preview area of a skin document: the product preview of the selected element (a document of
    /// this view's own document manager, one at a time) or, before anything is selected, the skin's
    /// name with a hint (EmptyPreviewText).
    /// </summary>
    public class SkinProductPreviewView : XtraUserControl {
        IContainer components;
        MVVMContext mvvmContext1;
        PanelControl previewPanel;
        LabelControl emptyPreviewLabel;
        bool isInitialized;

        public SkinProductPreviewView() {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Bindings are made only once and never in design mode.
            if(isInitialized || mvvmContext1.IsDesignMode) return;
            isInitialized = true;
            var fluentAPI = mvvmContext1.OfType<SkinProductPreviewViewModel>();
            fluentAPI.SetBinding(emptyPreviewLabel, x => x.Text, x => x.EmptyPreviewText);
            // The hint label shows only while no preview is active: it is hidden as soon as
            // ActivePreview is set and shown again when ActivePreview goes back to null.
            fluentAPI.SetTrigger(x => x.ActivePreview, preview => emptyPreviewLabel.Visible = preview == null);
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
            this.previewPanel = new PanelControl();
            this.emptyPreviewLabel = new LabelControl();
            ((ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((ISupportInitialize)(this.previewPanel)).BeginInit();
            this.previewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // emptyPreviewLabel
            // 
            this.emptyPreviewLabel.AllowHtmlString = true;
            this.emptyPreviewLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.emptyPreviewLabel.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.emptyPreviewLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.emptyPreviewLabel.Dock = DockStyle.Fill;
            this.emptyPreviewLabel.Name = "emptyPreviewLabel";
            SkinAppearance.ApplyFont(this.emptyPreviewLabel.Appearance);
            // 
            // previewPanel
            // 
            this.previewPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.previewPanel.Controls.Add(this.emptyPreviewLabel);
            this.previewPanel.Dock = DockStyle.Fill;
            this.previewPanel.Name = "previewPanel";
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinProductPreviewViewModel);
            // Preview documents (found by [ViewType] product name) are shown in previewPanel.
            this.mvvmContext1.RegistrationExpressions.AddRange(new RegistrationExpression[] {
                RegistrationExpression.RegisterDocumentManagerService(null, false, this.previewPanel) });
            // 
            // SkinProductPreviewView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.previewPanel);
            this.Name = "SkinProductPreviewView";
            this.Size = new Size(800, 400);
            ((ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((ISupportInitialize)(this.previewPanel)).EndInit();
            this.previewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
