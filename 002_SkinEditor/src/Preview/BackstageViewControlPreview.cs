/*
 * Adapts the backstage view for the skin preview. When the Office 2013 style applies, its view
 * info uses a caption painter that skips drawing on a RibbonPreviewForm that has no form painter,
 * and it shows the caption buttons whenever drawing them is allowed. Style changes apply at once
 * rather than being deferred, and control box clicks are not processed. The bar manager message
 * hook always returns None.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.MessageFilter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System;
using System.Windows.Forms;

namespace SkinEditor.Preview {
    class BackstageViewControlPreview : BackstageViewControl, IBarManagerListener {
        protected override BackstageViewInfo CreateViewInfo() {
            // Only the Office 2013 style gets the preview view info; other styles keep the base
            // view info and its default caption painter.
            if(ShouldUseOffice2013ControlStyle) {
                return new PreviewOffice2013BackstageViewInfo(this);
            }
            return base.CreateViewInfo();
        }
        protected internal bool ShouldUseOffice2013ControlStyle { get { return ShouldUseOffice2013Style(); } }
        protected override bool ShouldUseDefferedStyleChanging { get { return false; } }
        protected override bool ProcessControlBoxButtonClicks { get { return false; } }
        BarManagerHookResult IBarManagerListener.PreFilterMessage(object owner, int Msg, Control wnd, IntPtr HWnd, IntPtr WParam, IntPtr LParam) {
            return BarManagerHookResult.None;
        }
        public class PreviewOffice2013BackstageViewInfo : Office2013BackstageViewInfo {
            public PreviewOffice2013BackstageViewInfo(BackstageViewControl control) : base(control) { }
            protected override RibbonCaptionPainter CreateCaptionPainter() {
                return new PreviewBackstageViewCaptionPainter();
            }
            protected override DevExpress.Skins.XtraForm.FormCaptionButtonKind GetVisibleCaptionButtons() {
                // When drawing is allowed, all four kinds are combined, so Maximize and Restore
                // are both reported visible whatever the window state is.
                if(!AllowDrawFormButtons()) return DevExpress.Skins.XtraForm.FormCaptionButtonKind.None;
                return
                    DevExpress.Skins.XtraForm.FormCaptionButtonKind.Close |
                    DevExpress.Skins.XtraForm.FormCaptionButtonKind.Maximize |
                    DevExpress.Skins.XtraForm.FormCaptionButtonKind.Minimize |
                    DevExpress.Skins.XtraForm.FormCaptionButtonKind.Restore;
            }
        }
        public class PreviewBackstageViewCaptionPainter : RibbonCaptionPainter {
            public override void DrawCaption(ObjectInfoArgs e) {                
                RibbonViewInfo vi = (RibbonViewInfo)((RibbonDrawInfo)e).ViewInfo;
                RibbonPreviewForm prevForm = vi.Form as RibbonPreviewForm;
                // The caption is skipped only for a RibbonPreviewForm whose FormPainter is null.
                // Any other form, or a null form, which the as cast turns into null, gets the base
                // drawing.
                if(prevForm == null || prevForm.FormPainter != null) base.DrawCaption(e);
        }
    }
}
}
