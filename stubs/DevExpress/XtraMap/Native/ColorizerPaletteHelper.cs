// Stand-in for the DevExpress control library (DevExpress.XtraMap.Native), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DevExpress.XtraMap.Native {
	/// <summary>Colours for map colorizers, taken from the look and feel.</summary>
	public static partial class ColorizerPaletteHelper {
		static ColorCollection Make(params Color[] colors) { var c = new ColorCollection(); c.AddRange(colors); return c; }
		/// <summary>
		/// Ignores the look and feel; the library picks colours by skin.
		/// </summary>
		public static ColorCollection GetPaletteColors(UserLookAndFeel lookAndFeel) {
			return Make(Color.FromArgb(0x5D, 0x62, 0xB5), Color.FromArgb(0x29, 0xC3, 0xBE), Color.FromArgb(0xF2, 0x72, 0x6F), Color.FromArgb(0xFF, 0xC5, 0x33), Color.FromArgb(0x62, 0xB5, 0x8F),
				Color.FromArgb(0xBC, 0xE4, 0xB0), Color.FromArgb(0xE8, 0x8F, 0xB0), Color.FromArgb(0x9C, 0x73, 0xD6), Color.FromArgb(0x4E, 0x9D, 0xE0), Color.FromArgb(0xD6, 0x4E, 0x4E));
		}
		public static ColorCollection GetGradientColors(UserLookAndFeel lookAndFeel) {
			var c = new ColorCollection();
			for(int i = 0; i < 10; i++) c.Add(Color.FromArgb(255, 230 - i * 20, 240 - i * 12, 255 - i * 5));
			return c;
		}
		public static ColorCollection GetCriteriaColors(UserLookAndFeel lookAndFeel) {
			return Make(Color.FromArgb(0x6B, 0xC1, 0x6B), Color.FromArgb(0xFF, 0xC5, 0x33), Color.FromArgb(0xE0, 0x4F, 0x4F));
		}
	}
}
