// Stand-in for the DevExpress control library (DevExpress.XtraBars.MessageFilter), written from this program's calls.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars.MessageFilter
{
	public enum BarManagerHookResult { None, Handled, ProcessMessage }
	/// <summary>A party that sees window messages before the bar manager does.</summary>
	public partial interface IBarManagerListener
	{
		BarManagerHookResult PreFilterMessage(object owner, int Msg, Control wnd, IntPtr HWnd, IntPtr WParam, IntPtr LParam);
	}
}
