// Stand-in for the DevExpress control library (DevExpress.XtraVerticalGrid.Design), written from this program's calls.
using System;
using System.Data;

namespace DevExpress.XtraVerticalGrid.Design {
	/// <summary>Fills a vertical grid with demo records (people) and one row per field.</summary>
	public static partial class XViews {
		public static void ConfigureDemoView(VGridControl grid) {
			if(grid == null) return;
			var table = new DataTable("People");
			table.Columns.Add("First Name", typeof(string));
			table.Columns.Add("Last Name", typeof(string));
			table.Columns.Add("Birth Date", typeof(DateTime));
			table.Columns.Add("Email", typeof(string));
			table.Columns.Add("Phone", typeof(string));
			table.Columns.Add("Married", typeof(bool));
			table.Rows.Add("Nancy", "Davolio", new DateTime(1968, 12, 8), "nancy@example.com", "(206) 555-9857", true);
			table.Rows.Add("Andrew", "Fuller", new DateTime(1972, 2, 19), "andrew@example.com", "(206) 555-9482", false);
			table.Rows.Add("Janet", "Leverling", new DateTime(1983, 8, 30), "janet@example.com", "(206) 555-3412", false);
			grid.AutoGenerateRows = true;
			grid.DataSource = table.DefaultView;
		}
	}
}
