// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Diagnostics;

namespace DevExpress.XtraEditors {
	public enum ScrollUIMode { Default, Desktop, Touch, Fluent }

	/// <summary>Application-wide settings of the controls.</summary>
	public static partial class WindowsFormsSettings {
		/// <summary>The font controls use; setting it also sets AppearanceObject.DefaultFont.</summary>
		public static Font DefaultFont {
			get { return AppearanceObject.DefaultFont; }
			set { AppearanceObject.DefaultFont = value; }
		}
		public static TouchUIMode TouchUIMode { get; set; }
		public static float TouchScaleFactor { get; set; } = 2f;
		public static DefaultBoolean CompactUIMode { get; set; } = DefaultBoolean.Default;
		public static ScrollUIMode ScrollUIMode { get; set; }
		public static DefaultBoolean RightToLeft { get; set; } = DefaultBoolean.Default;
		public static PaintApiDiagnosticsLevel PaintApiDiagnosticsLevel { get; private set; }
		public static void ForcePaintApiDiagnostics(PaintApiDiagnosticsLevel level) { PaintApiDiagnosticsLevel = level; }
		public static bool GetIsRightToLeft(Control control) {
			if(RightToLeft != DefaultBoolean.Default) return RightToLeft == DefaultBoolean.True;
			return control != null && control.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
		}
	}
}
