// Stand-in for the DevExpress control library (DevExpress.XtraSpreadsheet), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSpreadsheet {
	/// <summary>A spreadsheet: a workbook of sheets. The stand-in keeps the sheets and draws none.</summary>
	public partial class SpreadsheetControl : BaseControl {
		public SpreadsheetControl() { }
		public DevExpress.Spreadsheet.IWorkbook Document { get; } = new DevExpress.Spreadsheet.Workbook();
	}
}
