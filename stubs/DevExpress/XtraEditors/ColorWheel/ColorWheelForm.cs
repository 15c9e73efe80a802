// Stand-in for the DevExpress control library (DevExpress.XtraEditors.ColorWheel), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors.ColorWheel {
	/// <summary>
	/// Picks the two mask colours of a skin. The form edits SkinLookAndFeel's SkinMaskColor and SkinMaskColor2;
	/// OK keeps the chosen colours there, Cancel puts the ones it started with back.
	/// </summary>
	public partial class ColorWheelForm : XtraForm {
		readonly ColorPickEdit maskColor = new ColorPickEdit { Width = 160 };
		readonly ColorPickEdit maskColor2 = new ColorPickEdit { Width = 160 };
		UserLookAndFeel skinLookAndFeel;
		Color startColor, startColor2;
		public ColorWheelForm() {
			Text = "Color Wheel";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(8), AutoSize = true };
			table.Controls.Add(new Label { Text = "Mask color", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(maskColor, 1, 0);
			table.Controls.Add(new Label { Text = "Mask color 2", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			table.Controls.Add(maskColor2, 1, 1);
			FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			table.Controls.Add(buttons, 0, 2);
			table.SetColumnSpan(buttons, 2);
			Controls.Add(table);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(300, 120);
			maskColor.EditValueChanged += (s, e) => { if(skinLookAndFeel != null) skinLookAndFeel.SkinMaskColor = maskColor.Color; };
			maskColor2.EditValueChanged += (s, e) => { if(skinLookAndFeel != null) skinLookAndFeel.SkinMaskColor2 = maskColor2.Color; };
		}
		/// <summary>The look and feel whose mask colours are edited.</summary>
		public UserLookAndFeel SkinLookAndFeel {
			get { return skinLookAndFeel; }
			set {
				skinLookAndFeel = value;
				if(value == null) return;
				startColor = value.SkinMaskColor;
				startColor2 = value.SkinMaskColor2;
				maskColor.Color = startColor;
				maskColor2.Color = startColor2;
			}
		}
		protected override void OnFormClosed(FormClosedEventArgs e) {
			if(DialogResult != DialogResult.OK && skinLookAndFeel != null) {
				skinLookAndFeel.SkinMaskColor = startColor;
				skinLookAndFeel.SkinMaskColor2 = startColor2;
			}
			base.OnFormClosed(e);
		}
	}
}
