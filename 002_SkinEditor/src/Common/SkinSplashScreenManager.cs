using System.Windows.Forms;
using SkinEditor.ViewModel;

namespace SkinEditor.Common {
    /// <summary>
    /// Wait indication for long operations (the caption names it: "LOADING", "SAVING",
    /// "ACTIVATING"...). Show and close calls come in pairs and may nest; the wait cursor stays
    /// until the last close.
    /// </summary>
    public static class SkinSplashScreenManager {
        static int waitCount;
        /// <summary>
        /// The start image and the grid wait form are closed elsewhere (the start form hides them),
        /// so they only set the wait cursor and are not counted.
        /// </summary>
        public static void ShowStartWaitImage() {
            Cursor.Current = Cursors.WaitCursor;
        }
        public static void ShowGridWaitForm() {
            Cursor.Current = Cursors.WaitCursor;
        }
        public static void ShowSkinWaitImage(string caption) {
            waitCount++;
            Cursor.Current = Cursors.WaitCursor;
        }
        public static void CloseSkinWaitImage() {
            if(waitCount == 0)
                return;
            waitCount--;
            if(waitCount == 0)
                Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Called on the UI thread while the project's file updates are queued. A timer on the same
        /// thread checks the queue, and once it is drained FileLoadEndTrigger is toggled so the
        /// project view model finishes the batch.
        /// </summary>
        public static void ShowLoadFilesWait(SkinProjectViewModel projectViewModel) {
            if(projectViewModel == null)
                return;
            ShowSkinWaitImage("LOADING");
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
            timer.Tick += (s, e) => {
                if(projectViewModel.UpdateFileCounter > 0)
                    return;
                timer.Stop();
                timer.Dispose();
                CloseSkinWaitImage();
                projectViewModel.FileLoadEndTrigger = !projectViewModel.FileLoadEndTrigger;
            };
            timer.Start();
        }
    }
}
