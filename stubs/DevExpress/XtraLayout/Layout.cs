// Stand-in for the DevExpress control library (DevExpress.XtraLayout), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using LayoutPadding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
	public enum SplitterItemResizeMode { Default, OnlyAdjacentControls, AllItems }

	public partial interface ILayoutControl
	{
		LayoutScrollInfo Scroller { get; }
	}
	/// <summary>The scroll bars of a layout control; the stand-in scrolls with the panel's own bars, so both are null.</summary>
	public partial class LayoutScrollInfo
	{
		public DevExpress.XtraEditors.ScrollBarBase HScroll { get; set; }
		public DevExpress.XtraEditors.ScrollBarBase VScroll { get; set; }
	}

	/// <summary>Base of everything a layout group holds.</summary>
	[ToolboxItem(false)]
	public abstract partial class BaseLayoutItem : Component, ISupportInitialize
	{
		LayoutVisibility visibility = LayoutVisibility.Always;
		string text = string.Empty;
		bool textVisible = true;
		protected BaseLayoutItem() { }
		public string Name { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; OnChanged(); } }
		public string CustomizationFormText { get; set; }
		public bool TextVisible { get { return textVisible; } set { textVisible = value; OnChanged(); } }
		public Size TextSize { get; set; }
		public Locations TextLocation { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		/// <summary>Set by the program, or for a group the extent of its visible items.</summary>
		public Size MinSize { get { return minSize.IsEmpty && this is LayoutGroup ? ((LayoutGroup)this).VisibleItemsExtent() : minSize; } set { minSize = value; } }
		Size minSize;
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public LayoutPadding Padding { get; set; }
		public LayoutPadding Spacing { get; set; }
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
		public bool AllowHotTrack { get; set; }
		public bool Enabled { get { return enabled; } set { if(enabled == value) return; enabled = value; OnChanged(); } }
		bool enabled = true;
		public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
		public LayoutVisibility Visibility { get { return visibility; } set { if(visibility == value) return; visibility = value; OnChanged(); } }
		public LayoutControlGroup Parent { get; internal set; }
		public LayoutControl Owner { get { for(var g = this as LayoutControlGroup ?? Parent; g != null; g = g.Parent) if(g.OwnerControl != null) return g.OwnerControl; return null; } }
		/// <summary>Whether the item and all its groups are shown.</summary>
		public bool IsVisibleInLayout
		{
			get
			{
				for(BaseLayoutItem i = this; i != null; i = i.Parent)
					if(i.Visibility == LayoutVisibility.Never || i.Visibility == LayoutVisibility.OnlyInCustomization) return false;
				return true;
			}
		}
		protected void OnChanged() { var owner = Owner; if(owner != null) owner.UpdateItems(); }
		public void BeginInit() { }
		public void EndInit() { }
		public override string ToString() { return string.IsNullOrEmpty(Text) ? Name : Text; }
	}
	public partial class OptionsTableLayoutItem
	{
		public int ColumnIndex { get; set; }
	}

	/// <summary>An item that shows one control with an optional caption.</summary>
	public partial class LayoutControlItem : BaseLayoutItem
	{
		Control control;
		bool contentVisible = true;
		public LayoutControlItem() { }
		public Control Control
		{
			get { return control; }
			set { control = value; var owner = Owner; if(owner != null && control != null && control.Parent != owner) owner.Controls.Add(control); OnChanged(); }
		}
		public bool ContentVisible { get { return contentVisible; } set { contentVisible = value; OnChanged(); } }
		public ContentAlignment ControlAlignment { get; set; }
		public bool TrimClientAreaToControl { get; set; } = true;
		public int TextToControlDistance { get; set; } = 5;
	}
	public partial class EmptySpaceItem : BaseLayoutItem
	{
		public EmptySpaceItem() { TextVisible = false; }
	}
	public partial class SimpleLabelItem : BaseLayoutItem
	{
		public SimpleLabelItem() { }
		public TextAlignModeItem TextAlignMode { get; set; }
	}
	public partial class SimpleSeparator : BaseLayoutItem
	{
		public SimpleSeparator() { TextVisible = false; }
	}
	public partial class SplitterItem : BaseLayoutItem
	{
		public SplitterItem() { TextVisible = false; }
		public SplitterItemResizeMode ResizeMode { get; set; }
	}

	public partial class BaseItemCollection : IEnumerable<BaseLayoutItem>
	{
		readonly LayoutGroup owner;
		readonly List<BaseLayoutItem> list = new List<BaseLayoutItem>();
		internal BaseItemCollection(LayoutGroup owner) { this.owner = owner; }
		public void Add(BaseLayoutItem item) { if(item == null || list.Contains(item)) return; list.Add(item); item.Parent = owner as LayoutControlGroup; owner.ItemsChanged(); }
		public void AddRange(BaseLayoutItem[] items) { foreach(var i in items) Add(i); }
		public IEnumerator<BaseLayoutItem> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public partial class HiddenItemsCollection : List<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items) { base.AddRange(items); }
	}

	public partial class ColumnDefinition
	{
		public ColumnDefinition() { SizeType = SizeType.Percent; Width = 100; }
		public SizeType SizeType { get; set; }
		public double Width { get; set; }
	}
	public partial class RowDefinition
	{
		public RowDefinition() { SizeType = SizeType.Percent; Height = 100; }
		public SizeType SizeType { get; set; }
		public double Height { get; set; }
	}
	public partial class ColumnDefinitions : List<ColumnDefinition>
	{
		public void AddRange(ColumnDefinition[] items) { base.AddRange(items); }
	}
	public partial class RowDefinitions : List<RowDefinition>
	{
		public void AddRange(RowDefinition[] items) { base.AddRange(items); }
	}
	public partial class OptionsTableLayoutGroup
	{
		public ColumnDefinitions ColumnDefinitions { get; } = new ColumnDefinitions();
		public RowDefinitions RowDefinitions { get; } = new RowDefinitions();
	}

	public partial class LayoutGroup : BaseLayoutItem
	{
		bool expanded = true;
		public LayoutGroup() { Items = new BaseItemCollection(this); }
		public BaseItemCollection Items { get; private set; }
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public bool Expanded { get { return expanded; } set { if(expanded == value) return; expanded = value; OnChanged(); } }
		public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
		public AppearanceTabPages AppearanceTabPage { get; } = new AppearanceTabPages();
		public LayoutMode LayoutMode { get; set; }
		public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
		public DevExpress.Utils.GroupStyle GroupStyle { get; set; }
		public bool AllowDrawBackground { get; set; } = true;
		public void BeginUpdate() { }
		public void EndUpdate() { OnChanged(); }
		internal void ItemsChanged() { OnChanged(); }
		internal Size VisibleItemsExtent() {
			int width = 0, height = 0;
			foreach(BaseLayoutItem item in Items) {
				if(item.Visibility == LayoutVisibility.Never) continue;
				width = Math.Max(width, item.Location.X + item.Size.Width);
				height = Math.Max(height, item.Location.Y + item.Size.Height);
			}
			return new Size(width, height);
		}
	}
	public partial class LayoutControlGroup : LayoutGroup
	{
		public LayoutControlGroup() { }
		internal LayoutControl OwnerControl { get; set; }
	}
	public partial class TabbedControlGroup : BaseLayoutItem
	{
		public TabbedControlGroup() { }
		public List<LayoutControlGroup> TabPages { get; } = new List<LayoutControlGroup>();
		public LayoutControlGroup SelectedTabPage { get; set; }
		public int SelectedTabPageIndex { get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); } set { SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null; } }
	}
	public partial class AppearanceTabPages
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
	}

	public partial class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}
	public partial class OptionsView
	{
		public bool EnableIndentsInGroupsWithoutBorders { get; set; }
		public DefaultBoolean AllowExpandAnimation { get; set; }
		public bool ShareLookAndFeelWithChildren { get; set; }
		public DefaultBoolean DrawAdornerLayer { get; set; }
		public bool AllowHotTrack { get; set; }
	}
	public partial class LayoutAppearanceCollection
	{
		public AppearanceObject Control { get; } = new AppearanceObject();
		public AppearanceObject ControlFocused { get; } = new AppearanceObject();
		public AppearanceObject ControlDisabled { get; } = new AppearanceObject();
	}

	/// <summary>
	/// Hosts the controls of its layout items. The designer places each control at its final bounds; the stand-in keeps those
	/// bounds (stretched when the control grows beyond its design size), shows item captions as labels next to their controls,
	/// and hides the controls of hidden items.
	/// </summary>
	public partial class LayoutControl : Panel, ISupportInitialize, ILayoutControl, DevExpress.XtraEditors.IStyleController
	{
		LayoutControlGroup root;
		int initCount;
		Size designSize;
		readonly Dictionary<Control, Rectangle> designBounds = new Dictionary<Control, Rectangle>();
		readonly Dictionary<BaseLayoutItem, Label> captions = new Dictionary<BaseLayoutItem, Label>();
		public LayoutControl() { Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false }; AutoScroll = true; }
		public LayoutControlGroup Root
		{
			get { return root; }
			set { if(root != null) root.OwnerControl = null; root = value; if(root != null) root.OwnerControl = this; UpdateItems(); }
		}
		public bool AllowCustomization { get; set; } = true;
		/// <summary>Items kept out of the layout (shown only in customization).</summary>
		public HiddenItemsCollection HiddenItems { get; } = new HiddenItemsCollection();
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
		public OptionsView OptionsView { get; } = new OptionsView();
		public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		public new void BeginUpdate() { initCount++; }
		public new void EndUpdate() { if(initCount > 0) initCount--; UpdateItems(); }
		public void BeginInit() { initCount++; }
		public void EndInit() { if(initCount > 0) initCount--; if(initCount == 0) CaptureDesign(); UpdateItems(); }
		/// <summary>Remembers the designer's size and control bounds, before docking changes them.</summary>
		void CaptureDesign()
		{
			if(root == null || !designSize.IsEmpty) return;
			designSize = DesignedSize;
			foreach(var item in Items.OfType<LayoutControlItem>())
				if(item.Control != null && !designBounds.ContainsKey(item.Control)) designBounds[item.Control] = item.Control.Bounds;
		}
		/// <summary>The control's size, grown to its root group's: items the control is too small for are scrolled to.</summary>
		Size DesignedSize { get { return new Size(Math.Max(Width, root.Size.Width), Math.Max(Height, root.Size.Height)); } }
		public List<BaseLayoutItem> Items { get { var r = new List<BaseLayoutItem>(); if(root != null) Collect(root, r); return r; } }
		static void Collect(LayoutGroup g, List<BaseLayoutItem> result)
		{
			foreach(var i in g.Items) { result.Add(i); var sub = i as LayoutGroup; if(sub != null) Collect(sub, result); }
		}
		/// <summary>Opens the layout customization form; the stand-in has none.</summary>
		public void ShowCustomizationForm() { }
		LayoutScrollInfo ILayoutControl.Scroller { get { return scroller; } }
		readonly LayoutScrollInfo scroller = new LayoutScrollInfo();

		/// <summary>Applies item visibility, enabled state and captions to the hosted controls.</summary>
		internal void UpdateItems()
		{
			if(initCount > 0 || root == null) return;
			foreach(var item in Items)
			{
				var controlItem = item as LayoutControlItem;
				if(controlItem != null && controlItem.Control != null)
				{
					var c = controlItem.Control;
					if(c.Parent != this) Controls.Add(c);
					c.Visible = item.IsVisibleInLayout && controlItem.ContentVisible && GroupsExpanded(item);
					c.Enabled = IsEnabled(item);
					UpdateCaption(item, c.Visible);
				}
				else if(item is SimpleLabelItem)
					UpdateCaption(item, item.IsVisibleInLayout && GroupsExpanded(item));
			}
			foreach(var hidden in HiddenItems.OfType<LayoutControlItem>()) if(hidden.Control != null) hidden.Control.Visible = false;
			DoLayout();
		}
		static bool GroupsExpanded(BaseLayoutItem item)
		{
			for(var g = item.Parent; g != null; g = g.Parent) if(!g.Expanded) return false;
			return true;
		}
		static bool IsEnabled(BaseLayoutItem item)
		{
			for(BaseLayoutItem i = item; i != null; i = i.Parent) if(!i.Enabled) return false;
			return true;
		}
		void UpdateCaption(BaseLayoutItem item, bool itemVisible)
		{
			Label label;
			captions.TryGetValue(item, out label);
			bool show = itemVisible && (item.TextVisible || item is SimpleLabelItem) && !string.IsNullOrEmpty(item.Text);
			if(!show) { if(label != null) label.Visible = false; return; }
			if(label == null)
			{
				label = new Label { AutoSize = !(item is SimpleLabelItem), BackColor = Color.Transparent };
				captions[item] = label;
				Controls.Add(label);
			}
			label.Text = item.Text;
			label.Enabled = IsEnabled(item);
			if(item.AppearanceItemCaption.Font != null && item.AppearanceItemCaption.Options.UseFont) label.Font = item.AppearanceItemCaption.Font;
			if(!item.AppearanceItemCaption.ForeColor.IsEmpty && item.AppearanceItemCaption.Options.UseForeColor) label.ForeColor = item.AppearanceItemCaption.ForeColor;
			if(item is SimpleLabelItem && item.AppearanceItemCaption.Options.UseTextOptions && item.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far) label.TextAlign = ContentAlignment.TopRight;
			label.Visible = true;
		}
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateItems();
		}
		/// <summary>The design bounds follow the form's automatic scaling, as the controls' own sizes do.</summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
			Func<int, float, int> scale = (v, f) => (int)Math.Round(v * f);
			if(!designSize.IsEmpty) designSize = new Size(scale(designSize.Width, factor.Width), scale(designSize.Height, factor.Height));
			foreach(var c in designBounds.Keys.ToList()) { var b = designBounds[c]; designBounds[c] = new Rectangle(scale(b.X, factor.Width), scale(b.Y, factor.Height), scale(b.Width, factor.Width), scale(b.Height, factor.Height)); }
		}
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			DoLayout();
		}
		/// <summary>
		/// Where a group's items start, in design coordinates: taken from an item of the group whose control has known
		/// design bounds, else estimated from the parent group.
		/// </summary>
		Point GroupOrigin(LayoutControlGroup group, Dictionary<LayoutControlGroup, Point> cache)
		{
			Point result;
			if(cache.TryGetValue(group, out result)) return result;
			foreach(var sibling in group.Items.OfType<LayoutControlItem>())
			{
				Rectangle b;
				if(sibling.Control == null || !designBounds.TryGetValue(sibling.Control, out b)) continue;
				if(sibling.TextVisible && !string.IsNullOrEmpty(sibling.Text)) continue;
				result = new Point(b.X - sibling.Location.X - 2, b.Y - sibling.Location.Y - 2);
				cache[group] = result;
				return result;
			}
			if(group.Parent == null) result = new Point(10, 10);
			else
			{
				var p = GroupOrigin(group.Parent, cache);
				int top = group.GroupBordersVisible ? (group.TextVisible ? 31 : 12) : 0;
				int left = group.GroupBordersVisible ? 12 : 0;
				result = new Point(p.X + group.Location.X + left, p.Y + group.Location.Y + top);
			}
			cache[group] = result;
			return result;
		}
		/// <summary>Moves or resizes a design rectangle by the change of the control's size: wide items reaching the right edge
		/// or wider than half of it stretch, items in the right half move; when the control is taller than designed, tall items
		/// reaching the bottom stretch and items near the bottom move down.</summary>
		Rectangle Stretch(Rectangle b, int dx, int dy)
		{
			var r = b;
			if(designSize.Width > 0 && (b.Right >= designSize.Width * 3 / 4 || b.Width > designSize.Width / 2) && b.Left < designSize.Width / 2) r.Width = Math.Max(10, r.Width + dx);
			else if(designSize.Width > 0 && b.Left >= designSize.Width / 2) r.X = Math.Max(0, r.X + dx);
			if(designSize.Height > 0 && b.Height > 40 && b.Bottom >= designSize.Height * 3 / 4 && b.Top < designSize.Height / 2) r.Height = Math.Max(10, r.Height + dy);
			else if(designSize.Height > 0 && b.Top >= designSize.Height * 3 / 4) r.Y = Math.Max(0, r.Y + dy);
			return r;
		}
		/// <summary>The narrowest width at which a control still shows its content, for a layout narrower than designed:
		/// one tile of a tile control; a label its text wrapped in the room the layout leaves right of it (a label designed
		/// one line high up to the layout's edge, a taller one within the margin it has on its left), or on one line where
		/// that room can't hold a word; else the control's minimum width.</summary>
		int ContentWidth(Control control, Rectangle design)
		{
			var tiles = control as DevExpress.XtraEditors.TileControl;
			if(tiles != null) return tiles.Padding.Horizontal + 2 * tiles.IndentBetweenItems + tiles.OptionsAdaptiveLayout.ItemMinSize.Width + SystemInformation.VerticalScrollBarWidth;
			var label = control as Label;
			if(label == null || label.AutoSize) return control.MinimumSize.Width;
			Func<string, int> width = text => TextRenderer.MeasureText(text, label.Font).Width + label.Padding.Horizontal;
			int line = width(label.Text), word = label.Text.Split(' ', '\r', '\n').Max(width);
			int room = design.Height < 2 * label.Font.Height ? Math.Min(line, ClientSize.Width - design.X) : ClientSize.Width - 2 * design.X;
			return room < word ? line : room;
		}
		/// <summary>Where a design y goes when the layout is shorter than its shown items: the bands between their rows
		/// (captions above controls counted in) give up the shortfall alike, each kept half a text line high.</summary>
		Func<int, int> SqueezeRows(Dictionary<BaseLayoutItem, Rectangle> placed)
		{
			var rows = new List<Rectangle>();
			foreach(var pair in placed)
			{
				var item = pair.Key as LayoutControlItem;
				if(item != null && !(item.IsVisibleInLayout && item.ContentVisible && GroupsExpanded(item))) continue;
				Label label;
				int caption = item != null && item.TextLocation == Locations.Top && captions.TryGetValue(item, out label) && label.Visible ? label.PreferredHeight + 2 : 0;
				rows.Add(Rectangle.FromLTRB(pair.Value.Left, pair.Value.Top - caption, pair.Value.Right, pair.Value.Bottom));
			}
			var bands = new List<Point>();	// where a band ends, and what it can give up
			int bottom = 0, spare = 0;
			foreach(var row in rows.OrderBy(r => r.Top))
			{
				int give = row.Top - bottom - Font.Height / 2;
				if(give > 0) { bands.Add(new Point(row.Top, give)); spare += give; }
				bottom = Math.Max(bottom, row.Bottom);
			}
			int shortfall = Math.Min(spare, bottom - ClientSize.Height);
			return y => shortfall <= 0 ? y : y - bands.Where(b => b.X <= y).Sum(b => b.Y) * shortfall / spare;
		}
		bool inLayout;
		/// <summary>Keeps each control at its design bounds, stretched by the growth of the control beyond its design size;
		/// narrower than designed, no control gets narrower than its content, and shorter, the empty rows give way first.</summary>
		void DoLayout()
		{
			if(inLayout || initCount > 0 || root == null || !IsHandleCreated) return;
			inLayout = true;
			try
			{
				if(designSize.IsEmpty) designSize = DesignedSize;
				int dx = ClientSize.Width - designSize.Width;
				int dy = Math.Max(0, ClientSize.Height - designSize.Height);
				var extent = Rectangle.Empty;
				var items = Items;
				foreach(var item in items.OfType<LayoutControlItem>())
					if(item.Control != null && !designBounds.ContainsKey(item.Control)) designBounds[item.Control] = item.Control.Bounds;
				// The design bounds of what the layout places: the controls of its items and the captions of its label items.
				var origins = new Dictionary<LayoutControlGroup, Point>();
				var placed = new Dictionary<BaseLayoutItem, Rectangle>();
				foreach(var item in items)
				{
					Label label;
					captions.TryGetValue(item, out label);
					var controlItem = item as LayoutControlItem;
					if(controlItem != null && controlItem.Control != null) placed[item] = designBounds[controlItem.Control];
					else if(item is SimpleLabelItem && label != null && label.Visible && item.Parent != null)
					{
						var o = GroupOrigin(item.Parent, origins);
						placed[item] = new Rectangle(o.X + item.Location.X + 2, o.Y + item.Location.Y + 2, Math.Max(1, item.Size.Width - 4), Math.Max(1, item.Size.Height - 4));
					}
				}
				var rowY = SqueezeRows(placed);
				foreach(var pair in placed)
				{
					var item = pair.Key;
					var design = pair.Value;
					var r = Stretch(design, dx, dy);
					r.Y = rowY(r.Y);
					Label label;
					captions.TryGetValue(item, out label);
					var controlItem = item as LayoutControlItem;
					if(controlItem != null)
					{
						if(r.Width < design.Width) r.Width = Math.Min(design.Width, Math.Max(r.Width, ContentWidth(controlItem.Control, design)));
						// A size the layout does not change stays as the control set it (auto-sized labels).
						if(r.Width == design.Width) r.Width = controlItem.Control.Width;
						if(r.Height == design.Height) r.Height = controlItem.Control.Height;
						if(item.IsVisibleInLayout && controlItem.ContentVisible) extent = extent.IsEmpty ? r : Rectangle.Union(extent, r);
						r.Offset(AutoScrollPosition);
						if(controlItem.Control.Bounds != r) controlItem.Control.Bounds = r;
						if(label != null && label.Visible)
						{
							var size = label.PreferredSize;
							if(item.TextLocation == Locations.Top) label.Location = new Point(r.X, r.Y - size.Height - 2);
							else if(item.TextLocation == Locations.Bottom) label.Location = new Point(r.X, r.Bottom + 2);
							else label.Location = new Point(Math.Max(0, r.X - size.Width - 4), r.Y + Math.Max(0, (Math.Min(r.Height, 24) - size.Height) / 2));
						}
					}
					else
					{
						r.Offset(AutoScrollPosition);
						// The caption's text is kept whole where the item is smaller than the font draws it.
						r.Size = new Size(Math.Max(r.Width, label.PreferredWidth), Math.Max(r.Height, label.PreferredHeight));
						label.Bounds = r;
					}
				}
				// Scroll only when the placed controls do not fit; the scroll bar along one side covers as much of the other.
				int barWidth = SystemInformation.VerticalScrollBarWidth, barHeight = SystemInformation.HorizontalScrollBarHeight;
				bool wide = extent.Right > ClientSize.Width, tall = extent.Bottom > ClientSize.Height - (wide ? barHeight : 0);
				wide |= tall && extent.Right > ClientSize.Width - barWidth;
				AutoScrollMinSize = wide || tall ? new Size(extent.Right + (tall ? barWidth : 0), extent.Bottom + (wide ? barHeight : 0)) : Size.Empty;
			}
			finally { inLayout = false; }
		}
	}
}
