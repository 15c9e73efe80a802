// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors {
	public enum ScrollBarDrawMode { Normal, TouchMode }

	/// <summary>A scroll bar on the base ScrollBar with a UI mode and a draw mode.</summary>
	public partial class ScrollBarBase : ScrollBar {
		public ScrollBarBase() { }
		public virtual ScrollUIMode ScrollUIMode { get; set; }
		public virtual ScrollBarDrawMode DrawMode { get { return ScrollUIMode == ScrollUIMode.Touch ? ScrollBarDrawMode.TouchMode : ScrollBarDrawMode.Normal; } }
		/// <summary>Whether the mouse is over the bar.</summary>
		public virtual bool ContainsMouse { get; protected set; }
		public virtual void LayoutChanged() { PerformLayout(); Invalidate(); }
		/// <summary>The application-wide scroll UI mode (WindowsFormsSettings) when the given one is Default.</summary>
		public static ScrollUIMode GetUIMode(ScrollUIMode mode) {
			if(mode != ScrollUIMode.Default) return mode;
			return WindowsFormsSettings.ScrollUIMode == ScrollUIMode.Default ? ScrollUIMode.Desktop : WindowsFormsSettings.ScrollUIMode;
		}
		public static void ApplyUIMode(ScrollBarBase scrollBar, ScrollUIMode mode) {
			if(scrollBar == null) return;
			scrollBar.ScrollUIMode = mode;
			scrollBar.LayoutChanged();
		}
	}

	public partial class HScrollBar : ScrollBarBase {
		public HScrollBar() { }
		protected override CreateParams CreateParams {
			get { CreateParams cp = base.CreateParams; cp.Style &= ~1; return cp; }
		}
	}

	public partial class VScrollBar : ScrollBarBase {
		public VScrollBar() { }
		protected override CreateParams CreateParams {
			get { CreateParams cp = base.CreateParams; cp.Style |= 1; return cp; }
		}
	}

	/// <summary>A scroll bar used by touch-scrolled controls.</summary>
	public partial class ScrollTouchBase : ScrollBarBase {
		public ScrollTouchBase() { }
	}
}
