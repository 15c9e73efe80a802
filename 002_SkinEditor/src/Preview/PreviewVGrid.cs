/*
 * Builds a skin preview page with two tabs. The first holds a demo vertical grid; the second holds
 * an Office-style property grid that edits an XRLabel. InitializeComponent lays out the controls
 * and registers default editors and row factories, keyed by property type, on the property grid.
 * It also attaches two handlers: one replaces BorderColor rows with a highlighted expression row,
 * and the other paints that row's brick. InitObject tunes the demo rows and collapses two
 * categories before calling the base class. StorePreview and RestorePreview save and restore the
 * vertical grid's layout and expanded rows through a PreviewSyncInfo under two shared keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using SkinEditor.Preview.Common;
using SkinEditor.Properties;
using System.Drawing;
using DevExpress.XtraPrinting;
using System.IO;
using DevExpress.XtraReports.UI;
using DevExpress.LookAndFeel;
using DevExpress.XtraVerticalGrid;
using DevExpress.Skins;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraReports.Design;
using DevExpress.Utils.MVVM.UI;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.Utils;
using System.Drawing.Drawing2D;

namespace SkinEditor.Preview {
	[ViewType("VGrid")]
	public class PreviewVGrid : PreviewObjectBase {
		private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
		private SkinXtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private SkinRootPanel skinRootPanel1;
		private PanelControl panelControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private SkinRootPanel skinRootPanel2;
		private PanelControl panelControl2;
		private PropertyGridControl propertyGridControl1;
		private Tab tab1;
		private Tab tab2;
		private Tab tab3;
		private IContainer components;
		private DefaultEditor deColorOffice;
		private DefaultEditor deDashStyle;
		private DefaultEditor deBorderDashStyle;
		private Tab tab;

		public PreviewVGrid() {
			InitializeComponent();
			BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewVGrid));
			this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
			this.xtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.skinRootPanel1 = new SkinEditor.Preview.Common.SkinRootPanel();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.skinRootPanel2 = new SkinEditor.Preview.Common.SkinRootPanel();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.tab1 = new DevExpress.XtraVerticalGrid.Tab();
			this.tab2 = new DevExpress.XtraVerticalGrid.Tab();
			this.tab3 = new DevExpress.XtraVerticalGrid.Tab();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.skinRootPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.skinRootPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// vGridControl1
			// 
			this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGridControl1.Location = new System.Drawing.Point(0, 0);
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.Size = new System.Drawing.Size(648, 353);
			this.vGridControl1.TabIndex = 0;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(20, 20);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(674, 401);
			this.xtraTabControl1.TabIndex = 1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.skinRootPanel1);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(668, 373);
			this.xtraTabPage1.Text = "MAIN";
			// 
			// skinRootPanel1
			// 
			this.skinRootPanel1.Controls.Add(this.panelControl1);
			this.skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skinRootPanel1.Location = new System.Drawing.Point(0, 0);
			this.skinRootPanel1.Name = "skinRootPanel1";
			this.skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
			this.skinRootPanel1.Size = new System.Drawing.Size(668, 373);
			this.skinRootPanel1.TabIndex = 2;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.vGridControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(10, 10);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(648, 353);
			this.panelControl1.TabIndex = 0;
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.skinRootPanel2);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(668, 373);
			this.xtraTabPage2.Text = "OFFICE VIEW";
			// 
			// skinRootPanel2
			// 
			this.skinRootPanel2.Controls.Add(this.panelControl2);
			this.skinRootPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skinRootPanel2.Location = new System.Drawing.Point(0, 0);
			this.skinRootPanel2.Name = "skinRootPanel2";
			this.skinRootPanel2.Padding = new System.Windows.Forms.Padding(10);
			this.skinRootPanel2.Size = new System.Drawing.Size(668, 373);
			this.skinRootPanel2.TabIndex = 3;
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.propertyGridControl1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(10, 10);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(648, 353);
			this.panelControl2.TabIndex = 0;
			// 
			// propertyGridControl1
			// 
			this.propertyGridControl1.ActiveViewType = DevExpress.XtraVerticalGrid.PropertyGridView.Office;
			this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridControl1.Location = new System.Drawing.Point(0, 0);
			this.propertyGridControl1.MaximumSize = new System.Drawing.Size(370, 0);
			this.propertyGridControl1.Name = "propertyGridControl1";
			this.propertyGridControl1.OptionsFind.Location = DevExpress.XtraVerticalGrid.FindPanelLocation.Top;
			this.propertyGridControl1.OptionsFind.Visibility = DevExpress.XtraVerticalGrid.FindPanelVisibility.Always;
			this.propertyGridControl1.OptionsView.GradientHeight = 50;
			this.propertyGridControl1.OptionsView.ShowRowBrick = DevExpress.Utils.DefaultBoolean.True;
			this.propertyGridControl1.RecordWidth = 140;
			this.propertyGridControl1.RowHeaderWidth = 60;
			this.propertyGridControl1.SelectedTab = this.tab1;
			this.propertyGridControl1.Size = new System.Drawing.Size(350, 353);
			this.propertyGridControl1.TabIndex = 0;
			this.propertyGridControl1.DefaultEditors.Add(this.ColorEditorOffice);
			this.propertyGridControl1.DefaultEditors.Add(this.DashStyleEditor);
			this.propertyGridControl1.DefaultEditors.Add(this.BorderDashStyleEditor);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(Font)] = new CreateRowEditor(this.CreateFontEditor);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(PaddingInfo)] = new CreateRowEditor(this.CreatePaddingEditor);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(System.Drawing.Printing.Margins)] = new CreateRowEditor(this.CreatePaddingEditor);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(BorderSide)] = new CreateRowEditor(this.CreateBordersEditorRow);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(BorderSide?)] = new CreateRowEditor(this.CreateBordersEditorRow);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(DevExpress.XtraPrinting.TextAlignment)] = new CreateRowEditor(this.CreateTextAlignmentEditorRow);
			this.propertyGridControl1.OfficeRowStore.UserStore[typeof(DevExpress.XtraPrinting.TextAlignment?)] = new CreateRowEditor(this.CreateTextAlignmentEditorRow);
			this.propertyGridControl1.Tabs.AddRange(new DevExpress.XtraVerticalGrid.Tab[] {
            this.tab1,
            this.tab2,
            this.tab3});
			this.propertyGridControl1.SelectedObject = new XRLabel() {
				BackColor = Color.FromArgb(100, 141, 176, 229),
				Font = new Font(this.Font, FontStyle.Bold | FontStyle.Italic),
				Borders = BorderSide.Left,
				BorderWidth = 2,
				Padding = new PaddingInfo(10, 10, 0, 0)
			};
			this.propertyGridControl1.CustomRowCreated += new CustomRowCreatedEventHandler(this.OnPropertyGridCustomRowCreated);
			this.propertyGridControl1.CustomDrawRowBrick += new CustomDrawRowBrickEventHandler(this.OnPropertyGridCustomDrawRowBrick);
			// 
			// tab1
			// 
			this.tab1.Caption = "Appearance";
			this.tab1.FieldNames.Add("BackColor");
			this.tab1.FieldNames.Add("BorderColor");
			this.tab1.FieldNames.Add("BorderDashStyle");
			this.tab1.FieldNames.Add("Borders");
			this.tab1.FieldNames.Add("BorderWidth");
			this.tab1.FieldNames.Add("Font");
			this.tab1.FieldNames.Add("ForeColor");
			this.tab1.FieldNames.Add("FormattingRules");
			this.tab1.FieldNames.Add("Padding");
			this.tab1.FieldNames.Add("StylePriority");
			this.tab1.FieldNames.Add("Styles");
			this.tab1.FieldNames.Add("TextAlignment");
			this.tab1.FieldNames.Add("TextTrimming");
			this.tab1.FieldNamesVisible = true;
			this.tab1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("tab1.ImageOptions.SvgImage")));
			this.tab1.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
			this.tab1.Name = "tab1";
			this.tab1.TagVisible = true;
			this.tab1.UseCaption = false;
			// 
			// tab2
			// 
			this.tab2.Caption = "Behavior";
			this.tab2.FieldNames.Add("AllowMarkupText");
			this.tab2.FieldNames.Add("AnchorHorizontal");
			this.tab2.FieldNames.Add("AnchorVertical");
			this.tab2.FieldNames.Add("Angle");
			this.tab2.FieldNames.Add("AutoWidth");
			this.tab2.FieldNames.Add("CanGrow");
			this.tab2.FieldNames.Add("CanPublish");
			this.tab2.FieldNames.Add("CanShrink");
			this.tab2.FieldNames.Add("EditOptions");
			this.tab2.FieldNames.Add("InteractiveSorting");
			this.tab2.FieldNames.Add("KeepTogether");
			this.tab2.FieldNames.Add("LockedInUserDesigner");
			this.tab2.FieldNames.Add("Multiline");
			this.tab2.FieldNames.Add("ProcessDuplicatesMode");
			this.tab2.FieldNames.Add("ProcessDuplicatesTarget");
			this.tab2.FieldNames.Add("ProcessNullValues");
			this.tab2.FieldNames.Add("Scripts");
			this.tab2.FieldNames.Add("TextFitMode");
			this.tab2.FieldNames.Add("Visible");
			this.tab2.FieldNames.Add("WordWrap");
			this.tab2.FieldNamesVisible = true;
			this.tab2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("tab2.ImageOptions.SvgImage")));
			this.tab2.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
			this.tab2.Name = "tab2";
			this.tab2.TagVisible = true;
			this.tab2.UseCaption = false;
			// 
			// tab3
			// 
			this.tab3.Caption = "Options";
			this.tab3.FieldNames.Add("DataBindings");
			this.tab3.FieldNames.Add("Lines");
			this.tab3.FieldNames.Add("NullValueText");
			this.tab3.FieldNames.Add("Summary");
			this.tab3.FieldNames.Add("Tag");
			this.tab3.FieldNames.Add("Text");
			this.tab3.FieldNames.Add("TextFormatString");
			this.tab3.FieldNames.Add("XlsxFormatString");
			this.tab3.FieldNames.Add("SnapLineMargin");
			this.tab3.FieldNames.Add("categoryLayout");
			this.tab3.FieldNames.Add("categoryNavigation");
			this.tab3.FieldNamesVisible = true;
			this.tab3.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("tab3.ImageOptions.SvgImage")));
			this.tab3.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
			this.tab3.Name = "tab3";
			this.tab3.TagVisible = true;
			this.tab3.UseCaption = false;
			// 
			// PreviewVGrid
			// 
			this.Appearance.BackColor = Color.FromArgb(0x61, 0x61, 0x61);
			this.Appearance.Options.UseBackColor = true;
			this.Controls.Add(this.xtraTabControl1);
			this.Name = "PreviewVGrid";
			this.Size = new System.Drawing.Size(714, 441);
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.skinRootPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			this.skinRootPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Row that differs from a plain text row only by creating its own view info, which
		/// supplies the highlighted editor.
		/// </summary>
		private class PGridExpressionEditorRow : PGridTextEditorRow {
			public PGridExpressionEditorRow() {
			}
			protected override BaseRowViewInfo CreateViewInfo() {
				return new PGridExpressionEditorRowViewInfo(this);
			}
		}
		/// <summary>
		/// Gives the row a text editor whose border uses ExpressionColor and which exports its
		/// display text.
		/// </summary>
		private class PGridExpressionEditorRowViewInfo : PGridTextEditorRowViewInfo {
			public PGridExpressionEditorRowViewInfo(BaseRow row) : base(row) { }
			protected override RepositoryItem GetRepositoryItemCore() {
				var editor = new RepositoryItemTextEdit();
				editor.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
				editor.Appearance.BorderColor = ExpressionColor;
				return editor;
			}
			/// <summary>
			/// The skin's warning color is used when it has one; an empty color falls back to
			/// yellow.
			/// </summary>
			public Color ExpressionColor {
				get {
					Color warningColor = CommonColors.GetWarningColor(Row.Grid.LookAndFeel.ActiveLookAndFeel);
					return warningColor.IsEmpty ? Color.Yellow : warningColor;
				}
			}
			/// <summary>
			/// Hides the base Row with a typed view; it is null when the owning row is not a
			/// PGridExpressionEditorRow.
			/// </summary>
			public new PGridExpressionEditorRow Row {
				get { return base.Row as PGridExpressionEditorRow; }
			}
		}
		/// <summary>
		/// These factories are stored in OfficeRowStore.UserStore by property type.
		/// CreatePaddingEditor serves both PaddingInfo and Margins, and the nullable BorderSide and
		/// TextAlignment types reuse the non-nullable factories.
		/// </summary>
		protected virtual PGridCustomEditorRow CreateFontEditor() {
			return new PGridReportFontEditorRow();
		}
		protected virtual PGridCustomEditorRow CreatePaddingEditor() {
			return new PGridReportPaddingEditorRow();
		}
		protected virtual PGridCustomEditorRow CreateBordersEditorRow() {
			return new PGridBordersEditorRow();
		}
		protected virtual PGridCustomEditorRow CreateTextAlignmentEditorRow() {
			return new PGridTextAlignmentEditorRow();
		}
		protected virtual PGridCustomEditorRow CreateImageAlignmentEditorRow() {
			return new PGridImageAlignmentEditorRow();
		}
		protected virtual PGridCustomEditorRow CreateGlyphAlignmentEditorRow() {
			return new PGridGlyphAlignmentEditorRow();
		}
		/// <summary>
		/// Created on the first get and then cached. InitializeComponent reads this getter, so that
		/// first read creates the instance the grid keeps.
		/// </summary>
		protected DefaultEditor ColorEditorOffice {
			get {
				if(deColorOffice == null)
					deColorOffice = new DefaultEditor(typeof(Color), new PGRepositoryItemColorPickEdit());
				return deColorOffice;
			}
		}
		protected DefaultEditor DashStyleEditor {
			get {
				if(deDashStyle == null)
					deDashStyle = new DefaultEditor(typeof(DashStyle), new PGRepositoryItemDashStyle());
				return deDashStyle;
			}
		}
		protected DefaultEditor BorderDashStyleEditor {
			get {
				if(deBorderDashStyle == null)
					deBorderDashStyle = new DefaultEditor(typeof(BorderDashStyle), new PGRepositoryItemBorderDashStyle());
				return deBorderDashStyle;
			}
		}
		/// <summary>
		/// When a skin element exists, the row's skin image and glyph index are switched. Otherwise
		/// the brick is filled with ExpressionColor, shrunk 1 pixel on each side; for example,
		/// bounds (0,0,16,16) become (1,1,14,14).
		/// </summary>
		void OnPropertyGridCustomDrawRowBrick(object sender, CustomDrawRowBrickEventArgs e) {
			if(e.Row is PGridExpressionEditorRow) {
				if(e.RowBrickInfo.HasSkinElement) {
					e.RowBrickInfo.ElementInfo.ImageIndex = 4;
					e.RowBrickInfo.ElementInfo.GlyphIndex = 4;
				} else e.Cache.FillRectangle(ExpressionColor(e.Row), Rectangle.Inflate(e.BrickBounds, -1, -1));
			}
		}
		/// <summary>
		/// The match uses Contains, so any field name that includes BorderColor gets the
		/// replacement row. Setting Handled marks the swapped row as the one the grid should use.
		/// </summary>
		void OnPropertyGridCustomRowCreated(object sender, CustomRowCreatedEventArgs e) {
			if(e.Row.Properties.FieldName.Contains("BorderColor")) {
				e.Row = new PGridExpressionEditorRow();
				e.Handled = true;
			}
			if(e.Row.Properties.FieldName.Contains("TextTrimming")) {
				e.Row.Properties.ReadOnly = true;
			}
		}
		/// <summary>
		/// Uses the same fallback as the view info's property, but takes the row as an argument so
		/// the brick-drawing handler can call it.
		/// </summary>
		public Color ExpressionColor(BaseRow row) {
			Color warningColor = CommonColors.GetWarningColor(row.Grid.LookAndFeel.ActiveLookAndFeel);
			return warningColor.IsEmpty ? Color.Yellow : warningColor;
		}

		/// <summary>
		/// The rows are looked up after ConfigureDemoView fills the grid. Each lookup is
		/// null-checked, so a missing field name is skipped. The base call comes last.
		/// </summary>
		public override void InitObject(UserLookAndFeel skinLookAndFeel) {
			DevExpress.XtraVerticalGrid.Design.XViews.ConfigureDemoView(vGridControl1);
			var editorRow1 = vGridControl1.GetRowByFieldName("First Name") as EditorRow;
			if(editorRow1 != null) editorRow1.Enabled = false;
			var editorRow2 = vGridControl1.GetRowByFieldName("Last Name") as EditorRow;
			if(editorRow2 != null) editorRow2.Properties.ReadOnly = true;

			var categoryRow1 = propertyGridControl1.GetRowByName("categoryLayout") as CategoryRow;
			if(categoryRow1 != null) categoryRow1.Expanded = false;
			var categoryRow2 = propertyGridControl1.GetRowByName("categoryNavigation") as CategoryRow;
			if(categoryRow2 != null) categoryRow2.Expanded = false;

			base.InitObject(skinLookAndFeel);
		}
		/// <summary>
		/// The base class runs first, then each root panel and its children are reskinned. Finally,
		/// the demo grid's styles are reset to their defaults.
		/// </summary>
		public override void UpdateLookAndFeel(UserLookAndFeel skinLookAndFeel) {
			base.UpdateLookAndFeel(skinLookAndFeel);
			this.UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, this.skinRootPanel1);
			this.UpdateRootPanelAndChildsLookAndFeel(skinLookAndFeel, this.skinRootPanel2);
			this.vGridControl1.RestoreDefaultStyles();
		}
		/// <summary>
		/// Collects Index only from rows in the top-level Rows collection, so the expanded state of
		/// nested rows is not in the list.
		/// </summary>
		public override object StorePreview() {
			PreviewSyncInfo storeInfo = new PreviewSyncInfo();
			MemoryStream vGrid1Stream = new MemoryStream();
			this.vGridControl1.SaveLayoutToStream(vGrid1Stream);
			storeInfo.Store("vGridControl1", vGrid1Stream);
			List<int> list = new List<int>();
			foreach(BaseRow row in this.vGridControl1.Rows) {
				if(row.Expanded) list.Add(row.Index);
			}
			storeInfo.Store("vGridControl1.expandedRows", list);
			return storeInfo;
		}
		/// <summary>
		/// Any argument that is not a PreviewSyncInfo is ignored.
		/// </summary>
		public override void RestorePreview(object storeObject) {
			PreviewSyncInfo storeInfo = storeObject as PreviewSyncInfo;
			if(storeInfo == null) return;
			MemoryStream vGrid1Stream = storeInfo.Restore<MemoryStream>("vGridControl1");
			// The stream was left at its end by SaveLayoutToStream, so it is rewound before
			// reading.
			vGrid1Stream.Position = 0;
			this.vGridControl1.RestoreLayoutFromStream(vGrid1Stream);
			vGrid1Stream.Close();
			vGrid1Stream.Dispose();
			var list = storeInfo.Restore<List<int>>("vGridControl1.expandedRows");
			// Collapses everything first, so rows that were not stored end up collapsed; a null
			// list leaves them all collapsed.
			this.vGridControl1.CollapseAllRows();
			if(list == null) return;
			foreach(int index in list) {
				// Stale indexes are skipped; for example, stored [0, 5] with 3 rows expands only
				// row 0.
				if(index >= 0 && index < this.vGridControl1.Rows.Count)
					this.vGridControl1.Rows[index].Expanded = true;
			}
		}

		/// <summary>
		/// Built once with its field list, a 24x24 size and the Settings SVG image, then cached for
		/// later reads.
		/// </summary>
		protected Tab Tab {
			get {
				if(tab == null) {
					tab = new Tab();
					tab.FieldNames.Add("DefaultValue");
					tab.FieldNames.Add("ReadOnlyValue");
					tab.FieldNames.Add("ModifiedValue");
					tab.FieldNames.Add("ExpressionValue");
					tab.FieldNames.Add("SomeProperty1");
					tab.FieldNames.Add("SomeProperty2");
					tab.FieldNames.Add("SomeProperty3");
					tab.FieldNames.Add("SomeProperty4");
					tab.FieldNames.Add("SomeProperty5");
					tab.FieldNames.Add("SomeProperty6");
					tab.FieldNames.Add("SomeProperty7");
					tab.FieldNames.Add("SomeProperty8");
					tab.FieldNames.Add("SomeProperty9");
					tab.FieldNames.Add("SomeProperty10");
					tab.FieldNames.Add("SomeProperty11");
					tab.FieldNames.Add("SomeProperty12");
					tab.FieldNames.Add("SomeProperty13");
					tab.FieldNames.Add("SomeProperty14");
					tab.FieldNames.Add("SomeProperty15");
					tab.UseCaption = false;
					tab.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
					tab.ImageOptions.SvgImage = Resources.Settings;
				}
				return tab;
			}
		}
	}
}
