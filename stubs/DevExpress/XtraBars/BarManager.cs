// Stand-in for the DevExpress control library (DevExpress.XtraBars), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	/// <summary>Holds the bar items of a form; shows its bars as ToolStrips in the form's BarDockControls.</summary>
	public partial class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
	{
		Control form;
		public BarManager() { Items = new BarItems { Manager = this }; Bars = new Bars { Manager = this }; DockControls = new BarDockControls { Manager = this }; }
		public BarManager(IContainer container) : this() { if(container != null) container.Add(this); }
		public BarItems Items { get; private set; }
		public Bars Bars { get; private set; }
		public BarDockControls DockControls { get; private set; }
		public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
		public int MaxItemId { get; set; }
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		public BarAndDockingController Controller { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
		public bool AllowQuickCustomization { get; set; } = true;
		public bool AllowMoveBarOnToolbar { get; set; } = true;
		public bool AllowShowToolbarsPopup { get; set; } = true;
		public string LayoutVersion { get; set; }
		public event LayoutAllowEventHandler BeforeLoadLayout;
		public event ItemClickEventHandler ItemClick;
		internal void RaiseItemClick(ItemClickEventArgs e) { if(ItemClick != null) ItemClick(this, e); }
		public Control Form
		{
			get { return form; }
			set
			{
				if(form == value) return;
				if(form != null) form.HandleCreated -= OnFormHandleCreated;
				form = value;
				if(form != null) { form.HandleCreated += OnFormHandleCreated; if(form.IsHandleCreated) BuildBars(); ShortcutFilter.Add(this); }
			}
		}
		public virtual BarAndDockingController GetController() { return Controller ?? defaultController; }
		static readonly BarAndDockingController defaultController = new BarAndDockingController();
		public void ForceInitialize() { BuildBars(); }
		public void BeginInit() { }
		public void EndInit() { foreach(var bar in Bars) ApplyPersistInfo(bar.ItemLinks, bar.LinksPersistInfo); foreach(var sub in Items.OfType<BarLinkContainerItem>()) ApplyPersistInfo(sub.ItemLinks, sub.LinksPersistInfo); }
		/// <summary>
		/// This does nothing in this stub. DevExpress writes the bar layout to the given registry
		/// path.
		/// </summary>
		public void SaveToRegistry(string path) { }
		/// <summary>Shows a menu of DXMenuItems as a context menu of the control.</summary>
		public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos)
		{
			if(menu == null || control == null) return;
			var strip = new ContextMenuStrip();
			// This stub builds the menu as a WinForms ContextMenuStrip. DevExpress shows its own
			// painted popup menu, which follows the look-and-feel settings.
			DXMenuRenderer.Fill(strip.Items, menu.Items);
			strip.Show(control, pos);
		}
		/// <summary>
		/// This does nothing in this stub, so no saved layout is restored and BeforeLoadLayout is
		/// never raised. DevExpress reads the layout back from the given registry path.
		/// </summary>
		public void RestoreFromRegistry(string path) { }
		internal static void ApplyPersistInfo(BarItemLinkCollection links, LinksInfo infos)
		{
			if(infos == null || infos.Count == 0 || links.Count > 0) return;
			foreach(var info in infos) if(info.Item != null) links.Add(info.CreateLink());
		}
		void OnFormHandleCreated(object sender, EventArgs e) { BuildBars(); }
		// A bar shown later (its Visible bound to a view model) is built then; hiding one hides its strip.
		internal void OnBarVisibleChanged(Bar bar)
		{
			ToolStrip strip;
			if(strips.TryGetValue(bar, out strip)) strip.Visible = bar.Visible;
			else if(form != null && form.IsHandleCreated) BuildBars();
		}
		protected override void Dispose(bool disposing) { if(disposing) ShortcutFilter.Remove(this); base.Dispose(disposing); }
		readonly Dictionary<Bar, ToolStrip> strips = new Dictionary<Bar, ToolStrip>();
		void BuildBars()
		{
			EndInit();
			foreach(var bar in Bars)
			{
				if(strips.ContainsKey(bar) || !bar.Visible) continue;
				var dock = DockControls[bar.DockStyle] ?? DockControls.FirstOrDefault();
				if(dock == null) continue;
				ToolStrip strip = bar.IsMainMenu ? new MenuStrip() : bar.IsStatusBar ? new StatusStrip() : new ToolStrip();
				strip.Dock = dock.DockStyle == BarDockStyle.Left || dock.DockStyle == BarDockStyle.Right ? DockStyle.Fill : DockStyle.Top;
				strip.GripStyle = ToolStripGripStyle.Hidden;
				strip.Text = bar.Text;
				BarRenderer.Fill(strip.Items, bar.ItemLinks, false);
				bar.ItemLinks.Changed += (s, e) => { strip.Items.Clear(); BarRenderer.Fill(strip.Items, bar.ItemLinks, false); };
				strips[bar] = strip;
				dock.Controls.Add(strip);
			}
		}
	}

	/// <summary>Runs an enabled item's ItemShortcut when its key is pressed in a visible control of the owner (a bar manager's form, a ribbon's parent).</summary>
	internal sealed partial class ShortcutFilter : IMessageFilter
	{
		static readonly Dictionary<object, KeyValuePair<Func<Control>, BarItems>> owners = new Dictionary<object, KeyValuePair<Func<Control>, BarItems>>();
		static ShortcutFilter instance;
		public static void Add(BarManager manager) { Add(manager, () => manager.Form, manager.Items); }
		public static void Add(object source, Func<Control> owner, BarItems items)
		{
			owners[source] = new KeyValuePair<Func<Control>, BarItems>(owner, items);
			if(instance == null) Application.AddMessageFilter(instance = new ShortcutFilter());
		}
		public static void Remove(object source) { owners.Remove(source); }
		public bool PreFilterMessage(ref Message m)
		{
			if(m.Msg != 0x100 && m.Msg != 0x104) return false;
			Control target = Control.FromChildHandle(m.HWnd);
			// No focused window (as after a modal dialog closes here): the key goes to the last open window.
			if(target == null) target = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Enabled);
			if(target == null) return false;
			Keys key = (Keys)((int)m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys;
			Form targetForm = target as Form ?? target.FindForm();
			// Owners holding the focused control first, then the visible owners of the same window (focus on the window itself).
			for(int pass = 0; pass < 2; pass++)
				foreach(var entry in owners.Values.ToList())
				{
					Control form = entry.Key();
					if(form == null || !form.Visible) continue;
					if(pass == 0 ? form != target && !form.Contains(target) : targetForm == null || form.FindForm() != targetForm) continue;
					var item = entry.Value.FirstOrDefault(x => x.ItemShortcut != null && x.ItemShortcut.Key == key && x.Enabled);
					if(item == null) continue;
					item.PerformClick();
					return true;
				}
			return false;
		}
	}

	public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);
	public partial class LayoutAllowEventArgs : EventArgs
	{
		public LayoutAllowEventArgs() { Allow = true; }
		public bool Allow { get; set; }
	}
	public partial class LayoutUpgadeEventArgs : LayoutAllowEventArgs
	{
		public string PreviousVersion { get; private set; }
	}

	/// <summary>Turns bar item links into ToolStrip items that a user can click; each click raises the bar item's ItemClick.</summary>
	internal static partial class BarRenderer
	{
		public static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
		{
			foreach(var link in links.ToList())
			{
				if(link.Item == null || !link.Visible) continue;
				if(link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
				var created = Create(link, inMenu);
				if(created != null) target.Add(created);
			}
		}
		static Image GlyphOf(BarItem item)
		{
			// Only ImageOptions.Image is used here. DevExpress can also take an item's image from
			// an image list by index or from an SVG image, and this stub ignores both.
			return item.ImageOptions.Image;
		}
		public static ToolStripItem Create(BarItemLink link, bool inMenu)
		{
			var item = link.Item;
			ToolStripItem result;
			var sub = item as BarSubItem;
			var list = item as BarListItem;
			var button = item as BarButtonItem;
			if(sub != null)
			{
				var dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				dd.DropDownItems.Add(new ToolStripMenuItem());
				dd.DropDownOpening += (s, e) => { BarManager.ApplyPersistInfo(sub.ItemLinks, sub.LinksPersistInfo); sub.RaisePopup(); dd.DropDownItems.Clear(); Fill(dd.DropDownItems, sub.ItemLinks, true); };
				dd.DropDownClosed += (s, e) => sub.RaiseCloseUp();
				result = dd;
			}
			else if(list != null)
			{
				var dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				dd.DropDownItems.Add(new ToolStripMenuItem());
				dd.DropDownOpening += (s, e) =>
				{
					dd.DropDownItems.Clear();
					int i = 0;
					foreach(var str in list.Strings)
					{
						int index = i++;
						var mi = new ToolStripMenuItem((list.ShowNumbers ? (index + 1) + " " : "") + Convert.ToString(str));
						mi.Click += (s2, e2) => list.RaiseListItemClick(index);
						dd.DropDownItems.Add(mi);
					}
				};
				result = dd;
			}
			else if(button != null && button.DropDownControl is PopupMenu && (button.ButtonStyle == BarButtonStyle.DropDown || button.ActAsDropDown))
			{
				var popup = (PopupMenu)button.DropDownControl;
				ToolStripDropDownItem dd;
				if(button.ActAsDropDown || inMenu) dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				else
				{
					var split = new ToolStripSplitButton();
					split.ButtonClick += (s, e) => item.PerformClick(link);
					dd = split;
				}
				dd.DropDownItems.Add(new ToolStripMenuItem());
				dd.DropDownOpening += (s, e) => { dd.DropDownItems.Clear(); if(popup.RaiseBeforePopup()) Fill(dd.DropDownItems, popup.ItemLinks, true); };
				dd.DropDownClosed += (s, e) => popup.RaiseCloseUp();
				result = dd;
			}
			else if(item is DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem)
			{
				var galleryItem = (DevExpress.XtraBars.Ribbon.RibbonGalleryBarItem)item;
				// DevExpress shows the gallery's items as a grid of tiles. This stub lists each
				// visible gallery item as a menu entry instead.
				var dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				dd.DropDownItems.Add(new ToolStripMenuItem());
				dd.DropDownOpening += (s, e) =>
				{
					dd.DropDownItems.Clear();
					foreach(var gi in galleryItem.Gallery.GetAllItems())
					{
						if(!gi.Visible) continue;
						var target = gi;
						var mi = new ToolStripMenuItem(gi.Caption, gi.ImageOptions.Image) { Checked = gi.Checked, ToolTipText = gi.Hint };
						mi.Click += (s2, e2) => galleryItem.RaiseGalleryItemClick(target);
						dd.DropDownItems.Add(mi);
					}
				};
				result = dd;
			}
			else if(item is BarStaticItem || item is BarEditItem)
			{
				// A bar edit item becomes a plain label here with no editor in it, showing only
				// the caption. DevExpress hosts the item's in-place editor on the bar.
				result = new ToolStripLabel();
			}
			else
			{
				ToolStripItem clickable = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
				clickable.Click += (s, e) => item.PerformClick(link);
				result = clickable;
			}
			Update(result, link);
			EventHandler changed = null;
			changed = (s, e) => { if(result.IsDisposed) { item.ItemChanged -= changed; return; } Update(result, link); };
			item.ItemChanged += changed;
			return result;
		}
		static void Update(ToolStripItem target, BarItemLink link)
		{
			var item = link.Item;
			// An icon-only item (no caption, and no image the stand-in can show) is shown by its hint or name so it can be found.
			target.Text = !string.IsNullOrEmpty(link.Caption) || GlyphOf(item) != null ? link.Caption : !string.IsNullOrEmpty(item.Hint) ? item.Hint : item.Name;
			target.Enabled = item.Enabled;
			target.Visible = item.Visibility == BarItemVisibility.Always || item.Visibility == BarItemVisibility.OnlyInRuntime;
			target.Image = GlyphOf(item);
			target.ToolTipText = item.Hint;
			target.Tag = item;
			bool check = (item is BarCheckItem && ((BarCheckItem)item).Checked) || (item is BarButtonItem && ((BarButtonItem)item).Down);
			var mi = target as ToolStripMenuItem;
			if(mi != null) { mi.Checked = check; if(item.ItemShortcut != null && item.ItemShortcut.IsExist) mi.ShortcutKeyDisplayString = item.ItemShortcut.ToString(); }
			var tb = target as ToolStripButton;
			if(tb != null) tb.Checked = check;
		}
	}

	/// <summary>Turns DXMenuItems into ToolStrip items; a click raises the menu item's Click.</summary>
	internal static partial class DXMenuRenderer
	{
		public static void Fill(ToolStripItemCollection target, IEnumerable<DevExpress.Utils.Menu.DXMenuItem> items)
		{
			foreach(var item in items)
			{
				if(!item.Visible) continue;
				if(item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
				var mi = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled };
				var check = item as DevExpress.Utils.Menu.DXMenuCheckItem;
				if(check != null) mi.Checked = check.Checked;
				var sub = item as DevExpress.Utils.Menu.DXSubMenuItem;
				if(sub != null) Fill(mi.DropDownItems, sub.Items);
				else { var target2 = item; mi.Click += (s, e) => target2.GenerateClickEvent(); }
				target.Add(mi);
			}
		}
	}

	public partial class MenuAppearance
	{
		public DevExpress.Utils.AppearanceObject Menu { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject MenuBar { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject MenuCaption { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject HeaderItemAppearance { get; } = new DevExpress.Utils.AppearanceObject();
		public BarItemAppearances AppearanceMenu { get; } = new BarItemAppearances();
	}

	/// <summary>Base of the drop-down controls a bar button can show.</summary>
	[ToolboxItem(false)]
	public partial class PopupControl : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class PopupMenuBase : PopupControl
	{
		public string Name { get; set; }
		public BarManager Manager { get; set; }
		public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
		public MenuAppearance MenuAppearance { get; } = new MenuAppearance();
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
		public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
		public void ClearLinks() { ItemLinks.Clear(); }
		public event CancelEventHandler BeforePopup;
		public event EventHandler Popup;
		public event EventHandler CloseUp;
		internal bool RaiseBeforePopup()
		{
			BarManager.ApplyPersistInfo(ItemLinks, LinksPersistInfo);
			var e = new CancelEventArgs();
			if(BeforePopup != null) BeforePopup(this, e);
			if(e.Cancel) return false;
			if(Popup != null) Popup(this, EventArgs.Empty);
			return true;
		}
		internal void RaiseCloseUp() { if(CloseUp != null) CloseUp(this, EventArgs.Empty); }
		ContextMenuStrip menu;
		/// <summary>Shows the links as a context menu at a screen point.</summary>
		public void ShowPopup(Point screenPoint)
		{
			if(!RaiseBeforePopup()) return;
			HidePopup();
			// This stub shows the links in a WinForms ContextMenuStrip. DevExpress paints its own
			// popup menu.
			menu = new ContextMenuStrip();
			BarRenderer.Fill(menu.Items, ItemLinks, true);
			menu.Closed += (s, e) => RaiseCloseUp();
			menu.Show(screenPoint);
		}
		public void HidePopup() { if(menu != null) { menu.Close(); menu.Dispose(); menu = null; } }
		protected override void Dispose(bool disposing) { if(disposing) HidePopup(); base.Dispose(disposing); }
	}

	public partial class PopupMenu : PopupMenuBase
	{
		public PopupMenu(IContainer container) { if(container != null) container.Add(this); }
	}
}
