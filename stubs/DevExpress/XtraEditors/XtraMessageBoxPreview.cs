// Stand-in for the DevExpress control library, written from this program's calls.
// Minimal declarations helper "ownview" needs from namespaces other helpers own (see RULES.md, _Shared protocol).

namespace DevExpress.XtraEditors {
	// Preview/PreviewEditors.cs:152, PreviewEditors.2.cs:70-73
	public partial class XtraMessageBoxPreview : System.Windows.Forms.UserControl {
		public DevExpress.LookAndFeel.UserLookAndFeel SkinLookAndFeel { get; set; }
		public void InitializeMessageBox() { }
	}
}
