// Stand-in for the DevExpress control library (DevExpress.Data), written from this program's calls.
using System;
using System.ComponentModel;

namespace DevExpress.Data {
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
	/// <summary>
	/// Holds only Sum, whereas DevExpress also has Min, Max, Count, Average, Custom and None.
	/// </summary>
	public enum SummaryItemType { Sum }

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public partial class SelectionChangedEventArgs : EventArgs {
		public SelectionChangedEventArgs() { }
		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
		public CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}
}
