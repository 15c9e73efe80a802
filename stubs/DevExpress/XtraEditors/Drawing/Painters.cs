// Stand-in for the DevExpress control library (DevExpress.XtraEditors.Drawing), written from this program's calls.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing {
	/// <summary>An editor's painter; the plain editors draw with their hosted controls, so these draw nothing.</summary>
	public partial class BaseEditPainter {
		public BaseEditPainter() { }
	}
	public partial class TextEditPainter : BaseEditPainter { public TextEditPainter() { } }
	public partial class ButtonEditPainter : TextEditPainter { public ButtonEditPainter() { } }
	public partial class ColorEditPainter : ButtonEditPainter { public ColorEditPainter() { } }

	/// <summary>The state of one editor button being drawn or hit.</summary>
	public partial class EditorButtonObjectInfoArgs : ObjectInfoArgs {
		public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; private set; }
	}
}
