// Stand-in for the DevExpress control library (DevExpress.XtraBars.Ribbon), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars.Ribbon
{
	[Flags]
	public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
	public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019 }
	public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

	/// <summary>A ribbon: pages of groups of bar item links. The stand-in shows the selected page's links as one ToolStrip.</summary>
	public partial class RibbonControl : Control, ISupportInitialize
	{
		readonly ToolStrip strip;
		RibbonPage selectedPage;
		public RibbonControl()
		{
			Pages = new RibbonPageCollection(this);
			Items = new BarItems();
			ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };
			Dock = DockStyle.Top;
			strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
			Controls.Add(strip);
			// This stub gives the ribbon a fixed height, unlike DevExpress, which sizes the ribbon
			// from its style, its page headers and its groups.
			Height = 48;
			ShortcutFilter.Add(this, () => Parent, Items);
		}
		protected override void Dispose(bool disposing) { if(disposing) ShortcutFilter.Remove(this); base.Dispose(disposing); }
		public RibbonPageCollection Pages { get; private set; }
		public BarItems Items { get; private set; }
		public BarItem ExpandCollapseItem { get; private set; }
		public int MaxItemId { get; set; }
		public BarAndDockingController Controller { get; set; }
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		/// <summary>
		/// This is stored only: the stub draws the same ToolStrip for every style, unlike
		/// DevExpress, which changes the ribbon's layout and look with its style.
		/// </summary>
		public RibbonControlStyle RibbonStyle { get; set; }
		public DefaultBoolean ShowApplicationButton { get; set; }
		public DefaultBoolean ShowFullScreenButton { get; set; }
		public DefaultBoolean DrawGroupCaptions { get; set; }
		public DefaultBoolean DrawGroupsBorderMode { get; set; }
		public bool ShowItemCaptionsInPageHeader { get; set; }
		public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
		public bool AllowTrimPageText { get; set; } = true;
		/// <summary>
		/// This is stored only: setting it does not hide the page content here, unlike DevExpress,
		/// where a minimized ribbon shows just its page headers.
		/// </summary>
		public bool Minimized { get; set; }
		public object ApplicationButtonDropDownControl { get; set; }
		public RibbonStatusBar StatusBar { get; set; }
		public RibbonPage SelectedPage
		{
			get { return selectedPage ?? Pages.FirstOrDefault(p => p.Visible); }
			set { if(selectedPage == value) return; selectedPage = value; UpdateItems(); }
		}
		protected virtual RibbonApplicationButtonContainerControl CreateApplicationButtonContentControl() { return new RibbonApplicationButtonContainerControl(this); }
		protected virtual RibbonViewInfo CreateViewInfo() { return new RibbonViewInfo(this); }
		public void BeginInit() { }
		public void EndInit() { UpdateItems(); }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateItems(); }
		/// <summary>Rebuilds the tool strip from the selected page's visible groups.</summary>
		internal void UpdateItems()
		{
			strip.SuspendLayout();
			strip.Items.Clear();
			var page = SelectedPage;
			if(page != null)
				foreach(var group in page.Groups.Where(g => g.Visible))
				{
					if(strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
					BarRenderer.Fill(strip.Items, group.ItemLinks, false);
				}
			strip.ResumeLayout();
		}
	}
	public partial class RibbonApplicationButtonContainerControl : Control
	{
		public RibbonApplicationButtonContainerControl(RibbonControl ribbon) { Ribbon = ribbon; }
		public RibbonControl Ribbon { get; private set; }
	}

	public partial class RibbonPage : Component
	{
		string text = string.Empty;
		public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
		public string Name { get; set; }
		public string Text { get { return text; } set { text = value; } }
		public bool Visible { get; set; } = true;
		public RibbonPageGroupCollection Groups { get; private set; }
		public RibbonControl Ribbon { get; internal set; }
		public int PageIndex { get { return Ribbon == null ? -1 : Ribbon.Pages.IndexOf(this); } }
		internal void Changed() { if(Ribbon != null && Ribbon.SelectedPage == this) Ribbon.UpdateItems(); }
	}
	public partial class RibbonPageCollection : List<RibbonPage>
	{
		readonly RibbonControl ribbon;
		internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
		public new void Add(RibbonPage page) { base.Add(page); page.Ribbon = ribbon; ribbon.UpdateItems(); }
		public void AddRange(RibbonPage[] pages) { foreach(var p in pages) Add(p); }
	}

	public partial class RibbonPageGroup : Component
	{
		bool visible = true;
		public RibbonPageGroup() { ItemLinks.Changed += (s, e) => { if(Page != null) Page.Changed(); }; }
		public string Name { get; set; }
		public string Text { get; set; }
		public bool ShowCaptionButton { get; set; } = true;
		public bool Visible { get { return visible; } set { if(visible == value) return; visible = value; if(Page != null) Page.Changed(); } }
		public RibbonPage Page { get; internal set; }
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
	}
	public partial class RibbonPageGroupCollection : List<RibbonPageGroup>
	{
		readonly RibbonPage page;
		internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
		public new void Add(RibbonPageGroup group) { base.Add(group); group.Page = page; page.Changed(); }
		public void AddRange(RibbonPageGroup[] groups) { foreach(var g in groups) Add(g); }
	}

	/// <summary>A form that holds a ribbon.</summary>
	public partial class RibbonForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>The form's border painter; a ribbon form has none, its ribbon paints the caption.</summary>
		public DevExpress.Skins.XtraForm.FormPainter FormPainter { get { return null; } }
	}
	public partial class RibbonStatusBar : Control
	{
		public RibbonControl Ribbon { get; set; }
	}

	// Galleries

	public partial class GalleryItem
	{
		public GalleryItem() { }
		public string Caption { get; set; }
		public string Hint { get; set; }
		public object Tag { get; set; }
		public bool Checked { get; set; }
		public bool Visible { get; set; } = true;
		public GalleryItemImageOptions ImageOptions { get; } = new GalleryItemImageOptions();
		public GalleryItemGroup Group { get; internal set; }
		/// <summary>Scrolls the gallery so the item shows; the stand-in's galleries need no scrolling.</summary>
		public void MakeVisible() { }
		public override string ToString() { return Caption; }
	}
	public partial class GalleryItemImageOptions
	{
		public Image Image { get; set; }
	}
	public partial class GalleryItemCollection : List<GalleryItem>
	{
		readonly GalleryItemGroup group;
		internal GalleryItemCollection(GalleryItemGroup group) { this.group = group; }
		public new void Add(GalleryItem item) { base.Add(item); item.Group = group; }
	}
	public partial class GalleryItemGroup
	{
		public GalleryItemGroup() { Items = new GalleryItemCollection(this); }
		public string Caption { get; set; }
		public GalleryItemCollection Items { get; private set; }
	}
	public partial class GalleryItemGroupCollection : List<GalleryItemGroup>
	{
	}

	public partial class GalleryItemClickEventArgs : EventArgs
	{
		public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
		public BaseGallery Gallery { get; private set; }
		public GalleryItem Item { get; private set; }
	}
	public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
	public partial class GalleryItemCustomDrawEventArgs : EventArgs
	{
		public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
		public GalleryItem Item { get; private set; }
		public object ItemInfo { get; private set; }
		public bool Handled { get; set; }
	}
	public delegate void GalleryItemCustomDrawEventHandler(object sender, GalleryItemCustomDrawEventArgs e);

	/// <summary>A gallery shown inside a ribbon group.</summary>
	public partial class InRibbonGallery : BaseGallery
	{
		public InRibbonGallery(RibbonGalleryBarItem item) { GalleryItem = item; }
		public RibbonGalleryBarItem GalleryItem { get; private set; }
		protected RibbonControl Ribbon { get { return GalleryItem == null || GalleryItem.Manager != null ? null : GalleryItem.Ribbon; } }
		protected DevExpress.Skins.ISkinProvider Provider { get { return null; } }
	}

	/// <summary>A bar item showing a gallery; each gallery item is shown as a check item of a drop-down.</summary>
	public partial class RibbonGalleryBarItem : BarItem
	{
		public RibbonGalleryBarItem() { Gallery = new InRibbonGallery(this); }
		public InRibbonGallery Gallery { get; private set; }
		public RibbonControl Ribbon { get; set; }
		public event GalleryItemClickEventHandler GalleryItemClick;
		/// <summary>
		/// This stub never raises the event, since nothing here paints item images, unlike
		/// DevExpress, which raises it for the gallery item images it draws.
		/// </summary>
		public event GalleryItemCustomDrawEventHandler GalleryCustomDrawItemImage;
		internal void RaiseGalleryItemClick(GalleryItem item)
		{
			// This stub always checks the clicked item and unchecks every other item before
			// raising GalleryItemClick, unlike DevExpress, where checking on click follows the
			// gallery's ItemCheckMode.
			Gallery.SetItemCheck(item, true, true);
			if(GalleryItemClick != null) GalleryItemClick(this, new GalleryItemClickEventArgs(Gallery, item));
		}
	}

	/// <summary>A stand-alone gallery control.</summary>
	public partial class GalleryControl : Control, ISupportInitialize
	{
		public GalleryControl() { Gallery = new GalleryControlGallery(this); }
		public GalleryControlGallery Gallery { get; private set; }
		public BarAndDockingController Controller { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		public void BeginInit() { }
		public void EndInit() { }
	}
	public partial class GalleryControlGallery : StandaloneGallery
	{
		public GalleryControlGallery(GalleryControl owner) { GalleryControl = owner; }
		public GalleryControl GalleryControl { get; private set; }
	}
	public partial class GalleryControlClient : Control
	{
	}

	/// <summary>The backstage view of a ribbon's application button.</summary>
	public partial class BackstageViewControl : Control, ISupportInitialize
	{
		public BackstageViewControl() { }
		protected virtual BackstageViewInfo CreateViewInfo() { return new BackstageViewInfo(this); }
		protected bool ShouldUseOffice2013Style() { return false; }
		protected virtual bool ShouldUseDefferedStyleChanging { get { return true; } }
		protected virtual bool ProcessControlBoxButtonClicks { get { return true; } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A list of recent items (the start page's recent-project list).</summary>
	public partial class RecentItemControl : Control
	{
		protected virtual RecentScrollController CreateScrollController() { return new RecentScrollController(); }
	}
	public partial class RecentScrollController
	{
		public DevExpress.XtraEditors.ScrollBarBase VScroll { get; set; }
	}
}
