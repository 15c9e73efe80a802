// Stand-in for the DevExpress control library (DevExpress.LookAndFeel), written from this program's calls.
using System.Drawing;

namespace DevExpress.LookAndFeel {
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
	public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
	public enum TouchUIMode { Default, True, False }

	/// <summary>Fill colours a skin offers by meaning.</summary>
	public static partial class DXSkinColors {
		public static partial class FillColors {
			public static Color Primary { get { return Color.FromArgb(0x1E, 0x78, 0xD7); } }
			public static Color Success { get { return Color.FromArgb(0x2E, 0x8B, 0x3C); } }
			public static Color Warning { get { return Color.FromArgb(0xF0, 0xA3, 0x0A); } }
			public static Color Danger { get { return Color.FromArgb(0xD8, 0x3B, 0x01); } }
			public static Color Question { get { return Color.FromArgb(0x87, 0x64, 0xB8); } }
		}
	}

}
