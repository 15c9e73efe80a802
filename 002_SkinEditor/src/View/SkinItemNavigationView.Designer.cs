namespace SkinEditor.View {
	partial class SkinItemNavigationView {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.bbiCopyFocusedItem = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyFocusedItemStyle = new DevExpress.XtraBars.BarButtonItem();
			this.bbiGroupItems = new DevExpress.XtraBars.BarButtonItem();
			this.bbiHideSelectedItems = new DevExpress.XtraBars.BarButtonItem();
			this.bbiOpenImagesLocation = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPasteItem = new DevExpress.XtraBars.BarButtonItem();
			this.bbiRenameFocusedItem = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDeactivateElements = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPasteItemStyle = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyFocusedItemImage = new DevExpress.XtraBars.BarButtonItem();
			this.bbiOpenInEditor = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDuplicateFocusedItem = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.bsiCopyImageSubMenu = new DevExpress.XtraBars.BarSubItem();
			this.bbiCopyFocusedItemGraphics = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyFocusedItemGlyph = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPasteItemGraphics = new DevExpress.XtraBars.BarButtonItem();
			this.bsiCopyStyleSubMenu = new DevExpress.XtraBars.BarSubItem();
			this.bbiCreateNewElement = new DevExpress.XtraBars.BarButtonItem();
			this.bbiActivateElements = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyElementName = new DevExpress.XtraBars.BarButtonItem();
			this.bbiElementAccessCode = new DevExpress.XtraBars.BarButtonItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.bbiEditSvgImageAndGlyphState = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.bsiIconPalette = new DevExpress.XtraBars.BarSubItem();
			this.bbiSetIconPalette = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyIconPalette = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPasteIconPalette = new DevExpress.XtraBars.BarButtonItem();
			this.bbiClearIconPalette = new DevExpress.XtraBars.BarButtonItem();
			this.accordionControl1 = new SkinEditor.View.Common.SkinAccordionControl();
			this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
			this.SuspendLayout();
			// 
			// bbiCopyFocusedItem
			// 
			this.bbiCopyFocusedItem.Caption = "Copy";
			this.bbiCopyFocusedItem.Id = 1;
			this.bbiCopyFocusedItem.ImageOptions.ImageUri.Uri = "CopyFocusedItem";
			this.bbiCopyFocusedItem.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Copy;
			this.bbiCopyFocusedItem.Name = "bbiCopyFocusedItem";
			// 
			// bbiCopyFocusedItemStyle
			// 
			this.bbiCopyFocusedItemStyle.Caption = "Copy Style";
			this.bbiCopyFocusedItemStyle.Id = 2;
			this.bbiCopyFocusedItemStyle.ImageOptions.ImageUri.Uri = "CopyStyleSelectedItem";
			this.bbiCopyFocusedItemStyle.Name = "bbiCopyFocusedItemStyle";
			// 
			// bbiGroupItems
			// 
			this.bbiGroupItems.Caption = "Group...";
			this.bbiGroupItems.Id = 7;
			this.bbiGroupItems.Name = "bbiGroupItems";
			// 
			// bbiHideSelectedItems
			// 
			this.bbiHideSelectedItems.Caption = "Hide";
			this.bbiHideSelectedItems.Id = 8;
			this.bbiHideSelectedItems.Name = "bbiHideSelectedItems";
			// 
			// bbiOpenImagesLocation
			// 
			this.bbiOpenImagesLocation.Caption = "Show in Explorer...";
			this.bbiOpenImagesLocation.Id = 9;
			this.bbiOpenImagesLocation.Name = "bbiOpenImagesLocation";
			// 
			// bbiPasteItem
			// 
			this.bbiPasteItem.Caption = "Paste";
			this.bbiPasteItem.Id = 4;
			this.bbiPasteItem.ImageOptions.ImageUri.Uri = "DuplicateSelectedItem";
			this.bbiPasteItem.Name = "bbiPasteItem";
			// 
			// bbiRenameFocusedItem
			// 
			this.bbiRenameFocusedItem.Caption = "Rename...";
			this.bbiRenameFocusedItem.Id = 6;
			this.bbiRenameFocusedItem.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Rename;
			this.bbiRenameFocusedItem.Name = "bbiRenameFocusedItem";
			// 
			// bbiDeactivateElements
			// 
			this.bbiDeactivateElements.Caption = "Deactivate";
			this.bbiDeactivateElements.Id = 3;
			this.bbiDeactivateElements.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
			this.bbiDeactivateElements.Name = "bbiDeactivateElements";
			// 
			// bbiPasteItemStyle
			// 
			this.bbiPasteItemStyle.Caption = "Paste Style";
			this.bbiPasteItemStyle.Id = 5;
			this.bbiPasteItemStyle.ImageOptions.ImageUri.Uri = "PasteStyleSelectedItem";
			this.bbiPasteItemStyle.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.PasteValue;
			this.bbiPasteItemStyle.Name = "bbiPasteItemStyle";
			// 
			// bbiCopyFocusedItemImage
			// 
			this.bbiCopyFocusedItemImage.Caption = "Copy Image";
			this.bbiCopyFocusedItemImage.Id = 22;
			this.bbiCopyFocusedItemImage.Name = "bbiCopyFocusedItemImage";
			// 
			// bbiOpenInEditor
			// 
			this.bbiOpenInEditor.Caption = "Edit...";
			this.bbiOpenInEditor.Id = 21;
			this.bbiOpenInEditor.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Edit;
			this.bbiOpenInEditor.Name = "bbiOpenInEditor";
			// 
			// bbiDuplicateFocusedItem
			// 
			this.bbiDuplicateFocusedItem.Caption = "Duplicate";
			this.bbiDuplicateFocusedItem.Id = 10;
			this.bbiDuplicateFocusedItem.Name = "bbiDuplicateFocusedItem";
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.bsiCopyImageSubMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.bsiCopyStyleSubMenu),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCreateNewElement, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFocusedItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiDuplicateFocusedItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiActivateElements),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiDeactivateElements, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiRenameFocusedItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiHideSelectedItems),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiGroupItems),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenInEditor, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyElementName, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiElementAccessCode),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenImagesLocation, true)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// bsiCopyImageSubMenu
			// 
			this.bsiCopyImageSubMenu.Caption = "Graphics";
			this.bsiCopyImageSubMenu.Id = 25;
			this.bsiCopyImageSubMenu.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.GraphicsPopup;
			this.bsiCopyImageSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFocusedItemGraphics),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFocusedItemImage),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFocusedItemGlyph),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteItemGraphics, true)});
			this.bsiCopyImageSubMenu.Name = "bsiCopyImageSubMenu";
			// 
			// bbiCopyFocusedItemGraphics
			// 
			this.bbiCopyFocusedItemGraphics.Caption = "Copy All";
			this.bbiCopyFocusedItemGraphics.Id = 29;
			this.bbiCopyFocusedItemGraphics.Name = "bbiCopyFocusedItemGraphics";
			// 
			// bbiCopyFocusedItemGlyph
			// 
			this.bbiCopyFocusedItemGlyph.Caption = "Copy Glyph";
			this.bbiCopyFocusedItemGlyph.Id = 31;
			this.bbiCopyFocusedItemGlyph.Name = "bbiCopyFocusedItemGlyph";
			// 
			// bbiPasteItemGraphics
			// 
			this.bbiPasteItemGraphics.Caption = "Paste";
			this.bbiPasteItemGraphics.Id = 32;
			this.bbiPasteItemGraphics.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.PasteValue;
			this.bbiPasteItemGraphics.Name = "bbiPasteItemGraphics";
			// 
			// bsiCopyStyleSubMenu
			// 
			this.bsiCopyStyleSubMenu.Caption = "Style";
			this.bsiCopyStyleSubMenu.Id = 24;
			this.bsiCopyStyleSubMenu.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.StylePopup;
			this.bsiCopyStyleSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFocusedItemStyle),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteItemStyle)});
			this.bsiCopyStyleSubMenu.Name = "bsiCopyStyleSubMenu";
			// 
			// bbiCreateNewElement
			// 
			this.bbiCreateNewElement.Caption = "Create Element...";
			this.bbiCreateNewElement.Id = 46;
			this.bbiCreateNewElement.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.CreateElement;
			this.bbiCreateNewElement.Name = "bbiCreateNewElement";
			// 
			// bbiActivateElements
			// 
			this.bbiActivateElements.Caption = "Activate";
			this.bbiActivateElements.Id = 45;
			this.bbiActivateElements.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Create;
			this.bbiActivateElements.Name = "bbiActivateElements";
			// 
			// bbiCopyElementName
			// 
			this.bbiCopyElementName.Caption = "Copy Original Name";
			this.bbiCopyElementName.Id = 37;
			this.bbiCopyElementName.Name = "bbiCopyElementName";
			// 
			// bbiElementAccessCode
			// 
			this.bbiElementAccessCode.Caption = "Element Access Code...";
			this.bbiElementAccessCode.Id = 38;
			this.bbiElementAccessCode.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ElementAccessCode;
			this.bbiElementAccessCode.Name = "bbiElementAccessCode";
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.bbiCopyFocusedItem,
			this.bbiCopyFocusedItemStyle,
			this.bbiDeactivateElements,
			this.bbiPasteItem,
			this.bbiPasteItemStyle,
			this.bbiRenameFocusedItem,
			this.bbiGroupItems,
			this.bbiHideSelectedItems,
			this.bbiOpenImagesLocation,
			this.bbiDuplicateFocusedItem,
			this.bbiOpenInEditor,
			this.bbiCopyFocusedItemImage,
			this.bsiCopyStyleSubMenu,
			this.bsiCopyImageSubMenu,
			this.bbiCopyFocusedItemGraphics,
			this.bbiCopyFocusedItemGlyph,
			this.bbiPasteItemGraphics,
			this.bbiEditSvgImageAndGlyphState,
			this.bbiCopyElementName,
			this.bbiElementAccessCode,
			this.barButtonItem1,
			this.bsiIconPalette,
			this.bbiSetIconPalette,
			this.bbiCopyIconPalette,
			this.bbiPasteIconPalette,
			this.bbiClearIconPalette,
			this.bbiActivateElements,
			this.bbiCreateNewElement});
			this.barManager1.MaxItemId = 47;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(383, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 406);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(383, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 406);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(383, 0);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 406);
			// 
			// bbiEditSvgImageAndGlyphState
			// 
			this.bbiEditSvgImageAndGlyphState.Caption = "Paint...";
			this.bbiEditSvgImageAndGlyphState.Id = 35;
			this.bbiEditSvgImageAndGlyphState.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Paint;
			this.bbiEditSvgImageAndGlyphState.Name = "bbiEditSvgImageAndGlyphState";
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "barButtonItem1";
			this.barButtonItem1.Id = 39;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// bsiIconPalette
			// 
			this.bsiIconPalette.Caption = "Icon Palette";
			this.bsiIconPalette.Id = 40;
			this.bsiIconPalette.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.IconColors;
			this.bsiIconPalette.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiSetIconPalette),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyIconPalette, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteIconPalette),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiClearIconPalette, true)});
			this.bsiIconPalette.Name = "bsiIconPalette";
			// 
			// bbiSetIconPalette
			// 
			this.bbiSetIconPalette.Caption = "Set...";
			this.bbiSetIconPalette.Id = 41;
			this.bbiSetIconPalette.Name = "bbiSetIconPalette";
			// 
			// bbiCopyIconPalette
			// 
			this.bbiCopyIconPalette.Caption = "Copy";
			this.bbiCopyIconPalette.Id = 42;
			this.bbiCopyIconPalette.Name = "bbiCopyIconPalette";
			// 
			// bbiPasteIconPalette
			// 
			this.bbiPasteIconPalette.Caption = "Paste";
			this.bbiPasteIconPalette.Id = 43;
			this.bbiPasteIconPalette.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.PasteValue;
			this.bbiPasteIconPalette.Name = "bbiPasteIconPalette";
			// 
			// bbiClearIconPalette
			// 
			this.bbiClearIconPalette.Caption = "Clear";
			this.bbiClearIconPalette.Id = 44;
			this.bbiClearIconPalette.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Delete;
			this.bbiClearIconPalette.Name = "bbiClearIconPalette";
			// 
			// accordionControl1
			// 
			this.accordionControl1.AllowElementDragging = true;
			this.accordionControl1.AllowItemSelection = true;
			this.accordionControl1.Appearance.Group.Disabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.accordionControl1.Appearance.Group.Disabled.Options.UseFont = true;
			this.accordionControl1.Appearance.Group.Hovered.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.accordionControl1.Appearance.Group.Hovered.Options.UseFont = true;
			this.accordionControl1.Appearance.Group.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.accordionControl1.Appearance.Group.Normal.Options.UseFont = true;
			this.accordionControl1.Appearance.Group.Pressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.accordionControl1.Appearance.Group.Pressed.Options.UseFont = true;
			this.accordionControl1.Appearance.Item.Disabled.Options.UseTextOptions = true;
			this.accordionControl1.Appearance.Item.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.accordionControl1.Appearance.Item.Hovered.Options.UseTextOptions = true;
			this.accordionControl1.Appearance.Item.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.accordionControl1.Appearance.Item.Normal.Options.UseTextOptions = true;
			this.accordionControl1.Appearance.Item.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.accordionControl1.Appearance.Item.Pressed.Options.UseTextOptions = true;
			this.accordionControl1.Appearance.Item.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.accordionControl1.ContextButtonsOptions.AnimationType = DevExpress.Utils.ContextAnimationType.OpacityAnimation;
			this.accordionControl1.ContextButtonsOptions.DisabledStateOpacity = 1F;
			this.accordionControl1.ContextButtonsOptions.NormalStateOpacity = 1F;
			this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.accordionControl1.ElementPositionOnExpanding = DevExpress.XtraBars.Navigation.ElementPositionOnExpanding.ScrollUp;
			this.accordionControl1.Location = new System.Drawing.Point(0, 0);
			this.accordionControl1.Name = "accordionControl1";
			this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
			this.accordionControl1.ShowFilterControl = DevExpress.XtraBars.Navigation.ShowFilterControl.Always;
			this.accordionControl1.ShowItemExpandButtons = false;
			this.accordionControl1.Size = new System.Drawing.Size(383, 406);
			this.accordionControl1.TabIndex = 13;
			this.accordionControl1.Text = "accordionControl1";
			this.accordionControl1.ToolTipController = this.toolTipController;
			this.accordionControl1.StartElementDragging += new DevExpress.XtraBars.Navigation.StartAccordionElementDraggingEventHandler(this.OnStartElementDragging);
			this.accordionControl1.ElementDragOver += new DevExpress.XtraBars.Navigation.AccordionElementDragOverEventHandler(this.OnElementDragOver);
			this.accordionControl1.EndElementDragging += new DevExpress.XtraBars.Navigation.EndAccordionElementDraggingEventHandler(this.OnEndElementDragging);
			this.accordionControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnAccordionControlMouseUp);
			// 
			// mvvmContext1
			// 
			this.mvvmContext1.BindingExpressions.AddRange(new DevExpress.Utils.MVVM.BindingExpression[] {
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyFocusedItem", this.bbiCopyFocusedItem),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyFocusedItemImage", this.bbiCopyFocusedItemImage),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyFocusedItemStyle", this.bbiCopyFocusedItemStyle),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "DeactivateSelectedItems", this.bbiDeactivateElements),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "DuplicateFocusedItem", this.bbiDuplicateFocusedItem),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "GroupSelectedItems", this.bbiGroupItems),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "HideSelectedItems", this.bbiHideSelectedItems),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "OpenImagesLocation", this.bbiOpenImagesLocation),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "PasteItem", this.bbiPasteItem),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "PasteItemStyle", this.bbiPasteItemStyle),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "RenameFocusedItem", this.bbiRenameFocusedItem),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyFocusedItemGlyph", this.bbiCopyFocusedItemGlyph),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyFocusedItemGraphics", this.bbiCopyFocusedItemGraphics),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "PasteItemGraphics", this.bbiPasteItemGraphics),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "EditSvgImageAndGlyphStates", this.bbiEditSvgImageAndGlyphState),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyElementName", this.bbiCopyElementName),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "EditImageAndGlyph", this.bbiOpenInEditor),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "ShowElementAccessCode", this.bbiElementAccessCode),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "EditIconSvgPalette", this.bbiSetIconPalette),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "ClearIconSvgPalette", this.bbiClearIconPalette),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CopyIconSvgPalette", this.bbiCopyIconPalette),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "PasteIconSvgPalette", this.bbiPasteIconPalette),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "ActivateSelectedItems", this.bbiActivateElements),
			DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel), "CreateNewElement", this.bbiCreateNewElement)});
			this.mvvmContext1.ContainerControl = this;
			this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SkinItemNavigationViewModel);
			// 
			// SkinItemNavigationView
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.accordionControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "SkinItemNavigationView";
			this.Size = new System.Drawing.Size(383, 406);
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraBars.BarButtonItem bbiCopyFocusedItem;
		private DevExpress.XtraBars.BarButtonItem bbiPasteItem;
		private DevExpress.XtraBars.BarButtonItem bbiRenameFocusedItem;
		private DevExpress.XtraBars.BarButtonItem bbiCopyFocusedItemStyle;
		private DevExpress.XtraBars.BarButtonItem bbiPasteItemStyle;
		private DevExpress.XtraBars.BarButtonItem bbiDeactivateElements;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarButtonItem bbiGroupItems;
		private DevExpress.XtraBars.BarButtonItem bbiHideSelectedItems;
		private DevExpress.XtraBars.BarButtonItem bbiOpenImagesLocation;
		private DevExpress.XtraBars.BarButtonItem bbiDuplicateFocusedItem;
		private DevExpress.XtraBars.BarButtonItem bbiOpenInEditor;
		private SkinEditor.View.Common.SkinAccordionControl accordionControl1;
		private DevExpress.XtraBars.BarButtonItem bbiCopyFocusedItemImage;
		private DevExpress.XtraBars.BarSubItem bsiCopyStyleSubMenu;
		private DevExpress.XtraBars.BarSubItem bsiCopyImageSubMenu;
		private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
		private DevExpress.XtraBars.BarButtonItem bbiCopyFocusedItemGraphics;
		private DevExpress.XtraBars.BarButtonItem bbiCopyFocusedItemGlyph;
		private DevExpress.XtraBars.BarButtonItem bbiPasteItemGraphics;
		private DevExpress.XtraBars.BarButtonItem bbiEditSvgImageAndGlyphState;
		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraBars.BarButtonItem bbiCopyElementName;
		private DevExpress.XtraBars.BarButtonItem bbiElementAccessCode;
		private DevExpress.XtraBars.BarSubItem bsiIconPalette;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem bbiSetIconPalette;
		private DevExpress.XtraBars.BarButtonItem bbiCopyIconPalette;
		private DevExpress.XtraBars.BarButtonItem bbiPasteIconPalette;
		private DevExpress.XtraBars.BarButtonItem bbiClearIconPalette;
		private DevExpress.XtraBars.BarButtonItem bbiActivateElements;
		private DevExpress.XtraBars.BarButtonItem bbiCreateNewElement;
	}
}
