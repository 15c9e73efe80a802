// Stand-in for the DevExpress control library (DevExpress.XtraCharts), written from this program's calls.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace DevExpress.XtraCharts {
	/// <summary>Which fields of the data source give series, arguments and values.</summary>
	public partial class ChartRangeControlClientDataProvider {
		public object DataSource { get; set; }
		public string SeriesDataMember { get; set; } = string.Empty;
		public string ArgumentDataMember { get; set; } = string.Empty;
		public string ValueDataMember { get; set; } = string.Empty;
	}

	/// <summary>Feeds a range control with a small chart of its data source.</summary>
	public partial class ChartRangeControlClientBase : Component, IRangeControlClient {
		public ChartRangeControlClientDataProvider DataProvider { get; } = new ChartRangeControlClientDataProvider();
		public event ClientDataSourceProviderCustomizeSeriesEventHandler CustomizeSeries;
	}
	public partial class NumericChartRangeControlClient : ChartRangeControlClientBase { }
	public partial class DateTimeChartRangeControlClient : ChartRangeControlClientBase { }
}
