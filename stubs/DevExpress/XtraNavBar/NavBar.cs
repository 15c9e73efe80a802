// Stand-in for the DevExpress control library (DevExpress.XtraNavBar), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
	public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

	public partial class NavBarItem : Component
	{
		public NavBarItem(string caption) { Caption = caption; }
		public string Caption { get; set; }
		public object Tag { get; set; }
		public int LargeImageIndex { get; set; } = -1;
		public int SmallImageIndex { get; set; } = -1;
		public bool Enabled { get; set; } = true;
		public override string ToString() { return Caption; }
	}
	public partial class NavBarItemLink
	{
		public NavBarItemLink(NavBarItem item) { Item = item; }
		public NavBarItem Item { get; private set; }
		public override string ToString() { return Item.Caption; }
	}
	public partial class NavBarItemCollection : List<NavBarItem>
	{
		public new NavBarItem Add(NavBarItem item) { base.Add(item); return item; }
	}
	public partial class NavBarGroupCollection : List<NavBarGroup>
	{
		internal event EventHandler Changed;
		/// <summary>
		/// Only Add and AddRange refresh the shown list; Remove or Clear leave it stale, unlike
		/// XtraNavBar.
		/// </summary>
		public new NavBarGroup Add(NavBarGroup group) { base.Add(group); group.ItemLinks.Changed += (s, e) => OnChanged(); OnChanged(); return group; }
		public void AddRange(NavBarGroup[] groups) { foreach(var g in groups) Add(g); }
		void OnChanged() { if(Changed != null) Changed(this, EventArgs.Empty); }
	}
	public partial class NavLinkCollection : List<NavBarItemLink>
	{
		internal event EventHandler Changed;
		public NavBarItemLink Add(NavBarItem item) { var link = new NavBarItemLink(item); base.Add(link); if(Changed != null) Changed(this, EventArgs.Empty); return link; }
	}
	public partial class NavBarGroup : Component
	{
		public NavBarGroup() { }
		public string Name { get; set; }
		public string Caption { get; set; }
		public bool Expanded { get; set; }
		public NavBarGroupStyle GroupStyle { get; set; }
		public NavLinkCollection ItemLinks { get; } = new NavLinkCollection();
	}
	public partial class NavBarAppearances
	{
		public AppearanceObject Background { get; } = new AppearanceObject();
		public AppearanceObject GroupBackground { get; } = new AppearanceObject();
	}

	public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
	public partial class NavBarLinkEventArgs : EventArgs
	{
		public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
		public NavBarItemLink Link { get; private set; }
	}

	/// <summary>Groups of links; the stand-in lists the links of all groups, and a click on one raises LinkClicked.</summary>
	public partial class NavBarControl : Control, ISupportInitialize
	{
		readonly ListBox list;
		int updateCount;
		public NavBarControl()
		{
			list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			list.Click += (s, e) => { var link = list.SelectedItem as NavBarItemLink; if(link != null && LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link)); };
			Controls.Add(list);
			Groups = new NavBarGroupCollection();
			Groups.Changed += (s, e) => { if(updateCount == 0) UpdateLinks(); };
		}
		public NavBarGroupCollection Groups { get; private set; }
		public NavBarViewKind PaintStyleKind { get; set; }
		public NavBarItemCollection Items { get; } = new NavBarItemCollection();
		public NavBarGroup ActiveGroup { get; set; }
		public NavBarAppearances Appearance { get; } = new NavBarAppearances();
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public bool HideGroupCaptions { get; set; }
		public int LinkInterval { get; set; }
		public object LargeImages { get; set; }
		public object SmallImages { get; set; }
		public ViewInfo.BaseViewInfoRegistrator View { get; set; }
		public event NavBarLinkEventHandler LinkClicked;
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if(updateCount > 0) updateCount--; if(updateCount == 0) UpdateLinks(); }
		public void BeginInit() { }
		public void EndInit() { UpdateLinks(); }
		void UpdateLinks()
		{
			list.Items.Clear();
			foreach(var g in Groups) foreach(var link in g.ItemLinks) list.Items.Add(link);
		}
	}
}
