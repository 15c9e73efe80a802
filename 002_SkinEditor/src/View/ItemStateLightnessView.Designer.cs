namespace SkinEditor.View {
	partial class ItemStateLightnessView {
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
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel3 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemStateLightnessView));
			this.layoutControl1 = new SkinEditor.Common.SkinLayoutControl();
			this.tbLightness = new DevExpress.XtraEditors.TrackBarControl();
			this.tsUseLightness = new DevExpress.XtraEditors.ToggleSwitch();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.skinSvgImageViewer1 = new DevExpress.Utils.Svg.SvgImageViewer();
			this.ceElements = new DevExpress.XtraEditors.LookUpEdit();
			this.svgElementBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lgSkinSVGImageViewer = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciPanelControl1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lgProperties = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciCeElements = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lciTsUseLightness = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciTbLightness = new DevExpress.XtraLayout.LayoutControlItem();
			this.slLighness = new DevExpress.XtraLayout.SimpleLabelItem();
			this.slLightnessPrecent = new DevExpress.XtraLayout.SimpleLabelItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.svgColorWrapperBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbLightness.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tsUseLightness.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ceElements.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.svgElementBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lgSkinSVGImageViewer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPanelControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lgProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCeElements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTsUseLightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTbLightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.slLighness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.slLightnessPrecent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.svgColorWrapperBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.tbLightness);
			this.layoutControl1.Controls.Add(this.tsUseLightness);
			this.layoutControl1.Controls.Add(this.panelControl1);
			this.layoutControl1.Controls.Add(this.ceElements);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(0, 322, 650, 655);
			this.layoutControl1.OptionsView.EnableIndentsInGroupsWithoutBorders = true;
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(879, 403);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// tbLightness
			// 
			this.tbLightness.Location = new System.Drawing.Point(665, 127);
			this.tbLightness.Name = "tbLightness";
			this.tbLightness.Properties.AutoSize = false;
			this.tbLightness.Properties.LabelAppearance.Options.UseTextOptions = true;
			this.tbLightness.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			trackBarLabel1.Label = "0";
			trackBarLabel2.Label = "-10";
			trackBarLabel3.Label = "10";
			this.tbLightness.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
			trackBarLabel1,
			trackBarLabel2,
			trackBarLabel3});
			this.tbLightness.Properties.Maximum = 100;
			this.tbLightness.Properties.Minimum = -100;
			this.tbLightness.Properties.ShowValueToolTip = true;
			this.tbLightness.Properties.SmallChange = 5;
			this.tbLightness.Properties.SmallChangeUseMode = DevExpress.XtraEditors.Repository.SmallChangeUseMode.ArrowKeysAndMouse;
			this.tbLightness.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbLightness.Size = new System.Drawing.Size(178, 22);
			this.tbLightness.StyleController = this.layoutControl1;
			this.tbLightness.TabIndex = 12;
			this.tbLightness.Value = 0;
			// 
			// tsUseLightness
			// 
			this.tsUseLightness.Location = new System.Drawing.Point(663, 99);
			this.tsUseLightness.Margin = new System.Windows.Forms.Padding(2);
			this.tsUseLightness.Name = "tsUseLightness";
			this.tsUseLightness.Properties.Appearance.Options.UseTextOptions = true;
			this.tsUseLightness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tsUseLightness.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.tsUseLightness.Properties.OffText = "Off";
			this.tsUseLightness.Properties.OnText = "On";
			this.tsUseLightness.Properties.ShowText = false;
			this.tsUseLightness.Size = new System.Drawing.Size(180, 24);
			this.tsUseLightness.StyleController = this.layoutControl1;
			this.tsUseLightness.TabIndex = 11;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.skinSvgImageViewer1);
			this.panelControl1.Location = new System.Drawing.Point(24, 39);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(495, 320);
			this.panelControl1.TabIndex = 10;
			// 
			// skinSvgImageViewer1
			// 
			this.skinSvgImageViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skinSvgImageViewer1.GlyphStatePalette = null;
			this.skinSvgImageViewer1.ImageStatePalette = null;
			this.skinSvgImageViewer1.Location = new System.Drawing.Point(2, 2);
			this.skinSvgImageViewer1.Margin = new System.Windows.Forms.Padding(4);
			this.skinSvgImageViewer1.Name = "skinSvgImageViewer1";
			this.skinSvgImageViewer1.SelectedElement = null;
			this.skinSvgImageViewer1.Selection = ((System.Collections.Hashtable)(resources.GetObject("skinSvgImageViewer1.Selection")));
			this.skinSvgImageViewer1.SelectionUpdate = false;
			this.skinSvgImageViewer1.Size = new System.Drawing.Size(491, 316);
			this.skinSvgImageViewer1.SkinPalette = null;
			this.skinSvgImageViewer1.SynchronizeViewProperties = true;
			this.skinSvgImageViewer1.TabIndex = 0;
			// 
			// ceElements
			// 
			this.ceElements.Location = new System.Drawing.Point(559, 51);
			this.ceElements.Name = "ceElements";
			this.ceElements.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ceElements.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Element Name")});
			this.ceElements.Properties.DataSource = this.svgElementBindingSource;
			this.ceElements.Properties.DisplayMember = "Name";
			this.ceElements.Properties.NullText = "";
			this.ceElements.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.ceElements.Size = new System.Drawing.Size(284, 20);
			this.ceElements.StyleController = this.layoutControl1;
			this.ceElements.TabIndex = 5;
			// 
			// svgElementBindingSource
			// 
			this.svgElementBindingSource.DataSource = typeof(SkinEditor.ViewModel.SkinSvgElementWrapper);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.layoutControlGroup1.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
			this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
			this.layoutControlGroup1.AppearanceItemCaption.Options.UseForeColor = true;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lgSkinSVGImageViewer,
			this.lgProperties,
			this.emptySpaceItem3});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(879, 403);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lgSkinSVGImageViewer
			// 
			this.lgSkinSVGImageViewer.GroupBordersVisible = false;
			this.lgSkinSVGImageViewer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciPanelControl1});
			this.lgSkinSVGImageViewer.Location = new System.Drawing.Point(0, 0);
			this.lgSkinSVGImageViewer.Name = "lgSkinSVGImageViewer";
			this.lgSkinSVGImageViewer.Size = new System.Drawing.Size(523, 363);
			// 
			// lciPanelControl1
			// 
			this.lciPanelControl1.Control = this.panelControl1;
			this.lciPanelControl1.Location = new System.Drawing.Point(0, 0);
			this.lciPanelControl1.Name = "lciPanelControl1";
			this.lciPanelControl1.Size = new System.Drawing.Size(499, 339);
			this.lciPanelControl1.Text = " ";
			this.lciPanelControl1.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciPanelControl1.TextSize = new System.Drawing.Size(101, 12);
			// 
			// lgProperties
			// 
			this.lgProperties.GroupBordersVisible = false;
			this.lgProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.emptySpaceItem4,
			this.layoutControlGroup2,
			this.layoutControlGroup3});
			this.lgProperties.Location = new System.Drawing.Point(523, 0);
			this.lgProperties.Name = "lgProperties";
			this.lgProperties.Size = new System.Drawing.Size(336, 363);
			// 
			// lciCeElements
			// 
			this.lciCeElements.Control = this.ceElements;
			this.lciCeElements.Location = new System.Drawing.Point(0, 0);
			this.lciCeElements.Name = "lciCeElements";
			this.lciCeElements.Size = new System.Drawing.Size(288, 39);
			this.lciCeElements.Text = "SELECTED SHAPE";
			this.lciCeElements.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciCeElements.TextSize = new System.Drawing.Size(101, 12);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(0, 141);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(312, 198);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lciTsUseLightness
			// 
			this.lciTsUseLightness.Control = this.tsUseLightness;
			this.lciTsUseLightness.Location = new System.Drawing.Point(0, 0);
			this.lciTsUseLightness.Name = "lciTsUseLightness";
			this.lciTsUseLightness.Size = new System.Drawing.Size(288, 28);
			this.lciTsUseLightness.Text = "ALLOW COLORIZATION";
			this.lciTsUseLightness.TextSize = new System.Drawing.Size(101, 12);
			// 
			// lciTbLightness
			// 
			this.lciTbLightness.Control = this.tbLightness;
			this.lciTbLightness.Location = new System.Drawing.Point(106, 28);
			this.lciTbLightness.MaxSize = new System.Drawing.Size(182, 26);
			this.lciTbLightness.MinSize = new System.Drawing.Size(182, 26);
			this.lciTbLightness.Name = "lciTbLightness";
			this.lciTbLightness.Size = new System.Drawing.Size(182, 26);
			this.lciTbLightness.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciTbLightness.Text = "LIGHTNESS";
			this.lciTbLightness.TextSize = new System.Drawing.Size(0, 0);
			this.lciTbLightness.TextVisible = false;
			// 
			// slLighness
			// 
			this.slLighness.AllowHotTrack = false;
			this.slLighness.Location = new System.Drawing.Point(0, 28);
			this.slLighness.Name = "slLighness";
			this.slLighness.Size = new System.Drawing.Size(52, 26);
			this.slLighness.Text = "LIGHTNESS";
			this.slLighness.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.slLighness.TextSize = new System.Drawing.Size(48, 12);
			// 
			// slLightnessPrecent
			// 
			this.slLightnessPrecent.AllowHotTrack = false;
			this.slLightnessPrecent.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.slLightnessPrecent.AppearanceItemCaption.Options.UseFont = true;
			this.slLightnessPrecent.AppearanceItemCaption.Options.UseTextOptions = true;
			this.slLightnessPrecent.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.slLightnessPrecent.Location = new System.Drawing.Point(52, 28);
			this.slLightnessPrecent.MaxSize = new System.Drawing.Size(54, 0);
			this.slLightnessPrecent.MinSize = new System.Drawing.Size(54, 16);
			this.slLightnessPrecent.Name = "slLightnessPrecent";
			this.slLightnessPrecent.Size = new System.Drawing.Size(54, 26);
			this.slLightnessPrecent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.slLightnessPrecent.Text = "0.254";
			this.slLightnessPrecent.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.slLightnessPrecent.TextSize = new System.Drawing.Size(27, 13);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 363);
			this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 20);
			this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 20);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(859, 20);
			this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// svgColorWrapperBindingSource
			// 
			this.svgColorWrapperBindingSource.DataSource = typeof(DevExpress.Utils.Svg.SvgColor);
			// 
			// mvvmContext1
			// 
			this.mvvmContext1.ContainerControl = this;
			this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.ItemStateLightnessViewModel);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciCeElements});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(312, 63);
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.GroupBordersVisible = false;
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciTsUseLightness,
			this.slLighness,
			this.slLightnessPrecent,
			this.lciTbLightness});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 63);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(312, 78);
			// 
			// ItemStateLightnessView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Name = "ItemStateLightnessView";
			this.Size = new System.Drawing.Size(879, 403);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbLightness.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbLightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsUseLightness.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ceElements.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.svgElementBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lgSkinSVGImageViewer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciPanelControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lgProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciCeElements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTsUseLightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciTbLightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.slLighness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.slLightnessPrecent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.svgColorWrapperBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
		private System.Windows.Forms.BindingSource svgColorWrapperBindingSource;
		private DevExpress.XtraEditors.LookUpEdit ceElements;
		private System.Windows.Forms.BindingSource svgElementBindingSource;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.Utils.Svg.SvgImageViewer skinSvgImageViewer1;
		private SkinEditor.Common.SkinLayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup lgSkinSVGImageViewer;
		private DevExpress.XtraLayout.LayoutControlItem lciPanelControl1;
		private DevExpress.XtraLayout.LayoutControlGroup lgProperties;
		private DevExpress.XtraLayout.LayoutControlItem lciCeElements;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraEditors.TrackBarControl tbLightness;
		private DevExpress.XtraEditors.ToggleSwitch tsUseLightness;
		private DevExpress.XtraLayout.LayoutControlItem lciTsUseLightness;
		private DevExpress.XtraLayout.LayoutControlItem lciTbLightness;
		private DevExpress.XtraLayout.SimpleLabelItem slLighness;
		private DevExpress.XtraLayout.SimpleLabelItem slLightnessPrecent;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
	}
}
