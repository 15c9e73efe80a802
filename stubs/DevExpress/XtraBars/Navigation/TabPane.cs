// Stand-in for the DevExpress control library (DevExpress.XtraBars.Navigation), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
	/// <summary>A page of a TabPane or NavigationFrame; it hosts its controls like a panel.</summary>
	public abstract partial class NavigationPageBase : Panel
	{
		string caption = string.Empty;
		public string Caption { get { return caption; } set { caption = value ?? string.Empty; var pane = Parent as TabPane; if(pane != null) pane.UpdateHeader(); } }
		public Padding BackgroundPadding { get { return Padding; } set { Padding = value; } }
	}
	public partial class TabNavigationPage : NavigationPageBase
	{
		public TabNavigationPage() { }
	}

	public delegate void NavigationPageEventHandler(object sender, NavigationPageEventArgs e);
	public partial class NavigationPageEventArgs : EventArgs
	{
		public NavigationPageEventArgs(NavigationPageBase page) { Page = page; }
		public NavigationPageBase Page { get; private set; }
	}
	public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);
	public partial class SelectedPageChangedEventArgs : EventArgs
	{
		public SelectedPageChangedEventArgs(NavigationPageBase oldPage, NavigationPageBase page) { OldPage = oldPage; Page = page; }
		public NavigationPageBase OldPage { get; private set; }
		public NavigationPageBase Page { get; private set; }
	}

	public partial class NavigationPageCollection : IEnumerable<NavigationPageBase>
	{
		readonly TabPane owner;
		readonly List<NavigationPageBase> list = new List<NavigationPageBase>();
		internal NavigationPageCollection(TabPane owner) { this.owner = owner; }
		public int Count { get { return list.Count; } }
		public NavigationPageBase this[int index] { get { return list[index]; } }
		public int IndexOf(NavigationPageBase page) { return list.IndexOf(page); }
		public bool Contains(NavigationPageBase page) { return list.Contains(page); }
		public void Add(NavigationPageBase page) { if(page == null || list.Contains(page)) return; list.Add(page); owner.OnPageAdded(page); }
		public void AddRange(NavigationPageBase[] pages) { foreach(var p in pages) Add(p); }
		public void Add(TabNavigationPage page) { Add((NavigationPageBase)page); }
		public void Remove(NavigationPageBase page) { if(list.Remove(page)) owner.OnPageRemoved(page); }
		public IEnumerator<NavigationPageBase> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}
	public partial class TransitionAnimationProperties
	{
		public int FrameCount { get; set; }
		public int FrameInterval { get; set; }
	}
	public partial class TabPaneButtonAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		public AppearanceObject Pressed { get; } = new AppearanceObject();
	}

	/// <summary>Pages with a row of tab buttons; the selected page fills the rest.</summary>
	public partial class TabPane : Control, ISupportInitialize
	{
		/// <summary>
		/// The tab row here is a plain WinForms ToolStrip that UpdateHeader rebuilds. Because of
		/// that, Appearance and AppearanceButton have no effect in this stub, unlike DevExpress,
		/// which paints skinned tab buttons with those appearances.
		/// </summary>
		readonly ToolStrip header;
		NavigationPageBase selectedPage;
		public TabPane()
		{
			Pages = new NavigationPageCollection(this);
			header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
			Controls.Add(header);
		}
		public NavigationPageCollection Pages { get; private set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public TabPaneButtonAppearances AppearanceButton { get; } = new TabPaneButtonAppearances();
		/// <summary>
		/// AllowTransitionAnimation, AllowCollapse and RegularSize are only stored in this stub.
		/// SelectedPage switches pages at once and the pane never collapses, unlike DevExpress,
		/// which can animate the switch and collapse the pane to its tab headers.
		/// </summary>
		public DefaultBoolean AllowTransitionAnimation { get; set; }
		public DefaultBoolean AllowCollapse { get; set; }
		public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();
		public Size RegularSize { get; set; }
		public DevExpress.XtraEditors.Alignment TabAlignment { get; set; }
		public event NavigationPageEventHandler PageAdded;
		public event SelectedPageChangedEventHandler SelectedPageChanged;
		public NavigationPageBase SelectedPage
		{
			get { return selectedPage; }
			set
			{
				if(value != null && !Pages.Contains(value)) return;
				if(selectedPage == value) return;
				var old = selectedPage;
				selectedPage = value;
				foreach(var p in Pages) p.Visible = p == selectedPage;
				if(selectedPage != null) selectedPage.BringToFront();
				UpdateHeader();
				if(SelectedPageChanged != null) SelectedPageChanged(this, new SelectedPageChangedEventArgs(old, selectedPage));
			}
		}
		public int SelectedPageIndex
		{
			get { return selectedPage == null ? -1 : Pages.IndexOf(selectedPage); }
			set { SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; }
		}
		public void BeginInit() { }
		public void EndInit() { if(selectedPage == null && Pages.Count > 0) SelectedPage = Pages[0]; }
		internal void OnPageAdded(NavigationPageBase page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			Controls.Add(page);
			page.BringToFront();
			if(PageAdded != null) PageAdded(this, new NavigationPageEventArgs(page));
			if(selectedPage == null) SelectedPage = page; else UpdateHeader();
		}
		internal void OnPageRemoved(NavigationPageBase page)
		{
			Controls.Remove(page);
			if(selectedPage == page) SelectedPage = Pages.Count > 0 ? Pages[0] : null;
			UpdateHeader();
		}
		internal void UpdateHeader()
		{
			header.Items.Clear();
			foreach(var page in Pages)
			{
				var p = page;
				var b = new ToolStripButton(p.Caption) { Checked = p == selectedPage };
				b.Click += (s, e) => SelectedPage = p;
				header.Items.Add(b);
			}
		}
	}
}
