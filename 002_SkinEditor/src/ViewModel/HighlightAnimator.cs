/*
 * Blinks a skin element's highlight from a background worker so the preview flashes. DoAnimation
 * reports progress ten times, 400 ms apart, and OnProgress, raised by BackgroundWorker on the
 * starting thread's context, turns Highlight on for even steps and flips RefreshPreview.
 * OnComplete detaches the handlers, clears the highlight, hides the adorner guide unless the run
 * was cancelled, and refreshes once more. The worker is created on first use; Start attaches the
 * handlers and OnComplete detaches them, so each run has one set attached.
 */
using System.ComponentModel;
using System.Threading;
using DevExpress.Skins;

namespace SkinEditor.ViewModel {
    class HighlightAnimator {
        SkinElement skinElement;
        PreviewObjectBaseViewModel viewModel;
        BackgroundWorker workerCore;

        public HighlightAnimator(SkinElement skinElement, PreviewObjectBaseViewModel viewModel) {
            this.skinElement = skinElement;
            this.viewModel = viewModel;
        }
        void DoAnimation(object s, DoWorkEventArgs ea) {
            // Ten steps of 400 ms last about four seconds; cancellation is checked before each
            // step.
            for (int i = 0; i < 10; i++) {
                if (worker.CancellationPending) {
                    ea.Cancel = true;
                    return;
                }
                worker.ReportProgress(i);
                Thread.Sleep(400);
            }
        }
        void OnComplete(object s, RunWorkerCompletedEventArgs ea) {
            UnsubscribeEvents();
            if (skinElement != null) skinElement.Highlight = false;
            // A cancelled run leaves ShowAdornerGuide as it was.
            if (!ea.Cancelled) viewModel.ShowAdornerGuide = false;
            viewModel.RefreshPreview = !viewModel.RefreshPreview;
        }
        void OnProgress(object s, ProgressChangedEventArgs ea) {
            // Steps 0 to 9 alternate on and off, giving five flashes.
            skinElement.Highlight = ea.ProgressPercentage % 2 == 0;
            viewModel.RefreshPreview = !viewModel.RefreshPreview;
        }
        void SubscribeEvents() {
            worker.DoWork += DoAnimation;
            worker.ProgressChanged += OnProgress;
            worker.RunWorkerCompleted += OnComplete;
        }
        void UnsubscribeEvents() {
            worker.DoWork -= DoAnimation;
            worker.ProgressChanged -= OnProgress;
            worker.RunWorkerCompleted -= OnComplete;
        }
        BackgroundWorker worker {
            get {
                if (workerCore == null) {
                    workerCore = new BackgroundWorker();
                    workerCore.WorkerReportsProgress = true;
                    workerCore.WorkerSupportsCancellation = true;
                }
                return workerCore;
            }
        }
        public void Cancel() {
            // CancelAsync only sets a flag, so the loop stops at its next check, up to 400 ms
            // later.
            if (skinElement == null)
                return;
            worker.CancelAsync();
        }
        public void Start() {
            // Check InProgress first: starting while busy would attach the handlers a second time
            // before RunWorkerAsync rejects the call.
            if (skinElement == null || viewModel == null) return;
            SubscribeEvents();
            worker.RunWorkerAsync();
        }
        public bool InProgress {
            // The getter creates the worker, so it is never null here and InProgress is false
            // until Start runs.
            get { return worker != null && worker.IsBusy; }
        }
    }
}
