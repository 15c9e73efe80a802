/*
 * Drives a skin item's preview pane. It swaps the embedded preview document to match the product
 * chosen in navigation, and it manages one floating live-preview form, held in a static field
 * shared by every instance, that shows the edited skin. It listens on the default Messenger, using
 * the parent view model and that model's project view model as tokens. String commands open or
 * refresh the live preview, and PreviewSyncInfo messages copy the embedded preview's stored state
 * between item view models. Handlers are registered in OnParentViewModelChanged, and the
 * navigation and string handlers are unregistered in OnDestroy.
 */
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraEditors;
using SkinEditor.Common;
using SkinEditor.Model;
using SkinEditor.Preview;
using SkinEditor.ViewModel.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SkinEditor.ViewModel {
    public class SkinProductPreviewViewModel : ISupportParentViewModel,IDocumentContent {
        /// <summary>
        /// While this is nonzero, ShowActivePreview returns at once, so selection changes leave the
        /// current preview in place; this class only reads it.
        /// </summary>
        internal static int LockerPreviewCounter;
        /// <summary>
        /// Because the field is static, at most one live-preview window exists for all instances;
        /// it is null when no window is open.
        /// </summary>
        static XtraForm LivePreview;
        void ShowActivePreview(string id) {
            if (LockerPreviewCounter != 0) return;
            var currentActiveDocument = DocumentManagerService.ActiveDocument;
            // The outgoing document is closed only when the id differs, so reselecting the same
            // product reuses the found document instead of rebuilding it.
            if (!object.Equals(id, currentActiveDocument?.Id)) currentActiveDocument?.Close();
            ActivePreview = DocumentManagerService.FindDocumentByIdOrCreate(id, service => service.CreateDocument(id,null,this));
            ActivePreview.DestroyOnClose = true;
            ActivePreview.Show();
            // With no skin name, UpdateLivePreview only rebuilds the live window when its kind no
            // longer matches the new product; it does not reapply the skin.
            UpdateLivePreview();
        }
        void ShowLivePreview(Point? startLocation = null) {
            // Closing raises LivePreviewClosed, which disposes the old form and clears the field
            // before the new form is assigned.
            if (LivePreview != null) LivePreview.Close();
            // A missing document or a non-string id gives an empty string, which falls through to
            // the default frmPreview.
            var previewType = ActivePreview?.Id as string ?? string.Empty;
            switch (previewType) {
                case "Ribbon":
                    LivePreview = new SkinEditor.Preview.frmRibbonPreview();
                    LivePreview.Tag = previewType;
                    break;
                case "MetroUI":
                    LivePreview = new SkinEditor.Preview.frmWindowsUIPreview();
                    LivePreview.Tag = previewType;
                    break;
                case "Docking":
                    LivePreview = new SkinEditor.Preview.frmDockingPreview();
                    LivePreview.Tag = previewType;
                    break;
                case "HamburgerMenu":
                    LivePreview = new SkinEditor.Preview.frmHamburgerMenuPreview();
                    LivePreview.Tag = previewType;
                    break;
                default:
                    LivePreview = new SkinEditor.Preview.frmPreview();
                    // The Tag records which kind of form was built; UpdateLivePreview compares it
                    // with the current product to decide whether to rebuild.
                    LivePreview.Tag = "default";
                    break;
            }
            DevExpress.Utils.MVVM.MVVMContext.SetParentViewModel(LivePreview, this);
            if(startLocation.HasValue) {
                LivePreview.StartPosition = FormStartPosition.Manual;
                // A location is passed when rebuilding, so the replacement opens where the old
                // window stood.
                LivePreview.Location = startLocation.Value;
            }
            LivePreview.Show();
            // The handler disposes the form and nulls the field, so later calls see that no window
            // is open.
            LivePreview.FormClosed += LivePreviewClosed;
        }
        private void LivePreviewClosed(Object sender, FormClosedEventArgs e) {
            LivePreview.Dispose();
            LivePreview = null;
        }
        void UpdateLivePreview(string skinItemName = null) {
            if(LivePreview == null) return;
            string previewType = MayBe.Get(ActivePreview, x => x.Id.ToString());
            // These are the same four ids as in ShowLivePreview's switch; anything else, including
            // null from a missing document, counts as "default". For example, id "Grid" becomes
            // "default", matches the Tag of frmPreview, and causes no rebuild.
            if(previewType != "Ribbon" && previewType != "MetroUI" && previewType != "Docking" && previewType != "HamburgerMenu") {
                previewType = "default";
            }
            // The rebuild is skipped when there is no active document, leaving whatever window is
            // open.
            if(ActivePreview != null && previewType != LivePreview.Tag as string) {
                ShowLivePreview(LivePreview.Location);
                return;
            }
            var form = LivePreview;
            (LivePreview as ISupportUpdateLookAndFeel).Do(updateTarget => {
                if(!String.IsNullOrEmpty(skinItemName))
                    MayBe.Get(form, x => x.LookAndFeel).Do(lookAndFeel => {
                        // The skin is applied on every update, also under the same name, so edits
                        // to the skin restyle the form.
                        lookAndFeel.SetSkinStyle(skinItemName);
                        updateTarget.UpdateLookAndFeel(lookAndFeel);
                    });
            });
           
        }

        protected virtual void OnParentViewModelChanged() {
            RegisterAsItemNavigationWrapperMessageRecipient();
            ActiveSkin = MayBe.Get(ParentViewModel as SkinItemViewModel, x => x.Item);
            // This is markup with the skin item and project names; it is empty when the parent is
            // not a SkinItemViewModel with an item.
            this.EmptyPreviewText = ActiveSkin != null ?
                $"<color=255,255,255><size=16>{ActiveSkin.SkinItemName}</size></color>" +
                $"<br><color=150,150,150><size=12>{ActiveSkin.Project.Name}</size></color>" +
                $"<br><br><br><color=255,255,255>Select the control on the left side to show the preview</color>"
                : string.Empty;
            // Both handlers use the parent view model as token, so they receive only messages sent
            // for this item.
            Messenger.Default.Register<SkinItemViewModel>(this, ParentViewModel, OnInitSync);
            Messenger.Default.Register<PreviewSyncInfo>(this, ParentViewModel, OnSync);
            // A pending navigation sync response is sent again as a request with the same from and
            // to models.
            SyncHelper.CurrentNavigationSyncResponse.Do(response =>
            {
                var syncRequest = new NavigationSyncRequest(response.ResponseFromModel, response.ResponseToModel);
                SyncHelper.SendRequest(syncRequest);
            });
            Messenger.Default.Send(this, ParentViewModel);
        }
        /// <summary>
        /// Captures the embedded preview's state and sends it under the target view model's token,
        /// where that model's OnSync restores it; nothing is sent when the content cannot store its
        /// state or returns something other than PreviewSyncInfo.
        /// </summary>
        protected void OnInitSync(SkinItemViewModel targetViewModel) {
            var storeableContent = ActivePreview?.Content as IPreviewStoreRestore;
            if (storeableContent == null) return;
            var syncInfo = storeableContent.StorePreview() as PreviewSyncInfo;
            if(syncInfo != null)
                Messenger.Default.Send(syncInfo, targetViewModel);
        }
        protected void OnSync(PreviewSyncInfo syncInfo) {
            var storeableContent = ActivePreview?.Content as IPreviewStoreRestore;
            storeableContent?.RestorePreview(syncInfo);
        }
        protected void OnSelectedItemChanged(ItemNavigationWrapper wrapper) {
            // A null selection keeps the current preview.
            if (wrapper == null) { return; }
            string productID = wrapper.ProductID;
            ShowActivePreview(productID);
        }

        protected void ParseStringMessage(string message) {
            switch(message) {
                case "Show Live Preview": ShowLivePreview(); return;
                // Walks parent view model, then Item, then SkinItemName; a null at any step skips
                // the update.
                case "UpdateLivePreview": MayBe.Get<SkinItem, string>(MayBe.Get<SkinItemViewModel, SkinItem>(POCOViewModelExtensions.GetParentViewModel<SkinItemViewModel>(this), (model => model.Item)),
                    (item => (item.SkinItemName))).Do(name => UpdateLivePreview(name)); return;
                case "Update LookAndFeelPreview":
                    this.EmptyPreviewText = ActiveSkin != null ?
                           $"<color=255,255,255><size=16>{ActiveSkin.SkinItemName}</size></color>" +
                           $"<br><color=150,150,150><size=12>{ActiveSkin.Project.Name}</size></color>" +
                           $"<br><br><br><color=255,255,255>Select the control on the left side to show the preview</color>"
                           : string.Empty;

                    var itemModel = this.GetParentViewModel<SkinItemViewModel>();
                    // Every skin in the container gets the editor's DPI provider before the skin
                    // is reapplied.
                    foreach(var skin in itemModel.Item.Container.GetSkins())
                        skin.DpiProvider = SkinEditorDpiProvider.Default;
                    UpdateLivePreview(itemModel.Item.SkinItemName);
                    // After the live window is restyled, the embedded preview content is refreshed
                    // too, when it supports store and restore.
                    if(ActivePreview != null)
                        (ActivePreview.Content as IPreviewStoreRestore)?.Refresh();
                    return;
            }
        }
        protected IDocumentManagerService DocumentManagerService {
            get { return this.GetService<IDocumentManagerService>(); }
        }
        protected IDocumentManagerService WindowedDocumentManagerService {
            get { return this.GetService<IDocumentManagerService>("Window"); }
        }
        /// <summary>
        /// These virtual properties let the DevExpress POCO runtime raise change notifications for
        /// bindings.
        /// </summary>
        public virtual IDocument ActivePreview { get; set; }
        public virtual SkinItem ActiveSkin { get; set; }
        public IDocumentOwner DocumentOwner { get; set; }
        public virtual string EmptyPreviewText {get;set;}

        public void OnClose(CancelEventArgs e) {
        }

        public void OnDestroy() {
            Messenger.Default.Unregister<ItemNavigationWrapper>(this, ParentViewModel, OnSelectedItemChanged);
            Messenger.Default.Unregister<string>(this, ParentViewModel, ParseStringMessage);
            // The project-level token is found through ParentViewModel, so it is unregistered only
            // when a parent exists.
            if (ParentViewModel != null) Messenger.Default.Unregister<string>(this, ParentViewModel.GetParentViewModel<SkinProjectViewModel>(), ParseStringMessage);
        }

        public void RegisterAsItemNavigationWrapperMessageRecipient() {
            // Without a parent there is no token to register under.
            if (ParentViewModel == null) { return; }
            Messenger.Default.Register<ItemNavigationWrapper>(this, ParentViewModel, OnSelectedItemChanged);
            Messenger.Default.Register<string>(this, ParentViewModel, ParseStringMessage);
            // Listening on the project view model's token as well lets string commands sent for
            // the whole project reach every item preview.
            Messenger.Default.Register<string>(this, ParentViewModel.GetParentViewModel<SkinProjectViewModel>(), ParseStringMessage);
        }
        public virtual object ParentViewModel { get; set; }
        /// <summary>
        /// The title is null when no skin is active.
        /// </summary>
        public object Title { get { return MayBe.Get(ActiveSkin, x => x.SkinItemName); } }
    }
}
