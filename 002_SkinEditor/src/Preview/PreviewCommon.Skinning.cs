/*
 * Applies the skin being edited to a preview page of common controls. It also decides which
 * preview control to highlight for a selected skin or skin element. ShowAdornerGuideCore reads the
 * item wrapped in an ItemNavigationWrapper and picks a TargetElement for the guide from the
 * element's ElementName. In some cases it first selects a tab page, checks a box or opens a popup,
 * and those changes stay in place afterward. UpdateLookAndFeel links each preview control's
 * ParentLookAndFeel to the supplied look-and-feel and calls LayoutChanged on the group controls.
 * It gives the gallery its own controller and explicit skin settings. Finally it applies or clears
 * an accent color depending on the parent project view model.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.DPI;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.VisualEffects;
using SkinEditor.Model;
using DevExpress.XtraBars;
using DevExpress.Utils.Svg;
using DevExpress.Images;
using DevExpress.Export.Xl;
using SkinEditor.ViewModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.ToolTips;
using DevExpress.XtraLayout;
using DevExpress.LookAndFeel;
using DevExpress.LookAndFeel.Design;
using DevExpress.LookAndFeel.Designer;
using DevExpress.XtraEditors.TokenEditor;
using DevExpress.Utils.Menu;
using DevExpress.XtraTab;
using System.Net.Http.Headers;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Xpf;
using DevExpress.XtraScrollBar;
using DevExpress.Utils.TouchUI;

namespace SkinEditor.Preview {
    public partial class PreviewCommon : PreviewObjectBase {
        /// <summary>
        /// Builds a new three-item menu on each arrow click. The items carry only captions and no
        /// click handlers.
        /// </summary>
        private void dropDownButton1_ArrowButtonClick(object sender, EventArgs e) {
            DXPopupMenu menu = new DXPopupMenu();
            DXMenuItem item1 = new DXMenuItem();
            item1.Caption = "Item 1";
            DXMenuItem item2 = new DXMenuItem();
            item2.Caption = "Item 2";
            DXMenuItem item3 = new DXMenuItem();
            item3.Caption = "Item 3";
            menu.Items.Add(item1);
            menu.Items.Add(item2);
            menu.Items.Add(item3);
            ((IDXDropDownControl)menu).Show(new SkinMenuManager(dropDownButton1.LookAndFeel), this, PointToClient(Control.MousePosition));
        }

        #region Attention

        /// <summary>
        /// The method returns without a target when the wrapper is null, when its Item is neither a
        /// Skin nor a SkinElement, or when the element name matches no case below. A whole Skin
        /// targets panelControl1.
        /// </summary>
        protected override void ShowAdornerGuideCore(HighlightGuide guide, ItemNavigationWrapper selectedItemWrapper) {
            if(selectedItemWrapper == null)
                return;
            // Both casts use 'as', so a wrong type gives null rather than an exception. Checking
            // both results below decides between the whole-skin case and the single-element case.
            var element = selectedItemWrapper.Item as SkinElement;
            var skin = selectedItemWrapper.Item as Skin;
            // The Skin test comes before the element test. A whole skin is always shown on
            // panelControl1, whatever element names exist.
            if(skin != null) {
                guide.TargetElement = panelControl1;
                return;
            }
            if(element == null)
                return;
            var elementName = element.ElementName;
            switch(elementName) {
                // The back-button case sets no TargetElement. Instead it runs the simpleButton5
                // click handler directly with a null EventArgs, so that handler must not read e.
                case CommonSkins.SkinBackButton:
                    simpleButton5_Click(simpleButton5, null);
                    break;
                case CommonSkins.SkinButton:
                    guide.TargetElement = layoutControl;
                    break;
                case CommonSkins.SkinDropDownButton1:
                case CommonSkins.SkinDropDownButton2:
                    guide.TargetElement = dropDownButton1;
                    break;
                case CommonSkins.SkinGlyph:
                    guide.TargetElement = buttonEdit5;
                    break;
                // The expand-button case first selects xtraTabPage2, then targets groupControl8.
                case CommonSkins.SkinGroupExpandButton:
                    xtraTabControl1.SelectedTabPage = xtraTabPage2;
                    guide.TargetElement = groupControl8;
                    break;
                // Every group panel variant shares one target, the whole main layout control.
                case CommonSkins.SkinGroupPanel:
                case CommonSkins.SkinGroupPanelBottom:
                case CommonSkins.SkinGroupPanelCaptionTop:
                case CommonSkins.SkinGroupPanelLeft:
                case CommonSkins.SkinGroupPanelNoBorder:
                case CommonSkins.SkinGroupPanelRight:
                case CommonSkins.SkinGroupPanelTop:
                    guide.TargetElement = mainLayoutControl;
                    break;
                case CommonSkins.SkinHighlightedItem:
                    guide.TargetElement = listBoxControl1;
                    break;
                case CommonSkins.SkinLabel:
                case CommonSkins.SkinLabelLine:
                    guide.TargetElement = labelControl2;
                    break;
                case CommonSkins.SkinLabelLineVert:
                    guide.TargetElement = labelControl1;
                    break;
                // Group padding and spacing elements select layoutControlGroup9 inside
                // tabbedControlGroup1 before targeting the main layout control.
                case CommonSkins.SkinLayoutGroupPadding:
                case CommonSkins.SkinLayoutGroupSpacing:
                case CommonSkins.SkinLayoutGroupWithoutBorderPadding:
                case CommonSkins.SkinLayoutGroupWithoutBorderSpacing:
                    tabbedControlGroup1.SelectedTabPage = layoutControlGroup9;
                    guide.TargetElement = mainLayoutControl;
                    break;
                // The layout item elements set allowHotTrackCheckEdit to checked and target that
                // check box. The box stays checked after the guide is gone.
                case CommonSkins.SkinLayoutItemBackground:
                case CommonSkins.SkinLayoutItemPadding:
                case CommonSkins.SkinLayoutItemSpacing:
                case CommonSkins.SkinLayoutItemTextToControlDistance:
                    allowHotTrackCheckEdit.Checked = true;
                    guide.TargetElement = allowHotTrackCheckEdit;
                    break;
                // The resizing-glyph case checks showAdornerCheckEdit and opens the layout
                // customization form before targeting. Both stay in effect after the guide.
                case CommonSkins.SkinLayoutResizingGlyph:
                    showAdornerCheckEdit.Checked = true;
                    mainLayoutControl.ShowCustomizationForm();
                    guide.TargetElement = mainLayoutControl;
                    break;
                case CommonSkins.SkinLayoutRootGroupPadding:
                case CommonSkins.SkinLayoutRootGroupSpacing:
                case CommonSkins.SkinLayoutRootGroupWithoutBorderPadding:
                case CommonSkins.SkinLayoutRootGroupWithoutBorderSpacing:
                case CommonSkins.SkinLayoutTabbedGroupPadding:
                case CommonSkins.SkinLayoutTabbedGroupSpacing:
                    guide.TargetElement = mainLayoutControl;
                    break;
                case CommonSkins.SkinLoadingBig:
                    guide.TargetElement = progressPanel1;
                    break;
                case CommonSkins.SkinScrollButton:
                case CommonSkins.SkinScrollShaft:
                case CommonSkins.SkinScrollThumbButton:
                    guide.TargetElement = hScrollBar1;
                    break;
                case CommonSkins.SkinScrollShaftVert:
                case CommonSkins.SkinScrollThumbButtonVert:
                    guide.TargetElement = vScrollBar1;
                    break;
                // For the form and size-grip elements the memoExEdit1 popup is opened first, then
                // memoExEdit1 is targeted.
                case CommonSkins.SkinForm:
                case CommonSkins.SkinSizeGrip:
                    memoExEdit1.ShowPopup();
                    guide.TargetElement = memoExEdit1;
                    break;
                // The plain splitter maps to splitContainerControl1 and the horizontal one to
                // splitContainerControl2. Both cases select xtraTabPage1 first.
                case CommonSkins.SkinSplitter:
                    xtraTabControl1.SelectedTabPage = xtraTabPage1;
                    guide.TargetElement = splitContainerControl1;
                    break;
                case CommonSkins.SkinSplitterHorz:
                    xtraTabControl1.SelectedTabPage = xtraTabPage1;
                    guide.TargetElement = splitContainerControl2;
                    break;
                case CommonSkins.SkinTextBorder:
                    guide.TargetElement = buttonEdit5;
                    break;
                // All four tooltip elements select xtraTabPage1 and target panel1.
                case CommonSkins.SkinToolTipItem:
                case CommonSkins.SkinToolTipSeparator:
                case CommonSkins.SkinToolTipTitleItem:
                case CommonSkins.SkinToolTipWindow:
                    xtraTabControl1.SelectedTabPage = xtraTabPage1;
                    guide.TargetElement = panel1;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// The base implementation runs first, then each preview control is linked to
        /// skinLookAndFeel, mostly through LookAndFeel.ParentLookAndFeel.
        /// </summary>
        public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            base.UpdateLookAndFeel(skinLookAndFeel);
            // If the resolved scroll UI mode is Touch, both preview scroll bars are forced to the
            // Normal draw mode.
            if(ScrollBarBase.GetUIMode(ScrollUIMode.Default) == ScrollUIMode.Touch) {
                vScrollBar1.SetDrawMode(ScrollBarDrawMode.Normal);
                hScrollBar1.SetDrawMode(ScrollBarDrawMode.Normal);
            }

            // The five root panels and their children are updated through one shared helper
            // instead of one by one.
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel1);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel2);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel3);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel4);
            UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, skinRootPanel5);
            xtraTabControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            // The tooltip container gets the look-and-feel before Setup(info) is called, so the
            // setup runs with the new skin.
            tipPreview.ToolContainer.LookAndFeel = skinLookAndFeel;
            tipPreview.ToolContainer.Setup(info);

            labelControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            labelControl2.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            mainLayoutControl.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            // Each group control calls LayoutChanged right after its parent look-and-feel is set.
            // This recalculates its layout under the new skin.
            groupControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl1.LayoutChanged();
            groupControl2.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl2.LayoutChanged();
            groupControl3.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl3.LayoutChanged();
            groupControl4.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl4.LayoutChanged();
            groupControl5.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl5.LayoutChanged();
            groupControl6.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl6.LayoutChanged();
            groupControl7.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl7.LayoutChanged();
            groupControl8.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControl8.LayoutChanged();

            // The two filter previews are updated through SetChildControlsLookAndFeel rather than
            // by a single ParentLookAndFeel assignment.
            SetChildControlsLookAndFeel(skinLookAndFeel, filterControlPreview1);
            SetChildControlsLookAndFeel(skinLookAndFeel, filterPanelPreview1);
            groupControlPreview1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview1.LayoutChanged();
            groupControlPreview2.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview2.LayoutChanged();
            groupControlPreview3.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview3.LayoutChanged();
            groupControlPreview4.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview4.LayoutChanged();
            groupControlPreview5.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview5.LayoutChanged();
            groupControlPreview6.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview6.LayoutChanged();
            groupControlPreview7.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview7.LayoutChanged();
            groupControlPreview8.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview8.LayoutChanged();
            groupControlPreview9.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview9.LayoutChanged();
            groupControlPreview10.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview10.LayoutChanged();
            groupControlPreview11.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview11.LayoutChanged();
            groupControlPreview12.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            groupControlPreview12.LayoutChanged();

            spinEdit1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            memoEdit1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            simpleButton3.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            simpleButton4.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            simpleButton5.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            dropDownButton1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            listBoxControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            checkedListBoxControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            checkButton1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            panelControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            // Chained assignments give the same parent look-and-feel to both split containers and,
            // on the next line, to both simple buttons.
            splitContainerControl1.LookAndFeel.ParentLookAndFeel = splitContainerControl2.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            simpleButton1.LookAndFeel.ParentLookAndFeel = simpleButton2.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            // The main layout control is set to share its look-and-feel with its children, so
            // controls inside it follow the same skin.
            mainLayoutControl.OptionsView.ShareLookAndFeelWithChildren = true;

            // The gallery does not use parent chaining. A new BarAndDockingController is created
            // on every call. The controller and the gallery each copy the skin name and both mask
            // colors, with UseDefaultLookAndFeel turned off.
            var controller = new BarAndDockingController();
            controller.LookAndFeel.SkinName = skinLookAndFeel.SkinName;
            controller.LookAndFeel.UseDefaultLookAndFeel = false;
            controller.LookAndFeel.SkinMaskColor = skinLookAndFeel.GetMaskColor();
            controller.LookAndFeel.SkinMaskColor2 = skinLookAndFeel.GetMaskColor2();
            galleryControl1.Controller = controller;
            galleryControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            galleryControl1.LookAndFeel.SkinName = skinLookAndFeel.SkinName;
            galleryControl1.LookAndFeel.SkinMaskColor = skinLookAndFeel.GetMaskColor();
            galleryControl1.LookAndFeel.SkinMaskColor2 = skinLookAndFeel.GetMaskColor2();

            // layoutControl gets both the parent link and explicit mask colors taken from
            // skinLookAndFeel.
            layoutControl.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            layoutControl.LookAndFeel.SkinMaskColor = skinLookAndFeel.GetMaskColor();
            layoutControl.LookAndFeel.SkinMaskColor2 = skinLookAndFeel.GetMaskColor2();

            progressPanel1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;

            // The annotation previews' inner list, tree and search controls are reached through
            // their fields and linked one by one.
            listBoxAnnotations1.checkedListBoxControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            listBoxAnnotations1.searchControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            filterTreeAnnotations1.treeControl.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            filterTreeAnnotations1.searchControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;

            var containerSkinElement = CommonSkins.GetSkin(LookAndFeel)[CommonSkins.SkinLoadingBig];
            if(containerSkinElement != null && containerSkinElement.Image != null) {
                var image = containerSkinElement.Image.Image;
            }

            // The view model comes from mvvmContext1. The parent SkinProjectViewModel is found
            // through GetParentViewModel, and a null result is handled by taking the else branch.
            var solution = mvvmContext1.OfType<PreviewObjectBaseViewModel>().ViewModel;
            var parentSource = solution.GetParentViewModel<SkinProjectViewModel>(true);
            // When the project uses skinned colors, the value selected in listBoxControl1 is
            // unboxed to Color. It becomes the back color of the four buttons and the border color
            // of the listed group controls. A null SelectedValue would throw on this unboxing, so
            // a selection must exist here.
            if(parentSource != null && parentSource.SkinnedColors) {
                simpleButton1.Appearance.BackColor
                    = simpleButton2.Appearance.BackColor
                    = dropDownButton1.Appearance.BackColor
                    = checkButton1.Appearance.BackColor
                    = groupControl22.Appearance.BorderColor
                    = groupControl23.Appearance.BorderColor
                    = groupControl24.Appearance.BorderColor
                    = groupControl25.Appearance.BorderColor
                    = groupControlPreview1.Appearance.BorderColor
                    = groupControlPreview2.Appearance.BorderColor
                    = groupControlPreview6.Appearance.BorderColor
                    = groupControlPreview5.Appearance.BorderColor
                    = groupControlPreview9.Appearance.BorderColor
                    = groupControlPreview10.Appearance.BorderColor
                     = (Color)listBoxControl1.SelectedValue;
            } else {
                // Otherwise the same properties are set to Color.Empty, which removes the explicit
                // colors from these appearances.
                simpleButton1.Appearance.BackColor
                    = simpleButton2.Appearance.BackColor
                    = checkButton1.Appearance.BackColor
                    = dropDownButton1.Appearance.BackColor
                    = groupControl22.Appearance.BorderColor
                    = groupControl23.Appearance.BorderColor
                    = groupControl24.Appearance.BorderColor
                    = groupControl25.Appearance.BorderColor
                    = groupControlPreview1.Appearance.BorderColor
                    = groupControlPreview2.Appearance.BorderColor
                    = groupControlPreview6.Appearance.BorderColor
                    = groupControlPreview5.Appearance.BorderColor
                    = groupControlPreview9.Appearance.BorderColor
                    = groupControlPreview10.Appearance.BorderColor = Color.Empty;
            }
        }
    }
}
