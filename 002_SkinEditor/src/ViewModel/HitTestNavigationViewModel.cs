/*
 * Lists skin elements found by a hit test and, on Navigate, forwards the chosen one to the parent
 * view model by message, optionally closing its own document first.
 */
namespace SkinEditor.ViewModel {
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Mvvm.UI;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using SkinEditor.Common;
    using SkinEditor.Model;
    using SkinEditor.Services;
    using System.ComponentModel;

    public class HitTestNavigationViewModel : ISupportParentViewModel, DevExpress.Mvvm.IDocumentContent {
        public virtual void Navigate() {
            if (SettingService.CloseFindEverythingOnMouseClick) DocumentOwner.Close(this, true);
            // The parent and the selection are copied into locals before the dispatcher call, so
            // the queued action uses their values from the moment of navigation.
            object token = ParentViewModel;
            SkinHitTestInfo elementTest = SelectedElement;
            DispatcherService.BeginInvoke(() => {
                SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
                // The parent view model is the message token, so only recipients registered with
                // that token receive the hit test info. A wait image is shown around the send.
                Messenger.Default.Send<SkinHitTestInfo>(elementTest, token);
                SkinSplashScreenManager.CloseSkinWaitImage();
            });
        }
        /// <summary>
        /// Both handlers are empty, so closing is never cancelled.
        /// </summary>
        void DevExpress.Mvvm.IDocumentContent.OnClose(CancelEventArgs e) {
        }
        void DevExpress.Mvvm.IDocumentContent.OnDestroy() {
        }
        public BindingList<SkinHitTestInfo> Elements { get; set; }
        public virtual object ParentViewModel { get; set; }
        public SkinHitTestInfo SelectedElement { get; set; }

        public SkinEditor.Services.ISkinEditorSettingService SettingService { get { return this.GetService<ISkinEditorSettingService>(); } }
        public IDispatcherService DispatcherService { get { return this.GetService<IDispatcherService>(); } }
        public IDocumentOwner DocumentOwner { get; set; }
        public object Title => "TARGET ELEMENTS";
        public HitTestNavigationViewModel() {
        }
    }
}
