// Stand-in for the DevExpress control library (DevExpress.XtraBars.Ribbon.ViewInfo), written from this program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
	/// <summary>Layout information of a ribbon part; the stand-in computes no layout.</summary>
	public partial class BaseRibbonViewInfo
	{
		public BaseRibbonViewInfo(RibbonControl ribbon) { Ribbon = ribbon; }
		public RibbonControl Ribbon { get; private set; }
	}
	public partial class RibbonViewInfo : BaseRibbonViewInfo
	{
		public RibbonViewInfo(RibbonControl ribbon) : base(ribbon) { }
		public Form Form { get { return Ribbon == null ? null : Ribbon.FindForm(); } }
		protected virtual RibbonCaptionViewInfo CreateCaptionInfo() { return new RibbonCaptionViewInfo(this); }
	}
	public partial class RibbonCaptionViewInfo
	{
		public RibbonCaptionViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
		public RibbonViewInfo ViewInfo { get; private set; }
		protected virtual RibbonCaptionPainter CreateCaptionPainter() { return new RibbonCaptionPainter(); }
	}
	/// <summary>Paint arguments of a ribbon part.</summary>
	public partial class RibbonDrawInfo : ObjectInfoArgs
	{
		public BaseRibbonViewInfo ViewInfo { get; private set; }
	}

	public partial class BackstageViewInfo
	{
		public BackstageViewInfo(BackstageViewControl control) { Control = control; }
		public BackstageViewControl Control { get; private set; }
		protected virtual RibbonCaptionPainter CreateCaptionPainter() { return new RibbonCaptionPainter(); }
		/// <summary>
		/// The result is fixed in this stub, as is AllowDrawFormButtons below, so the backstage
		/// view reports and draws no caption buttons, unlike DevExpress, where these follow the
		/// form's caption buttons.
		/// </summary>
		protected virtual DevExpress.Skins.XtraForm.FormCaptionButtonKind GetVisibleCaptionButtons() { return DevExpress.Skins.XtraForm.FormCaptionButtonKind.None; }
		protected bool AllowDrawFormButtons() { return false; }
	}
	public partial class Office2013BackstageViewInfo : BackstageViewInfo
	{
		public Office2013BackstageViewInfo(BackstageViewControl control) : base(control) { }
	}

	/// <summary>A ribbon item (a link of a bar item) as the view info sees it.</summary>
	public partial interface IRibbonItem
	{
		BarItem Item { get; }
	}
	public partial class RibbonItemViewInfo
	{
		public RibbonItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) { ViewInfo = viewInfo; RibbonItem = item; }
		public BaseRibbonViewInfo ViewInfo { get; private set; }
		public IRibbonItem RibbonItem { get; private set; }
		public RibbonControl Ribbon { get { return ViewInfo == null ? null : ViewInfo.Ribbon; } }
	}
	public partial class InRibbonGalleryRibbonItemViewInfo : RibbonItemViewInfo
	{
		public InRibbonGalleryRibbonItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) : base(viewInfo, item) { }
		public RibbonGalleryBarItem GalleryItem { get { return RibbonItem == null ? null : RibbonItem.Item as RibbonGalleryBarItem; } }
		protected virtual InRibbonGalleryViewInfo CreateRibbonGalleryViewInfo() { return new InRibbonGalleryViewInfo(GalleryItem == null ? null : GalleryItem.Gallery); }
	}
	public partial class InRibbonGalleryViewInfo
	{
		public InRibbonGalleryViewInfo(InRibbonGallery gallery) { Gallery = gallery; }
		public InRibbonGallery Gallery { get; private set; }
	}
	public partial class MacStyleInRibbonGalleryViewInfo : InRibbonGalleryViewInfo
	{
		public MacStyleInRibbonGalleryViewInfo(InRibbonGallery gallery, InRibbonGalleryRibbonItemViewInfo owner) : base(gallery) { Owner = owner; }
		public InRibbonGalleryRibbonItemViewInfo Owner { get; private set; }
	}
	/// <summary>Layout of one gallery item.</summary>
	public partial class GalleryItemViewInfo
	{
		public Rectangle ImageClientBounds { get; set; }
	}
}
