// Stand-in for the DevExpress control library (DevExpress.XtraTab.Buttons), written from this program's calls.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraTab.Buttons
{
	/// <summary>A button the program adds to a tab control's header.</summary>
	public partial class CustomHeaderButton
	{
		public CustomHeaderButton() { }
		public string Caption { get; set; }
		public string ToolTip { get; set; }
		public DevExpress.XtraEditors.Controls.ButtonPredefines Kind { get; set; }
		public object Tag { get; set; }
		public bool Enabled { get; set; } = true;
	}
	public partial class CustomHeaderButtonCollection : List<CustomHeaderButton>
	{
		public void AddRange(CustomHeaderButton[] buttons) { base.AddRange(buttons); }
	}
}
