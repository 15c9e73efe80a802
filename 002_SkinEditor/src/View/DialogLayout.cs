using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.View.Common;

namespace SkinEditor.View {
    /// <summary>
    /// Builds the plain layout the small dialog views share: one column of captioned fields with a
    /// row of buttons (OK / Cancel ...) at the bottom right.
    /// </summary>
    internal static class DialogLayout {
        /// <summary>Creates the MVVM context that gives the view its view model.</summary>
        public static MVVMContext CreateContext(ContainerControl owner, IContainer components, Type viewModelType) {
            var context = new MVVMContext(components);
            context.ContainerControl = owner;
            context.ViewModelType = viewModelType;
            return context;
        }
        public static TableLayoutPanel CreateBody(Control owner) {
            var body = new TableLayoutPanel();
            body.ColumnCount = 1;
            body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            body.Dock = DockStyle.Fill;
            body.Padding = new Padding(20, 20, 20, 10);
            body.AutoScroll = true;
            owner.Controls.Add(body);
            return body;
        }
        public static FlowLayoutPanel CreateButtonBar(Control owner) {
            var bar = new FlowLayoutPanel();
            bar.FlowDirection = FlowDirection.RightToLeft;
            bar.Dock = DockStyle.Bottom;
            bar.Height = 50;
            bar.Padding = new Padding(10, 8, 10, 8);
            owner.Controls.Add(bar);
            return bar;
        }
        /// <summary>Adds a button; the first button added stands rightmost.</summary>
        public static SkinSimpleButton AddButton(FlowLayoutPanel bar, string text, DialogResult result) {
            var button = new SkinSimpleButton();
            button.Text = text;
            button.DialogResult = result;
            button.Size = button.MinimumSize = SkinSimpleButton.DefaultMinSize;
            button.AutoSize = true;
            bar.Controls.Add(button);
            return button;
        }
        /// <summary>Adds a caption (when given) and the control as the next rows of the body.</summary>
        public static T AddField<T>(TableLayoutPanel body, string caption, T control) where T : Control {
            return AddField(body, caption, control, SizeType.AutoSize, 0);
        }
        /// <summary>Adds the control as a row that takes the remaining height.</summary>
        public static T AddFill<T>(TableLayoutPanel body, string caption, T control) where T : Control {
            return AddField(body, caption, control, SizeType.Percent, 100F);
        }
        static T AddField<T>(TableLayoutPanel body, string caption, T control, SizeType sizeType, float height) where T : Control {
            if(!string.IsNullOrEmpty(caption))
                AddCaption(body, caption);
            control.Dock = DockStyle.Fill;
            AddRow(body, control, sizeType, height);
            return control;
        }
        /// <summary>Creates a spin editor for whole numbers from min to max.</summary>
        public static SpinEdit CreateSpinEdit(int min, int max) {
            var edit = new SpinEdit();
            edit.Properties.MinValue = min;
            edit.Properties.MaxValue = max;
            edit.Properties.IsFloatValue = false;
            return edit;
        }
        public static LabelControl AddCaption(TableLayoutPanel body, string caption) {
            var label = new LabelControl();
            label.Text = caption;
            label.Appearance.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold);
            label.Appearance.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            label.Padding = new Padding(0, 6, 0, 2);
            AddRow(body, label, SizeType.AutoSize, 0);
            return label;
        }
        public static SkinLabelDescription AddDescription(TableLayoutPanel body, string text) {
            var label = new SkinLabelDescription();
            label.Text = text;
            return AddField(body, null, label);
        }
        static void AddRow(TableLayoutPanel body, Control control, SizeType sizeType, float height) {
            body.RowCount = body.RowCount + 1;
            body.RowStyles.Add(new RowStyle(sizeType, height));
            body.Controls.Add(control, 0, body.RowCount - 1);
        }
    }
}
