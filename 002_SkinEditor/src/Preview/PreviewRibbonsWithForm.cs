/*
 * Hosts the ribbon preview inside an embedded, non-top-level RibbonPreviewForm that fills this
 * control, and passes skin changes and the active-caption state on to that form.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace SkinEditor.Preview {
    [DevExpress.Utils.MVVM.UI.ViewType("Ribbon")]
    public class PreviewRibbonsWithForm : PreviewObjectBase {
        RibbonPreviewForm form; 
        PreviewRibbons ribbonPreview;

        public PreviewRibbonsWithForm() {
            ribbonPreview = new PreviewRibbons();
            form = new RibbonPreviewForm();
            // TopLevel must be false before Parent is set, because a top-level form cannot be
            // parented to a control.
            form.TopLevel = false;
            form.Parent = this;
            // Adding the ribbon and status bar here moves them out of the PreviewRibbons view onto
            // the form itself; the view is then docked to fill the remaining space.
            form.Controls.Add(ribbonPreview.ribbonControl1);
            form.Controls.Add(ribbonPreview.ribbonStatusBar1);
            ribbonPreview.Dock = DockStyle.Fill;
            form.Controls.Add(ribbonPreview);
            form.Visible = true;
            ribbonPreview.cbUseRibbonForm.Checked = true;
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // Keeps the embedded form covering the whole client area after every resize.
            form.Bounds = ClientRectangle; 
        }

        public override void UpdateLookAndFeel(DevExpress.LookAndFeel.UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            // Parenting the form's look-and-feel to the edited skin makes its frame follow that
            // skin.
            form.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            ribbonPreview.UpdateLookAndFeel(skinLookAndFeel);
        }

        public bool DisplayAsActive { 
            get { return form.DisplayAsActive; }
            set { form.DisplayAsActive = value; }
        }
    }
}
