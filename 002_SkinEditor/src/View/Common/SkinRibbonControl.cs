using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace SkinEditor.View.Common {
    /// <summary>
    /// Ribbon of a skin document. While the navigation tree has focus the Alt key is left to the tree
    /// (PreventAltKey(true)), so it does not open the ribbon's key tips.
    /// </summary>
    public class SkinRibbonControl : RibbonControl {
        bool preventAltKey;

        public void PreventAltKey(bool prevent) {
            preventAltKey = prevent;
        }
        protected override bool ProcessDialogKey(Keys keyData) {
            if(preventAltKey && (keyData == Keys.Menu || keyData == (Keys.Menu | Keys.Alt) || keyData == Keys.Alt))
                return true;
            return base.ProcessDialogKey(keyData);
        }
    }

    /// <summary>
    /// Palette gallery of a skin document's ribbon (SkinItemView.ribbonGalleryBarItem1).
    /// </summary>
    public class SkinEditorRibbonGalleryBarItem : RibbonGalleryBarItem {
    }

    /// <summary>
    /// In-ribbon gallery whose skin provider and ribbon the painter reads
    /// (SkinInRibbonGalleryItemPainter.GetButtonInfo).
    /// </summary>
    public class SkinInRibbonGallery : InRibbonGallery {
        public SkinInRibbonGallery(RibbonGalleryBarItem item) : base(item) {
        }
        internal ISkinProvider InternalProvider { get { return Provider; } }
        internal RibbonControl InternalRibbon { get { return Ribbon; } }
    }

    class SkinInRibbonGalleryViewInfo : InRibbonGalleryViewInfo {
        public SkinInRibbonGalleryViewInfo(InRibbonGallery gallery) : base(gallery) {
        }
    }
}
