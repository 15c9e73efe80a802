using System.Linq;
using System.Windows.Forms;

namespace SkinEditor.Common {
    /// <summary>
    /// Holds the main window's layout while many documents are opened or closed at once, so it is
    /// not rearranged for each of them. Lock and unlock come in pairs and may nest; the window is
    /// laid out and repainted once when the outermost lock is released.
    /// </summary>
    public static class DrawingLocker {
        static int lockCount;
        static Form lockedForm;
        static Form FindMainWindow() {
            return Application.OpenForms.OfType<MainForm>().FirstOrDefault();
        }
        public static void LockDrawingMainWindow() {
            if(lockCount++ > 0)
                return;
            lockedForm = FindMainWindow();
            if(lockedForm != null && !lockedForm.IsDisposed)
                lockedForm.SuspendLayout();
        }
        public static void UnlockDrawingMainWindow() {
            if(lockCount == 0 || --lockCount > 0)
                return;
            Form form = lockedForm;
            lockedForm = null;
            if(form == null || form.IsDisposed)
                return;
            form.ResumeLayout(true);
            form.Invalidate(true);
        }
    }
}
