/*
 * Hosts the skin item tree as an accordion control and routes its events to the
 * SkinItemNavigationViewModel through the MVVM context. The constructor builds the designer
 * layout, applies fonts and extends the context menu. OnLoad then binds menu visibility,
 * selection, expansion, keys and modifier state to the view model. Drag handlers check every
 * selected element against the drop target with the recursive CanDrop rule before passing the
 * wrappers to the view model. A right-click refreshes command states and then shows the popup
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using SkinEditor.Model;
using SkinEditor.View.Common;
using DevExpress.Utils.MVVM;
using SkinEditor.ViewModel;
using DevExpress.Mvvm.POCO;
using SkinEditor.Common;

#pragma warning disable 1591
namespace SkinEditor.View {
	public partial class SkinItemNavigationView : XtraUserControl {
		/// <summary>
		/// Runs the designer setup first, because every control used below is created there.
		/// </summary>
		public SkinItemNavigationView() {
			InitializeComponent();
			InitializeFont();
			var fluentAPI = this.mvvmContext1.OfType<SkinItemNavigationViewModel>();
			fluentAPI.SetTrigger(x => x.UpdateInactiveGroupTrigger, x => accordionControl1.UpdateGroupAppearance());
			// The Paint item and the Icon Palette submenu are linked here, not in the designer
			// list, so they go directly after the Edit item. With Edit at index 11 of the designer
			// list, Paint goes in at 12 and Icon Palette at 13, which pushes Copy Original Name
			// down to 14.
			int insertPosition = -1;
			for(int i = 0; i < popupMenu1.LinksPersistInfo.Count; i++) {
				if(popupMenu1.LinksPersistInfo[i].Item == bbiOpenInEditor) {
					insertPosition = i+1;
					break;
				}
			}
			// Both items are already registered with barManager1 in the designer, so only a menu
			// link is created here.
			popupMenu1.LinksPersistInfo.Insert(insertPosition, new LinkPersistInfo(bbiEditSvgImageAndGlyphState));
			popupMenu1.LinksPersistInfo.Insert(insertPosition + 1, new LinkPersistInfo(bsiIconPalette));
		}
		/// <summary>
		/// Passes every appearance object that shows text to SkinAppearance.ApplyFont. This covers
		/// the control, each accordion group and item state, hints, tooltips and each popup menu
		/// appearance. It runs after InitializeComponent, so it comes after the Tahoma fonts set in
		/// the designer.
		/// </summary>
		void InitializeFont() {
			SkinAppearance.ApplyFont(Appearance);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.AccordionControl);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Group.Normal);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Group.Pressed);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Group.Disabled);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Group.Hovered);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Item.Normal);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Item.Hovered);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Item.Pressed);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Item.Disabled);
			SkinAppearance.ApplyFont(accordionControl1.Appearance.Hint);
			SkinAppearance.ApplyFont(toolTipController.Appearance);
			SkinAppearance.ApplyFont(toolTipController.AppearanceTitle);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.Menu);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.MenuBar);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.MenuCaption);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Normal);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Hovered);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Pressed);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Disabled);
			SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.HeaderItemAppearance);
		}
		/// <summary>
		/// Dragging an unselected element first selects it, so that drag-over and drop, which read
		/// MySelectedElements, include the element under the mouse.
		/// </summary>
		private void OnStartElementDragging(object sender, StartAccordionElementDraggingEventArgs e) {
			if(!accordionControl1.MySelectedElements.Contains(e.Element)) {
				accordionControl1.SelectElement(e.Element);
			}
		}
		private void OnElementDragOver(object sender, AccordionElementDragOverEventArgs e) {
			// Set to false first, so that every early return refuses the drop.
			e.CanDrop = false;
			var targetElement = e.TargetOwner as AccordionControlElement;
			if(targetElement == null) {
				return;
			}
			// Every selected element must pass CanDrop. If nothing is selected, All returns true.
			e.CanDrop = accordionControl1.MySelectedElements.All((elem) => CanDrop(elem, targetElement));
		}
		/// <summary>
		/// Separators can neither be dragged nor take a drop. An element may not drop onto itself
		/// or onto one of its descendants, and the target must share its ProductID with the element
		/// and with each descendant checked. Example: dragging group A, which holds child B, onto B
		/// fails in the loop because el == target.
		/// </summary>
		bool CanDrop(AccordionControlElement element, AccordionControlElement target) {
			if(element is AccordionControlSeparator) {
				return false;
			}
			if(target is AccordionControlSeparator) {
				return false;
			}
			ItemNavigationWrapper targetWrapper = target.Tag as ItemNavigationWrapper;
			ItemNavigationWrapper elementWrapper = element.Tag as ItemNavigationWrapper;	
			// Holds the element's own result; the loop below can only clear it or return false
			// early.
			bool result = element != target && targetWrapper.ProductID == elementWrapper.ProductID;
			foreach(AccordionControlElement el in element.Elements) {
				ItemNavigationWrapper elWrapper = el.Tag as ItemNavigationWrapper;
				if(el == target || targetWrapper.ProductID != elWrapper.ProductID) {
					return false;
				}
				// Leaf children were fully checked by the test above, so recursion only goes into
				// children that have their own children.
				if(el.Elements.Count > 0) {
					result &= CanDrop(el, target);
				}
			}
			return result;
		}
		/// <summary>
		/// Applies the drag-over rule again at the moment of the drop. It cancels if the target is
		/// not an element or if any selected element fails CanDrop.
		/// </summary>
		private void OnEndElementDragging(object sender, EndAccordionElementDraggingEventArgs e) {
			var targetElement = e.TargetOwner as AccordionControlElement;
			if(targetElement == null || accordionControl1.MySelectedElements.Any((elem) => !CanDrop(elem, targetElement))) {
				e.Cancel = true;
				return;
			}
			// The wrappers keep the order of MySelectedElements and are passed to the view model
			// together with the target wrapper.
			ItemNavigationWrapper[] elementWrappers = accordionControl1.MySelectedElements.Select(x => x.Tag as ItemNavigationWrapper).ToArray();
			ItemNavigationWrapper targetWrapper = targetElement.Tag as ItemNavigationWrapper;
			SkinItemNavigationViewModel viewModel = mvvmContext1.GetViewModel<SkinItemNavigationViewModel>();
			viewModel.DragDrop(elementWrappers, targetWrapper, true);
		}
		/// <summary>
		/// Only a right-click on an element opens the context menu; clicks on empty space or with
		/// other buttons are ignored.
		/// </summary>
		private void OnAccordionControlMouseUp(object sender, MouseEventArgs e) {
			if(e.Button != MouseButtons.Right) {
				return;
			}
			AccordionControlHitInfo hitInfo = accordionControl1.CalcHitInfo(e.Location);
			if(!hitInfo.IsInElement) {
				return;
			}
			SkinItemNavigationViewModel viewModel = mvvmContext1.GetViewModel<SkinItemNavigationViewModel>();
			// Lets the bound menu commands recompute whether they can run before the menu is
			// shown.
			viewModel.RaiseCanExecuteChanged();
			// BeginInvoke shows the popup only after the current mouse message has finished
			// processing. The screen point comes from the click location within the accordion.
			accordionControl1.BeginInvoke(new Action(() => popupMenu1.ShowPopup(accordionControl1.PointToScreen(e.Location))));
		}
		/// <summary>
		/// Bindings are set up at load time, after the view model is available through
		/// mvvmContext1.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			var fluentAPI = this.mvvmContext1.OfType<SkinItemNavigationViewModel>();
			fluentAPI.SetBinding(bbiGroupItems, x => x.Caption, x => x.GroupMenuItemCaption);
			// Each visibility binding converts the view model's bool to BarItemVisibility one way
			// and back to a bool through ToDefaultBoolean the other way.
			fluentAPI.SetBinding(bbiRenameFocusedItem, x => x.Visibility, x => x.RenameMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiCopyFocusedItem, x => x.Visibility, x => x.CopyMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiCopyFocusedItemStyle, x => x.Visibility, x => x.CopyStyleMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			// The Style submenu shares its visibility flag with Copy Style, so the submenu and its
			// item appear together.
			fluentAPI.SetBinding(bsiCopyStyleSubMenu, x => x.Visibility, x => x.CopyStyleMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiDeactivateElements, x => x.Visibility, x => x.DeactivateMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiActivateElements, x => x.Visibility, x => x.ActivateMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiCreateNewElement, x => x.Visibility, x => x.CreateElementMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiDuplicateFocusedItem, x => x.Visibility, x => x.DuplicateMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiGroupItems, x => x.Visibility, x => x.GroupMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiHideSelectedItems, x => x.Visibility, x => x.HideMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiOpenImagesLocation, x => x.Visibility, x => x.OpenImagesMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiPasteItem, x => x.Visibility, x => x.PasteMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiOpenInEditor, x => x.Visibility, x => x.OpenInEditorMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiCopyFocusedItemImage, x => x.Visibility, x => x.CopyImageMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bsiCopyImageSubMenu, x => x.Visibility, x => x.CopyImageMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiEditSvgImageAndGlyphState, x => x.Visibility, x => x.EditSvgImageAndGlyphItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bsiIconPalette, x => x.Visibility, x => x.EditSvgPaletteItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetBinding(bbiCopyElementName, x => x.Visibility, x => x.CopyElementNameMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			// Element Access Code reuses the Edit item's visibility flag instead of having its
			// own.
			fluentAPI.SetBinding(bbiElementAccessCode, x => x.Visibility, x => x.OpenInEditorMenuItemVisible, x => x.ToBarItemVisibility(), x => x.ToDefaultBoolean());
			fluentAPI.SetItemsSourceBinding(accordionControl1, g => g.Items);
			// When the control's selection changes, a Selection is built from the element's
			// wrapper, all selected wrappers and whether the right button is down. When the view
			// model pushes a selection back, the control's selection is cleared and rebuilt. Each
			// matching element's path is expanded and scrolled into view with simple animation,
			// and animation is then set to none.
			fluentAPI.WithEvent<SkinAccordionControl, SelectedElementChangedEventArgs>(accordionControl1, "SelectedElementChanged")
				.SetBinding(x => x.Selection, args => new Selection((args.Element as AccordionControlElement).Tag as ItemNavigationWrapper,
					accordionControl1.MySelectedElements.Select(x => x.Tag as ItemNavigationWrapper), accordionControl1.IsRightMouseButtonDown),
					(accordion, entity) => {
						accordion.SelectedElements.Clear();
						accordion.AnimationType = AnimationType.Simple;
						foreach(AccordionControlElement element in accordion.AllElements.Where(element => entity.SelectedItems.Contains(element.Tag))) {
							accordion.SelectedElements.Add(element);
							accordion.ExpandElementPath(element, true);
							accordion.MakeElementVisible(element);
						}
						accordion.AnimationType = AnimationType.NoAnimation;
						accordion.InvalidateAppearance();
					});
			// Sends the wrappers of the expanded elements on each expand change. When pushed back
			// from the view model, listed elements are expanded but elements not listed are never
			// collapsed.
			fluentAPI.WithEvent<SkinAccordionControl, ExpandStateChangedEventArgs>(accordionControl1, "ExpandStateChanged")
				.SetBinding(x => x.ExpandedItems, (args) => GetExpandedElements(),
					(accordion, entity) => {
						accordion.AnimationType = AnimationType.Simple;
						foreach(AccordionControlElement element in accordion.AllElements.Where(element => entity.Contains(element.Tag))) {
							element.Expanded = true;
						}
						accordion.AnimationType = AnimationType.NoAnimation;
					});
			fluentAPI.EventToCommand(accordionControl1, "MouseDoubleClick", x => x.EditImageAndGlyph());
			// The modifier keys held at press time are stored on the view model for each paste
			// item, so the paste command can read them.
			fluentAPI.WithEvent<DevExpress.XtraBars.BarButtonItem, ItemClickEventArgs>(bbiPasteItem, "ItemPress").SetBinding(x => x.ModifierKeys, args => Control.ModifierKeys);
			fluentAPI.WithEvent<DevExpress.XtraBars.BarButtonItem, ItemClickEventArgs>(bbiPasteItemGraphics, "ItemPress").SetBinding(x => x.ModifierKeys, args => Control.ModifierKeys);
			fluentAPI.WithEvent<DevExpress.XtraBars.BarButtonItem, ItemClickEventArgs>(bbiPasteIconPalette, "ItemPress").SetBinding(x => x.ModifierKeys, args => Control.ModifierKeys);
			fluentAPI.WithEvent<DevExpress.XtraBars.BarButtonItem, ItemClickEventArgs>(bbiPasteItemStyle, "ItemPress").SetBinding(x => x.ModifierKeys, args => Control.ModifierKeys);
			fluentAPI.WithEvent<SkinAccordionControl, DevExpress.Utils.ContextItemClickEventArgs>(accordionControl1, "ContextButtonClick").SetBinding(x => x.ContextItemClicked, x => x.Item);
			// GotFocus and LostFocus keep the view model's Focused flag in step with the
			// accordion.
			fluentAPI.WithEvent<SkinAccordionControl, EventArgs>(accordionControl1, "GotFocus").SetBinding(x => x.Focused, args => true);
			fluentAPI.WithEvent<SkinAccordionControl, EventArgs>(accordionControl1, "LostFocus").SetBinding(x => x.Focused, args => false);
			// Shortcuts are matched only while the accordion has them routed. Adding Shift to a
			// paste shortcut calls the ToSkins form of the same command.
			fluentAPI.WithKey(accordionControl1, Keys.C | Keys.Control).KeyToCommand(x => x.CopyFocusedItem());
			fluentAPI.WithKey(accordionControl1, Keys.V | Keys.Control).KeyToCommand(x => x.PasteItem());
			fluentAPI.WithKey(accordionControl1, Keys.V | Keys.Control | Keys.Shift).KeyToCommand(x => x.PasteItemToSkins());
			fluentAPI.WithKey(accordionControl1, Keys.C | Keys.Control | Keys.Alt).KeyToCommand(x => x.CopyFocusedItemGraphicsAndStyle());
			fluentAPI.WithKey(accordionControl1, Keys.G | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteItemGraphics());
			fluentAPI.WithKey(accordionControl1, Keys.G | Keys.Control | Keys.Alt | Keys.Shift).KeyToCommand(x => x.PasteItemGraphicsToSkins());
			fluentAPI.WithKey(accordionControl1, Keys.V | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteItemGraphicsAndStyle());
			fluentAPI.WithKey(accordionControl1, Keys.V | Keys.Control | Keys.Alt | Keys.Shift).KeyToCommand(x => x.PasteItemGraphicsAndStyleToSkins());
			fluentAPI.WithKey(accordionControl1, Keys.P | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteItemStyle());
			fluentAPI.WithKey(accordionControl1, Keys.P | Keys.Control | Keys.Alt | Keys.Shift).KeyToCommand(x => x.PasteItemStyleToSkins());
			fluentAPI.WithKey(accordionControl1, Keys.R | Keys.Control).KeyToCommand(x => x.RenameFocusedItem());
			// Delete deactivates the selected items, the same command as the Deactivate menu item.
			fluentAPI.WithKey(accordionControl1, Keys.Delete).KeyToCommand(x => x.DeactivateSelectedItems());
			// The view model can pause and resume drawing of the accordion. Each lock trigger
			// needs a matching unlock, or the control stays frozen.
			fluentAPI.SetTrigger(x => x.LockUIUpdateTrigger, tr => accordionControl1.BeginUpdateWithLockDraw());
			fluentAPI.SetTrigger(x => x.UnlockUIUpdateTrigger, tr => accordionControl1.EndUpdateWithLockDraw());
		}
		/// <summary>
		/// Turns the expanded elements into their wrappers; elements whose Tag is not an
		/// ItemNavigationWrapper add null.
		/// </summary>
		List<ItemNavigationWrapper> GetExpandedElements() {
			return accordionControl1.ExpandedElements.Select(x => x.Tag as ItemNavigationWrapper).ToList();
		}
		/// <summary>
		/// Passes straight to the accordion. Each call must be paired with EndUpdate.
		/// </summary>
		public void BeginUpdate() {
			accordionControl1.BeginUpdate();
		}
		public void EndUpdate() {
			accordionControl1.EndUpdate();
		}
	}
}
