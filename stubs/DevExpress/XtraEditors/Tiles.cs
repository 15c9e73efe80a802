// Stand-in for the DevExpress control library (DevExpress.XtraEditors), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors {
	public enum TileControlLayoutMode { Default, Adaptive }
	public enum TileControlScrollMode { Default, ScrollBar }
	public enum TileControlAdaptiveLayoutScrollMode { Default, Vertical }
	public enum TileItemContentAlignment { Default, MiddleCenter }
	public enum TileItemContentAnimationType { Default, ScrollDown }
	public enum TileItemImageScaleMode { Default, NoScale, Squeeze }

	/// <summary>What a tile is to an items source: a container carrying its data item in Tag.</summary>
	public partial interface ITileItem {
		object Tag { get; set; }
	}

	public partial class TileItemAppearances {
		public TileItemAppearances() { }
		public virtual AppearanceObject Normal { get; } = new AppearanceObject();
	}

	/// <summary>One tile: a caption and an image, with its data item in Tag.</summary>
	public partial class TileItem : Component, ITileItem {
		string text = string.Empty;
		Image image;
		public TileItem() { }
		public virtual TileGroup Group { get; internal set; }
		public virtual TileControl Control { get { return Group == null ? null : Group.Control; } }
		public virtual object Tag { get; set; }
		public virtual string Text { get { return text; } set { text = value ?? string.Empty; Invalidate(); } }
		public virtual Image Image { get { return image; } set { image = value; Invalidate(); } }
		public virtual TileItemContentAlignment ImageAlignment { get; set; }
		public virtual TileItemImageScaleMode ImageScaleMode { get; set; }
		public virtual bool Visible { get; set; } = true;
		public virtual bool Enabled { get; set; } = true;
		public virtual TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
		public event TileItemClickEventHandler ItemClick;
		protected internal virtual void RaiseItemClick(TileItemEventArgs e) { ItemClick?.Invoke(this, e); }
		protected virtual void Invalidate() { TileControl c = Control; if(c != null) c.Invalidate(); }
		protected override void Dispose(bool disposing) {
			if(disposing && Group != null) Group.Items.Remove(this);
			base.Dispose(disposing);
		}
	}

	public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
	public partial class TileItemEventArgs : EventArgs {
		public TileItemEventArgs(TileItem item) { Item = item; }
		public TileItem Item { get; private set; }
	}

	/// <summary>The tiles of a group; adding or removing one repaints the control.</summary>
	public partial class TileItemCollection : Collection<TileItem> {
		readonly TileGroup owner;
		public TileItemCollection() { }
		public TileItemCollection(TileGroup owner) { this.owner = owner; }
		protected override void InsertItem(int index, TileItem item) {
			base.InsertItem(index, item);
			item.Group = owner;
			Changed();
		}
		protected override void RemoveItem(int index) {
			TileItem item = this[index];
			base.RemoveItem(index);
			if(item.Group == owner) item.Group = null;
			Changed();
		}
		protected override void ClearItems() {
			foreach(TileItem i in this) if(i.Group == owner) i.Group = null;
			base.ClearItems();
			Changed();
		}
		protected override void SetItem(int index, TileItem item) {
			base.SetItem(index, item);
			item.Group = owner;
			Changed();
		}
		void Changed() { if(owner != null && owner.Control != null) owner.Control.OnItemsChanged(); }
	}

	public partial class TileGroup : Component {
		public TileGroup() { Items = new TileItemCollection(this); }
		public virtual TileControl Control { get; internal set; }
		public virtual TileItemCollection Items { get; private set; }
		public virtual bool Visible { get; set; } = true;
	}

	public partial class TileGroupCollection : Collection<TileGroup> {
		readonly TileControl owner;
		public TileGroupCollection(TileControl owner) { this.owner = owner; }
		protected override void InsertItem(int index, TileGroup item) { base.InsertItem(index, item); item.Control = owner; owner.OnItemsChanged(); }
		protected override void RemoveItem(int index) { TileGroup g = this[index]; base.RemoveItem(index); g.Control = null; owner.OnItemsChanged(); }
		protected override void ClearItems() { foreach(TileGroup g in this) g.Control = null; base.ClearItems(); owner.OnItemsChanged(); }
	}

	public partial class TileControlOptionsAdaptiveLayout {
		public TileControlOptionsAdaptiveLayout() { }
		public virtual Size ItemMinSize { get; set; } = new Size(120, 120);
		public virtual TileControlAdaptiveLayoutScrollMode ScrollMode { get; set; }
	}

	public delegate void TileContextButtonCustomizeEventHandler(object sender, TileContextButtonCustomizeEventArgs e);
	/// <summary>Asks for a context button's state on one tile.</summary>
	public partial class TileContextButtonCustomizeEventArgs : EventArgs {
		public TileContextButtonCustomizeEventArgs(TileItem tileItem, ContextItem item) { TileItem = tileItem; Item = item; }
		public TileItem TileItem { get; private set; }
		public ContextItem Item { get; private set; }
	}

	/// <summary>
	/// Tiles laid out in rows (each at least OptionsAdaptiveLayout.ItemMinSize), drawn as image and caption;
	/// a click selects the tile (SelectedItem) and raises ItemClick.
	/// </summary>
	public partial class TileControl : Control {
		TileItem selectedItem;
		readonly System.Windows.Forms.VScrollBar vScroll = new System.Windows.Forms.VScrollBar { Dock = DockStyle.Right, Visible = false };
		public TileControl() {
			Groups = new TileGroupCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
			vScroll.ValueChanged += (s, e) => Invalidate();
			Controls.Add(vScroll);
		}
		/// <summary>The scroll offset of the tiles (negative, as in scrolled controls).</summary>
		Point AutoScrollPosition { get { return new Point(0, vScroll.Visible ? -vScroll.Value : 0); } }
		public virtual TileGroupCollection Groups { get; private set; }
		public virtual ContextItemCollection ContextButtons { get; } = new ContextItemCollection();
		public virtual ContextItemCollectionOptions ContextButtonOptions { get; } = new ContextItemCollectionOptions();
		public virtual TileControlOptionsAdaptiveLayout OptionsAdaptiveLayout { get; } = new TileControlOptionsAdaptiveLayout();
		/// <summary>
		/// No tooltips are shown from this controller in this stub, unlike DevExpress, which shows
		/// tile tooltips through it.
		/// </summary>
		public virtual ToolTipController ToolTipController { get; set; }
		/// <summary>
		/// Disabled tiles are painted exactly like enabled ones in this stub, and Enabled only
		/// blocks selection and clicks; DevExpress paints a disabled tile greyed out while this is
		/// true.
		/// </summary>
		public virtual bool AllowDisabledStateIndication { get; set; } = true;
		/// <summary>
		/// AllowDrag and AllowDragTilesBetweenGroups are stored but never read in this stub, so
		/// tiles cannot be dragged; in DevExpress they let the user move tiles within a group and
		/// between groups.
		/// </summary>
		public virtual bool AllowDrag { get; set; }
		public virtual bool AllowDragTilesBetweenGroups { get; set; }
		public virtual bool AllowSelectedItem { get; set; }
		public virtual bool AllowSelectedItemBorder { get; set; } = true;
		public virtual int IndentBetweenItems { get; set; } = 8;
		/// <summary>
		/// ItemContentAnimation is stored but never read here, so no tile content is animated,
		/// unlike DevExpress, which animates a tile between its frames.
		/// </summary>
		public virtual TileItemContentAnimationType ItemContentAnimation { get; set; }
		public virtual Padding ItemPadding { get; set; } = new Padding(4);
		public virtual TileControlLayoutMode LayoutMode { get; set; }
		public virtual int MaxId { get; set; }
		public virtual Orientation Orientation { get; set; } = Orientation.Horizontal;
		public virtual int ScrollButtonFadeAnimationTime { get; set; }
		public virtual TileControlScrollMode ScrollMode { get; set; }
		public virtual TileItem SelectedItem {
			get { return selectedItem; }
			set {
				if(selectedItem == value) return;
				selectedItem = value;
				Invalidate();
				SelectedItemChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		/// <summary>Raised when SelectedItem changes, so a two-way binding of SelectedItem hears a click.</summary>
		event EventHandler SelectedItemChanged;
		public event TileItemClickEventHandler ItemClick;
		public event TileContextButtonCustomizeEventHandler ContextButtonCustomize;
		public event ContextItemClickEventHandler ContextButtonClick;
		protected virtual void RaiseContextButtonCustomize(TileContextButtonCustomizeEventArgs e) { ContextButtonCustomize?.Invoke(this, e); }
		protected virtual void RaiseContextButtonClick(ContextItemClickEventArgs e) { ContextButtonClick?.Invoke(this, e); }
		const int ContextButtonSize = 16;
		/// <summary>The context buttons shown on a tile (after ContextButtonCustomize), in a row at its top right.</summary>
		protected virtual List<KeyValuePair<ContextItem, Rectangle>> CalcContextButtons(TileItem item, Rectangle bounds) {
			var result = new List<KeyValuePair<ContextItem, Rectangle>>();
			int x = bounds.Right - 2;
			foreach(ContextItem contextItem in ContextButtons) {
				RaiseContextButtonCustomize(new TileContextButtonCustomizeEventArgs(item, contextItem));
				if(contextItem.Visibility == ContextItemVisibility.Hidden) continue;
				x -= ContextButtonSize + 2;
				result.Add(new KeyValuePair<ContextItem, Rectangle>(contextItem, new Rectangle(x, bounds.Y + 2, ContextButtonSize, ContextButtonSize)));
			}
			return result;
		}
		bool HandleContextButtonClick(Point pt) {
			if(ContextButtons.Count == 0) return false;
			Point p = new Point(pt.X - AutoScrollPosition.X, pt.Y - AutoScrollPosition.Y);
			foreach(var pair in CalcLayout()) {
				// Context buttons are drawn and clickable only on the selected tile in this stub;
				// DevExpress shows them on any tile according to each item's Visibility, where
				// Auto shows them under the mouse.
				if(pair.Key != selectedItem || !pair.Value.Contains(p)) continue;
				foreach(var button in CalcContextButtons(pair.Key, pair.Value)) {
					if(!button.Value.Contains(p) || !button.Key.Enabled) continue;
					button.Key.RaiseClick();
					RaiseContextButtonClick(new ContextItemClickEventArgs(button.Key, pair.Key));
					Invalidate();
					return true;
				}
			}
			return false;
		}
		void DrawContextButtons(Graphics g, TileItem item, Rectangle bounds) {
			foreach(var button in CalcContextButtons(item, bounds)) {
				Rectangle r = button.Value;
				CheckContextButton check = button.Key as CheckContextButton;
				g.FillRectangle(check != null && check.Checked ? SystemBrushes.Highlight : SystemBrushes.Window, r);
				g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				ContextButton cb = button.Key as ContextButton;
				Image glyph = cb != null ? cb.ImageOptions.Image : null;
				if(glyph != null) g.DrawImage(glyph, r);
				else {
					string caption = string.IsNullOrEmpty(button.Key.Caption) ? button.Key.Name : button.Key.Caption;
					if(!string.IsNullOrEmpty(caption)) TextRenderer.DrawText(g, caption.Substring(0, 1), Font, r, button.Key.Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
			}
		}
		protected internal virtual void OnItemsChanged() {
			if(selectedItem != null && selectedItem.Control != this) selectedItem = null;
			UpdateScrollSize();
			Invalidate();
		}
		IEnumerable<TileItem> VisibleItems() {
			foreach(TileGroup g in Groups) {
				if(!g.Visible) continue;
				foreach(TileItem i in g.Items) if(i.Visible) yield return i;
			}
		}
		Size TileSize {
			get {
				Size min = OptionsAdaptiveLayout.ItemMinSize;
				return new Size(Math.Max(16, min.Width), Math.Max(16, min.Height));
			}
		}
		/// <summary>The tiles with their bounds (in scrolled client coordinates).</summary>
		protected virtual List<KeyValuePair<TileItem, Rectangle>> CalcLayout() {
			// Every visible tile gets the same size from ItemMinSize, and tiles flow left to right
			// in rows that wrap at the client width and scroll vertically. Orientation, LayoutMode
			// and ScrollMode are never read here, while DevExpress arranges groups according to
			// Orientation (horizontally by default, scrolling sideways) and sizes each tile by its
			// own item size.
			var result = new List<KeyValuePair<TileItem, Rectangle>>();
			Size size = TileSize;
			int indent = Math.Max(0, IndentBetweenItems);
			int x = Padding.Left + indent, y = Padding.Top + indent;
			int maxX = Math.Max(size.Width, ClientSize.Width - Padding.Right - (vScroll.Visible ? vScroll.Width : 0));
			foreach(TileItem item in VisibleItems()) {
				if(x + size.Width > maxX && x > Padding.Left + indent) { x = Padding.Left + indent; y += size.Height + indent; }
				result.Add(new KeyValuePair<TileItem, Rectangle>(item, new Rectangle(x, y, size.Width, size.Height)));
				x += size.Width + indent;
			}
			return result;
		}
		void UpdateScrollSize() {
			int bottom = 0;
			foreach(var p in CalcLayout()) bottom = Math.Max(bottom, p.Value.Bottom);
			int total = bottom + Padding.Bottom;
			bool need = total > ClientSize.Height && ClientSize.Height > 0;
			if(need) {
				vScroll.Maximum = total;
				vScroll.LargeChange = Math.Max(1, ClientSize.Height);
				vScroll.SmallChange = Math.Max(1, OptionsAdaptiveLayout.ItemMinSize.Height / 4);
				if(vScroll.Value > Math.Max(0, total - ClientSize.Height)) vScroll.Value = Math.Max(0, total - ClientSize.Height);
			}
			else if(vScroll.Visible) vScroll.Value = 0;
			vScroll.Visible = need;
		}
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if(!vScroll.Visible) return;
			int max = Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1);
			vScroll.Value = Math.Max(0, Math.Min(max, vScroll.Value - Math.Sign(e.Delta) * vScroll.SmallChange * 3));
		}
		protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateScrollSize(); }
		protected virtual TileItem CalcHitItem(Point pt) {
			Point p = new Point(pt.X - AutoScrollPosition.X, pt.Y - AutoScrollPosition.Y);
			foreach(var pair in CalcLayout()) if(pair.Value.Contains(p)) return pair.Key;
			return null;
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			Focus();
			TileItem item = CalcHitItem(e.Location);
			if(item != null && item.Enabled && AllowSelectedItem) SelectedItem = item;
			base.OnMouseDown(e);
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			if(e.Button == MouseButtons.Left && HandleContextButtonClick(e.Location)) return;
			TileItem item = CalcHitItem(e.Location);
			if(item == null || !item.Enabled) return;
			TileItemEventArgs args = new TileItemEventArgs(item);
			item.RaiseItemClick(args);
			ItemClick?.Invoke(this, args);
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			foreach(var pair in CalcLayout()) {
				TileItem item = pair.Key;
				Rectangle r = pair.Value;
				AppearanceObject app = item.AppearanceItem.Normal;
				Color back = app.BackColor.IsEmpty ? SystemColors.ControlLight : app.BackColor;
				using(SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, r);
				Rectangle content = new Rectangle(r.X + ItemPadding.Left, r.Y + ItemPadding.Top, Math.Max(1, r.Width - ItemPadding.Horizontal), Math.Max(1, r.Height - ItemPadding.Vertical));
				Font font = app.Font ?? Font;
				int textHeight = string.IsNullOrEmpty(item.Text) ? 0 : font.Height;
				if(item.Image != null) {
					Rectangle imageArea = new Rectangle(content.X, content.Y, content.Width, Math.Max(1, content.Height - textHeight));
					Size s = item.Image.Size;
					if(item.ImageScaleMode != TileItemImageScaleMode.NoScale || s.Width > imageArea.Width || s.Height > imageArea.Height) {
						float k = Math.Min((float)imageArea.Width / Math.Max(1, s.Width), (float)imageArea.Height / Math.Max(1, s.Height));
						if(item.ImageScaleMode == TileItemImageScaleMode.NoScale || item.ImageScaleMode == TileItemImageScaleMode.Squeeze) k = Math.Min(1f, k);
						s = new Size(Math.Max(1, (int)(s.Width * k)), Math.Max(1, (int)(s.Height * k)));
					}
					g.DrawImage(item.Image, new Rectangle(imageArea.X + (imageArea.Width - s.Width) / 2, imageArea.Y + (imageArea.Height - s.Height) / 2, s.Width, s.Height));
				}
				if(textHeight > 0) {
					Color fore = app.ForeColor.IsEmpty ? ForeColor : app.ForeColor;
					TextRenderer.DrawText(g, item.Text, font, new Rectangle(content.X, content.Bottom - textHeight, content.Width, textHeight), fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
				}
				Color border = item == selectedItem && AllowSelectedItemBorder ? SystemColors.Highlight : app.BorderColor;
				if(!border.IsEmpty) using(Pen p = new Pen(border, item == selectedItem ? 2 : 1)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
				if(item == selectedItem) DrawContextButtons(g, item, r);
			}
		}
	}
}
