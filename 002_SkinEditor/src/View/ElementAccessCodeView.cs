/*
 * A dialog that shows the rich-text code snippet from ElementAccessCodeViewModel and lets the user
 * switch its language. Clicking the C# or VB label sets CodeSnippetLang; the view model's triggers
 * then reload the snippet and recolour the labels. COPY writes the box's plain text into the
 * snippet's Text property, and its DialogResult.OK closes the dialog.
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
    /// Shows the code that reaches the focused element (C# or VB). OK ("COPY") leaves the plain
    /// text in the view model, which copies it to the clipboard.
    /// </summary>
    [ViewType("ElementAccessCodeView")]
    public class ElementAccessCodeView : XtraUserControl, ISupportDialogParameters {
        /// <summary>Font of the language switch labels (also used by ProjectManagerView).</summary>
        public static readonly Font DefaultLabelFont = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        IContainer components;
        public MVVMContext mvvmContext;
        RichTextBox richTextBox1;
        LabelControl labelCSharp;
        LabelControl labelVB;
        SkinSimpleButton btnCopy;
        bool isInitialized;

        public ElementAccessCodeView() {
            InitializeComponent();
        }
        #region ISupportDialogParameters
        bool ISupportDialogParameters.AllowFormResize { get { return true; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return new Size(700, 360); } }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isInitialized || mvvmContext.IsDesignMode) return;
            // Set before binding so a repeated OnLoad does not attach handlers twice.
            isInitialized = true;
            var fluentAPI = mvvmContext.OfType<ElementAccessCodeViewModel>();
            fluentAPI.SetTrigger(x => x.SnippetText, OnSnippetTextChanged);
            fluentAPI.SetTrigger(x => x.CodeSnippetLang, OnCodeSnippetLangChanged);
            fluentAPI.WithEvent<EventArgs>(labelCSharp, nameof(labelCSharp.Click))
                .SetBinding(x => x.CodeSnippetLang, args => CodeSnippetLang.CSharp);
            fluentAPI.WithEvent<EventArgs>(labelVB, nameof(labelVB.Click))
                .SetBinding(x => x.CodeSnippetLang, args => CodeSnippetLang.VB);
            // Triggers fire on changes only, so the snippet the view model starts with is shown here.
            var vm = mvvmContext.GetViewModel<ElementAccessCodeViewModel>();
            OnSnippetTextChanged(vm.SnippetText);
            OnCodeSnippetLangChanged(vm.CodeSnippetLang);
            btnCopy.Click += (s, args) => {
                // With no snippet, COPY stores nothing and only closes the dialog.
                if(vm.SnippetText != null)
                    vm.SnippetText.Text = richTextBox1.Text;
            };
        }
        void OnSnippetTextChanged(RichText text) {
            // A null snippet clears the box.
            richTextBox1.Rtf = text == null ? string.Empty : text.RtfText;
        }
        void OnCodeSnippetLangChanged(CodeSnippetLang lang) {
            // The active language is drawn orange, and the other in the caption colour.
            labelCSharp.Appearance.ForeColor = lang == CodeSnippetLang.CSharp ? Color.FromArgb(248, 142, 29) : SkinAppearance.LabelAndCaptionInLayoutColor;
            labelVB.Appearance.ForeColor = lang == CodeSnippetLang.VB ? Color.FromArgb(248, 142, 29) : SkinAppearance.LabelAndCaptionInLayoutColor;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// COPY is added first, so it stands rightmost, with CLOSE (DialogResult.Cancel) to its
        /// left. The rich text box is read-only, so COPY always takes the text exactly as shown.
        /// </summary>
        void InitializeComponent() {
            this.components = new Container();
            this.mvvmContext = DialogLayout.CreateContext(this, this.components, typeof(ElementAccessCodeViewModel));
            var body = DialogLayout.CreateBody(this);
            var bar = DialogLayout.CreateButtonBar(this);
            var langBar = DialogLayout.AddField(body, null, new FlowLayoutPanel() { Height = 24 });
            this.labelCSharp = new LabelControl() { Text = "C#", Cursor = Cursors.Hand };
            this.labelVB = new LabelControl() { Text = "VB", Cursor = Cursors.Hand };
            this.labelCSharp.Appearance.Font = SkinAppearance.GetSkinFont(DefaultLabelFont);
            this.labelVB.Appearance.Font = SkinAppearance.GetSkinFont(DefaultLabelFont);
            langBar.Controls.Add(this.labelCSharp);
            langBar.Controls.Add(this.labelVB);
            this.richTextBox1 = DialogLayout.AddFill(body, null, new RichTextBox());
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnCopy = DialogLayout.AddButton(bar, "COPY", DialogResult.OK);
            DialogLayout.AddButton(bar, "CLOSE", DialogResult.Cancel);
            SkinAppearance.ApplyFont(Appearance);
            this.Name = "ElementAccessCodeView";
            this.Size = new Size(700, 320);
        }
    }
}
