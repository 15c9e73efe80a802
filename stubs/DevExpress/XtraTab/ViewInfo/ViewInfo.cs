// Stand-in for the DevExpress control library (DevExpress.XtraTab.ViewInfo), written from this program's calls.
using System;
using DevExpress.XtraTab.Buttons;

namespace DevExpress.XtraTab.ViewInfo
{
	public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
	public partial class CustomHeaderButtonEventArgs : EventArgs
	{
		public CustomHeaderButtonEventArgs(CustomHeaderButton button) { Button = button; }
		public CustomHeaderButton Button { get; private set; }
	}
}
