// Stand-in for the DevExpress control library (DevExpress.XtraGrid.Design), written from this program's calls.
using System;
using System.Data;

namespace DevExpress.XtraGrid.Design {
	/// <summary>Puts demo rows (products with prices) into a grid control that has no data of its own.</summary>
	public partial class XViewsPrinting {
		public XViewsPrinting(GridControl grid, bool setDataSource) {
			Grid = grid;
			if(grid == null || !setDataSource) return;
			if(grid.DataSource == null) grid.DataSource = CreateData();
			else grid.RefreshDataSource();
		}
		public GridControl Grid { get; }
		static DataView CreateData() {
			var table = new DataTable("Products");
			table.Columns.Add("ProductName", typeof(string));
			table.Columns.Add("Category", typeof(string));
			table.Columns.Add("UnitPrice", typeof(decimal));
			table.Columns.Add("UnitsInStock", typeof(int));
			table.Columns.Add("Discontinued", typeof(bool));
			string[] names = { "Chai", "Chang", "Aniseed Syrup", "Chef Anton's Cajun Seasoning", "Grandma's Boysenberry Spread", "Uncle Bob's Organic Dried Pears", "Northwoods Cranberry Sauce", "Ikura", "Queso Cabrales", "Konbu" };
			string[] categories = { "Beverages", "Beverages", "Condiments", "Condiments", "Condiments", "Produce", "Condiments", "Seafood", "Dairy Products", "Seafood" };
			for(int i = 0; i < names.Length; i++)
				table.Rows.Add(names[i], categories[i], 10m + i * 3.5m, 5 + i * 7 % 40, i % 4 == 3);
			return table.DefaultView;
		}
	}
}
