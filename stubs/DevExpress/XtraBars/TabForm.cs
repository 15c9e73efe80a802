// Stand-in for the DevExpress control library (DevExpress.XtraBars), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	/// <summary>A form whose title area is a TabFormControl; the selected page's ContentContainer fills the rest.</summary>
	public partial class TabForm : DevExpress.XtraEditors.XtraForm
	{
		TabFormControl tabFormControl;
		public TabForm() { }
		public TabFormControl TabFormControl
		{
			get { return tabFormControl; }
			set
			{
				if(tabFormControl == value) return;
				tabFormControl = value;
				if(tabFormControl != null) { tabFormControl.TabForm = this; tabFormControl.UpdateContent(); }
			}
		}
		/// <summary>Creates the painter of the form's border and tab header; a derived form may return its own.</summary>
		protected virtual DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() { return new TabFormPainter(this, LookAndFeel); }
	}

	public delegate void TabFormSelectedPageChangedEventHandler(object sender, TabFormSelectedPageChangedEventArgs e);
	public partial class TabFormSelectedPageChangedEventArgs : EventArgs
	{
		public TabFormSelectedPageChangedEventArgs(TabFormPage page, TabFormPage prevPage) { Page = page; PrevPage = prevPage; }
		public TabFormPage Page { get; private set; }
		public TabFormPage PrevPage { get; private set; }
	}
	public delegate void PageClosingEventHandler(object sender, PageClosingEventArgs e);
	public partial class PageClosingEventArgs : CancelEventArgs
	{
		public PageClosingEventArgs(TabFormPage page) { Page = page; }
		public TabFormPage Page { get; private set; }
	}

	/// <summary>One tab of a TabFormControl. Its ContentContainer (any control, e.g. a view) is shown while the page is selected.</summary>
	[ToolboxItem(false)]
	public partial class TabFormPage : Component
	{
		string text = string.Empty;
		Control contentContainer;
		public string Text { get { return text; } set { text = value ?? string.Empty; if(Owner != null) Owner.UpdateTabs(); } }
		public object Tag { get; set; }
		public Image Image { get; set; }
		public bool Visible { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public TabFormControl Owner { get; internal set; }
		public Control ContentContainer
		{
			get { return contentContainer; }
			set { if(contentContainer == value) return; var old = contentContainer; contentContainer = value; if(Owner != null) Owner.OnContentContainerChanged(old); }
		}
		public override string ToString() { return Text; }
	}
	public partial class TabFormPageCollection : IEnumerable<TabFormPage>
	{
		readonly List<TabFormPage> list = new List<TabFormPage>();
		readonly TabFormControl owner;
		internal TabFormPageCollection(TabFormControl owner) { this.owner = owner; }
		public int Count { get { return list.Count; } }
		public TabFormPage this[int index] { get { return list[index]; } }
		public bool Contains(TabFormPage page) { return list.Contains(page); }
		public void Add(TabFormPage page) { Insert(list.Count, page); }
		public void Insert(int index, TabFormPage page)
		{
			if(page == null || list.Contains(page)) return;
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), page);
			page.Owner = owner;
			if(page.ContentContainer == null) page.ContentContainer = new TabFormContentContainer();
			owner.OnPageAdded(page);
		}
		public void Remove(TabFormPage page)
		{
			int index = list.IndexOf(page);
			if(index < 0) return;
			list.RemoveAt(index);
			owner.OnPageRemoved(page, index);
			page.Owner = null;
		}
		public IEnumerator<TabFormPage> GetEnumerator() { return list.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}
	/// <summary>The default content container a page gets when none is given.</summary>
	[ToolboxItem(false)]
	public partial class TabFormContentContainer : Panel
	{
	}

	/// <summary>The tab strip of a TabForm: one button per page, a close button and an optional "+" button.</summary>
	public partial class TabFormControl : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { UpdateTabs(); UpdateContent(); }
		TabFormPage selectedPage;
		readonly ToolStrip strip;
		/// <summary>
		/// The tabs here are a ToolStrip docked to the top of the form's client area, below the
		/// system title bar. This differs from DevExpress, whose TabForm draws the tab headers in
		/// the form's title bar.
		/// </summary>
		public TabFormControl()
		{
			Pages = new TabFormPageCollection(this);
			Dock = DockStyle.Top;
			strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = true };
			Controls.Add(strip);
			Height = 30;
		}
		public TabFormPageCollection Pages { get; private set; }
		public TabForm TabForm { get; set; }
		public TabFormPage SelectedPage
		{
			get { return selectedPage; }
			set
			{
				if(value != null && !Pages.Contains(value)) return;
				if(selectedPage == value) return;
				var prev = selectedPage;
				selectedPage = value;
				UpdateContent();
				UpdateTabs();
				OnSelectedPageChanged(prev, value);
			}
		}
		public event TabFormSelectedPageChangedEventHandler SelectedPageChanged;
		public event PageClosingEventHandler PageClosing;
		/// <summary>Raised when the user clicks the "+" button.</summary>
		public event EventHandler AddPageButtonClick;
		protected virtual void OnSelectedPageChanged(TabFormPage prev, TabFormPage next)
		{
			if(SelectedPageChanged != null) SelectedPageChanged(this, new TabFormSelectedPageChangedEventArgs(next, prev));
		}
		/// <summary>Asks PageClosing; when not cancelled removes the page.</summary>
		public bool ClosePage(TabFormPage page)
		{
			if(page == null || !Pages.Contains(page)) return false;
			var e = new PageClosingEventArgs(page);
			if(PageClosing != null) PageClosing(this, e);
			if(e.Cancel) return false;
			Pages.Remove(page);
			return true;
		}
		Control Host { get { return (Control)TabForm ?? Parent; } }
		internal void OnPageAdded(TabFormPage page)
		{
			if(selectedPage == null) SelectedPage = page;
			else { UpdateContent(); UpdateTabs(); }
		}
		internal void OnPageRemoved(TabFormPage page, int index)
		{
			var container = page.ContentContainer;
			if(container != null && container.Parent != null && container.Parent == Host) container.Parent.Controls.Remove(container);
			if(selectedPage == page)
			{
				selectedPage = null;
				var next = Pages.Count == 0 ? null : Pages[Math.Min(index, Pages.Count - 1)];
				if(next != null) SelectedPage = next;
				else { UpdateTabs(); OnSelectedPageChanged(page, null); }
			}
			else UpdateTabs();
		}
		internal void OnContentContainerChanged(Control old)
		{
			if(old != null && old.Parent != null && old.Parent == Host) old.Parent.Controls.Remove(old);
			UpdateContent();
		}
		protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); UpdateContent(); }
		/// <summary>Puts the selected page's container into the host form (docked to fill) and hides the others.</summary>
		internal void UpdateContent()
		{
			var host = Host;
			if(host == null) return;
			foreach(var page in Pages)
			{
				var c = page.ContentContainer;
				if(c == null) continue;
				if(page == selectedPage)
				{
					if(c.Parent != host) host.Controls.Add(c);
					c.Dock = DockStyle.Fill;
					c.Visible = true;
					c.BringToFront();
				}
				else if(c.Parent == host) c.Visible = false;
			}
		}
		internal void UpdateTabs()
		{
			strip.SuspendLayout();
			strip.Items.Clear();
			foreach(var page in Pages)
			{
				if(!page.Visible) continue;
				var p = page;
				var button = new ToolStripButton(p.Text, p.Image) { Checked = p == selectedPage, Tag = p };
				button.Click += (s, e) => SelectedPage = p;
				button.MouseDown += (s, e) => { if(e.Button == MouseButtons.Right) SelectedPage = p; };
				strip.Items.Add(button);
				if(p.ShowCloseButton)
				{
					var close = new ToolStripButton("\u00d7") { Tag = p, ToolTipText = "Close" };
					close.Click += (s, e) => ClosePage(p);
					strip.Items.Add(close);
				}
				strip.Items.Add(new ToolStripSeparator());
			}
			var add = new ToolStripButton("+");
			add.Click += (s, e) => { if(AddPageButtonClick != null) AddPageButtonClick(this, EventArgs.Empty); };
			strip.Items.Add(add);
			strip.ResumeLayout();
		}
	}

	/// <summary>Paints the tab header of a TabForm; the stand-in only supplies its default appearance.</summary>
	public partial class TabFormPainter : DevExpress.Skins.XtraForm.FormPainter
	{
		public TabFormPainter(Control owner, DevExpress.Skins.ISkinProvider provider) : base(owner, provider) { Owner = owner; Provider = provider; }
		public new Control Owner { get; private set; }
		public new DevExpress.Skins.ISkinProvider Provider { get; private set; }
		public virtual DevExpress.Utils.AppearanceDefault GetDefaultAppearance()
		{
			return new DevExpress.Utils.AppearanceDefault { Font = Control.DefaultFont };
		}
	}
}
