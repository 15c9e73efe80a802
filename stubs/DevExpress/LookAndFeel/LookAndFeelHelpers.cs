// Stand-in for the DevExpress control library (DevExpress.LookAndFeel), written from this program's calls.
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel {
	/// <summary>System colours as a look-and-feel gives them. The stand-in paints no skin, so these are the system colours.</summary>
	public static partial class LookAndFeelHelper {
		public static Color GetSystemColorEx(ISkinProvider provider, Color color) { return color; }
		public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) { return color; }
	}
}
