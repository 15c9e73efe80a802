/*
 * Callbacks that move values between the project manager's controls and bindings. They read the
 * rich text editor's content, pull the selected project or skin item out of its list item, set the
 * skin list selection, show the snippet panel, and highlight the active snippet language label.
 * The EventArgs arguments are never read; each value comes straight from the controls.
 */
namespace SkinEditor.View {
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Utils;
    using DevExpress.Utils.MVVM.UI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using global::SkinEditor.Common;
    using global::SkinEditor.ViewModel;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ProjectManagerView : DevExpress.XtraEditors.XtraUserControl, ISupportDialogParameters {
        RichText GetRichText(EventArgs args) => new RichText() { RtfText = richTextBox1.Rtf, Text = richTextBox1.Text };

        /// <summary>
        /// The item's Value is cast with "as", so a Value of another type yields null instead of
        /// throwing.
        /// </summary>
        SkinProject GetSelectedProject(EventArgs args) => MayBe.Get(cbProjects.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem,
                                                    x => x.Value as SkinProject);
        SkinItem GetSelectedSkinItem(EventArgs args) => MayBe.Get(lbProjectSkins.SelectedItem as DevExpress.XtraEditors.Controls.ImageListBoxItem,
                                                                     x => x.Value as SkinItem);
        /// <summary>
        /// The assignment expression returns x itself, not the index the list box ends up with.
        /// </summary>
        int SetSelectedSkinIndex(int x) => lbProjectSkins.SelectedIndex = x;

        void OnShowSnippetChanged(DevExpress.Utils.DefaultBoolean show) {
            ShowSnippet(show);
        }
        void UpdateSnippetLangLabels(CodeSnippetLang lang) {
            // The active language label is drawn orange and the other uses the standard layout
            // caption color, so any value other than CSharp highlights VB.
            if (lang == CodeSnippetLang.CSharp) {
                labelCSharp.Appearance.ForeColor = Color.FromArgb(248, 142, 29);
                labelVB.Appearance.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            } else {
                labelCSharp.Appearance.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
                labelVB.Appearance.ForeColor = Color.FromArgb(248, 142, 29);
            }
        }
    }
}
