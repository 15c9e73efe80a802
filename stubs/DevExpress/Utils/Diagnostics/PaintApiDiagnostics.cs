// Stand-in for the DevExpress control library (DevExpress.Utils.Diagnostics), written from this program's calls.
namespace DevExpress.Utils.Diagnostics {
	public enum PaintApiDiagnosticsLevel { Default, TraceAllDisabledApi }
}
