using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.Utils.MVVM;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using static SkinEditor.Preview.DesignerLayout;

namespace SkinEditor.View {
    partial class ProjectManagerView {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.layoutControlGroup3 = new LayoutControlGroup();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.layoutControl4 = new SkinEditor.Common.SkinLayoutControl();
            this.btnOKDialog = new Common.SkinDropDownButton();
            this.tabPane1 = new TabPane();
            this.tabNavigationPage1 = new TabNavigationPage();
            this.layoutControl2 = new SkinEditor.Common.SkinLayoutControl();
            this.layoutControlGroup4 = new LayoutControlGroup();
            this.tabNavigationPage2 = new TabNavigationPage();
            this.assemblyInfoLC = new SkinEditor.Common.SkinLayoutControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.tabNavigationPage3 = new TabNavigationPage();
            this.layoutControl1 = new SkinEditor.Common.SkinLayoutControl();
            this.teLocation = new TextEdit();
            this.layoutControlGroup2 = new LayoutControlGroup();
            this.layoutControlItem2 = new LayoutControlItem();
            this.layoutControlGroup5 = new LayoutControlGroup();
            this.layoutControlItem6 = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            this.btnCopyCode = new Common.SkinSimpleButton();
            this.btnCreateResources = new Common.SkinSimpleButton();
            this.layoutControlItem9 = new LayoutControlItem();
            this.emptySpaceItem5 = new EmptySpaceItem();
            this.btnCreateAssembly = new Common.SkinSimpleButton();
            this.cbProjects = new ImageComboBoxEdit();
            this.layoutControlItem1 = new LayoutControlItem();
            this.lbProjectSkins = new ImageListBoxControl();
            this.layoutControlItem3 = new LayoutControlItem();
            this.labelControl2 = new Common.SkinLabelDescription();
            this.labelControl1 = new Common.SkinLabelDescription();
            this.layoutControlItem10 = new LayoutControlItem();
            this.layoutControlItem11 = new LayoutControlItem();
            this.labelControl3 = new Common.SkinLabelDescription();
            this.layoutControlItem13 = new LayoutControlItem();
            this.layoutControlGroup6 = new LayoutControlGroup();
            this.layoutControlGroup7 = new LayoutControlGroup();
            this.layoutControlGroup8 = new LayoutControlGroup();
            this.layoutControlGroup9 = new LayoutControlGroup();
            this.layoutControlGroup10 = new LayoutControlGroup();
            this.layoutControlGroup11 = new LayoutControlGroup();
            this.emptySpaceItem3 = new EmptySpaceItem();
            this.btnCancelDialog = new Common.SkinSimpleButton();
            this.layoutControlItem5 = new LayoutControlItem();
            this.layoutControlItem12 = new LayoutControlItem();
            this.emptySpaceItem4 = new EmptySpaceItem();
            this.exportMainLC = new SkinEditor.Common.SkinLayoutControl();
            this.assemblyLC = new SkinEditor.Common.SkinLayoutControl();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem8 = new LayoutControlItem();
            this.teExtraNamespace = new TextEdit();
            this.teClassName = new TextEdit();
            this.teAssembly = new TextEdit();
            this.assemblyNameLCI = new LayoutControlItem();
            this.layoutControlItem17 = new LayoutControlItem();
            this.layoutControlItem18 = new LayoutControlItem();
            this.layoutControlGroup13 = new LayoutControlGroup();
            this.layoutControlItem22 = new LayoutControlItem();
            this.layoutControlItem19 = new LayoutControlItem();
            this.layoutControlItem20 = new LayoutControlItem();
            this.layoutControlItem21 = new LayoutControlItem();
            this.emptySpaceItem7 = new EmptySpaceItem();
            this.publishVersionLCI = new LayoutControlItem();
            this.layoutControlGroup12 = new LayoutControlGroup();
            this.assemblyInfoLCI = new LayoutControlItem();
            this.assemblyCodeLCI = new LayoutControlItem();
            this.seMajor = new SpinEdit();
            this.seMinor = new SpinEdit();
            this.seBuild = new SpinEdit();
            this.seRevision = new SpinEdit();
            this.transitionManager1 = new TransitionManager(this.components);
            this.layoutControlGroup14 = new LayoutControlGroup();
            this.skinLabelDescription1 = new Common.SkinLabelDescription();
            this.layoutControlItem14 = new LayoutControlItem();
            this.emptySpaceItem6 = new EmptySpaceItem();
            this.emptySpaceItem8 = new EmptySpaceItem();
            this.emptySpaceItem10 = new EmptySpaceItem();
            this.emptySpaceItem9 = new EmptySpaceItem();
            this.emptySpaceItem11 = new EmptySpaceItem();
            this.emptySpaceItem12 = new EmptySpaceItem();
            this.sbBack = new Common.SkinSimpleButton();
            this.layoutControlItem15 = new LayoutControlItem();
            this.emptySpaceItem13 = new EmptySpaceItem();
            this.labelCSharp = new Common.SkinLabelDescription();
            this.layoutControlItem16 = new LayoutControlItem();
            this.labelVB = new Common.SkinLabelDescription();
            this.layoutControlItem23 = new LayoutControlItem();
            this.emptySpaceItem14 = new EmptySpaceItem();
            this.simpleSeparator1 = new SimpleSeparator();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.layoutControlItem7 = new LayoutControlItem();
            this.layoutControlGroup15 = new LayoutControlGroup();
            this.gcLoadedSkins = new GridControl();
            this.gvLoadedSkins = new Common.SkinGridView();
            this.layoutControlItem24 = new LayoutControlItem();
            this.colChecked = new GridColumn();
            this.colSkinItem = new GridColumn();
            this.colSkinProjectName = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.colSkinCategory = new GridColumn();
            this.searchControl1 = new SearchControl();
            this.layoutControlItem4 = new LayoutControlItem();
            this.SuspendLayout();
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.ProjectManagerViewModel);
            // 
            // tabNavigationPage1: project (location, skins of the project)
            // 
            this.tabNavigationPage1.Caption = "PROJECT";
            this.tabNavigationPage2.Caption = "EXPORT";
            this.tabNavigationPage3.Caption = "LOADED SKINS";
            this.tabPane1.Pages.AddRange(new NavigationPageBase[] { this.tabNavigationPage1, this.tabNavigationPage2, this.tabNavigationPage3 });
            this.tabPane1.Controls.Add(this.tabNavigationPage1);
            this.tabPane1.Controls.Add(this.tabNavigationPage2);
            this.tabPane1.Controls.Add(this.tabNavigationPage3);
            this.tabPane1.SelectedPage = this.tabNavigationPage1;
            this.tabPane1.AllowTransitionAnimation = DefaultBoolean.False;
            this.labelControl1.Text = "Project";
            this.labelControl2.Text = "Skins of the project. Right-click a skin to rename or remove it.";
            this.teLocation.Properties.ReadOnly = true;
            this.lbProjectSkins.Size = new Size(400, 250);
            this.lbProjectSkins.ContextButtons.Add(new ContextButton() { Caption = "Delete" });
            this.lbProjectSkins.ContextButtons.Add(new ContextButton() { Caption = "Rename" });
            this.lbProjectSkins.CustomizeContextItem += new ListBoxControlContextButtonCustomizeEventHandler(this.lbProjectSkins_CustomizeContextItem);
            PlaceItems(this.layoutControl1, this.layoutControlGroup2,
                Item(this.layoutControlItem1, this.cbProjects, "PROJECT"),
                Item(this.layoutControlItem2, this.teLocation, "LOCATION"),
                Item(this.layoutControlItem10, this.labelControl2, null),
                Item(this.layoutControlItem3, this.lbProjectSkins, "SKINS"));
            AddFill(this.tabNavigationPage1, this.layoutControl1);
            // 
            // tabNavigationPage2: export (assembly info <-> code snippet)
            // 
            this.skinLabelDescription1.Text = "Create a skin assembly or skin resources from the project; the code that registers them is shown afterwards.";
            this.labelControl3.AllowHtmlString = true;
            this.labelControl3.Text = "Assembly version: major, minor, build, revision.";
            this.labelControl3.HyperlinkClick += new HyperlinkClickEventHandler(this.labelControl1_HyperlinkClick);
            this.seMajor.Properties.IsFloatValue = false;
            this.seMinor.Properties.IsFloatValue = false;
            this.seBuild.Properties.IsFloatValue = false;
            this.seRevision.Properties.IsFloatValue = false;
            // A version part is 0..65534 (System.Version throws below 0).
            this.seMajor.Properties.MaxValue = 65534;
            this.seMinor.Properties.MaxValue = 65534;
            this.seBuild.Properties.MaxValue = 65534;
            this.seRevision.Properties.MaxValue = 65534;
            this.btnCreateAssembly.Text = "CREATE ASSEMBLY";
            this.btnCreateResources.Text = "CREATE RESOURCES";
            PlaceItems(this.assemblyInfoLC, this.layoutControlGroup1,
                Item(this.layoutControlItem14, this.skinLabelDescription1, null),
                Item(this.assemblyNameLCI, this.teAssembly, "ASSEMBLY NAME"),
                Item(this.layoutControlItem17, this.teClassName, "CLASS NAME"),
                Item(this.layoutControlItem18, this.teExtraNamespace, "NAMESPACE"),
                Item(this.publishVersionLCI, this.seMajor, "VERSION"),
                Item(this.layoutControlItem19, this.seMinor, null),
                Item(this.layoutControlItem20, this.seBuild, null),
                Item(this.layoutControlItem21, this.seRevision, null),
                Item(this.layoutControlItem22, this.btnCreateAssembly, null),
                Item(this.layoutControlItem9, this.btnCreateResources, null),
                Item(this.layoutControlItem13, this.labelControl3, null));
            this.labelCSharp.Text = "C#";
            this.labelVB.Text = "VB";
            this.btnCopyCode.Text = "COPY CODE";
            this.sbBack.Text = "BACK";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Height = 290;
            PlaceItems(this.assemblyLC, this.layoutControlGroup13,
                Item(this.layoutControlItem16, this.labelCSharp, null),
                Item(this.layoutControlItem23, this.labelVB, null),
                Item(this.layoutControlItem7, this.richTextBox1, null),
                Item(this.layoutControlItem8, this.btnCopyCode, null),
                Item(this.layoutControlItem15, this.sbBack, null));
            this.assemblyCodeLCI.Visibility = LayoutVisibility.Never;
            PlaceItems(this.exportMainLC, this.Root,
                Item(this.assemblyInfoLCI, this.assemblyInfoLC, null),
                Item(this.assemblyCodeLCI, this.assemblyLC, null));
            AddFill(this.tabNavigationPage2, this.exportMainLC);
            var exportTransition = new Transition();
            exportTransition.Control = this.exportMainLC;
            exportTransition.TransitionType = new SlideFadeTransition();
            this.transitionManager1.Transitions.Add(exportTransition);
            // 
            // tabNavigationPage3: loaded skins
            // 
            this.gcLoadedSkins.MainView = this.gvLoadedSkins;
            this.gcLoadedSkins.RepositoryItems.Add(this.repositoryItemCheckEdit1);
            this.repositoryItemCheckEdit1.EditValueChanged += new EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            this.colChecked.FieldName = "Checked";
            this.colChecked.Caption = " ";
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 30;
            this.colSkinItem.FieldName = "SkinItem.SkinItemName";
            this.colSkinItem.Caption = "Skin";
            this.colSkinItem.OptionsColumn.AllowEdit = false;
            this.colSkinItem.Visible = true;
            this.colSkinItem.VisibleIndex = 1;
            this.colSkinProjectName.FieldName = "SkinProjectName";
            this.colSkinProjectName.Caption = "Project";
            this.colSkinProjectName.OptionsColumn.AllowEdit = false;
            this.colSkinProjectName.GroupIndex = 0;
            this.colSkinProjectName.Visible = true;
            this.colSkinCategory.FieldName = "SkinCategory";
            this.colSkinCategory.Caption = "Category";
            this.colSkinCategory.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSkinCategory.SortMode = ColumnSortMode.Custom;
            this.colSkinCategory.OptionsColumn.AllowEdit = false;
            this.colSkinCategory.Visible = true;
            this.colSkinCategory.VisibleIndex = 2;
            this.gvLoadedSkins.Columns.AddRange(new GridColumn[] { this.colChecked, this.colSkinItem, this.colSkinProjectName, this.colSkinCategory });
            this.gvLoadedSkins.OptionsView.ShowGroupPanel = false;
            this.gvLoadedSkins.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gvLoadedSkins.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvLoadedSkins_CustomColumnSort);
            this.gvLoadedSkins.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvLoadedSkins_CustomUnboundColumnData);
            this.searchControl1.Client = this.gcLoadedSkins;
            this.gcLoadedSkins.Height = 340;
            PlaceItems(this.layoutControl2, this.layoutControlGroup4,
                Item(this.layoutControlItem4, this.searchControl1, null),
                Item(this.layoutControlItem24, this.gcLoadedSkins, null));
            AddFill(this.tabNavigationPage3, this.layoutControl2);
            // 
            // layoutControl4: pages and dialog buttons
            // 
            this.btnOKDialog.Text = "OK";
            this.btnOKDialog.DialogResult = DialogResult.OK;
            this.btnCancelDialog.Text = "CANCEL";
            this.btnCancelDialog.DialogResult = DialogResult.Cancel;
            this.tabPane1.Height = 420;
            PlaceItems(this.layoutControl4, this.layoutControlGroup3,
                Item(this.layoutControlItem6, this.tabPane1, null),
                Item(this.layoutControlItem5, this.btnCancelDialog, null),
                Item(this.layoutControlItem12, this.btnOKDialog, null));
            this.layoutControl4.Dock = DockStyle.Fill;
            // 
            // ProjectManagerView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl4);
            this.Name = "ProjectManagerView";
            this.Size = new Size(600, 650);
            this.ResumeLayout(false);
        }

        /// <summary>Binds a layout item to its control and caption (none when caption is null).</summary>
        static LayoutControlItem Item(LayoutControlItem item, Control control, string caption) {
            item.Control = control;
            item.Text = caption ?? string.Empty;
            item.TextVisible = caption != null;
            if(caption != null) item.TextLocation = Locations.Top;
            return item;
        }
        /// <summary>Puts the items one under another in the layout control's root group; an item hidden at start takes the place of the item before it.</summary>
        static void PlaceItems(LayoutControl layoutControl, LayoutControlGroup root, params LayoutControlItem[] items) {
            layoutControl.BeginInit();
            root.GroupBordersVisible = false;
            root.TextVisible = false;
            root.Items.AddRange(items);
            layoutControl.Root = root;
            layoutControl.AllowCustomization = false;
            // The layout control keeps each control at its design bounds: the items stand one under another, captions above.
            int y = 4, last = 4, bottom = 4;
            foreach(var item in items) {
                if(item.Visibility == LayoutVisibility.Never) y = last;
                last = y;
                if(item.TextVisible) y += 18;
                item.Control.Bounds = new Rectangle(4, y, 572, item.Control.Height);
                y += item.Control.Height + 6;
                bottom = Math.Max(bottom, y);
                layoutControl.Controls.Add(item.Control);
            }
            layoutControl.Size = new Size(580, bottom);
            // The design size and bounds are taken here, before docking changes the size.
            layoutControl.EndInit();
        }
    }
}
