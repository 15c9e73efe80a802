// Stand-in for the DevExpress control library (DevExpress.XtraReports.Design), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.Design {
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraVerticalGrid.Rows;

	/// <summary>Property grid rows and editors a report designer uses for its value types.</summary>
	public partial class PGridReportFontEditorRow : PGridCustomEditorRow { }
	public partial class PGridReportPaddingEditorRow : PGridCustomEditorRow { }
	public partial class PGridBordersEditorRow : PGridCustomEditorRow { }
	public partial class PGridTextAlignmentEditorRow : PGridCustomEditorRow { }
	public partial class PGridImageAlignmentEditorRow : PGridCustomEditorRow { }
	public partial class PGridGlyphAlignmentEditorRow : PGridCustomEditorRow { }
	public partial class PGRepositoryItemColorPickEdit : RepositoryItem { }
	public partial class PGRepositoryItemDashStyle : RepositoryItem { }
	public partial class PGRepositoryItemBorderDashStyle : RepositoryItem { }
}
