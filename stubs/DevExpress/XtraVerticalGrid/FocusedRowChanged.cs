// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid), written from this program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid {
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public partial class FocusedRowChangedEventArgs : DevExpress.XtraVerticalGrid.Events.RowEventArgs {
		public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) : base(row) { OldRow = oldRow; }
		public BaseRow OldRow { get; }
	}
}
