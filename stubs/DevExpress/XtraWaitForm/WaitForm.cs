// Stand-in for the DevExpress control library (DevExpress.XtraWaitForm), written from this program's calls.
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
	/// <summary>A "please wait" form.</summary>
	public partial class WaitForm : Form
	{
		public WaitForm() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; }
		protected virtual DevExpress.LookAndFeel.UserLookAndFeel TargetLookAndFeel { get { return null; } }
	}
	public partial class DemoWaitForm : WaitForm
	{
		public DemoWaitForm() { }
	}
}
namespace DevExpress.XtraWaitForm
{
	/// <summary>A panel showing a wait caption and description.</summary>
	public partial class ProgressPanel : System.Windows.Forms.Panel
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
	}
}
