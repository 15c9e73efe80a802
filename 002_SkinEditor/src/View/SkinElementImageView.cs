/*
 * A WinForms user control that previews and edits a skin element's image and glyph. It is bound
 * through an MVVM context to a SkinElementImageViewModel. The control switches between a "no
 * content" prompt and the preview layout depending on the list of state images. It forwards
 * hyperlink clicks, right-click menus and tile context buttons to the view models. It keeps the
 * zoomable image view sized inside its scrollable container and mirrors the view's show flags on a
 * toggle-button panel. Construction runs layout and fonts first; runtime wiring (initial UI state,
 * grid, drag-drop) happens only outside design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Collections.Generic;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors.DXErrorProvider;
using SkinEditor.ViewModel;
using SkinEditor.Common;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraBars;
using DevExpress.Utils.VisualEffects;
using SkinEditor.View.Common.SkinControls;

namespace SkinEditor.View {
    public partial class SkinElementImageView : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// Prompt shown when a state-image list exists but is empty. The href names are the exact
        /// strings matched in OnLabelControlHyperlinkClick, so renaming a link here requires
        /// renaming its case there.
        /// </summary>
        const string LabelCreateImage =
            "<size=12><color=180,180,180>No Element Content</color></size><br><br>Create <href=CreateImage>image</href> or <href=CreateGlyph>glyph</href><br>Load existing <href=LoadImage>image</href> or <href=LoadGlyph>glyph</href>";
        /// <summary>
        /// Prompt without links, shown when no state-image list is present at all (InitializeUI
        /// receives null), so there is nothing to create into.
        /// </summary>
        const string LabelEmptyElement =
            "<size=12><color=180,180,180>No Element Content</color></size>";
        /// <summary>
        /// Zoom step added to or subtracted from View.Zoom on each wheel notch in ZoomByMouseWheel,
        /// e.g. 1.0 becomes 1.3 zooming in.
        /// </summary>
        const float mouseWheelZoomFactor = 0.3f;
        const int WM_SETREDRAW = 11;

        ExternalDragDrogHelper dragDropHelper;
        readonly Size DefaultTileItemMinSize = new Size(130, 120);

        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private DevExpress.XtraBars.BarButtonItem bbiCreateImage;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.PopupMenu popupMenuView;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem biLoadImage;
        private DevExpress.XtraBars.BarButtonItem biRemoveImage;
        private DevExpress.XtraBars.BarButtonItem biEditImage;
        private DevExpress.XtraBars.BarButtonItem biShowImage;
        private DevExpress.XtraBars.BarButtonItem biLoadGlyph;
        private DevExpress.XtraBars.BarButtonItem biRemoveGlyph;
        private DevExpress.XtraBars.BarButtonItem biEditGlyph;
        private DevExpress.XtraBars.BarButtonItem biShowGlyph;
        private DevExpress.XtraBars.BarSubItem bsiLayout;
        private DevExpress.XtraBars.BarSubItem bsiStretch;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem bbiCreateGlyph;
        private SkinEditor.Modules.ImageView View;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupImagePreview;
        private DevExpress.XtraLayout.LayoutControlItem lciTopMarginEdit;
        private DevExpress.XtraLayout.LayoutControlItem lciRightMarginEdit;
        private DevExpress.XtraLayout.LayoutControlItem lciLeftMarginEdit;
        private DevExpress.XtraLayout.LayoutControlItem lciBottomMarginEdit;
        private DevExpress.XtraBars.BarCheckItem biVertical;
        private DevExpress.XtraBars.BarCheckItem biHorizontal;
        private DevExpress.XtraBars.BarCheckItem biTile;
        private DevExpress.XtraBars.BarCheckItem biNoResize;
        private DevExpress.XtraBars.BarCheckItem biStretch;
        private DevExpress.XtraEditors.LabelControl labelControlForImageStateName;
        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel windowsUIButtonPanelForImageViewProperties;
        private DevExpress.XtraLayout.LayoutControlItem lciLabelControlForImageStateName;
        private DevExpress.XtraLayout.LayoutControlGroup groupForImageView;
        private System.Windows.Forms.BindingSource selectedStateImageBindingSource;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.LabelControl labelControlNoElementContent;
        private DevExpress.XtraLayout.LayoutControlItem lciForNoElementContent;
        private DevExpress.XtraLayout.LayoutControlItem lciWindowsUIButton;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        public ImageScrollableControl imageContainer;
        private DevExpress.XtraLayout.LayoutControlItem lciImageView;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuStateImages;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.SpinEdit topMarginEdit;
        private DevExpress.XtraEditors.SpinEdit bottomMarginEdit;
        private DevExpress.XtraEditors.SpinEdit leftMarginEdit;
        private DevExpress.XtraEditors.SpinEdit rightMarginEdit;
        private SkinEditor.Common.SkinLayoutControl layoutControl;
        private DevExpress.XtraBars.BarButtonItem biEditSvgImageAndGlyphStates;
        private DevExpress.XtraBars.BarButtonItem bbiCopyImage;
        private DevExpress.XtraBars.BarButtonItem bbiPasteImage;
        private DevExpress.XtraBars.BarButtonItem bbiCopyGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiPasteGlyph;
        private DevExpress.Utils.VisualEffects.AdornerUIManager adornerUIManager1;
        private SkinEditor.View.Common.SkinControls.SkinTileControl tileControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel windowsUIButtonPanel1;
        private DevExpress.XtraLayout.LayoutControlItem lciWindowsUIButton1;
        private DevExpress.XtraEditors.LabelControl labelControlForImageCount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.PopupMenu popupMenuTileControl;
        private DevExpress.XtraBars.BarButtonItem bbiLoadStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiLoadStateGlyph;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem bbiEditStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiCopyStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiPasteStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiRemoveStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiShowStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiEditStateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiCopyStateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiPasteStateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiRemoveStateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiShowStateGlyph;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem bbiCreateStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiCreateStateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiSeparateImage;
        private DevExpress.XtraBars.BarButtonItem bbiSeparateGlyph;
        private DevExpress.XtraBars.BarButtonItem bbiSeparateStateImage;
        private DevExpress.XtraBars.BarButtonItem bbiSeparateStateGlyph;

        /// <summary>
        /// Designer setup and fonts run first so the controls exist before anything touches them.
        /// The extra menu link is added with its begin-group flag set, which places a separator
        /// before it. ParentView is assigned even in design mode. Everything after the design-mode
        /// check is runtime only: the initial empty-element state, the grid, and drag-drop
        /// registration of the label, View and tile control.
        /// </summary>
        public SkinElementImageView() {
            InitializeComponent();
            InitializeFont();
            popupMenuView.LinksPersistInfo.Add(new LinkPersistInfo(biEditSvgImageAndGlyphStates, true));
            View.ParentView = this;
            if (mvvmContext1.IsDesignMode)
                return;
            // Null selects the link-less "No Element Content" prompt and hides the preview group
            // until a real state-image list arrives.
            InitializeUI(null);
            View.ShowGrid = true;
            View.AllowDrop = true;
            labelControlNoElementContent.AllowDrop = true;
            lciImageView.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            dragDropHelper = new ExternalDragDrogHelper();
            dragDropHelper.AddControl(labelControlNoElementContent);
            dragDropHelper.AddControl(this.View);
            dragDropHelper.AddControl(tileControl1);
        }

        /// <summary>
        /// Handles both the checked and unchecked events, so the mode is read from the button's
        /// current state rather than from which event fired. A null IsChecked counts as unchecked.
        /// Every tile item gets the colours of the chosen palette. The button's tooltip is
        /// rewritten inside the loop, so with an empty tile collection only UseBackColor2 changes
        /// and the tooltip keeps its old text.
        /// </summary>
        void ChangeBackColorMode(ButtonEventArgs e) {
            tileControl1.UseBackColor2 = ((IBaseButton)e.Button).IsChecked.GetValueOrDefault(false);
            foreach (TileItem item in tileControl1.ItemCollection) {
                if (tileControl1.UseBackColor2) {
                    ((IBaseButton)e.Button).Properties.SuperTip.Items.Clear();
                    ((IBaseButton)e.Button).Properties.SuperTip.Items.Add("Light Background");
                    item.AppearanceItem.Normal.BackColor = SkinTileControl.BackColor2;
                    item.AppearanceItem.Normal.ForeColor = SkinTileControl.TileCaptionText2;
                } else {
                    ((IBaseButton)e.Button).Properties.SuperTip.Items.Clear();
                    ((IBaseButton)e.Button).Properties.SuperTip.Items.Add("Dark Background");
                    item.AppearanceItem.Normal.BackColor = SkinTileControl.BackColor1;
                    item.AppearanceItem.Normal.ForeColor = SkinTileControl.TileCaptionText1;
                }
            }
        }

        /// <summary>
        /// Maps the toggle button's caption to one View flag. A caption outside the four cases
        /// changes no flag, but its tooltip is still rewritten. The tooltip names the opposite
        /// action: a button just set to true reads "Hide Grid", set to false reads "Show Grid".
        /// </summary>
        void ChangeViewProperties(ButtonEventArgs e, bool value) {
            switch (((IBaseButton)e.Button).Properties.Caption) {
                case "Image":
                    View.ShowImage = value;
                    break;
                case "Glyph":
                    View.ShowGlyph = value;
                    break;
                case "Grid":
                    View.ShowGrid = value;
                    break;
                case "Margins":
                    View.ShowMargin = value;
                    break;
            }
            ((IBaseButton)e.Button).Properties.SuperTip.Items.Clear();
            ((IBaseButton)e.Button).Properties.SuperTip.Items.Add((value ? "Hide " : "Show ") + ((IBaseButton)e.Button).Properties.Caption);
        }

        /// <summary>
        /// Formats width by height, e.g. a 32 by 16 image gives "32x16", and null gives "none".
        /// </summary>
        string GetImgSizeString(Image img) {
            if (img == null)
                return "none";
            return String.Format("{0}x{1}", img.Width, img.Height);
        }

        /// <summary>
        /// Pushes the shared skin font into every appearance that draws text here: layout, labels,
        /// View text, tooltips and both popup menus' states. It then colours the two info labels
        /// with the default skin's InfoText colour, so they follow the active skin's palette rather
        /// than a fixed colour.
        /// </summary>
        void InitializeFont() {
            SkinAppearance.ApplyFont(Appearance);
            SkinAppearance.ApplyFont(layoutControl.Appearance.Control);
            SkinAppearance.ApplyFont(layoutControl.Appearance.ControlFocused);
            SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceGroup);
            SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceItemCaption);
            SkinAppearance.ApplyFont(layoutControlGroup1.AppearanceTabPage.Header);
            SkinAppearance.ApplyFont(labelControlNoElementContent.Appearance);
            SkinAppearance.ApplyFont(labelControlForImageCount.Appearance);
            SkinAppearance.ApplyFont(labelControlForImageStateName.Appearance);
            SkinAppearance.ApplyFont(View.AppearanceText);
            SkinAppearance.ApplyFont(View.AppearanceHoverText);
            SkinAppearance.ApplyFont(toolTipController.Appearance);
            SkinAppearance.ApplyFont(toolTipController.AppearanceTitle);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.Menu);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.MenuBar);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.MenuCaption);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.AppearanceMenu.Normal);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.AppearanceMenu.Hovered);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.AppearanceMenu.Pressed);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.AppearanceMenu.Disabled);
            SkinAppearance.ApplyFont(popupMenuView.MenuAppearance.HeaderItemAppearance);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.Menu);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.MenuBar);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.MenuCaption);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.AppearanceMenu.Normal);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.AppearanceMenu.Hovered);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.AppearanceMenu.Pressed);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.AppearanceMenu.Disabled);
            SkinAppearance.ApplyFont(popupMenuStateImages.MenuAppearance.HeaderItemAppearance);

            labelControlForImageCount.ForeColor = labelControlForImageStateName.ForeColor = CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(CommonColors.InfoText);
        }

        /// <summary>
        /// Three cases. Null: the link-less prompt is shown and the preview is hidden. Empty list:
        /// the prompt with create and load links is shown and the preview is hidden. Non-empty
        /// list: the prompt is hidden, and the preview group, tile control, background toggle,
        /// state-name label and view-property buttons become visible and enabled. The visibility
        /// switches are wrapped in BeginUpdate/EndUpdate so the layout recalculates once instead of
        /// after each change.
        /// </summary>
        void InitializeUI(IList<SkinItemStateImageViewModel> stateImagesAvailable) {
            bool showLabelWithPromt = stateImagesAvailable == null;
            bool enableLabelWithPromt = stateImagesAvailable == null || stateImagesAvailable.Count == 0;
            labelControlNoElementContent.Text = showLabelWithPromt ? LabelEmptyElement : LabelCreateImage;
            layoutControlGroup1.BeginUpdate();
            lciForNoElementContent.Visibility = enableLabelWithPromt ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGroup2.Visibility = enableLabelWithPromt ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            layoutControlGroup1.EndUpdate();
            layoutControlItem1.ContentVisible = !enableLabelWithPromt;
            lciWindowsUIButton1.ContentVisible = !enableLabelWithPromt;
            lciLabelControlForImageStateName.ContentVisible = !enableLabelWithPromt;
            windowsUIButtonPanelForImageViewProperties.Enabled = !enableLabelWithPromt;
        }

        /// <summary>
        /// Shared by the margin spin edits. It only forces View to repaint so the margins are
        /// redrawn; no view-model value is written here.
        /// </summary>
        void marginEdit_EditValueChanged(object sender, EventArgs e) {
            View.Invalidate();
        }

        /// <summary>
        /// Does nothing when no element is selected, and link names not listed are ignored. Each
        /// case calls the matching view-model command directly.
        /// </summary>
        void OnLabelControlHyperlinkClick(object sender, HyperlinkClickEventArgs e) {
            var viewModel = mvvmContext1.GetViewModel<SkinElementImageViewModel>();
            if (viewModel.Element == null)
                return;
            switch (e.Link) {
                case "CreateImage":
                    viewModel.CreateImage();
                    break;
                case "CreateGlyph":
                    viewModel.CreateGlyph();
                    break;
                case "LoadImage":
                    viewModel.LoadImage();
                    break;
                case "LoadGlyph":
                    viewModel.LoadGlyph();
                    break;
            }
        }

        /// <summary>
        /// Buttons are looked up by caption key. Image and Glyph toggles are enabled only when the
        /// current state image actually has that bitmap. Their checked state is copied back from
        /// View, so the panel stays in step when View changes the flags itself.
        /// </summary>
        void OnViewChanged(object sender, EventArgs e) {
            windowsUIButtonPanelForImageViewProperties.Buttons["Glyph"].Properties.Enabled = View.StateImage.Glyph != null;
            windowsUIButtonPanelForImageViewProperties.Buttons["Image"].Properties.Enabled = View.StateImage.Image != null;
            windowsUIButtonPanelForImageViewProperties.Buttons["Glyph"].Properties.Checked = View.ShowGlyph;
            windowsUIButtonPanelForImageViewProperties.Buttons["Image"].Properties.Checked = View.ShowImage;
        }

        /// <summary>
        /// Only the right button opens the menu. RaiseCanExecuteChanged runs first so the menu's
        /// command-bound items refresh their enabled state before being shown. The click location
        /// is relative to the sender, so it is converted through View when View is visible and
        /// through the prompt label otherwise.
        /// </summary>
        void OnViewMouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                var viewmodel = mvvmContext1.GetViewModel<SkinElementImageViewModel>();
                viewmodel.RaiseCanExecuteChanged();
                popupMenuView.ShowPopup(View.Visible ? View.PointToScreen(e.Location) : labelControlNoElementContent.PointToScreen(e.Location));
            }
        }

        void OnWindowsUIButtonPanelButtonChecked(object sender, ButtonEventArgs e) {
            ChangeViewProperties(e, true);
        }

        void OnWindowsUIButtonPanelButtonUnchecked(object sender, ButtonEventArgs e) {
            ChangeViewProperties(e, false);
        }

        /// <summary>
        /// When zoomed, View's size is a multiple of the container's size, so any container resize
        /// must recompute it.
        /// </summary>
        void OnXtraScrollableControlSizeChanged(object sender, EventArgs e) {
            UpdateViewCore();
        }

        /// <summary>
        /// The tile's view model arrives through the Tag copied onto the context item in
        /// TileControl1_ContextButtonCustomize. Checking a colour button sets the mode paired with
        /// it in that method; unchecking any of them restores Original. The rename button calls the
        /// view model's Rename.
        /// </summary>
        void TileControl1_ContextButtonClick(object sender, ContextItemClickEventArgs e) {
            SkinItemStateImageViewModel stateImageViewModel = e.Item.Tag as SkinItemStateImageViewModel;

            switch (e.Item.Name) {
                case "color1ContextItem":
                    stateImageViewModel.ColorizationMode = (bool)((CheckContextButton)e.Item).Checked ? SkinImageColorizationMode.Color2 : SkinImageColorizationMode.Original;
                    break;
                case "color2ContextItem":
                    stateImageViewModel.ColorizationMode = (bool)((CheckContextButton)e.Item).Checked ? SkinImageColorizationMode.Color3 : SkinImageColorizationMode.Original;
                    break;
                case "noColorContextItem":
                    stateImageViewModel.ColorizationMode = (bool)((CheckContextButton)e.Item).Checked ? SkinImageColorizationMode.Color1 : SkinImageColorizationMode.Original;
                    break;
                case "renameContextButton":
                    stateImageViewModel.Rename();
                    break;
            }
        }

        /// <summary>
        /// Runs before a context button is shown. It copies the tile's Tag (its state-image view
        /// model) onto the button for the click handler to read. It sets each check button from the
        /// current colorization mode using the same button-to-mode pairing as the click handler.
        /// Enabling follows lciTopMarginEdit.Enabled, so the colour buttons are enabled exactly
        /// when the margin editors are.
        /// </summary>
        void TileControl1_ContextButtonCustomize(object sender, TileContextButtonCustomizeEventArgs e) {
            e.Item.Tag = e.TileItem.Tag;
            SkinItemStateImageViewModel stateImageViewModel = e.Item.Tag as SkinItemStateImageViewModel;

            switch (e.Item.Name) {
                case "color1ContextItem":
                    ((CheckContextButton)e.Item).Checked = (stateImageViewModel.ColorizationMode == SkinImageColorizationMode.Color2);
                    e.Item.Enabled = lciTopMarginEdit.Enabled;
                    break;
                case "color2ContextItem":
                    ((CheckContextButton)e.Item).Checked = (stateImageViewModel.ColorizationMode == SkinImageColorizationMode.Color3);
                    e.Item.Enabled = lciTopMarginEdit.Enabled;
                    break;
                case "noColorContextItem":
                    ((CheckContextButton)e.Item).Checked = (stateImageViewModel.ColorizationMode == SkinImageColorizationMode.Color1);
                    e.Item.Enabled = lciTopMarginEdit.Enabled;
                    break;
            }
        }

        /// <summary>
        /// At exactly 1.0 View fills the container. Any other zoom undocks View and sizes it as
        /// zoom times container, rounded, minus one pixel, and sets ShouldUpdateBitmap. For
        /// example, zoom 1.3 in a 400x300 container gives 519x389, which the scrollable container
        /// can then scroll. The fill case does not set ShouldUpdateBitmap.
        /// </summary>
        void UpdateViewCore() {
            if (View.Zoom == 1.0f) {
                View.Dock = DockStyle.Fill;
            } else {
                View.Dock = DockStyle.None;
                View.Size = new Size((int)Math.Round(View.Zoom * imageContainer.Width) - 1, (int)Math.Round(View.Zoom * imageContainer.Height) - 1);
                View.ShouldUpdateBitmap = true;
            }
        }

        /// <summary>
        /// Both check events route to the same method, which reads the new state from the button.
        /// </summary>
        void windowsUIButtonPanel1_ButtonChecked(object sender, ButtonEventArgs e) {
            ChangeBackColorMode(e);
        }

        void windowsUIButtonPanel1_ButtonUnchecked(object sender, ButtonEventArgs e) {
            ChangeBackColorMode(e);
        }

        /// <summary>
        /// Adds one step of mouseWheelZoomFactor, negated for zoom out, then resizes View. No bound
        /// is applied here, so repeated zoom-out keeps reducing Zoom by 0.3 per call, e.g. 1.0,
        /// 0.7, 0.4.
        /// </summary>
        void ZoomByMouseWheel(Boolean zoomOut) {
            float zoomFactor = mouseWheelZoomFactor;
            if (zoomOut) {
                zoomFactor *= -1;
            }
            View.Zoom += zoomFactor;
            UpdateViewCore();
        }
    }
}
