// Stand-in for the DevExpress control library (DevExpress.XtraBars), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	[Flags]
	public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, Glyph = 8, KeyTip = 16 }
	public enum BarItemLinkAlignment { Default, Left, Right }
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags]
	public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
	public partial class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; private set; }
		public BarItemLink Link { get; private set; }
	}
	public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
	public partial class ListItemClickEventArgs : EventArgs
	{
		public ListItemClickEventArgs(BarListItem item, int index) { Item = item; Index = index; }
		public BarListItem Item { get; private set; }
		public int Index { get; private set; }
	}

	public partial class BarShortcut
	{
		public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
		public BarShortcut(Keys key) { Key = key; }
		public Keys Key { get; private set; }
		public bool IsExist { get { return Key != Keys.None; } }
		public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
	}

	public partial class BarManagerCategory
	{
		public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
		public string Name { get; set; }
		public Guid Guid { get; set; }
	}
	public partial class BarManagerCategoryCollection : List<BarManagerCategory>
	{
		public new void AddRange(IEnumerable<BarManagerCategory> categories) { base.AddRange(categories); }
	}

	/// <summary>A link of a bar item inside a bar, sub-menu, popup menu or ribbon group.</summary>
	public partial class BarItemLink
	{
		public BarItemLink(BarItem item) { Item = item; Visible = true; }
		public BarItem Item { get; private set; }
		public bool BeginGroup { get; set; }
		public bool Visible { get; set; }
		public string Caption { get { return UserCaption ?? (Item != null ? Item.Caption : null); } set { UserCaption = value; } }
		public string UserCaption { get; set; }
		public override string ToString() { return Caption; }
	}
	public partial class BarItemLinkCollection : List<BarItemLink>
	{
		public BarItemLink Add(BarItem item) { return Add(item, false); }
		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			var link = new BarItemLink(item) { BeginGroup = beginGroup };
			base.Add(link);
			// A disposed item leaves every link that shows it.
			if(item != null) item.Disposed += (s, e) => { if(Remove(link)) OnChanged(); };
			OnChanged();
			return link;
		}
		public new void Clear() { base.Clear(); OnChanged(); }
		public event EventHandler Changed;
		internal void OnChanged() { if(Changed != null) Changed(this, EventArgs.Empty); }
	}

	/// <summary>Designer description of one link (item, begin-group flag, user caption).</summary>
	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
		/// <summary>
		/// The userDefine and paintStyle arguments are dropped in this stub, while the DevExpress
		/// LinkPersistInfo keeps them for the link it describes.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { }
		/// <summary>
		/// Only caption, beginGroup and visible are kept here; userDefine, mostRecentlyUsed and
		/// width are dropped, whereas the DevExpress class applies them to the link.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
			: this(item, beginGroup) { UserCaption = caption; Visible = visible; }
		/// <summary>
		/// The glyph and paintStyle arguments are also dropped in this stub, unlike DevExpress,
		/// which keeps them as the link's own glyph and paint style.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, Image glyph, BarItemPaintStyle paintStyle)
			: this(userDefine, item, caption, beginGroup, mostRecentlyUsed, visible, width) { }
		public BarItem Item { get; set; }
		public bool BeginGroup { get; set; }
		public bool Visible { get; set; }
		public string UserCaption { get; set; }
		internal BarItemLink CreateLink()
		{
			return new BarItemLink(Item) { BeginGroup = BeginGroup, Visible = Visible, UserCaption = string.IsNullOrEmpty(UserCaption) ? null : UserCaption };
		}
	}

	/// <summary>The designer's list of links of a bar, sub-menu or popup menu.</summary>
	public partial class LinksInfo : List<LinkPersistInfo>
	{
		public void AddRange(LinkPersistInfo[] infos) { base.AddRange(infos); }
	}

	public partial class BarItemImageOptions
	{
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
		public DevExpress.Utils.DxImageUri ImageUri { get; } = new DevExpress.Utils.DxImageUri();
	}

	/// <summary>A command of a bar, menu or ribbon. Raises ItemClick when whatever shows it is clicked.</summary>
	[ToolboxItem(false)]
	public partial class BarItem : Component
	{
		string caption = string.Empty;
		bool enabled = true;
		BarItemVisibility visibility = BarItemVisibility.Always;
		public BarItem() { }
		public string Name { get; set; }
		public int Id { get; set; }
		public string Caption { get { return caption; } set { if(caption == value) return; caption = value; OnItemChanged(); } }
		public virtual bool Enabled { get { return enabled; } set { if(enabled == value) return; enabled = value; OnItemChanged(); } }
		public BarItemVisibility Visibility { get { return visibility; } set { if(visibility == value) return; visibility = value; OnItemChanged(); } }
		public object Tag { get; set; }
		public string Hint { get; set; }
		public string Description { get; set; }
		public Guid CategoryGuid { get; set; }
		public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
		public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
		public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
		public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; OnItemChanged(); } }
		public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
		public BarItemLinkAlignment Alignment { get; set; }
		public BarManager Manager { get { return manager; } set { if(manager == value) return; manager = value; if(manager != null && !manager.Items.Contains(this)) manager.Items.Add(this); } }
		BarManager manager;
		public event ItemClickEventHandler ItemClick;
		public event ItemClickEventHandler ItemPress;
		/// <summary>Raised after Caption, Enabled, Visibility or the glyph change; the stand-in's menus and buttons follow it.</summary>
		internal event EventHandler ItemChanged;
		protected void OnItemChanged() { if(ItemChanged != null) ItemChanged(this, EventArgs.Empty); }
		public virtual void PerformClick() { PerformClick(null); }
		public virtual void PerformClick(BarItemLink link)
		{
			if(!Enabled) return;
			var e = new ItemClickEventArgs(this, link);
			OnClick(link);
			if(ItemPress != null) ItemPress(this, e);
			if(ItemClick != null) ItemClick(this, e);
			if(Manager != null) Manager.RaiseItemClick(e);
		}
		protected virtual void OnClick(BarItemLink link) { }
		public override string ToString() { return Caption; }
	}
	public partial class BarItemAppearances
	{
		public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Disabled { get; } = new DevExpress.Utils.AppearanceObject();
	}
	public partial class BarItems : List<BarItem>
	{
		public BarManager Manager { get; internal set; }
		public new void Add(BarItem item) { if(Contains(item)) return; base.Add(item); if(Manager != null && item.Manager != Manager) item.Manager = Manager; }
		public void AddRange(BarItem[] items) { foreach(var item in items) Add(item); }
	}

	public partial class BarButtonItem : BarItem
	{
		bool down;
		public BarButtonItem() { }
		public BarButtonStyle ButtonStyle { get; set; }
		public int GroupIndex { get; set; }
		public bool AllowDrawArrow { get; set; }
		public bool ActAsDropDown { get; set; }
		public PopupControl DropDownControl { get; set; }
		public bool Down
		{
			get { return down; }
			set
			{
				if(down == value) return;
				down = value;
				if(down && GroupIndex != 0 && Manager != null)
					foreach(var other in Manager.Items.OfType<BarButtonItem>())
						if(other != this && other.GroupIndex == GroupIndex) other.Down = false;
				OnItemChanged();
			}
		}
		protected override void OnClick(BarItemLink link)
		{
			if(ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
				Down = GroupIndex != 0 ? true : !Down;
		}
	}

	public partial class BarCheckItem : BarItem
	{
		bool isChecked;
		public BarCheckItem() { }
		public int GroupIndex { get; set; }
		public bool BindableChecked { get { return Checked; } set { Checked = value; } }
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if(isChecked == value) return;
				isChecked = value;
				if(isChecked && GroupIndex != 0 && Manager != null)
					foreach(var other in Manager.Items.OfType<BarCheckItem>())
						if(other != this && other.GroupIndex == GroupIndex) other.Checked = false;
				OnItemChanged();
				if(CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this, null));
			}
		}
		public event ItemClickEventHandler CheckedChanged;
		protected override void OnClick(BarItemLink link) { Checked = GroupIndex != 0 ? true : !Checked; }
	}

	public partial class BarStaticItem : BarItem
	{
		public BarStaticItem() { }
		public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
	}

	public partial class BarEditItem : BarItem
	{
		object editValue;
		public BarEditItem() { }
		public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }
		public bool AutoFillWidth { get; set; }
		public object EditValue
		{
			get { return editValue; }
			set { if(Equals(editValue, value)) return; editValue = value; OnItemChanged(); if(EditValueChanged != null) EditValueChanged(this, EventArgs.Empty); }
		}
		public event EventHandler EditValueChanged;
	}

	public partial class BarLinkContainerItem : BarItem
	{
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
	}

	public partial class BarSubItem : BarLinkContainerItem
	{
		public BarSubItem() { }
		public event EventHandler Popup;
		public event EventHandler CloseUp;
		internal void RaisePopup() { if(Popup != null) Popup(this, EventArgs.Empty); }
		internal void RaiseCloseUp() { if(CloseUp != null) CloseUp(this, EventArgs.Empty); }
	}

	public partial class BarListItem : BarItem
	{
		public BarListItem() { }
		public List<string> Strings { get; } = new List<string>();
		public int ItemIndex { get; set; } = -1;
		public bool ShowNumbers { get; set; }
		public int MaxSubItemTextWidth { get; set; }
		public event ListItemClickEventHandler ListItemClick;
		internal void RaiseListItemClick(int index) { ItemIndex = index; if(ListItemClick != null) ListItemClick(this, new ListItemClickEventArgs(this, index)); }
	}

	/// <summary>A tool bar, main menu or status bar of a BarManager, shown as a ToolStrip in its dock control.</summary>
	public partial class Bar : Component
	{
		public Bar() { }
		public string BarName { get; set; }
		public string Text { get; set; }
		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
		public int DockRow { get; set; }
		public int DockCol { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		bool visible = true;
		public bool Visible { get { return visible; } set { if(visible == value) return; visible = value; if(Manager != null) Manager.OnBarVisibleChanged(this); } }
		public BarManager Manager { get; internal set; }
		public BarOptions OptionsBar { get; } = new BarOptions();
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
		public bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
		public bool IsStatusBar { get { return Manager != null && Manager.StatusBar == this; } }
	}
	public partial class BarOptions
	{
		public bool UseWholeRow { get; set; }
		public bool MultiLine { get; set; }
		public bool Hidden { get; set; }
		public bool DrawDragBorder { get; set; } = true;
		public bool AllowQuickCustomization { get; set; } = true;
	}
	public partial class Bars : List<Bar>
	{
		public BarManager Manager { get; internal set; }
		public new void Add(Bar bar) { if(Contains(bar)) return; base.Add(bar); bar.Manager = Manager; }
		public void AddRange(Bar[] bars) { foreach(var b in bars) Add(b); }
	}

	/// <summary>One of the four dock areas of a form with bars. Hosts the ToolStrips of its bars.</summary>
	[ToolboxItem(false)]
	public partial class BarDockControl : Panel
	{
		public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
		public BarManager Manager { get; set; }
		public BarDockStyle DockStyle
		{
			get
			{
				switch(Dock) { case System.Windows.Forms.DockStyle.Left: return BarDockStyle.Left; case System.Windows.Forms.DockStyle.Right: return BarDockStyle.Right; case System.Windows.Forms.DockStyle.Bottom: return BarDockStyle.Bottom; case System.Windows.Forms.DockStyle.Top: return BarDockStyle.Top; }
				return BarDockStyle.None;
			}
		}
	}
	public partial class BarDockControls : List<BarDockControl>
	{
		public BarManager Manager { get; internal set; }
		public new void Add(BarDockControl c) { if(Contains(c)) return; base.Add(c); c.Manager = Manager; }
		public BarDockControl this[BarDockStyle style] { get { return this.FirstOrDefault(c => c.DockStyle == style); } }
	}

	public partial class BarAndDockingController : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public BarAndDockingController() { }
		public BarAndDockingController(IContainer container) { if(container != null) container.Add(this); }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
		public RibbonProperties PropertiesRibbon { get; } = new RibbonProperties();
		public DockingProperties PropertiesDocking { get; } = new DockingProperties();
		public RibbonAppearances AppearancesRibbon { get; } = new RibbonAppearances();
		public string PaintStyleName { get; set; }
	}
	public partial class BarManagerProperties
	{
		public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
		public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
	}
	public partial class RibbonProperties
	{
		public int DefaultGlyphSize { get; set; } = 16;
		public int DefaultLargeGlyphSize { get; set; } = 32;
	}
	public partial class DockingProperties
	{
		public DevExpress.XtraBars.Docking2010.Views.DockingViewStyle ViewStyle { get; set; }
	}
	public partial class RibbonAppearances
	{
		public DevExpress.Utils.AppearanceObject PageGroupCaption { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject PageHeader { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject PageCategory { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Editor { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Item { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemHovered { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemPressed { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemDisabled { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemDescription { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemDescriptionHovered { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemDescriptionPressed { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject ItemDescriptionDisabled { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject FormCaption { get; } = new DevExpress.Utils.AppearanceObject();
	}
}
