// Stand-in for the DevExpress control library (DevExpress.XtraTab), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
	public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover }
	public enum TabHeaderLocation { Top, Bottom, Left, Right }
	public enum TabOrientation { Default, Horizontal, Vertical }
	[Flags]
	public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }
	public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

	/// <summary>What the tab painters ask of a tab control.</summary>
	public partial interface IXtraTab
	{
		DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
	}

	public partial class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
	}

	/// <summary>A page of an XtraTabControl.</summary>
	public partial class XtraTabPage : TabPage
	{
		public XtraTabPage() { }
		public XtraTabPage(string text) : base(text) { }
		/// <summary>
		/// PageVisible is only stored in this stub, so false leaves the page and its header on
		/// screen, unlike DevExpress, which hides the page.
		/// </summary>
		public bool PageVisible { get; set; } = true;
	}
	public partial class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		readonly XtraTabControl owner;
		internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
		TabControl.TabPageCollection Base { get { return owner.BasePages; } }
		public XtraTabPage Add(string text) { var page = new XtraTabPage(text); Base.Add(page); return page; }
		public void Add(XtraTabPage page) { Base.Add(page); }
		public void AddRange(XtraTabPage[] pages) { foreach(var p in pages) Base.Add(p); }
		public void Remove(XtraTabPage page) { Base.Remove(page); }
		public void Clear() { Base.Clear(); }
		public IEnumerator<XtraTabPage> GetEnumerator() { return Base.OfType<XtraTabPage>().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
	public partial class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
		public XtraTabPage PrevPage { get; private set; }
		public XtraTabPage Page { get; private set; }
	}

	/// <summary>Tab pages on the base TabControl; custom header buttons are offered in the header's context menu.</summary>
	public partial class XtraTabControl : TabControl, ISupportInitialize, IXtraTab
	{
		XtraTabPage lastPage;
		public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
		internal TabControl.TabPageCollection BasePages { get { return base.TabPages; } }
		public new XtraTabPageCollection TabPages { get; private set; }
		/// <summary>Space around the pages, as on other controls (the base tab control's Padding is a point).</summary>
		public new System.Windows.Forms.Padding Padding { get; set; }
		public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
		public int SelectedTabPageIndex { get { return SelectedIndex; } set { if(value >= 0 && value < TabCount) SelectedIndex = value; } }
		public PageAppearance AppearancePage { get; } = new PageAppearance();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		/// <summary>
		/// Header location, orientation, header buttons and close-button modes are only stored in
		/// this stub and change nothing on screen, unlike DevExpress, which lays out the headers
		/// and buttons by them.
		/// </summary>
		public TabHeaderLocation HeaderLocation { get; set; }
		public TabOrientation HeaderOrientation { get; set; }
		public TabButtons HeaderButtons { get; set; }
		public TabButtonShowMode HeaderButtonsShowMode { get; set; }
		public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
		public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();
		public event TabPageChangedEventHandler SelectedPageChanged;
		public event CustomHeaderButtonEventHandler CustomHeaderButtonClick;
		public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; } set { Multiline = value == DefaultBoolean.True; } }
		public void BeginUpdate() { SuspendLayout(); }
		public void EndUpdate() { ResumeLayout(); }
		public void BeginInit() { }
		public void EndInit() { }
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			var page = SelectedTabPage;
			var prev = lastPage;
			lastPage = page;
			if(SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, page));
		}
		/// <summary>
		/// This stub draws no custom header buttons. A right-click lists them in a context menu,
		/// and only its items raise CustomHeaderButtonClick, unlike DevExpress, which draws them in
		/// the header.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(e.Button != MouseButtons.Right || CustomHeaderButtons.Count == 0) return;
			var menu = new ContextMenuStrip();
			foreach(var button in CustomHeaderButtons)
			{
				var b = button;
				var item = new ToolStripMenuItem(b.Caption ?? b.ToolTip) { Enabled = b.Enabled };
				item.Click += (s, a) => { if(CustomHeaderButtonClick != null) CustomHeaderButtonClick(this, new CustomHeaderButtonEventArgs(b)); };
				menu.Items.Add(item);
			}
			menu.Show(this, e.Location);
		}
	}
}
