// Stand-in for the DevExpress control library (DevExpress.XtraBars.Ribbon.Gallery), written from this program's calls.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon.Gallery
{
	/// <summary>Items in groups, with a check state; shared by the ribbon's and the stand-alone galleries.</summary>
	public partial class BaseGallery
	{
		public BaseGallery() { }
		public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
		public Size ImageSize { get; set; }
		public GalleryItemPadding ItemImagePadding { get; } = new GalleryItemPadding();
		public int ColumnCount { get; set; }
		public List<GalleryItem> GetAllItems() { return Groups.SelectMany(g => g.Items).ToList(); }
		/// <summary>Sets an item's check state; with exclusive set, every other item is unchecked.</summary>
		public void SetItemCheck(GalleryItem item, bool isChecked, bool exclusive)
		{
			if(exclusive && isChecked) foreach(var other in GetAllItems()) other.Checked = false;
			if(item != null) item.Checked = isChecked;
		}
	}
	/// <summary>Space around an item's image; All sets every side.</summary>
	public partial class GalleryItemPadding
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int All { get { return Left == Top && Left == Right && Left == Bottom ? Left : -1; } set { Left = Top = Right = Bottom = value; } }
	}
	/// <summary>A gallery outside a ribbon. Its scroll bar is kept in the non-public field the program reflects on.</summary>
	public partial class StandaloneGallery : BaseGallery
	{
		DevExpress.XtraEditors.ScrollBarBase scrollBar;
	}
}
