// Stand-in for the DevExpress control library (DevExpress.XtraFilterEditor), written from this program's calls.
namespace DevExpress.XtraFilterEditor {
	public enum FilterEditorActiveView { Visual, Text }
}
