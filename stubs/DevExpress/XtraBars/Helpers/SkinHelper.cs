// Stand-in for the DevExpress control library (DevExpress.XtraBars.Helpers), written from this program's calls.
using System.Linq;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Helpers
{
	public static partial class SkinHelper
	{
		/// <summary>
		/// Fills a gallery with one item per custom SVG palette of the provider's skin (Caption and Tag = palette name),
		/// in one group; the item is enabled when there is at least one palette.
		/// </summary>
		public static void InitSkinPaletteGallery(RibbonGalleryBarItem galleryItem, ISkinProvider provider, bool checkFirst, bool showGroupCaption, bool useLargeImages)
		{
			if(galleryItem == null) return;
			var gallery = galleryItem.Gallery;
			gallery.Groups.Clear();
			var group = new GalleryItemGroup { Caption = showGroupCaption ? "Palettes" : null };
			gallery.Groups.Add(group);
			var skin = provider == null ? null : SkinManager.Default.GetSkin(SkinProductId.Common, provider.SkinName);
			if(skin != null)
				foreach(var key in skin.CustomSvgPalettes.Keys.ToList())
					group.Items.Add(new GalleryItem { Caption = key.Name, Tag = key.Name });
			if(checkFirst && group.Items.Count > 0) gallery.SetItemCheck(group.Items[0], true, true);
			galleryItem.Enabled = group.Items.Count > 0;
		}
	}
}
