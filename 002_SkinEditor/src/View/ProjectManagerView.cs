/*
 * A project manager dialog page that builds its designer layout, applies the skin editor's fonts
 * and fixed item sizes, and adds a header check box to the loaded-skins grid. The header check box
 * drives select-all: toggling it first clears the Checked flag on every item in the view model's
 * CheckedSkinItems, then, unless the header was unchecked, sets it on each CheckedSkinItem row the
 * grid currently shows. Because the view model is reached through mvvmContext1 at event time, the
 * binding has to be set up before the user toggles the header. Through ISupportDialogParameters
 * the hosting form gets a fixed default size, resizing switched off and a caption image.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;
using SkinEditor.Properties;
using SkinEditor.ViewModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace SkinEditor.View
{
    [ViewType("ProjectManagerView")]
    public partial class ProjectManagerView : XtraUserControl, SkinEditor.Common.ISupportDialogParameters
    {
        private bool isInitialized = false;
        private IContainer components;
        private LayoutControlGroup layoutControlGroup3;
        private EmptySpaceItem emptySpaceItem1;
        private MVVMContext mvvmContext1;
        private SkinEditor.Common.SkinLayoutControl layoutControl4;
        private Common.SkinDropDownButton btnOKDialog;
        private TabPane tabPane1;
        private TabNavigationPage tabNavigationPage1;
        private SkinEditor.Common.SkinLayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup4;
        private TabNavigationPage tabNavigationPage2;
        private SkinEditor.Common.SkinLayoutControl assemblyInfoLC;
        private LayoutControlGroup layoutControlGroup1;
        private TabNavigationPage tabNavigationPage3;
        private SkinEditor.Common.SkinLayoutControl layoutControl1;
        private TextEdit teLocation;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlItem layoutControlItem6;
        private EmptySpaceItem emptySpaceItem2;
        private Common.SkinSimpleButton btnCopyCode;
        private Common.SkinSimpleButton btnCreateResources;
        private LayoutControlItem layoutControlItem9;
        private EmptySpaceItem emptySpaceItem5;
        private Common.SkinSimpleButton btnCreateAssembly;
        private ImageComboBoxEdit cbProjects;
        private LayoutControlItem layoutControlItem1;
        private ImageListBoxControl lbProjectSkins;
        private LayoutControlItem layoutControlItem3;
        private Common.SkinLabelDescription labelControl2;
        private Common.SkinLabelDescription labelControl1;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private Common.SkinLabelDescription labelControl3;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlGroup layoutControlGroup6;
        private LayoutControlGroup layoutControlGroup7;
        private LayoutControlGroup layoutControlGroup8;
        private LayoutControlGroup layoutControlGroup9;
        private LayoutControlGroup layoutControlGroup10;
        private LayoutControlGroup layoutControlGroup11;
        private EmptySpaceItem emptySpaceItem3;
        private Common.SkinSimpleButton btnCancelDialog;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem12;
        private EmptySpaceItem emptySpaceItem4;
        private SkinEditor.Common.SkinLayoutControl exportMainLC;
        private SkinEditor.Common.SkinLayoutControl assemblyLC;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem8;
        private TextEdit teExtraNamespace;
        private TextEdit teClassName;
        private TextEdit teAssembly;
        private LayoutControlItem assemblyNameLCI;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlGroup layoutControlGroup13;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem21;
        private EmptySpaceItem emptySpaceItem7;
        private LayoutControlItem publishVersionLCI;
        private LayoutControlGroup layoutControlGroup12;
        private LayoutControlItem assemblyInfoLCI;
        private LayoutControlItem assemblyCodeLCI;
        private SpinEdit seMajor;
        private SpinEdit seMinor;
        private SpinEdit seBuild;
        private SpinEdit seRevision;
        private TransitionManager transitionManager1;
        private LayoutControlGroup layoutControlGroup14;
        private Common.SkinLabelDescription skinLabelDescription1;
        private LayoutControlItem layoutControlItem14;
        private EmptySpaceItem emptySpaceItem6;
        private EmptySpaceItem emptySpaceItem8;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem12;
        private Common.SkinSimpleButton sbBack;
        private LayoutControlItem layoutControlItem15;
        private EmptySpaceItem emptySpaceItem13;
        private Common.SkinLabelDescription labelCSharp;
        private LayoutControlItem layoutControlItem16;
        private Common.SkinLabelDescription labelVB;
        private LayoutControlItem layoutControlItem23;
        private EmptySpaceItem emptySpaceItem14;
        private SimpleSeparator simpleSeparator1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlGroup layoutControlGroup15;
        private GridControl gcLoadedSkins;
        private Common.SkinGridView gvLoadedSkins;
        private LayoutControlItem layoutControlItem24;
        private GridColumn colChecked;
        private GridColumn colSkinItem;
        private GridColumn colSkinProjectName;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn colSkinCategory;
        private SearchControl searchControl1;
        private LayoutControlItem layoutControlItem4;

        public ProjectManagerView()
        {
            // Must run first: every statement after it dereferences controls and layout items that
            // InitializeComponent creates, and would throw on null without it.
            this.InitializeComponent();

            this.InitializeFont();

            this.cbProjects.Properties.MeasureItem += Properties_MeasureItem;

            // Min and max are set to the same value, which pins the version item to the width of
            // the assembly name item's caption plus its text-to-control gap, at 34 pixels high;
            // for a caption 90 wide with a gap of 5 this gives exactly 95x34.
            this.publishVersionLCI.MinSize =
                new Size(this.assemblyNameLCI.TextSize.Width + this.assemblyNameLCI.TextToControlDistance, 34);
            this.publishVersionLCI.MaxSize =
               new Size(this.assemblyNameLCI.TextSize.Width + this.assemblyNameLCI.TextToControlDistance, 34);

            // Both code-language labels get the skin font and an orange hover colour; only the C#
            // label is also orange when not hovered, so the two start out looking different.
            ApplyLabelAppearance(this.labelCSharp);
            ApplyLabelAppearance(this.labelVB);
            this.labelCSharp.Appearance.ForeColor = Color.FromArgb(248, 142, 29);

            // The DevExpress Padding order is left, right, top, bottom, so this keeps three sides
            // of the grid item's spacing and only zeroes its top.
            this.layoutControlItem24.Spacing = new DevExpress.XtraLayout.Utils.Padding(this.layoutControlItem24.Spacing.Left,
                this.layoutControlItem24.Spacing.Right,
                0,
                this.layoutControlItem24.Spacing.Bottom);

            // Same pattern as above, but only the bottom spacing of the search control's item
            // changes, to -1, while left, right and top stay as they were.
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(this.layoutControlItem4.Spacing.Left,
                this.layoutControlItem4.Spacing.Right,
                this.layoutControlItem4.Spacing.Top,
                -1);

            // The extender is attached to the loaded-skins view with colChecked as its target
            // column, and its ColumnCheckedChanged event is what drives the select-all handler
            // below.
            Common.GridViewColumnHeaderExtender viewExtender = new Common.GridViewColumnHeaderExtender();
            viewExtender.View = this.gvLoadedSkins;
            viewExtender.gridColumnToDrawIn = this.colChecked;

            viewExtender.ColumnCheckedChanged += Extender_ColumnCheckedChanged;
        }

        /// <summary>
        /// Runs when the header check box changes; it rewrites the Checked flags on the view
        /// model's items rather than editing grid cells one by one.
        /// </summary>
        private void Extender_ColumnCheckedChanged(object sender, Common.ColumnCheckedChangedEventArgs e)
        {
            // OfType gives the typed MVVM API for this context; its ViewModel property is the live
            // ProjectManagerViewModel whose items the grid shows.
            var viewModel = mvvmContext1.OfType<ProjectManagerViewModel>();

            // Everything is cleared first, including items hidden by the search filter, so
            // checking the header while a filter is on never leaves earlier checks on rows the
            // user can't see.
            viewModel.ViewModel.CheckedSkinItems.ForEach(x => x.Checked = false);

            // Only an explicit False stops here; any other DefaultBoolean value, Default included,
            // falls through and checks the visible rows.
            if (e.Checked == DefaultBoolean.False)
            {
                return;
            }

            // RowCount and GetVisibleRowHandle walk rows by visible index, so rows removed by the
            // search filter or sitting inside collapsed groups are skipped. For example, with 10
            // skins and a search leaving 3, only those 3 end up checked and the other 7 stay false
            // from the clearing step.
            for(int i = 0; i < gvLoadedSkins.RowCount; i++)
            {
                int rowHandle = gvLoadedSkins.GetVisibleRowHandle(i);
                if (rowHandle != GridControl.InvalidRowHandle)
                {
                    // Rows whose object is not a CheckedSkinItem, such as group rows, fail the
                    // pattern and are left alone.
                    if (gvLoadedSkins.GetRow(rowHandle) is CheckedSkinItem ski)
                    {
                        ski.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The normal and hovered appearances get the same font, so hovering changes only the
        /// colour and the label never resizes or shifts the layout.
        /// </summary>
        void ApplyLabelAppearance(LabelControl labelControl)
        {
            labelControl.Appearance.Font = SkinEditor.Common.SkinAppearance.GetSkinFont(ElementAccessCodeView.DefaultLabelFont);
            labelControl.AppearanceHovered.Font = SkinEditor.Common.SkinAppearance.GetSkinFont(ElementAccessCodeView.DefaultLabelFont);

            labelControl.AppearanceHovered.ForeColor = Color.FromArgb(248, 142, 29);
        }

        /// <summary>
        /// Hooked to the projects combo's MeasureItem in the constructor; it leaves the event
        /// arguments unchanged.
        /// </summary>
        private void Properties_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
        }

        /// <summary>
        /// Appearance objects (buttons, layout controls in both normal and disabled state, grid
        /// rows, group rows and the list box) go through ApplyFont.
        /// </summary>
        private void InitializeFont()
        {
            SkinEditor.Common.SkinAppearance.ApplyFont(btnOKDialog.Appearance);
            SkinEditor.Common.SkinAppearance.ApplyFont(btnCopyCode.Appearance);
            SkinEditor.Common.SkinAppearance.ApplyFont(btnCreateResources.Appearance);

            SkinEditor.Common.SkinAppearance.ApplyFont(assemblyLC.Appearance.Control);
            SkinEditor.Common.SkinAppearance.ApplyFont(assemblyLC.Appearance.ControlDisabled);
            SkinEditor.Common.SkinAppearance.ApplyFont(exportMainLC.Appearance.Control);
            SkinEditor.Common.SkinAppearance.ApplyFont(exportMainLC.Appearance.ControlDisabled);

            SkinEditor.Common.SkinAppearance.ApplyFont(this.assemblyInfoLC.Appearance.Control);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.assemblyInfoLC.Appearance.ControlDisabled);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.Appearance);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.gvLoadedSkins.Appearance.Row);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.gvLoadedSkins.Appearance.GroupRow);
            SkinEditor.Common.SkinAppearance.ApplyFont(this.lbProjectSkins.Appearance);

            // These controls are set through their Font property instead: each gets a skin font
            // built from the font it already has.
            this.cbProjects.Font = SkinEditor.Common.SkinAppearance.GetSkinFont(this.cbProjects.Font);
            this.teLocation.Font = SkinEditor.Common.SkinAppearance.GetSkinFont(this.teLocation.Font);
            this.richTextBox1.Font = SkinEditor.Common.SkinAppearance.GetSkinFont(this.richTextBox1.Font);
        }

        /// <summary>
        /// The dialog host reads these three members: a fixed default non-sizable size, resizing
        /// disabled and the ProjectManager image from resources as the caption icon.
        /// </summary>
        System.Drawing.Size SkinEditor.Common.ISupportDialogParameters.FormSize => SkinEditor.Common.DefaultDialogParameters.DefaultNotSizableFormSize;
        bool SkinEditor.Common.ISupportDialogParameters.AllowFormResize => false;
        Image SkinEditor.Common.ISupportDialogParameters.CaptionImage => Resources.ProjectManager;
    }
}
