// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors {
	public static partial class WinAPIHelper {
		// The x and y screen coordinates packed into a window message's LParam (low and high word, signed).
		public static Point GetPoint(IntPtr lParam) {
			int value = unchecked((int)lParam.ToInt64());
			return new Point((short)(value & 0xFFFF), (short)((value >> 16) & 0xFFFF));
		}
		// A screen point made relative to the window's top-left corner.
		public static Point PointToFormBounds(IntPtr handle, Point screenPoint) {
			System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(handle);
			if(control == null) return screenPoint;
			Point origin = control.Parent == null ? control.Location : control.Parent.PointToScreen(control.Location);
			return new Point(screenPoint.X - origin.X, screenPoint.Y - origin.Y);
		}
	}
}
