/*
 * Two small fixed dialogs built in code. frmOptions edits the image editor path, starting from
 * Data.ImageEditorPath; its browse button opens a file picker at the current text. The form stores
 * nothing itself, so the caller reads FileName after the dialog returns OK. frmAbout shows the
 * version of the assembly that contains it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SkinEditor.Modules {
	/// <summary>
	/// Options of the older main form: the external image editor (Data.ImageEditorPath).
	/// </summary>
	public class frmOptions : XtraForm {
		readonly ButtonEdit beImageEditor;

		public frmOptions() {
			Text = "Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(420, 110);
			var label = new LabelControl() { Text = "Image editor:", Location = new Point(12, 15) };
			beImageEditor = new ButtonEdit() { Location = new Point(12, 35), Width = 396, Text = Data.ImageEditorPath };
			beImageEditor.ButtonClick += OnBrowseClick;
			// Setting DialogResult on a button closes the modal form with that result, with no
			// click handler needed.
			var ok = new SimpleButton() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 72) };
			var cancel = new SimpleButton() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 72) };
			Controls.AddRange(new Control[] { label, beImageEditor, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
		/// <summary>The chosen image editor executable.</summary>
		public string FileName { get { return beImageEditor.Text; } }

		void OnBrowseClick(object sender, ButtonPressedEventArgs e) {
			using(OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = "EXE Files(*.exe)|*.exe|All Files(*.*)|*.*";
				dialog.FileName = beImageEditor.Text;
				// Only an OK in the picker replaces the text; cancelling keeps whatever was typed.
				if(dialog.ShowDialog(this) == DialogResult.OK)
					beImageEditor.Text = dialog.FileName;
			}
		}
	}

	/// <summary>About box of the older main form.</summary>
	public class frmAbout : XtraForm {
		public frmAbout() {
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(300, 120);
			var name = typeof(frmAbout).Assembly.GetName();
			var label = new LabelControl() { Text = "Skin Editor\r\nVersion " + name.Version, Location = new Point(12, 15) };
			var ok = new SimpleButton() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(213, 85) };
			Controls.AddRange(new Control[] { label, ok });
			AcceptButton = ok;
			// Enter and Esc both act on the single OK button.
			CancelButton = ok;
		}
	}
}
