// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.

namespace DevExpress.XtraEditors {
	public partial class XtraMessageBoxPreview : System.Windows.Forms.UserControl {
		public DevExpress.LookAndFeel.UserLookAndFeel SkinLookAndFeel { get; set; }
		public void InitializeMessageBox() { }
	}
}
