/*
 * Hosts a preview page of many standard DevExpress controls so their look under the current skin
 * can be inspected. The constructor builds a super tooltip preview inside panel1, sets the initial
 * list selections and reads the gallery's internal scroll bar by reflection. It then subscribes to
 * listBoxControl1 and fills it with five skin fill colors. Picking a color paints four buttons and
 * ten group borders with it and stores it on the parent SkinProjectViewModel, but only while that
 * view model has SkinnedColors set. Otherwise the handler clears those colors back to the skin
 * defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.MVVM.UI;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using ScrollAnnotations.Preview;
using SkinEditor.Preview.Common;
using DevExpress.XtraVerticalGrid;
using SkinEditor.ViewModel;
using System.Reflection;
using System.Linq;
using SkinEditor.Preview.PreviewUserControls.Common;
using DevExpress.Data;
using DevExpress.Mvvm.POCO;

namespace SkinEditor.Preview {
    [ViewType("Common")]
    public partial class PreviewCommon : PreviewObjectBase {

        /// <summary>
        /// Title, contents and footer text for the sample tooltip; the constructor fills it in and
        /// hands it to tipPreview's tool container once.
        /// </summary>
        DevExpress.Utils.SuperToolTipSetupArgs info = new DevExpress.Utils.SuperToolTipSetupArgs();
        public PreviewCommon() {
            // Must run first, because every control used below (panel1, the list boxes,
            // galleryControl1) is created here.
            InitializeComponent();

            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

            // The tooltip preview is built in code, not in the designer, around an empty
            // SuperToolTip; its visible content comes only from info through the Setup call below.
            tipPreview = new DevExpress.Utils.SuperToolTipPreviewControl(new DevExpress.Utils.SuperToolTip());
            info.Title.Text = "Tool tip title";
            info.Contents.Text = "content text";
            info.ShowFooterSeparator = true;
            info.Footer.Text = "Footer";

            // Setup is called after all of info's texts and the footer separator flag are set, so
            // the preview shows them from its first paint.
            tipPreview.ToolContainer.Setup(info);
            tipPreview.Dock = DockStyle.Fill;
            // Dock = Fill is set before the control is added, so the tooltip preview takes the
            // whole of panel1.
            panel1.Controls.Add(tipPreview);

            // These selections are made before the SelectedValueChanged handler is attached, so
            // selecting item 0 here does not run OnListBoxControlSelectedValueChanged.
            listBoxControl1.SetSelected(0, true);
            checkedListBoxControl1.SetSelected(1, true);

            EnableScrollBarExpandFuctionality();

            listBoxControl1.SelectedValueChanged += OnListBoxControlSelectedValueChanged;

            // The five fill colors are added as Color values; the handler casts SelectedValue
            // straight back to Color, so every item in this list must be a boxed Color.
            listBoxControl1.Items.Add(DXSkinColors.FillColors.Danger);
            listBoxControl1.Items.Add(DXSkinColors.FillColors.Question);
            listBoxControl1.Items.Add(DXSkinColors.FillColors.Primary);
            listBoxControl1.Items.Add(DXSkinColors.FillColors.Success);
            listBoxControl1.Items.Add(DXSkinColors.FillColors.Warning);
        }

        /// <summary>
        /// Recolors the sample controls with the chosen list color, or resets them, depending on
        /// the parent skin project's SkinnedColors flag. The two branches touch the same four
        /// buttons and ten group controls, so any control added to one branch should be added to
        /// the other.
        /// </summary>
        void OnListBoxControlSelectedValueChanged(object sender, EventArgs e) {


            // Walks from this control's own PreviewObjectBaseViewModel up to the nearest
            // SkinProjectViewModel; the result can be null, which sends control to the reset
            // branch.
            SkinProjectViewModel viewModel = this.mvvmContext1.OfType<PreviewObjectBaseViewModel>().ViewModel.GetParentViewModel<SkinProjectViewModel>(true);

            // Both conditions are needed: a null view model or SkinnedColors set to false both
            // clear the custom colors instead of applying them.
            if(viewModel != null && viewModel.SkinnedColors) {
                // The unboxing cast needs SelectedValue to hold a Color; a null or non-Color
                // selection makes these casts throw.
                simpleButton1.Appearance.BackColor = (Color)listBoxControl1.SelectedValue;
                simpleButton2.Appearance.BackColor = (Color)listBoxControl1.SelectedValue;

                dropDownButton1.Appearance.BackColor = (Color)listBoxControl1.SelectedValue;
                checkButton1.Appearance.BackColor = (Color)listBoxControl1.SelectedValue;



                // Group controls show the chosen color on their border, not their background, so
                // BorderColor is set here while the buttons get BackColor.
                groupControl22.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                groupControl23.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;

                groupControl24.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                groupControl25.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;

                // Only groupControlPreview1, 2, 5, 6, 9 and 10 are recolored; 3, 4, 7, 8, 11 and
                // 12 keep their skin colors.
                groupControlPreview1.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                groupControlPreview2.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;

                groupControlPreview6.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                groupControlPreview5.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;

                groupControlPreview9.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                groupControlPreview10.Appearance.BorderColor = (Color)listBoxControl1.SelectedValue;
                // Written last, after every control is painted, so the parent view model receives
                // the same color the preview now shows.
                viewModel.CustomColor = (Color)listBoxControl1.SelectedValue;
            } else {
                // Color.Empty removes the explicit appearance color, so each control falls back to
                // the color its skin supplies.
                simpleButton1.Appearance.BackColor = Color.Empty;
                simpleButton2.Appearance.BackColor = Color.Empty;

                dropDownButton1.Appearance.BackColor = Color.Empty;
                checkButton1.Appearance.BackColor = Color.Empty;

                groupControl22.Appearance.BorderColor = Color.Empty;
                groupControl23.Appearance.BorderColor = Color.Empty;

                groupControl24.Appearance.BorderColor = Color.Empty;
                groupControl25.Appearance.BorderColor = Color.Empty;

                groupControlPreview1.Appearance.BorderColor = Color.Empty;
                groupControlPreview2.Appearance.BorderColor = Color.Empty;

                groupControlPreview6.Appearance.BorderColor = Color.Empty;
                groupControlPreview5.Appearance.BorderColor = Color.Empty;

                groupControlPreview9.Appearance.BorderColor = Color.Empty;
                groupControlPreview10.Appearance.BorderColor = Color.Empty;
                // This branch also runs when viewModel is null; MayBe.Do performs the assignment
                // only for a non-null view model and skips it otherwise.
                MayBe.Do(viewModel, x => x.CustomColor = Color.Empty);
            }
        }

        /// <summary>
        /// Reads the non-public instance field named scrollBar declared on StandaloneGallery from
        /// galleryControl1's gallery. GetField returns null if no such field exists, and then the
        /// GetValue call throws; the "as" cast gives null when the field holds something that is
        /// not a ScrollTouchBase.
        /// </summary>
        void EnableScrollBarExpandFuctionality()
        {
            GalleryControlGallery gallery = galleryControl1.Gallery;
            System.Reflection.FieldInfo fi = typeof(DevExpress.XtraBars.Ribbon.Gallery.StandaloneGallery)
                .GetField("scrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ScrollTouchBase curScrBar = fi.GetValue(gallery) as DevExpress.XtraEditors.ScrollTouchBase;
        }
        /// <summary>
        /// Standard component disposal: the components container and everything registered in it
        /// are disposed only on an explicit dispose, and base.Dispose always runs after that.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The fields below hold the preview's controls and layout items; the constructor and the
        /// color handler reach them by these names.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private HScrollBarEx hScrollBar1;
        private VScrollBarEx vScrollBar1;
        private DevExpress.XtraEditors.MemoExEdit memoExEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckButton checkButton1;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        /// <summary>
        /// Its SelectedValue drives OnListBoxControlSelectedValueChanged; the constructor adds the
        /// five fill colors to it.
        /// </summary>
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        /// <summary>
        /// The constructor selects its item at index 1 as the initial state.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit4;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        /// <summary>
        /// Its Gallery is the object whose private scrollBar field
        /// EnableScrollBarExpandFuctionality reads.
        /// </summary>
        private GalleryControl galleryControl1;
        private GalleryControlClient galleryControlClient1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private CheckEdit showAdornerCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private CheckEdit allowHotTrackCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit5;
        private SkinXtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage6;
        private SkinRootPanel skinRootPanel1;
        private XtraTabPage xtraTabPage7;
        private SkinRootPanel skinRootPanel2;
        private PanelControl panelControl2;
        private FocusedSimpleButton simpleButton6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel windowsUIButtonPanel1;
        private GroupControl groupControl21;
        private SeparatorControl separatorControl2;
        private SeparatorControl separatorControl1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private SimpleButton btnShowOverlay;

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private GroupControl groupControl1;
        private SplitContainerControl splitContainerControl1;
        private GroupControl groupControl2;
        private GroupControl groupControl3;
        private SplitContainerControl splitContainerControl2;
        private GroupControl groupControl4;
        /// <summary>
        /// Plain WinForms panel that hosts tipPreview, which fills it.
        /// </summary>
        private Panel panel1;
        private XtraTabPage xtraTabPage8;
        /// <summary>
        /// GroupControl22 through 25 get their BorderColor from the selected list color, or
        /// Color.Empty when colors are reset.
        /// </summary>
        private GroupControl groupControl22;
        private GroupControl groupControl23;
        private GroupControl groupControl24;
        private GroupControl groupControl25;
        private XtraTabPage xtraTabPage2;
        private GroupControlPreview groupControl7;
        private GroupControlPreview groupControl8;
        private GroupControlPreview groupControl6;
        private GroupControlPreview groupControl5;
        private XtraTabPage xtraTabPage3;
        /// <summary>
        /// Of this set and the later GroupControlPreview fields, only numbers 1, 2, 5, 6, 9 and 10
        /// are recolored by the handler.
        /// </summary>
        private GroupControlPreview groupControlPreview1;
        private GroupControlPreview groupControlPreview2;
        private GroupControlPreview groupControlPreview3;
        private GroupControlPreview groupControlPreview4;
        private XtraTabPage xtraTabPage4;
        private GroupControlPreview groupControlPreview5;
        private GroupControlPreview groupControlPreview6;
        private GroupControlPreview groupControlPreview7;
        private GroupControlPreview groupControlPreview8;
        private XtraTabPage xtraTabPage5;
        private GroupControlPreview groupControlPreview9;
        private GroupControlPreview groupControlPreview10;
        private GroupControlPreview groupControlPreview11;
        private GroupControlPreview groupControlPreview12;
        private XtraTabPage xtraTabPage9;
        private SkinRootPanel skinRootPanel3;
        private PanelControl panelControl3;
        private ListBoxAnnotations listBoxAnnotations1;
        private FilterTreeAnnotations filterTreeAnnotations1;
        private XtraTabPage xtraTabPage10;
        private SkinRootPanel skinRootPanel4;
        private FilterPanelPreview filterPanelPreview1;
        private SimpleButton simpleButton7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private SplitContainerControl splitContainerControl3;
        private SplitContainerControl splitContainerControl4;
        /// <summary>
        /// Assigned in the constructor rather than by the designer, and placed in panel1 there.
        /// </summary>
        private DevExpress.Utils.SuperToolTipPreviewControl tipPreview;
        private DropDownButton dropDownButton2;
        private CheckButton checkButton2;
        private SimpleButton simpleButton8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private XtraTabPage xtraTabPage11;
        private SkinRootPanel skinRootPanel5;
        private FilterControlPreview filterControlPreview1;
        private CheckEdit checkEdit1;
        #endregion
    }
    }
