/*
 * Ribbon control for the skin preview. It hides the full-screen button and picks an Office 2013
 * backstage container when its application-button drop-down is a BackstageViewControlPreview using
 * that style. Caption painting runs through a view info chain: PreviewRibbonViewInfo creates
 * PreviewRibbonCaptionViewInfo, which creates PreviewRibbonCaptionPainter.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;

namespace SkinEditor.Preview {
    public class PreviewRibbonControl : RibbonControl {
        public PreviewRibbonControl() {
            this.ShowFullScreenButton = DefaultBoolean.False;
        }
        protected override RibbonApplicationButtonContainerControl CreateApplicationButtonContentControl() {
            BackstageViewControlPreview bvc = this.ApplicationButtonDropDownControl as BackstageViewControlPreview;
            // The as cast yields null for any other drop-down type or for none, which falls back
            // to the plain container.
            if(bvc != null && bvc.ShouldUseOffice2013ControlStyle) {
                return new PreviewRibbonOffice2013BackstageViewContainerControl(this, bvc);
            } 
            return new RibbonApplicationButtonContainerControl(this);
        }
        protected override RibbonViewInfo CreateViewInfo() {
            return new PreviewRibbonViewInfo(this);
        }
    }

    class PreviewRibbonViewInfo : RibbonViewInfo {
        public PreviewRibbonViewInfo(RibbonControl ribbon) : base(ribbon) { }

        protected override RibbonCaptionViewInfo CreateCaptionInfo() {
            return new PreviewRibbonCaptionViewInfo(this);
        }
    }

    class PreviewRibbonCaptionViewInfo : RibbonCaptionViewInfo {
        public PreviewRibbonCaptionViewInfo(RibbonViewInfo viewInfo) : base(viewInfo) { }

        protected override RibbonCaptionPainter CreateCaptionPainter() {
            return new PreviewRibbonCaptionPainter();
        }
    }

    class PreviewRibbonCaptionPainter : RibbonCaptionPainter {
        public override void DrawCaption(ObjectInfoArgs e) {
            RibbonViewInfo vi = (RibbonViewInfo)((RibbonDrawInfo)e).ViewInfo;
            RibbonPreviewForm prevForm = vi.Form as RibbonPreviewForm;
            // Same rule as the backstage caption painter: the base drawing runs unless the form is
            // a RibbonPreviewForm with a null FormPainter.
            if(prevForm == null || prevForm.FormPainter != null) base.DrawCaption(e);
        }
    }
}
