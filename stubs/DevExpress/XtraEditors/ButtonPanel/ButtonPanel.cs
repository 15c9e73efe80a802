// Stand-in for the DevExpress control library (DevExpress.XtraEditors.ButtonPanel), written from this program's calls.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ButtonPanel {
	/// <summary>The settings of a panel button.</summary>
	public partial interface IButtonProperties {
		string Caption { get; set; }
		SuperToolTip SuperTip { get; set; }
		bool Enabled { get; set; }
		bool Checked { get; set; }
	}

	/// <summary>A button of a button panel; IsChecked is null for a push button that was never checked.</summary>
	public partial interface IBaseButton {
		bool? IsChecked { get; set; }
		IButtonProperties Properties { get; }
	}
}
