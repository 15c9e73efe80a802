// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.Internal), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraVerticalGrid.Internal {
	public partial class FindEditProperties {
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	/// <summary>The text box of the find panel.</summary>
	public partial class FindEdit : TextBox {
		public FindEditProperties Properties { get; } = new FindEditProperties();
	}

	/// <summary>The find panel above the rows: typing filters the rows by caption.</summary>
	public partial class FindControl : Panel, IFindPanel {
		readonly VGridControlBase grid;
		public FindControl(VGridControlBase grid) {
			this.grid = grid;
			Height = 28;
			Padding = new Padding(4);
			FindEdit = new FindEdit { Dock = DockStyle.Fill };
			ClearButton = new SimpleButton { Text = "Clear", Dock = DockStyle.Right, Width = 60 };
			FindButton = new SimpleButton { Text = "Find", Dock = DockStyle.Right, Width = 60, Visible = false };
			CloseButton = new SimpleButton { Text = "x", Dock = DockStyle.Left, Width = 24, Visible = false };
			Controls.Add(FindEdit);
			Controls.Add(FindButton);
			Controls.Add(ClearButton);
			Controls.Add(CloseButton);
			FindEdit.TextChanged += (s, e) => grid.FindFilterText = FindEdit.Text;
			ClearButton.Click += (s, e) => FindEdit.Text = string.Empty;
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public FindEdit FindEdit { get; }
		public SimpleButton ClearButton { get; }
		public SimpleButton CloseButton { get; }
		public SimpleButton FindButton { get; }
	}
}
