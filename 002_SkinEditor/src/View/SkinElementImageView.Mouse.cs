/*
 * Handles mouse input on the skin element image view. Dragging scrolls the image container, and
 * the mouse wheel zooms while keeping the cursor's relative position in view. Redraw is suspended
 * during a zoom so intermediate states aren't painted. A right click on the tile control opens its
 * popup menu.
 */
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using SkinEditor.View.Common.SkinControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkinEditor.View {
    public partial class SkinElementImageView : DevExpress.XtraEditors.XtraUserControl {
        [System.Security.SecuritySafeCritical]
        public static void LockDrawing(IntPtr Handle) {
            // A WM_SETREDRAW value of 0 stops repainting until UnlockDrawing sends 1.
            NativeMethods.SendMessage(Handle, WM_SETREDRAW, 0, IntPtr.Zero);
        }

        public void ProceedMouseDragOverImage(Point offset) {
            // Subtracting the offset makes the image follow the drag, and the clamp keeps Value
            // within Minimum..Maximum. For example, a Value of 50 with an offset.X of 80 gives
            // -30, which is clamped to Minimum.
            imageContainer.HorizontalScroll.Value = Math.Max(imageContainer.HorizontalScroll.Minimum, Math.Min(imageContainer.HorizontalScroll.Maximum, imageContainer.HorizontalScroll.Value - offset.X));
            imageContainer.VerticalScroll.Value = Math.Max(imageContainer.VerticalScroll.Minimum, Math.Min(imageContainer.VerticalScroll.Maximum, imageContainer.VerticalScroll.Value - offset.Y));
        }

        public void ProceedMouseWheelOverImage(MouseEventArgs e) {
            try {
                LockDrawing(Handle);
                var mp = imageContainer.PointToClient(MousePosition);
                // These fractions are taken before zooming so the same relative point can be
                // restored afterwards.
                var hfactor = mp.X / (float)imageContainer.Width;
                var vfactor = mp.Y / (float)imageContainer.Height;
                ZoomByMouseWheel(e.Delta < 0);
                // For example, an hfactor of 0.5 with a Maximum of 2000 and a Width of 400 gives a
                // scroll value of 800.
                imageContainer.HorizontalScroll.Value = (int)(hfactor * (imageContainer.HorizontalScroll.Maximum - imageContainer.Width));
                imageContainer.VerticalScroll.Value = (int)(vfactor * (imageContainer.VerticalScroll.Maximum - imageContainer.Height));
            } finally { UnlockDrawing(Handle); }
            // Refresh repaints the control, since re-enabling WM_SETREDRAW doesn't repaint it.
            Refresh();
        }

        [System.Security.SecuritySafeCritical]
        public static void UnlockDrawing(IntPtr Handle) {
            NativeMethods.SendMessage(Handle, WM_SETREDRAW, 1, IntPtr.Zero);
        }

        void OnTileControlMouseDown(object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Right)
                tileControl1.BeginInvoke(new Action(() => popupMenuTileControl.ShowPopup(tileControl1.PointToScreen(e.Location))));
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
