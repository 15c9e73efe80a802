/*
 * Supplies the helpers behind the state-image tiles of SkinElementImageView. Loaded state images
 * are handed to InitializeUI. Tiles are later looked up by the view model stored in their Tag.
 * Size captions come from GetImgSizeString for a state image's Image or Glyph.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Helpers;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SkinEditor.Localization;
using SkinEditor.View.Common.SkinControls;
using SkinEditor.ViewModel;

namespace SkinEditor.View
{
    public partial class SkinElementImageView : XtraUserControl
    {
        /// <summary>
        /// With fewer than five state images and room for five minimum-width tiles, tiles stretch
        /// to the control height minus 50. For example, a minimum width of 100 and a control width
        /// of 600 (over 500) give a size of 100 by height−50. A null list, five or more images, or
        /// a narrower control falls back to DefaultTileItemMinSize.
        /// </summary>
        Size GetTileItemAdaptiveLayoutMinItemSize(BindingList<SkinItemStateImageViewModel> fromModel) {
            if (fromModel != null && fromModel.Count < 5) {
                if (this.tileControl1.Width > this.tileControl1.OptionsAdaptiveLayout.ItemMinSize.Width * 5) {
                    return new Size(this.tileControl1.OptionsAdaptiveLayout.ItemMinSize.Width,
                        this.tileControl1.Height - 50);
                }
            }
            return this.DefaultTileItemMinSize;
        }
        TileItem FindTileItemByStateImage(SkinItemStateImageViewModel fromModel) {
            // Casting both sides to object makes this a reference comparison, so only the tile
            // holding this exact view model instance matches. The result is null if no tile
            // matches.
            return tileControl1.ItemCollection.FirstOrDefault(q => (object)q.Tag == (object)fromModel) as TileItem;
        }
        void OnDataLoaded(BindingList<SkinItemStateImageViewModel> stateImagesAvailable) {
            this.InitializeUI(stateImagesAvailable);
        }
        /// <summary>
        /// A null state image yields an empty string rather than a size.
        /// </summary>
        string ReplaceSkinImageIndexWithStateImageSize(SkinItemStateImageViewModel stateImage) {
            return stateImage != null ? GetImgSizeString(stateImage.Image) : string.Empty;
        }
        string ReplaceSkinGlyphIndexWithStateImageSize(SkinItemStateImageViewModel stateImage) {
            return stateImage != null ? GetImgSizeString(stateImage.Glyph) : string.Empty;
        }
    }
}
