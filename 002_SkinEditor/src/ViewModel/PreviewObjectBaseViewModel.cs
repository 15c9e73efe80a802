/*
 * Drives a skin preview document by turning messenger traffic into property toggles the view
 * reacts to. Selection changes arrive as ItemNavigationWrapper messages, and command strings
 * arrive from the enclosing SkinItemViewModel. RefreshPreview is flipped rather than set, so each
 * request produces a change notification. A selection in a different product refreshes the whole
 * preview, while a highlight request starts a HighlightAnimator, and a repeated request during an
 * animation cancels it. Store, restore and refresh are forwarded to an IPreviewStoreRestore
 * service registered on the view.
 */
using System.ComponentModel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Preview;

namespace SkinEditor.ViewModel {
    public class PreviewObjectBaseViewModel : ISupportParentViewModel, IDocumentContent, IPreviewStoreRestore {
        /// <summary>
        /// The running highlight animation; cleared to null when it is cancelled.
        /// </summary>
        HighlightAnimator highlightAnimator;
        
        public PreviewObjectBaseViewModel() {
            ShowAdornerGuide = false;
            // Registered without a token, so selections from any sender arrive; OnDestroy removes
            // this with a null token.
            Messenger.Default.Register<ItemNavigationWrapper>(this, OnSelectedItemChanged);
        }

        /// <summary>
        /// Returns true only when it actually stopped a running animation, which lets
        /// HighlightSkinElement treat a second request as a toggle off.
        /// </summary>
        private bool CancelCurrentAnimation() {
            if(highlightAnimator != null && highlightAnimator.InProgress) {
                highlightAnimator.Cancel();
                highlightAnimator = null;
                ShowAdornerGuide = false;
                return true;
            }
            return false;
        }
        private void HighlightSkinElement() {
            if(SelectedItemWrapper == null || !(SelectedItemWrapper.Item is SkinElement)) {
                ShowAdornerGuide = false;
                return;
            }
            SkinElement element = SelectedItemWrapper.Item as SkinElement;
            SkinItemViewModel project = ParentViewModel.GetParentViewModel<SkinItemViewModel>();
            // Without an enclosing SkinItemViewModel the request is ignored and the adorner state
            // is left as it was.
            if(project == null)
                return;
            if(CancelCurrentAnimation())
                return;
            highlightAnimator = new HighlightAnimator(element, this);
            ShowAdornerGuide = true;
            highlightAnimator.Start();
        }
        private void RefreshPreviewCore() {
            RefreshPreview = !RefreshPreview;
        }

        protected void OnParentViewModelChanged() {
            if(ParentViewModel == null)
                return;
            // String commands can only be subscribed once ParentViewModel is known, because the
            // SkinItemViewModel above it is the token that limits them to this editor.
            RegisterAsItemNavigationWrapperMessageRecipient();
            ActiveSkin = (ParentViewModel as SkinProductPreviewViewModel).Get(x => x.ActiveSkin); 
            this.RaisePropertyChanged(x => x.UpdateLookAndFeelPreview);
        }
        protected void OnSelectedItemChanged(ItemNavigationWrapper wrapper) {
            // A full refresh happens on the first selection and otherwise only when the new
            // wrapper is non-null with a different ProductID; moving between two elements of
            // product 3, or clearing the selection, skips it.
            bool needRefreshAll = true;
            if(SelectedItemWrapper != null) {
                SkinElement element = SelectedItemWrapper.Item as SkinElement;
                if(element != null)
                    element.Highlight = false;
                needRefreshAll = wrapper != null && SelectedItemWrapper.ProductID != wrapper.ProductID;
            }
            SelectedItemWrapper = wrapper;
            if(needRefreshAll) {
                this.RaisePropertyChanged(x => x.UpdateLookAndFeelPreview);
                RefreshPreviewCore();
            }
            // Any highlight animation still running belongs to the old selection, so it is
            // stopped.
            CancelCurrentAnimation();
        }
        public virtual SkinItem ActiveSkin { get; set; }
        
        public IDocumentOwner DocumentOwner { get; set; }


        public virtual object ParentViewModel { get; set; }
        public virtual bool RefreshPreview { get; set; }
        public virtual ItemNavigationWrapper SelectedItemWrapper { get; set; }
        public virtual bool ShowAdornerGuide { get; set; }
        #region IDocumentContent impl
        public void OnClose(CancelEventArgs e) { }
        public void OnDestroy() {
            if (ParentViewModel != null) {
                // Both token-bound subscriptions are removed here, and the next line removes the
                // tokenless one made in the constructor.
                Messenger.Default.Unregister<ItemNavigationWrapper>(this, ParentViewModel.GetParentViewModel<SkinItemViewModel>(), OnSelectedItemChanged);
                Messenger.Default.Unregister<string>(this, ParentViewModel.GetParentViewModel<SkinItemViewModel>(), ParseStringMessage);
            }
            Messenger.Default.Unregister<ItemNavigationWrapper>(this, null, OnSelectedItemChanged);
        }
        #endregion

        public void ParseStringMessage(string message) {
            // Strings other than these two are ignored.
            switch(message) {
                case "RefreshPreview":
                    RefreshPreviewCore();
                    break;
                case "HighlightSkinElement":
                    HighlightSkinElement();
                    break;
            }
        }
        public void RegisterAsItemNavigationWrapperMessageRecipient() {
            Messenger.Default.Register<string>(this, ParentViewModel.GetParentViewModel<SkinItemViewModel>(), ParseStringMessage);
        }

        #region IPreviewStoreRestore Members

        object IPreviewStoreRestore.StorePreview() {
            return this.GetService<IPreviewStoreRestore>().Get(x => x.StorePreview());
        }

        void IPreviewStoreRestore.RestorePreview(object storeObject) {
            this.GetService<IPreviewStoreRestore>().Do(x => x.RestorePreview(storeObject));
        }

        void IPreviewStoreRestore.Refresh() {
            this.GetService<IPreviewStoreRestore>().Do(x => x.Refresh());
        }

        #endregion
        public virtual bool UpdateLookAndFeelPreview { get; set; }

        #region IDocumentContent Members

        public object Title { get { return string.Empty; } }

        #endregion
    }
}
