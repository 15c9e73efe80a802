// Stand-in for the DevExpress control library (DevExpress.Utils.Menu), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu {
	/// <summary>Shows popup menus for a control.</summary>
	public partial interface IDXMenuManager {
		void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
	}
	/// <summary>Something that drops down at a point of a control.</summary>
	public partial interface IDXDropDownControl {
		void Show(IDXMenuManager manager, Control control, Point pos);
		void Hide();
		bool Visible { get; }
	}

	/// <summary>A menu command.</summary>
	public partial class DXMenuItem {
		public DXMenuItem() : this(string.Empty) { }
		public DXMenuItem(string caption) { Caption = caption; Enabled = true; Visible = true; }
		public string Caption { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
		public bool BeginGroup { get; set; }
		public Image Image { get; set; }
		public DXSubMenuItem Collection { get; internal set; }
		public event EventHandler Click;
		public void GenerateClickEvent() { OnClick(); }
		protected virtual void OnClick() {
			EventHandler handler = Click;
			if(handler != null) handler(this, EventArgs.Empty);
		}
		public override string ToString() { return Caption ?? string.Empty; }
	}
	public partial class DXMenuCheckItem : DXMenuItem {
		public DXMenuCheckItem() { }
		public bool Checked { get; set; }
		public event EventHandler CheckedChanged;
		protected override void OnClick() {
			Checked = !Checked;
			EventHandler handler = CheckedChanged;
			if(handler != null) handler(this, EventArgs.Empty);
			base.OnClick();
		}
	}

	/// <summary>The items of a menu.</summary>
	public partial class DXMenuItemCollection : CollectionBase, IEnumerable<DXMenuItem> {
		readonly DXSubMenuItem owner;
		public DXMenuItemCollection() { }
		public DXMenuItemCollection(DXSubMenuItem owner) { this.owner = owner; }
		public int Add(DXMenuItem item) { return List.Add(item); }
		protected override void OnInsertComplete(int index, object value) { ((DXMenuItem)value).Collection = owner; }
		protected override void OnRemoveComplete(int index, object value) { ((DXMenuItem)value).Collection = null; }
		IEnumerator<DXMenuItem> IEnumerable<DXMenuItem>.GetEnumerator() {
			foreach(DXMenuItem item in List) yield return item;
		}
	}

	public partial class DXSubMenuItem : DXMenuItem {
		public DXSubMenuItem() : this(string.Empty) { }
		public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(this); }
		public DXMenuItemCollection Items { get; private set; }
		public event EventHandler BeforePopup;
		public event EventHandler CloseUp;
		protected internal void RaiseBeforePopup() { EventHandler h = BeforePopup; if(h != null) h(this, EventArgs.Empty); }
		protected internal void RaiseCloseUp() { EventHandler h = CloseUp; if(h != null) h(this, EventArgs.Empty); }
	}

	/// <summary>A popup menu. Shown by the menu manager given, or as a WinForms context menu.</summary>
	public partial class DXPopupMenu : DXSubMenuItem, IDXDropDownControl {
		ContextMenuStrip strip;
		public DXPopupMenu() { }
		public bool Visible2 { get { return strip != null && strip.Visible; } }
		bool IDXDropDownControl.Visible { get { return Visible2; } }
		void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) {
			if(manager != null) manager.ShowPopupMenu(this, control, pos);
			else ShowAsContextMenu(control, pos);
		}
		void IDXDropDownControl.Hide() { HidePopup(); }
		public void HidePopup() { if(strip != null) strip.Close(); }
		/// <summary>Shows the items as a ContextMenuStrip at a point in the control's client coordinates.</summary>
		public void ShowAsContextMenu(Control control, Point pos) {
			RaiseBeforePopup();
			if(strip != null) strip.Dispose();
			strip = new ContextMenuStrip();
			Fill(strip.Items, this);
			strip.Closed += (s, e) => RaiseCloseUp();
			if(control != null) strip.Show(control, pos);
			else strip.Show(pos);
		}
		static void Fill(ToolStripItemCollection target, DXSubMenuItem source) {
			foreach(DXMenuItem item in source.Items) {
				if(!item.Visible) continue;
				if(item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image);
				menuItem.Enabled = item.Enabled;
				DXMenuCheckItem check = item as DXMenuCheckItem;
				if(check != null) menuItem.Checked = check.Checked;
				DXSubMenuItem sub = item as DXSubMenuItem;
				if(sub != null) Fill(menuItem.DropDownItems, sub);
				else {
					DXMenuItem captured = item;
					menuItem.Click += (s, e) => captured.GenerateClickEvent();
				}
				target.Add(menuItem);
			}
		}
	}
}
