using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using SkinEditor.Model;
using SkinEditor.Preview.Common;
using SkinEditor.ViewModel;

namespace SkinEditor.Preview {
    /// <summary>
    /// Where a preview points the highlight for the selected skin element (ShowAdornerGuideCore).
    /// </summary>
    public class HighlightGuide {
        public Control TargetElement { get; set; }
        public Padding Padding { get; set; }
    }

    /// <summary>
    /// Base of the product previews: a user control shown as a preview document of a skin item. Its
    /// MVVMContext holds a PreviewObjectBaseViewModel; the preview repaints with the edited skin when
    /// the view model asks (UpdateLookAndFeelPreview, RefreshPreview), highlights the selected element
    /// (ShowAdornerGuide) and stores/restores its state for synchronised tabs (IPreviewStoreRestore,
    /// registered as a service on the view model).
    /// </summary>
    public class PreviewObjectBase : XtraUserControl, IPreviewStoreRestore, ISupportUpdateLookAndFeel {
        IContainer baseComponents;
        protected MVVMContext mvvmContext1;
        UserLookAndFeel skinLookAndFeel;
        readonly List<Control> guideFrame = new List<Control>();
        bool isBaseInitialized;

        public PreviewObjectBase() {
            this.baseComponents = new Container();
            this.mvvmContext1 = new MVVMContext(this.baseComponents);
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(PreviewObjectBaseViewModel);
            this.mvvmContext1.RegisterService(this);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if(isBaseInitialized || mvvmContext1.IsDesignMode) return;
            isBaseInitialized = true;
            var fluentAPI = mvvmContext1.OfType<PreviewObjectBaseViewModel>();
            fluentAPI.SetTrigger(x => x.UpdateLookAndFeelPreview, value => UpdateLookAndFeelFromViewModel());
            fluentAPI.SetTrigger(x => x.RefreshPreview, value => Refresh());
            fluentAPI.SetTrigger(x => x.ShowAdornerGuide, ShowAdornerGuide);
            UpdateLookAndFeelFromViewModel();
        }

        void UpdateLookAndFeelFromViewModel() {
            if(SetActiveSkin(mvvmContext1, this, ref skinLookAndFeel))
                UpdateLookAndFeel(skinLookAndFeel);
        }

        /// <summary>Sets the look and feel (made for the owner when null) to the view model's active skin; false while there is none.</summary>
        internal static bool SetActiveSkin(MVVMContext context, Control owner, ref UserLookAndFeel lookAndFeel) {
            var viewModel = context.GetViewModel<PreviewObjectBaseViewModel>();
            var skin = viewModel == null ? null : viewModel.ActiveSkin;
            if(skin == null) return false;
            if(lookAndFeel == null)
                lookAndFeel = new UserLookAndFeel(owner);
            lookAndFeel.SetSkinStyle(skin.SkinItemName);
            lookAndFeel.SetSkinMaskColors(skin.SkinMaskColor, skin.SkinMaskColor2);
            return true;
        }

        /// <summary>Prepares the preview for a look and feel before it is shown (the older main form calls it).</summary>
        public virtual void InitObject(UserLookAndFeel skinLookAndFeel) {
            UpdateLookAndFeel(skinLookAndFeel);
        }

        /// <summary>Skins the preview with the given look and feel; previews add their own panels.</summary>
        public virtual void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            if(skinLookAndFeel == null) return;
            LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }

        /// <summary>Skins a root panel and every control in it.</summary>
        protected void UpdateRootPanelAndChildsLookAndFeel(UserLookAndFeel skinLookAndFeel, SkinRootPanel rootPanel) {
            if(rootPanel == null || skinLookAndFeel == null) return;
            rootPanel.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            SetChildControlsLookAndFeel(skinLookAndFeel, rootPanel);
        }

        /// <summary>Gives every control under the container (at any depth) the look and feel.</summary>
        protected internal static void SetChildControlsLookAndFeel(UserLookAndFeel skinLookAndFeel, Control container) {
            if(container == null || skinLookAndFeel == null) return;
            foreach(Control control in container.Controls) {
                var lookAndFeelControl = control as DevExpress.LookAndFeel.ISupportLookAndFeel;
                if(lookAndFeelControl != null && lookAndFeelControl.LookAndFeel != null)
                    lookAndFeelControl.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
                SetChildControlsLookAndFeel(skinLookAndFeel, control);
            }
        }

        void ShowAdornerGuide(bool show) {
            HideGuideFrame();
            if(!show) return;
            var viewModel = mvvmContext1.GetViewModel<PreviewObjectBaseViewModel>();
            var guide = new HighlightGuide();
            ShowAdornerGuideCore(guide, viewModel == null ? null : viewModel.SelectedItemWrapper);
            if(guide.TargetElement == null || !guide.TargetElement.Visible) return;
            Rectangle bounds = RectangleToClient(guide.TargetElement.RectangleToScreen(guide.TargetElement.ClientRectangle));
            bounds = new Rectangle(bounds.X - guide.Padding.Left, bounds.Y - guide.Padding.Top,
                bounds.Width + guide.Padding.Horizontal, bounds.Height + guide.Padding.Vertical);
            ShowGuideFrame(bounds);
        }

        /// <summary>Sets guide.TargetElement to the control that shows the selected element.</summary>
        protected virtual void ShowAdornerGuideCore(HighlightGuide guide, ItemNavigationWrapper selectedItemWrapper) {
        }

        void ShowGuideFrame(Rectangle r) {
            const int width = 2;
            var sides = new Rectangle[] {
                new Rectangle(r.Left - width, r.Top - width, r.Width + 2 * width, width),
                new Rectangle(r.Left - width, r.Bottom, r.Width + 2 * width, width),
                new Rectangle(r.Left - width, r.Top, width, r.Height),
                new Rectangle(r.Right, r.Top, width, r.Height)
            };
            foreach(var side in sides) {
                var line = new Panel() { Bounds = side, BackColor = Color.FromArgb(248, 142, 29) };
                Controls.Add(line);
                line.BringToFront();
                guideFrame.Add(line);
            }
        }

        void HideGuideFrame() {
            foreach(var line in guideFrame) {
                Controls.Remove(line);
                line.Dispose();
            }
            guideFrame.Clear();
        }

        #region IPreviewStoreRestore
        public virtual object StorePreview() {
            return null;
        }
        public virtual void RestorePreview(object storeObject) {
        }
        void IPreviewStoreRestore.Refresh() {
            UpdateLookAndFeelFromViewModel();
            Refresh();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if(disposing) {
                HideGuideFrame();
                if(baseComponents != null)
                    baseComponents.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
