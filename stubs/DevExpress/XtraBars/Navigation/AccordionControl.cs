// Stand-in for the DevExpress control library (DevExpress.XtraBars.Navigation), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
	/// <summary>
	/// A navigation tree of groups and items. The stand-in shows the elements in a TreeView (or, when elements carry
	/// content containers, stacks those containers) under an optional search box. Mouse, key and focus events of the
	/// inner tree are raised as the control's own, with the control's coordinates.
	/// </summary>
	public partial class AccordionControl : Control, ISupportInitialize
	{
		readonly TreeView tree;
		readonly Panel contentPanel;
		AccordionSearchControl searchControl;
		ShowFilterControl showFilterControl;
		AccordionControlElement selectedElement;
		int updateCount;
		bool rebuildPending;
		bool rebuilding;
		public AccordionControl()
		{
			Elements = new AccordionControlElementCollection(null, this);
			tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = BorderStyle.None, FullRowSelect = true, ShowLines = false };
			contentPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Visible = false };
			Controls.Add(tree);
			Controls.Add(contentPanel);
			tree.AfterSelect += OnTreeAfterSelect;
			tree.AfterExpand += (s, e) => OnTreeExpandChanged(e.Node, true);
			tree.AfterCollapse += (s, e) => OnTreeExpandChanged(e.Node, false);
			tree.NodeMouseClick += OnTreeNodeMouseClick;
			tree.MouseDown += (s, e) => OnMouseDown(Translate(e));
			tree.MouseUp += (s, e) => OnMouseUp(Translate(e));
			tree.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(e));
			tree.KeyDown += (s, e) => OnKeyDown(e);
			tree.KeyUp += (s, e) => OnKeyUp(e);
			tree.GotFocus += (s, e) => OnGotFocus(e);
			tree.LostFocus += (s, e) => OnLostFocus(e);
			tree.ItemDrag += OnTreeItemDrag;
			tree.DragOver += OnTreeDragOver;
			tree.DragDrop += OnTreeDragDrop;
			ControlInfo = new AccordionControlViewInfo(this);
		}
		public AccordionControlElementCollection Elements { get; private set; }
		public AccordionControlAppearances Appearance { get; } = new AccordionControlAppearances();
		public ContextButtonsOptions ContextButtonsOptions { get { return contextButtonsOptions ?? (contextButtonsOptions = new ContextButtonsOptions()); } }
		ContextButtonsOptions contextButtonsOptions;
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
		DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
		/// <summary>
		/// ToolTipController is stored and never used by this stub.
		/// </summary>
		public ToolTipController ToolTipController { get; set; }
		public bool AllowElementDragging { get { return tree.AllowDrop; } set { tree.AllowDrop = value; } }
		/// <summary>
		/// AllowItemSelection is ignored here, so a clicked item always stays selected; in
		/// DevExpress, false means clicked items are not kept highlighted.
		/// </summary>
		public bool AllowItemSelection { get; set; }
		/// <summary>
		/// ShowItemExpandButtons and ExpandGroupOnHeaderClick are never read; the TreeView keeps
		/// its own plus/minus buttons, and a single click on a header does not expand it, unlike
		/// DevExpress with ExpandGroupOnHeaderClick true.
		/// </summary>
		public bool ShowItemExpandButtons { get; set; } = true;
		public bool ExpandGroupOnHeaderClick { get; set; } = true;
		/// <summary>
		/// ElementPositionOnExpanding and ScrollBarMode are stored but have no effect in this stub.
		/// </summary>
		public ElementPositionOnExpanding ElementPositionOnExpanding { get; set; }
		public ScrollBarMode ScrollBarMode { get; set; }
		/// <summary>
		/// ExpandElementMode, AnimationType and ViewType are only stored, so Single does not
		/// collapse the other groups, nothing is animated, and HamburgerMenu gives no hamburger
		/// layout as it does in DevExpress.
		/// </summary>
		public ExpandElementMode ExpandElementMode { get; set; }
		public AnimationType AnimationType { get; set; }
		public AccordionControlViewType ViewType { get; set; }
		public ShowFilterControl ShowFilterControl
		{
			get { return showFilterControl; }
			set { showFilterControl = value; UpdateFilterControl(); }
		}
		protected virtual bool RaiseFilterContentForAllElements { get { return false; } }
		protected virtual bool AllowGroupSelection { get { return false; } }
		protected virtual bool AllowMultiSelect { get { return false; } }
		protected AccordionControlViewInfo ControlInfo { get; private set; }
		protected DirectXProvider DirectXProvider { get; } = new DirectXProvider();
		protected void ForceRedraw() { Invalidate(true); }

		public event ElementClickEventHandler ElementClick;
		/// <summary>
		/// This stub never raises CustomDrawElement, so handlers never run; DevExpress raises it
		/// for each element it paints.
		/// </summary>
		public event CustomDrawElementEventHandler CustomDrawElement;
		public event FilterContentEventHandler FilterContent;
		public event SelectedElementChangedEventHandler SelectedElementChanged;
		public event ExpandStateChangedEventHandler ExpandStateChanged;
		/// <summary>
		/// This control never raises ContextButtonClick itself; in DevExpress it fires when an
		/// element's context button is clicked.
		/// </summary>
		public event ContextItemClickEventHandler ContextButtonClick;
		public event StartAccordionElementDraggingEventHandler StartElementDragging;
		public event AccordionElementDragOverEventHandler ElementDragOver;
		public event EndAccordionElementDraggingEventHandler EndElementDragging;

		/// <summary>The selected elements; the first is the focused one.</summary>
		protected List<AccordionControlElement> SelectedElements { get; } = new List<AccordionControlElement>();
		public AccordionControlElement SelectedElement
		{
			get { return selectedElement; }
			set { SelectElement(value); }
		}
		public void SelectElement(AccordionControlElement element)
		{
			SelectedElements.Clear();
			if(element != null) SelectedElements.Add(element);
			SetSelectedCore(element, true);
		}
		void SetSelectedCore(AccordionControlElement element, bool syncTree)
		{
			bool changed = selectedElement != element;
			selectedElement = element;
			if(syncTree) { var node = FindNode(element); if(tree.SelectedNode != node) { rebuilding = true; try { tree.SelectedNode = node; } finally { rebuilding = false; } } }
			if(changed && SelectedElementChanged != null) SelectedElementChanged(this, new SelectedElementChangedEventArgs(element));
		}
		/// <summary>A selection the program put into SelectedElements is shown when the control is next invalidated.</summary>
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			var first = SelectedElements.FirstOrDefault();
			if(first == null || first == selectedElement) return;
			selectedElement = first;
			var node = FindNode(first);
			if(node != null && tree.SelectedNode != node) { rebuilding = true; try { tree.SelectedNode = node; } finally { rebuilding = false; } }
		}
		public List<AccordionControlElement> GetElements()
		{
			var result = new List<AccordionControlElement>();
			Collect(Elements, result);
			return result;
		}
		static void Collect(IEnumerable<AccordionControlElement> elements, List<AccordionControlElement> result)
		{
			foreach(var e in elements) { result.Add(e); Collect(e.Elements, result); }
		}
		public void ExpandElement(AccordionControlElement element) { ExpandElement(element, false); }
		public void ExpandElement(AccordionControlElement element, bool expandParents)
		{
			if(element == null) return;
			if(expandParents) for(var o = element.OwnerElement; o != null; o = o.OwnerElement) o.Expanded = true;
			element.Expanded = true;
		}
		public void CollapseElement(AccordionControlElement element, bool collapseChildren)
		{
			if(element == null) return;
			element.Expanded = false;
			if(collapseChildren) foreach(var child in element.Elements) CollapseElement(child, true);
		}
		public void MakeElementVisible(AccordionControlElement element) { var node = FindNode(element); if(node != null) node.EnsureVisible(); }
		public AccordionControlHitInfo CalcHitInfo(Point point)
		{
			// When content containers are shown the tree is hidden, so the hit info never names an
			// element, even over an element header.
			var node = tree.Visible ? tree.GetNodeAt(tree.PointToClient(PointToScreen(point))) : null;
			return new AccordionControlHitInfo(node == null ? null : node.Tag as AccordionControlElement);
		}
		public IFilterContent GetFilterControl() { return searchControl; }
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if(updateCount > 0) updateCount--; if(updateCount == 0 && rebuildPending) Rebuild(); }
		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }
		protected internal void RaiseExpandStateChanged(ExpandStateChangedEventArgs e) { if(ExpandStateChanged != null) ExpandStateChanged(this, e); }

		internal void OnElementsChanged() { if(updateCount > 0) rebuildPending = true; else Rebuild(); }
		internal void OnElementExpandedChanged(AccordionControlElement element)
		{
			var node = FindNode(element);
			if(node != null && node.IsExpanded != element.Expanded)
			{
				rebuilding = true;
				try { if(element.Expanded) node.Expand(); else node.Collapse(); } finally { rebuilding = false; }
			}
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateFilterControl(); Rebuild(); }

		void UpdateFilterControl()
		{
			bool show = showFilterControl == ShowFilterControl.Always;
			if(show && searchControl == null)
			{
				searchControl = new AccordionSearchControl { Dock = DockStyle.Top };
				searchControl.FilterValueChanged += (s, e) => Rebuild();
				Controls.Add(searchControl);
				searchControl.SendToBack();
			}
			if(searchControl != null) searchControl.Visible = show;
		}
		bool IsShownByFilter(AccordionControlElement element, object filter, bool childShown)
		{
			if(filter == null) return true;
			bool visible = childShown || (element.Text ?? string.Empty).IndexOf(filter.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
			if(FilterContent != null && (RaiseFilterContentForAllElements || element.Style == ElementStyle.Item))
			{
				var e = new FilterContentEventArgs(element, filter, visible);
				FilterContent(this, e);
				if(e.Handled) visible = e.Visible || childShown;
			}
			return visible;
		}
		/// <summary>Rebuilds the tree (or the content stack) from the elements, keeping selection and expansion.</summary>
		void Rebuild()
		{
			rebuildPending = false;
			if(updateCount > 0) return;
			bool content = GetElements().Any(e => e.ContentContainer != null);
			tree.Visible = !content;
			contentPanel.Visible = content;
			if(content) { RebuildContent(); return; }
			rebuilding = true;
			try
			{
				tree.BeginUpdate();
				tree.Nodes.Clear();
				var filter = searchControl != null ? searchControl.FilterValue : null;
				AddNodes(tree.Nodes, Elements, filter);
				if(selectedElement != null) tree.SelectedNode = FindNode(selectedElement);
			}
			finally { tree.EndUpdate(); rebuilding = false; }
		}
		bool AddNodes(TreeNodeCollection nodes, IEnumerable<AccordionControlElement> elements, object filter)
		{
			bool any = false;
			foreach(var element in elements)
			{
				if(!element.Visible || element is AccordionControlSeparator) continue;
				var node = new TreeNode(element.Text) { Tag = element, ToolTipText = element.Hint };
				bool childShown = AddNodes(node.Nodes, element.Elements, filter);
				if(!IsShownByFilter(element, filter, childShown)) continue;
				if(element.Style == ElementStyle.Group && Appearance.Group.Normal.Font != null) node.NodeFont = Appearance.Group.Normal.Font;
				var fore = element.Appearance.Normal.ForeColor;
				if(!fore.IsEmpty) node.ForeColor = fore;
				nodes.Add(node);
				if(element.Expanded || (filter != null && childShown)) node.Expand();
				any = true;
			}
			return any;
		}
		void RebuildContent()
		{
			contentPanel.SuspendLayout();
			contentPanel.Controls.Clear();
			foreach(var element in GetElements().Where(e => e.Visible))
			{
				if(element.HeaderVisible && !(element is AccordionControlSeparator))
					contentPanel.Controls.Add(new ElementHeader(element) { Text = element.Text, Dock = DockStyle.Top, Font = new Font(Font, FontStyle.Bold) });
				if(element.ContentContainer != null && element.Expanded)
				{
					element.ContentContainer.Dock = DockStyle.Top;
					if(element.Height > 0) element.ContentContainer.Height = element.Height;
					contentPanel.Controls.Add(element.ContentContainer);
				}
			}
			// Docked-top controls lay out in reverse order of the collection.
			var list = contentPanel.Controls.Cast<Control>().ToList();
			for(int i = 0; i < list.Count; i++) contentPanel.Controls.SetChildIndex(list[i], list.Count - 1 - i);
			contentPanel.ResumeLayout();
		}
		/// <summary>
		/// An element's header in the content stack: its text, with its context buttons shown as their captions before the text
		/// (Position BeforeText) or at the right end; a click on a caption clicks that button.
		/// </summary>
		sealed class ElementHeader : Label
		{
			readonly AccordionControlElement element;
			public ElementHeader(AccordionControlElement element) { this.element = element; }
			protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Height = PreferredHeight; }
			List<KeyValuePair<ContextItem, Rectangle>> GetButtons(out int textLeft)
			{
				var result = new List<KeyValuePair<ContextItem, Rectangle>>();
				int left = 0, right = ClientSize.Width;
				foreach(ContextItem item in element.ContextButtons)
				{
					if(item.Visibility == ContextItemVisibility.Hidden) continue;
					int width = TextRenderer.MeasureText(item.Caption ?? string.Empty, Font).Width;
					bool before = item.AlignmentOptions.Position == ContextItemPosition.BeforeText;
					result.Add(new KeyValuePair<ContextItem, Rectangle>(item, new Rectangle(before ? left : right - width, 0, width, ClientSize.Height)));
					if(before) left += width + item.Padding.Right; else right -= width + item.Padding.Left;
				}
				textLeft = left;
				return result;
			}
			protected override void OnPaint(PaintEventArgs e)
			{
				int textLeft;
				foreach(var button in GetButtons(out textLeft))
					TextRenderer.DrawText(e.Graphics, button.Key.Caption, Font, button.Value, SystemColors.HotTrack, TextFormatFlags.VerticalCenter);
				TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(textLeft, 0, Math.Max(1, ClientSize.Width - textLeft), ClientSize.Height), ForeColor, TextFormatFlags.VerticalCenter);
			}
			protected override void OnMouseClick(MouseEventArgs e)
			{
				base.OnMouseClick(e);
				int textLeft;
				var hit = GetButtons(out textLeft).FirstOrDefault(b => b.Value.Contains(e.Location));
				if(hit.Key != null) hit.Key.RaiseClick();
			}
		}
		TreeNode FindNode(AccordionControlElement element)
		{
			if(element == null) return null;
			return FindNode(tree.Nodes, element);
		}
		static TreeNode FindNode(TreeNodeCollection nodes, AccordionControlElement element)
		{
			foreach(TreeNode n in nodes)
			{
				if(n.Tag == element) return n;
				var found = FindNode(n.Nodes, element);
				if(found != null) return found;
			}
			return null;
		}
		MouseEventArgs Translate(MouseEventArgs e)
		{
			var p = PointToClient(tree.PointToScreen(e.Location));
			return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}
		void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			if(rebuilding) return;
			var element = e.Node == null ? null : e.Node.Tag as AccordionControlElement;
			if(element != null && element.Style == ElementStyle.Group && !AllowGroupSelection) return;
			bool add = AllowMultiSelect && (ModifierKeys & Keys.Control) != 0;
			if(!add) SelectedElements.Clear();
			if(element != null)
			{
				SelectedElements.Remove(element);
				SelectedElements.Insert(0, element);
			}
			SetSelectedCore(element, false);
		}
		void OnTreeExpandChanged(TreeNode node, bool expanded)
		{
			if(rebuilding) return;
			var element = node.Tag as AccordionControlElement;
			if(element == null) return;
			element.Expanded = expanded;
			// Only a user's expansion is reported; one the program makes from code is not.
			RaiseExpandStateChanged(new ExpandStateChangedEventArgs(element));
		}
		void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			var element = e.Node.Tag as AccordionControlElement;
			if(element == null) return;
			var args = new ElementClickEventArgs(element);
			if(ElementClick != null) ElementClick(this, args);
			if(args.Handled) return;
			if(e.Button == MouseButtons.Right && tree.SelectedNode != e.Node && !SelectedElements.Contains(element))
				tree.SelectedNode = e.Node;
		}
		AccordionControlElement dragged;
		void OnTreeItemDrag(object sender, ItemDragEventArgs e)
		{
			var node = e.Item as TreeNode;
			var element = node == null ? null : node.Tag as AccordionControlElement;
			if(element == null) return;
			var args = new StartAccordionElementDraggingEventArgs(element);
			if(StartElementDragging != null) StartElementDragging(this, args);
			if(args.Cancel) return;
			dragged = element;
			try { tree.DoDragDrop(element, DragDropEffects.Move); } finally { dragged = null; }
		}
		AccordionControlElement TargetAt(DragEventArgs e)
		{
			var node = tree.GetNodeAt(tree.PointToClient(new Point(e.X, e.Y)));
			return node == null ? null : node.Tag as AccordionControlElement;
		}
		void OnTreeDragOver(object sender, DragEventArgs e)
		{
			if(dragged == null) { e.Effect = DragDropEffects.None; return; }
			var args = new AccordionElementDragOverEventArgs(dragged, TargetAt(e));
			if(ElementDragOver != null) ElementDragOver(this, args);
			e.Effect = args.CanDrop ? DragDropEffects.Move : DragDropEffects.None;
		}
		void OnTreeDragDrop(object sender, DragEventArgs e)
		{
			if(dragged == null) return;
			var args = new EndAccordionElementDraggingEventArgs(dragged, TargetAt(e));
			// After a drop the dragged element is not moved, even when the handler does not
			// cancel; DevExpress moves it to the target unless Cancel is set.
			if(EndElementDragging != null) EndElementDragging(this, args);
		}
	}
}
