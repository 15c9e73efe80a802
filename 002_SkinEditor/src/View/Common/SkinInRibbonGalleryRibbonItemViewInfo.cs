/*
 * Ribbon item view info for an in-ribbon gallery that builds its gallery view info itself, picking
 * a Mac-style variant when the owning ribbon uses the MacOffice style.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Linq;

namespace SkinEditor.View.Common
{
    /// <summary>
    /// Hack from Fix Ribbon "Shrink Mode" from https://supportcenter.devexpress.com/ticket/details/t493076/b392-wr-inribbongalleryitem-with-bars-and-expand-shrink-sizes
    /// </summary>
    class SkinInRibbonGalleryRibbonItemViewInfo : InRibbonGalleryRibbonItemViewInfo
    {
        public SkinInRibbonGalleryRibbonItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item)
            : base(viewInfo, item) { }

        /// <summary>
        /// Overrides the base factory for the gallery view info; the ribbon style is read on each
        /// call.
        /// </summary>
        protected override InRibbonGalleryViewInfo CreateRibbonGalleryViewInfo()
        {
            // Only MacOffice gets the Mac-style view info, which also receives this item; every
            // other style gets the skin view info built from the gallery alone.
            if (Ribbon.RibbonStyle == RibbonControlStyle.MacOffice)
                return new MacStyleInRibbonGalleryViewInfo(GalleryItem.Gallery, this);
            return new SkinInRibbonGalleryViewInfo(GalleryItem.Gallery);
        }
    }
}
