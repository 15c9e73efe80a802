// Stand-in for the DevExpress control library (DevExpress.XtraBars.Ribbon.Drawing), written from this program's calls.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars.Ribbon.Drawing
{
	/// <summary>Paints a ribbon's caption; the stand-in paints nothing.</summary>
	public partial class RibbonCaptionPainter : ObjectPainter
	{
		public virtual void DrawCaption(ObjectInfoArgs e) { }
	}
	/// <summary>Paints the scroll buttons of an in-ribbon gallery; the stand-in paints nothing.</summary>
	public partial class InRibbonGalleryItemPainter
	{
		public virtual DevExpress.Skins.SkinElementInfo GetButtonInfo(BaseGallery gallery, Rectangle bounds, ObjectState state) { return null; }
		protected virtual string GetButtonSkinName() { return "GalleryButton"; }
		protected virtual int CalcButtonImageIndex(ObjectState state)
		{
			if((state & ObjectState.Disabled) != 0) return 3;
			if((state & ObjectState.Pressed) != 0) return 2;
			if((state & ObjectState.Hot) != 0) return 1;
			return 0;
		}
	}
}
