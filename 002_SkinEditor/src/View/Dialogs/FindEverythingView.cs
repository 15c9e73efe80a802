/*
 * Shows a search box over a grid of skin editor settings and opens the setting the user picks. The
 * grid stays hidden until the user types, and then the form grows to a remembered size. Static
 * fields keep the last search text and form size between instances: OnClosed writes them and
 * OnLoad reads them back, so reopening restores the previous query. OnLoad binds the rows to the
 * view model's AliasElements, and the two unbound columns are computed for each row. A click or
 * Enter calls Find, which sets the view model's selected element and navigates to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.ViewModel;
using SkinEditor.View.Common;

namespace SkinEditor.View.Dialogs
{
    [ViewType("FindEverythingView")]
    public class FindEverythingView : DialogForm, ISupportDialogParameters
    {
        #region Ctor
        /// <summary>
        /// Shared by every instance. The width is saved on each close, but the height only when
        /// search text exists, so a collapsed form never overwrites the expanded height.
        /// </summary>
        static Size ExpandSize = new Size(600, 470);
        /// <summary>
        /// Search text at the last close. When it is non-empty, the next OnLoad opens the form
        /// expanded with this text restored.
        /// </summary>
        static string SearchResult = string.Empty;
        static Color groupDelimiterColor = Color.FromArgb(200, 200, 200);
        /// <summary>
        /// Rendered once in the constructor. The hot variants are drawn for the selected row.
        /// </summary>
        Image element, elementHot, property, propertyHot;
        /// <summary>
        /// Both colors are read from the default look-and-feel skin when the instance is created,
        /// so a later skin change does not update them.
        /// </summary>
        Color HotTrackBackColor = CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(CommonColors.Highlight);
        Color NormalBackColor = CommonSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(CommonColors.Window);
        public FindEverythingView()
        {
            InitializeComponent();
            Size = ExpandSize;
            MinimumSize = new Size(200, 100);
            ShowCloseButton = false;
            BackTitleColor = this.BackColor;
            searchLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(50, 50, 40 - CaptionPadding.Horizontal, 50);
            gridLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(50, 50, -20, 50);
            // The grid is hidden at first, so OnLoad sizes the form to the search box alone.
            gridLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // Each icon is rendered twice, once with the Normal palette and once with the Hot
            // palette.
            element = new SvgBitmap(Properties.Resources.Element).Render(SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, ObjectState.Normal));
            property = new SvgBitmap(Properties.Resources.Property).Render(SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, ObjectState.Normal));
            elementHot = new SvgBitmap(Properties.Resources.Element).Render(SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, ObjectState.Hot));
            propertyHot = new SvgBitmap(Properties.Resources.Property).Render(SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, ObjectState.Hot));
            InitializeFont();
            ShowInTaskbar = false;
        }
        /// <summary>
        /// Applies the skin font to the grid's row, header, filter, group panel and group row
        /// appearances.
        /// </summary>
        void InitializeFont()
        {
            SkinAppearance.ApplyFont(gridView1.Appearance.Row);
            SkinAppearance.ApplyFont(gridView1.Appearance.HeaderPanel);
            SkinAppearance.ApplyFont(((ColumnViewAppearances)gridView1.Appearance).FilterPanel);
            SkinAppearance.ApplyFont(gridView1.Appearance.GroupPanel);
            SkinAppearance.ApplyFont(gridView1.Appearance.GroupRow);
        }
        #endregion

        #region Overrides
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            SearchResult = searchControl1.Text;
            // The width is always kept. For example, a form closed at 750 wide reopens 750 wide,
            // whether it opens collapsed or expanded.
            ExpandSize.Width = this.Width;
            // An empty search means the form was collapsed. Saving its small height would shrink
            // the next expanded form.
            if (!string.IsNullOrEmpty(SearchResult))
            {
                ExpandSize.Height = this.Height;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Binds the rows to the view model here rather than in the designer, where only the
            // row type is set.
            mvvmContext1.OfType<FindEverythingViewModel>().SetBinding(gridControl1, x => x.DataSource, x => x.AliasElements);
            this.Width = ExpandSize.Width;
            // Collapsed height is the layout root's minimum height plus CaptionPadding.Horizontal.
            this.Height = layoutControl1.Root.MinSize.Height + CaptionPadding.Horizontal;
            FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
            if (!string.IsNullOrEmpty(SearchResult))
            {
                // The grid becomes visible before the text is assigned. The EditValueChanged that
                // the assignment raises therefore finds the group already visible and does not
                // resize again.
                gridLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.Height = ExpandSize.Height;
                searchControl1.Text = SearchResult;
            }
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0x86 is WM_NCACTIVATE. A zero wParam means the window is being deactivated, so
            // clicking outside the dialog closes it.
            if (m.Msg == 0x86)
            {
                if (m.WParam == System.IntPtr.Zero) this.Close();
            }
        }
        /// <summary>
        /// Wraps each arrow in a grey color tag with a space on each side. For example, "A→B"
        /// becomes "A&lt;color=200,200,200&gt; → &lt;/color&gt;B". The alias column's editor has
        /// HTML drawing on, so the tag is rendered rather than shown.
        /// </summary>
        public static string DoHtmlFormatForGroupDelimiter(string input)
        {
            return input.Replace("→", string.Format("<color={0},{1},{2}> {3} </color>", groupDelimiterColor.R, groupDelimiterColor.G, groupDelimiterColor.B, '→'));
        }
        /// <summary>
        /// Ignores content, caption and buttons, and shows this form modally over owner.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner, Control content, string caption, DialogResult[] buttons)
        {
            return base.ShowDialog(owner);
        }
        #endregion

        /// <summary>
        /// Looked up through the MVVM context on each access rather than cached.
        /// </summary>
        FindEverythingViewModel ViewModel
        {
            get { return mvvmContext1.OfType<FindEverythingViewModel>().ViewModel; }
        }
        void Find(int rowHandle)
        {
            // Closing here raises OnClosed, which saves the search text and size before navigation
            // starts.
            if (ViewModel.SettingService.CloseFindEverythingOnMouseClick)
            {
                this.Hide();
                this.Close();
            }
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            // Reads the row by handle and casts it to SkinEditorSetting. The view model uses it in
            // Navigate.
            ViewModel.SelectedElement = gridView1.GetRow(rowHandle) as SkinEditorSetting;
            ViewModel.Navigate();
            SkinSplashScreenManager.CloseSkinWaitImage();
        }
        Image GetContextImage(RowCellCustomDrawEventArgs e, int selectedHandle)
        {
            Image image;
            // Rows of the property-display-name type get the property icon, and all other rows get
            // the element icon.
            bool isProperty = ((SkinEditorSetting)gridView1.GetRow(e.RowHandle)).SettingType == SkinEditorSettingType.PropertyDisplayNameAttribute;
            if (e.RowHandle == selectedHandle)
            {
                image = isProperty ? propertyHot : elementHot;
            }
            else
            {
                image = isProperty ? property : element;
            }
            return image;
        }
        /// <summary>
        /// Builds "skin → group → value". The group is the property category for property rows and
        /// the element group name for other rows.
        /// </summary>
        string GetAliasValue(SkinEditorSetting setting)
        {
            string skinName = setting.Key.GetSkinProductIdFromKey();
            string value = skinName;
            if (setting.SettingType == SkinEditorSettingType.PropertyDisplayNameAttribute)
            {
                value += "→" + ViewModel.SettingService.GetProperty(setting.Key, SkinEditorSettingType.PropertyCategoryAttribute).Get(x => x.Value);
            }
            else
            {
                value += "→" + ViewModel.SettingService.GetProperty(setting.Key, SkinEditorSettingType.SkinElementGroupName).Get(x => x.Value);
            }
            // Adds a separator unless the text already ends in one. For example, skin "S" with an
            // empty group gives "S→", so value "V" yields "S→V". Group "G" yields "S→G→V".
            if (!string.IsNullOrEmpty(value) && value[value.Length - 1] != '→')
            {
                value += "→";
            }
            value += setting.Value;
            value = FindEverythingView.DoHtmlFormatForGroupDelimiter(value);
            return value;
        }
        /// <summary>
        /// Builds a dotted name. The skin name is included only when there is an additional key or
        /// no element name. For example, element "E" alone gives "E", element "E" with key "K"
        /// gives "S.E.K", and neither gives "S".
        /// </summary>
        static string GetOriginalName(SkinEditorSetting setting)
        {
            string skinName = setting.Key.GetSkinProductIdFromKey();
            string skinElementName = setting.Key.GetSkinElementProductIdFromKey();
            string skinAdditionalKey = setting.Key.GetSkinAdditionalKey(true);
            string originalName = string.Empty;
            if (!string.IsNullOrEmpty(skinAdditionalKey) || string.IsNullOrEmpty(skinElementName))
            {
                originalName += skinName;
            }
            if (!string.IsNullOrEmpty(skinElementName))
            {
                // Appends the element name, with a dot only when something already precedes it.
                originalName = string.IsNullOrEmpty(originalName)
                    ? originalName += skinElementName
                    : originalName += "." + skinElementName;
            }
            if (!string.IsNullOrEmpty(skinAdditionalKey))
            {
                originalName += "." + skinAdditionalKey;
            }
            return originalName;
        }

        #region Event Handlers
        private void gridControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Selecting the row under the cursor makes the hot colors and icons in CustomDrawCell
            // follow the mouse.
            GridHitInfo info = gridView1.CalcHitInfo(gridControl1.PointToClient(Cursor.Position));
            gridView1.SelectRow(info.RowHandle);
        }
        private void searchControl1_EditValueChanged(object sender, EventArgs e)
        {
            // Only the first edit while collapsed reveals the grid and grows the form to
            // ExpandSize.
            if (gridLayoutControlGroup.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Never)
            {
                gridLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.Height = ExpandSize.Height;
            }
        }
        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            Find(e.RowHandle);
        }
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Compares each cell against the first selected row, so only that row is painted with
            // the highlight color.
            if (gridView1.GetSelectedRows()[0] == e.RowHandle)
            {
                e.Appearance.BackColor = HotTrackBackColor;
            }
            else
            {
                e.Appearance.BackColor = NormalBackColor;
            }
            // Only the original-name column shows the element or property icon.
            if (e.Column != originalNameColumn) return;
            GridCellInfo cell = e.Cell as GridCellInfo;
            DevExpress.XtraEditors.ViewInfo.TextEditViewInfo viewInfo = cell.ViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
            if (viewInfo == null) return;
            viewInfo.ContextImage = GetContextImage(e, gridView1.GetSelectedRows()[0]);
            // Recalculates the editor layout so the new context image is measured before drawing.
            viewInfo.CalcViewInfo();
        }
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Both columns are read-only, so only requests for values are answered.
            if (e.IsSetData) return;
            SkinEditorSetting setting = e.Row as SkinEditorSetting;
            // Values are computed each time the grid asks for them and are not stored.
            if (e.Column == aliasColumn)
            {
                e.Value = GetAliasValue(setting);
            }
            if (e.Column == originalNameColumn)
            {
                string originalName = GetOriginalName(setting);
                e.Value = originalName;
            }
        }
        private void searchControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Down)
            {
                // Down moves focus into the grid and selects the first row, so Enter in the grid's
                // KeyDown can open it.
                gridControl1.Focus();
                gridView1.SelectRow(0);
            }
            // Enter does nothing when there are no rows to select.
            if (e.KeyCode == Keys.Enter && gridView1.GetSelectedRows().Count() > 0)
            {
                Find(gridView1.GetSelectedRows()[0]);
            }
        }
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && gridView1.GetSelectedRows().Count() > 0)
            {
                Find(gridView1.GetSelectedRows()[0]);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region ISupportDialogParameters Members

        /// <summary>
        /// The dialog is not resizable through these parameters, has no caption image and uses the
        /// default non-sizable size.
        /// </summary>
        bool ISupportDialogParameters.AllowFormResize { get { return false; } }
        Image ISupportDialogParameters.CaptionImage { get { return null; } }
        Size ISupportDialogParameters.FormSize { get { return DefaultDialogParameters.DefaultNotSizableFormSize; } }

        #endregion

        #region Designer
        /// <summary>
        /// Holds the MVVM context and binding source, and is disposed in Dispose.
        /// </summary>
        IContainer components = null;
        MVVMContext mvvmContext1;
        SkinLayoutControl layoutControl1;
        DevExpress.XtraGrid.GridControl gridControl1;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        DevExpress.XtraLayout.LayoutControlGroup gridLayoutControlGroup;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        SearchControl searchControl1;
        BindingSource skinEditorSettingBindingSource;
        DevExpress.XtraLayout.LayoutControlGroup searchLayoutControlGroup;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        SkinGridView gridView1;
        DevExpress.XtraGrid.Columns.GridColumn originalNameColumn;
        DevExpress.XtraGrid.Columns.GridColumn aliasColumn;
        RepositoryItemTextEdit repositoryItemTextEdit1;
        RepositoryItemTextEdit repositoryItemTextEdit2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the search box over the grid and sets the search box's Client to the grid with
        /// a 100 ms FindDelay, so typing filters the grid rows. The alias column uses the
        /// HTML-enabled text editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mvvmContext1 = new MVVMContext(this.components);
            this.layoutControl1 = new SkinLayoutControl();
            this.searchControl1 = new SearchControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.skinEditorSettingBindingSource = new BindingSource(this.components);
            this.gridView1 = new SkinGridView();
            this.originalNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.aliasColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.skinEditorSettingBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.gridLayoutControlGroup)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.searchLayoutControlGroup)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(FindEverythingViewModel);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.searchControl1);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 24);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1138, 311, 650, 400);
            this.layoutControl1.OptionsView.AllowExpandAnimation = DefaultBoolean.False;
            this.layoutControl1.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(600, 446);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // searchControl1
            // 
            this.searchControl1.Client = this.gridControl1;
            this.searchControl1.Location = new Point(14, 14);
            this.searchControl1.MaximumSize = new Size(0, 40);
            this.searchControl1.MinimumSize = new Size(0, 40);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.searchControl1.Properties.Appearance.Options.UseFont = true;
            this.searchControl1.Properties.Buttons.AddRange(new EditorButton[] {
            new ClearButton(),
            new SearchButton()});
            this.searchControl1.Properties.Client = this.gridControl1;
            this.searchControl1.Properties.FindDelay = 100;
            this.searchControl1.Size = new Size(572, 28);
            this.searchControl1.StyleController = this.layoutControl1;
            this.searchControl1.TabIndex = 5;
            this.searchControl1.EditValueChanged += new EventHandler(this.searchControl1_EditValueChanged);
            this.searchControl1.KeyDown += new KeyEventHandler(this.searchControl1_KeyDown);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.skinEditorSettingBindingSource;
            this.gridControl1.Location = new Point(14, 82);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.gridControl1.Size = new Size(572, 350);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.MouseMove += new MouseEventHandler(this.gridControl1_MouseMove);
            // 
            // skinEditorSettingBindingSource
            // 
            this.skinEditorSettingBindingSource.DataSource = typeof(SkinEditorSetting);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.originalNameColumn,
            this.aliasColumn});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView1.OptionsFind.HighlightFindResults = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridView1.RowHeight = 30;
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            this.gridView1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
            // 
            // originalNameColumn
            // 
            this.originalNameColumn.Caption = "Original Name";
            this.originalNameColumn.ColumnEdit = this.repositoryItemTextEdit1;
            this.originalNameColumn.FieldName = "originalNameColumn";
            this.originalNameColumn.Name = "originalNameColumn";
            this.originalNameColumn.OptionsColumn.AllowEdit = false;
            this.originalNameColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.originalNameColumn.Visible = true;
            this.originalNameColumn.VisibleIndex = 0;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // aliasColumn
            // 
            this.aliasColumn.Caption = "Alias";
            this.aliasColumn.ColumnEdit = this.repositoryItemTextEdit2;
            this.aliasColumn.FieldName = "aliasColumn";
            this.aliasColumn.Name = "aliasColumn";
            this.aliasColumn.OptionsColumn.AllowEdit = false;
            this.aliasColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.aliasColumn.Visible = true;
            this.aliasColumn.VisibleIndex = 1;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AllowHtmlDraw = DefaultBoolean.True;
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = new Font("Segoe UI", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup1.AppearanceItemCaption.ForeColor = Color.FromArgb(32, 31, 53);
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLayoutControlGroup,
            this.searchLayoutControlGroup});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(600, 446);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // gridLayoutControlGroup
            // 
            this.gridLayoutControlGroup.GroupBordersVisible = false;
            this.gridLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.gridLayoutControlGroup.Location = new Point(0, 68);
            this.gridLayoutControlGroup.Name = "layoutControlGroup2";
            this.gridLayoutControlGroup.Size = new Size(600, 378);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControl1;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(576, 354);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // searchLayoutControlGroup
            // 
            this.searchLayoutControlGroup.GroupBordersVisible = false;
            this.searchLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.searchLayoutControlGroup.Location = new Point(0, 0);
            this.searchLayoutControlGroup.Name = "layoutControlGroup3";
            this.searchLayoutControlGroup.Size = new Size(600, 68);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.searchControl1;
            this.layoutControlItem3.Location = new Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(576, 44);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // FindEverythingView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackTitleColor = Color.FromArgb(235, 236, 239);
            this.ClientSize = new Size(600, 470);
            this.Controls.Add(this.layoutControl1);
            this.Name = "FindEverythingView";
            ((ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.skinEditorSettingBindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.gridLayoutControlGroup)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.searchLayoutControlGroup)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
