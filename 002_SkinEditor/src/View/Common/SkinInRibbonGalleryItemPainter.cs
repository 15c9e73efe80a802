/*
 * Supplies the skin element used to draw a button of an in-ribbon gallery. The element is looked
 * up by the button's skin name in the ribbon skin of the gallery's provider. A disabled button
 * gets null, so no skinned element is produced for it.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Skins;

namespace SkinEditor.View.Common
{
    internal class SkinInRibbonGalleryItemPainter : InRibbonGalleryItemPainter
    {
        public override SkinElementInfo GetButtonInfo(BaseGallery gallery, System.Drawing.Rectangle bounds, ObjectState state)
        {
            SkinElementInfo i = null;
            if (state != ObjectState.Disabled)
            {
                // The cast throws if the gallery is not a SkinInRibbonGallery, so this painter
                // only works with that gallery type.
                SkinInRibbonGallery skinInRibbonGallery = (SkinInRibbonGallery) gallery;
                i = new SkinElementInfo(RibbonSkins.GetSkin(skinInRibbonGallery.InternalProvider)[this.GetButtonSkinName()], bounds);
                i.RightToLeft = WindowsFormsSettings.GetIsRightToLeft(skinInRibbonGallery.InternalRibbon);
                i.State = state;
                // The image index follows the state, so each state picks its own image from the
                // element.
                i.ImageIndex = CalcButtonImageIndex(state);
            }

            return i;
        }
    }
}
