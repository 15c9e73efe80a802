// Stand-in for the DevExpress control library (DevExpress.XtraBars.Navigation), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Navigation
{
	public enum ElementStyle { Group, Item }
	public enum ScrollBarMode { Default, Auto, Touch, Hidden }
	public enum ShowFilterControl { Auto, Always, Never }
	public enum ExpandElementMode { Default, Single, Multiple }
	public enum ElementPositionOnExpanding { Default, ScrollUp, None }
	public enum AnimationType { Default, Simple, Office2016, NoAnimation }
	public enum AccordionControlViewType { Standard, HamburgerMenu }

	public partial class AccordionControlElementAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		/// <summary>
		/// Only Normal is read by this stub (ForeColor in the tree); Hovered, Pressed and Disabled
		/// have no effect, while DevExpress uses them for those element states.
		/// </summary>
		public AppearanceObject Pressed { get; } = new AppearanceObject();
		public AppearanceObject Disabled { get; } = new AppearanceObject();
	}
	public partial class AccordionControlAppearances
	{
		public AppearanceObject AccordionControl { get; } = new AppearanceObject();
		public AppearanceObject Hint { get; } = new AppearanceObject();
		public AccordionControlElementAppearances Group { get; } = new AccordionControlElementAppearances();
		public AccordionControlElementAppearances Item { get; } = new AccordionControlElementAppearances();
	}

	/// <summary>A context button of an accordion element.</summary>
	public partial class AccordionContextButton : ContextButton
	{
	}

	/// <summary>A group or item of an AccordionControl; groups hold child elements.</summary>
	[ToolboxItem(false)]
	public partial class AccordionControlElement : Component
	{
		string text = string.Empty;
		ElementStyle style;
		bool expanded;
		bool visible = true;
		public AccordionControlElement() { Elements = new AccordionControlElementCollection(this, null); }
		public AccordionControlElement(ElementStyle style) : this() { this.style = style; }
		public string Name { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; Changed(); } }
		public object Tag { get; set; }
		/// <summary>
		/// The hint goes to TreeNode.ToolTipText, but the tree this stub builds never sets
		/// ShowNodeToolTips, so no hint appears; DevExpress shows it as the element's tooltip.
		/// </summary>
		public string Hint { get; set; }
		public ElementStyle Style { get { return style; } set { if(style == value) return; style = value; Changed(); } }
		public bool Visible { get { return visible; } set { if(visible == value) return; visible = value; Changed(); } }
		/// <summary>
		/// Enabled is stored but never read here, so a disabled element still shows normally and
		/// can be clicked or selected; DevExpress greys it out and ignores clicks on it.
		/// </summary>
		public bool Enabled { get; set; } = true;
		public bool HeaderVisible { get; set; } = true;
		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if(expanded == value) return;
				expanded = value;
				var owner = AccordionControl;
				if(owner != null) owner.OnElementExpandedChanged(this);
			}
		}
		public AccordionControlElementCollection Elements { get; private set; }
		public AccordionControlElement OwnerElement { get; internal set; }
		internal AccordionControl Owner { get; set; }
		public AccordionControl AccordionControl { get { var e = this; while(e.OwnerElement != null) e = e.OwnerElement; return e.Owner; } }
		public AccordionControlElementAppearances Appearance { get; } = new AccordionControlElementAppearances();
		/// <summary>
		/// SuperTip is stored but never shown by this stub.
		/// </summary>
		public SuperToolTip SuperTip { get; set; }
		public ContextItemCollection ContextButtons { get; } = new ContextItemCollection();
		public Control ContentContainer { get; set; }
		/// <summary>
		/// Height is used only when the control stacks content containers; in tree mode it has no
		/// effect.
		/// </summary>
		public int Height { get; set; }
		internal void Changed() { var owner = AccordionControl; if(owner != null) owner.OnElementsChanged(); }
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(OwnerElement != null) OwnerElement.Elements.Remove(this);
				else if(Owner != null) Owner.Elements.Remove(this);
			}
			base.Dispose(disposing);
		}
		public override string ToString() { return Text; }
	}
	public partial class AccordionControlSeparator : AccordionControlElement
	{
		public AccordionControlSeparator() : base(ElementStyle.Item) { }
	}
	/// <summary>The client area of an accordion element that shows controls rather than child elements.</summary>
	public partial class AccordionContentContainer : Panel
	{
	}

	public partial class AccordionControlElementCollection : IEnumerable<AccordionControlElement>
	{
		readonly List<AccordionControlElement> list = new List<AccordionControlElement>();
		readonly AccordionControlElement ownerElement;
		readonly AccordionControl owner;
		internal AccordionControlElementCollection(AccordionControlElement ownerElement, AccordionControl owner) { this.ownerElement = ownerElement; this.owner = owner; }
		public int Count { get { return list.Count; } }
		public AccordionControlElement this[int index] { get { return list[index]; } }
		public bool Contains(AccordionControlElement element) { return list.Contains(element); }
		public void Add(AccordionControlElement element) { Insert(list.Count, element); }
		public void AddRange(AccordionControlElement[] elements) { foreach(var e in elements) Insert(list.Count, e); }
		public void Insert(int index, AccordionControlElement element)
		{
			if(element == null) return;
			if(element.OwnerElement != null) element.OwnerElement.Elements.Detach(element);
			else if(element.Owner != null) element.Owner.Elements.Detach(element);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), element);
			element.OwnerElement = ownerElement;
			element.Owner = owner;
			Changed();
		}
		public void Remove(AccordionControlElement element) { if(Detach(element)) Changed(); }
		bool Detach(AccordionControlElement element)
		{
			if(!list.Remove(element)) return false;
			element.OwnerElement = null;
			element.Owner = null;
			return true;
		}
		void Changed()
		{
			var control = owner ?? (ownerElement != null ? ownerElement.AccordionControl : null);
			if(control != null) control.OnElementsChanged();
		}
		public IEnumerator<AccordionControlElement> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	// Events

	public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);
	public partial class ElementClickEventArgs : EventArgs
	{
		public ElementClickEventArgs(AccordionControlElement element) { Element = element; }
		public AccordionControlElement Element { get; private set; }
		public bool Handled { get; set; }
	}
	public delegate void SelectedElementChangedEventHandler(object sender, SelectedElementChangedEventArgs e);
	public partial class SelectedElementChangedEventArgs : EventArgs
	{
		public SelectedElementChangedEventArgs(AccordionControlElement element) { Element = element; }
		public AccordionControlElement Element { get; private set; }
	}
	public delegate void ExpandStateChangedEventHandler(object sender, ExpandStateChangedEventArgs e);
	public partial class ExpandStateChangedEventArgs : EventArgs
	{
		public ExpandStateChangedEventArgs(AccordionControlElement element) { Element = element; }
		public AccordionControlElement Element { get; private set; }
	}
	public delegate void FilterContentEventHandler(object sender, FilterContentEventArgs e);
	public partial class FilterContentEventArgs : EventArgs
	{
		public FilterContentEventArgs(AccordionControlElement element, object filterValue, bool visible) { Element = element; FilterValue = filterValue; Visible = visible; }
		public AccordionControlElement Element { get; private set; }
		public object FilterValue { get; private set; }
		public bool Visible { get; set; }
		public bool Handled { get; set; }
	}
	/// <summary>Layout of one element as custom-draw handlers see it.</summary>
	public partial class AccordionElementBaseViewInfo
	{
		public AccordionControlElement Element { get; private set; }
		public string Text { get; set; }
		public Rectangle TextBounds { get; set; }
		public Rectangle ContextButtonsBounds { get; set; }
		public ObjectState State { get; set; }
	}
	public delegate void CustomDrawElementEventHandler(object sender, CustomDrawElementEventArgs e);
	/// <summary>Custom painting of an element; the stand-in paints nothing, so the Draw* calls do nothing.</summary>
	public partial class CustomDrawElementEventArgs : EventArgs
	{
		public GraphicsCache Cache { get; private set; }
		public AccordionElementBaseViewInfo ObjectInfo { get; private set; }
		public AccordionControlElement Element { get { return ObjectInfo.Element; } }
		public AppearanceObject Appearance { get; private set; }
		public bool Handled { get; set; }
		public void DrawHeaderBackground() { }
		public void DrawExpandCollapseButton() { }
		public void DrawImage() { }
		public void DrawContextButtons() { }
		public void DrawText() { }
	}
	public delegate void StartAccordionElementDraggingEventHandler(object sender, StartAccordionElementDraggingEventArgs e);
	public partial class StartAccordionElementDraggingEventArgs : CancelEventArgs
	{
		public StartAccordionElementDraggingEventArgs(AccordionControlElement element) { Element = element; }
		public AccordionControlElement Element { get; private set; }
	}
	public delegate void AccordionElementDragOverEventHandler(object sender, AccordionElementDragOverEventArgs e);
	public partial class AccordionElementDragOverEventArgs : EventArgs
	{
		public AccordionElementDragOverEventArgs(AccordionControlElement element, object targetOwner) { Element = element; TargetOwner = targetOwner; CanDrop = true; }
		public AccordionControlElement Element { get; private set; }
		public object TargetOwner { get; private set; }
		public bool CanDrop { get; set; }
	}
	public delegate void EndAccordionElementDraggingEventHandler(object sender, EndAccordionElementDraggingEventArgs e);
	public partial class EndAccordionElementDraggingEventArgs : CancelEventArgs
	{
		public EndAccordionElementDraggingEventArgs(AccordionControlElement element, object targetOwner) { Element = element; TargetOwner = targetOwner; }
		public AccordionControlElement Element { get; private set; }
		public object TargetOwner { get; private set; }
	}

	public partial class AccordionItemInfo
	{
		public AccordionItemInfo(AccordionControlElement element) { Element = element; }
		public AccordionControlElement Element { get; private set; }
	}
	public partial class AccordionControlHitInfo
	{
		public AccordionControlHitInfo(AccordionControlElement element) { ItemInfo = element == null ? null : new AccordionItemInfo(element); }
		public AccordionItemInfo ItemInfo { get; private set; }
		public bool IsInElement { get { return ItemInfo != null; } }
	}
	/// <summary>Paint information of the control; the stand-in caches no appearances.</summary>
	public partial class AccordionControlViewInfo
	{
		public AccordionControlViewInfo(AccordionControl control) { Control = control; }
		public AccordionControl Control { get; private set; }
		void ClearPaintAppearance() { }
	}
	public partial class DirectXProvider
	{
		/// <summary>
		/// Enabled has no effect in this stub, so no DirectX rendering is ever used.
		/// </summary>
		public bool Enabled { get; set; }
	}

	/// <summary>What a filter box of a navigation control offers.</summary>
	public partial interface IFilterContent
	{
		object FilterValue { get; }
		event EventHandler FilterValueChanged;
	}
	/// <summary>The search box shown above the elements; its text filters them.</summary>
	[ToolboxItem(false)]
	public partial class AccordionSearchControl : Panel, IFilterContent
	{
		DevExpress.XtraEditors.SearchControl teSearch;
		object filterValue;
		public AccordionSearchControl()
		{
			teSearch = new DevExpress.XtraEditors.SearchControl();
			var box = (Control)teSearch;
			box.Dock = DockStyle.Fill;
			box.TextChanged += (s, e) => FilterValue = string.IsNullOrEmpty(box.Text) ? null : box.Text;
			Controls.Add(box);
			Height = box.PreferredSize.Height;
		}
		public object FilterValue
		{
			get { return filterValue; }
			set { if(Equals(filterValue, value)) return; filterValue = value; if(FilterValueChanged != null) FilterValueChanged(this, EventArgs.Empty); }
		}
		public event EventHandler FilterValueChanged;
	}
}
