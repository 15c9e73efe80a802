using SkinEditor.Preview.Common;
namespace SkinEditor.Preview {
    partial class PreviewMap {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraMap.MapOverlay mapOverlay1 = new DevExpress.XtraMap.MapOverlay();
            DevExpress.XtraMap.MapOverlayImageItem mapOverlayImageItem1 = new DevExpress.XtraMap.MapOverlayImageItem();
            DevExpress.XtraMap.MapOverlayTextItem mapOverlayTextItem1 = new DevExpress.XtraMap.MapOverlayTextItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkShowEditorPanel = new System.Windows.Forms.CheckBox();
            this.chkOverlays = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.colorEdit3 = new DevExpress.XtraEditors.ColorEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.colorEdit2 = new DevExpress.XtraEditors.ColorEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.colorEdit1 = new DevExpress.XtraEditors.ColorEdit();
            this.chkSkinBackground = new System.Windows.Forms.CheckBox();
            this.rbGdiPlus = new System.Windows.Forms.RadioButton();
            this.rbDirectX = new System.Windows.Forms.RadioButton();
            this.chkCountries = new System.Windows.Forms.CheckBox();
            this.chkItemsLayer = new System.Windows.Forms.CheckBox();
            this.cmbImageTilesKind = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.chkSearch = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mapControl1 = new DevExpress.XtraMap.MapControl();
            this.xtraTabControl1 = new SkinEditor.Preview.Common.SkinXtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.skinRootPanel1 = new SkinRootPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.skinRootPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chkShowEditorPanel);
            this.splitContainer1.Panel1.Controls.Add(this.chkOverlays);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.colorEdit3);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.colorEdit2);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.colorEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.chkSkinBackground);
            this.splitContainer1.Panel1.Controls.Add(this.rbGdiPlus);
            this.splitContainer1.Panel1.Controls.Add(this.rbDirectX);
            this.splitContainer1.Panel1.Controls.Add(this.chkCountries);
            this.splitContainer1.Panel1.Controls.Add(this.chkItemsLayer);
            this.splitContainer1.Panel1.Controls.Add(this.cmbImageTilesKind);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.chkSearch);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mapControl1);
            this.splitContainer1.Size = new System.Drawing.Size(703, 368);
            this.splitContainer1.SplitterDistance = 80;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 23;
            // 
            // chkShowEditorPanel
            // 
            this.chkShowEditorPanel.AutoSize = true;
            this.chkShowEditorPanel.Location = new System.Drawing.Point(475, 24);
            this.chkShowEditorPanel.Name = "chkShowEditorPanel";
            this.chkShowEditorPanel.Size = new System.Drawing.Size(102, 21);
            this.chkShowEditorPanel.TabIndex = 44;
            this.chkShowEditorPanel.Text = "Editor Panel";
            this.chkShowEditorPanel.UseVisualStyleBackColor = true;
            this.chkShowEditorPanel.CheckedChanged += new System.EventHandler(this.chkShowEditorPanel_CheckedChanged);
            // 
            // chkOverlays
            // 
            this.chkOverlays.AutoSize = true;
            this.chkOverlays.Location = new System.Drawing.Point(367, 45);
            this.chkOverlays.Name = "chkOverlays";
            this.chkOverlays.Size = new System.Drawing.Size(121, 21);
            this.chkOverlays.TabIndex = 43;
            this.chkOverlays.Text = "Show Overlays";
            this.chkOverlays.UseVisualStyleBackColor = true;
            this.chkOverlays.CheckedChanged += new System.EventHandler(this.chkOverlays_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(585, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 42;
            this.label3.Text = "Select";
            // 
            // colorEdit3
            // 
            this.colorEdit3.EditValue = System.Drawing.Color.Empty;
            this.colorEdit3.Location = new System.Drawing.Point(631, 55);
            this.colorEdit3.Name = "colorEdit3";
            this.colorEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit3.Size = new System.Drawing.Size(100, 22);
            this.colorEdit3.TabIndex = 41;
            this.colorEdit3.ColorChanged += new System.EventHandler(this.colorEdit1_ColorChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(581, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 40;
            this.label4.Text = "Highlight";
            // 
            // colorEdit2
            // 
            this.colorEdit2.EditValue = System.Drawing.Color.Empty;
            this.colorEdit2.Location = new System.Drawing.Point(631, 29);
            this.colorEdit2.Name = "colorEdit2";
            this.colorEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit2.Size = new System.Drawing.Size(100, 22);
            this.colorEdit2.TabIndex = 39;
            this.colorEdit2.ColorChanged += new System.EventHandler(this.colorEdit1_ColorChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(585, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 17);
            this.label5.TabIndex = 38;
            this.label5.Text = "Normal";
            // 
            // colorEdit1
            // 
            this.colorEdit1.EditValue = System.Drawing.Color.Empty;
            this.colorEdit1.Location = new System.Drawing.Point(631, 3);
            this.colorEdit1.Name = "colorEdit1";
            this.colorEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.colorEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.colorEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit1.Size = new System.Drawing.Size(100, 22);
            this.colorEdit1.TabIndex = 37;
            this.colorEdit1.ColorChanged += new System.EventHandler(this.colorEdit1_ColorChanged);
            // 
            // chkSkinBackground
            // 
            this.chkSkinBackground.AutoSize = true;
            this.chkSkinBackground.Location = new System.Drawing.Point(475, 45);
            this.chkSkinBackground.Name = "chkSkinBackground";
            this.chkSkinBackground.Size = new System.Drawing.Size(133, 21);
            this.chkSkinBackground.TabIndex = 7;
            this.chkSkinBackground.Text = "Skin Background";
            this.chkSkinBackground.UseVisualStyleBackColor = true;
            this.chkSkinBackground.CheckedChanged += new System.EventHandler(this.chkCustomElementBackground_CheckedChanged);
            // 
            // rbGdiPlus
            // 
            this.rbGdiPlus.AutoSize = true;
            this.rbGdiPlus.Location = new System.Drawing.Point(71, 49);
            this.rbGdiPlus.Name = "rbGdiPlus";
            this.rbGdiPlus.Size = new System.Drawing.Size(72, 21);
            this.rbGdiPlus.TabIndex = 6;
            this.rbGdiPlus.TabStop = true;
            this.rbGdiPlus.Text = "GdiPlus";
            this.rbGdiPlus.UseVisualStyleBackColor = true;
            this.rbGdiPlus.CheckedChanged += new System.EventHandler(this.rbGdiPlus_CheckedChanged);
            // 
            // rbDirectX
            // 
            this.rbDirectX.AutoSize = true;
            this.rbDirectX.Location = new System.Drawing.Point(6, 49);
            this.rbDirectX.Name = "rbDirectX";
            this.rbDirectX.Size = new System.Drawing.Size(73, 21);
            this.rbDirectX.TabIndex = 5;
            this.rbDirectX.TabStop = true;
            this.rbDirectX.Text = "DirectX";
            this.rbDirectX.UseVisualStyleBackColor = true;
            this.rbDirectX.CheckedChanged += new System.EventHandler(this.rbDirectX_CheckedChanged);
            // 
            // chkCountries
            // 
            this.chkCountries.AutoSize = true;
            this.chkCountries.Location = new System.Drawing.Point(367, 24);
            this.chkCountries.Name = "chkCountries";
            this.chkCountries.Size = new System.Drawing.Size(126, 21);
            this.chkCountries.TabIndex = 4;
            this.chkCountries.Text = "Show Countries";
            this.chkCountries.UseVisualStyleBackColor = true;
            this.chkCountries.CheckedChanged += new System.EventHandler(this.chkCountries_CheckedChanged);
            // 
            // chkItemsLayer
            // 
            this.chkItemsLayer.AutoSize = true;
            this.chkItemsLayer.Location = new System.Drawing.Point(367, 4);
            this.chkItemsLayer.Name = "chkItemsLayer";
            this.chkItemsLayer.Size = new System.Drawing.Size(112, 21);
            this.chkItemsLayer.TabIndex = 3;
            this.chkItemsLayer.Text = "Show Shapes";
            this.chkItemsLayer.UseVisualStyleBackColor = true;
            this.chkItemsLayer.CheckedChanged += new System.EventHandler(this.chkItemsLayer_CheckedChanged);
            // 
            // cmbImageTilesKind
            // 
            this.cmbImageTilesKind.FormattingEnabled = true;
            this.cmbImageTilesKind.Items.AddRange(new object[] {
            "None",
            "Bing Road",
            "Bing Area",
            "Bing Hybrid",
            "OpenStreet"});
            this.cmbImageTilesKind.Location = new System.Drawing.Point(139, 20);
            this.cmbImageTilesKind.Name = "cmbImageTilesKind";
            this.cmbImageTilesKind.Size = new System.Drawing.Size(121, 24);
            this.cmbImageTilesKind.TabIndex = 1;
            this.cmbImageTilesKind.Text = "None";
            this.cmbImageTilesKind.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(136, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "ImageTiles";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "None",
            "Gradient colors",
            "Palette colors",
            "Criterion colors"});
            this.comboBox1.Location = new System.Drawing.Point(3, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 24);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Text = "None";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // chkSearch
            // 
            this.chkSearch.AutoSize = true;
            this.chkSearch.Location = new System.Drawing.Point(475, 5);
            this.chkSearch.Name = "chkSearch";
            this.chkSearch.Size = new System.Drawing.Size(104, 21);
            this.chkSearch.TabIndex = 0;
            this.chkSearch.Text = "SearchPanel";
            this.chkSearch.UseVisualStyleBackColor = true;
            this.chkSearch.CheckedChanged += new System.EventHandler(this.chkSearch_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Colorizer";
            // 
            // mapControl1
            // 
            this.mapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl1.Location = new System.Drawing.Point(0, 0);
            this.mapControl1.Name = "mapControl1";
            this.mapControl1.Measurements.ShowToolbar = true;
            mapOverlayImageItem1.Image = global::SkinEditor.Properties.Resources.NugetPackageIcon;
            mapOverlayImageItem1.Margin = new System.Windows.Forms.Padding(5);
            mapOverlayImageItem1.Padding = new System.Windows.Forms.Padding(3);
            mapOverlayTextItem1.Margin = new System.Windows.Forms.Padding(5);
            mapOverlayTextItem1.Padding = new System.Windows.Forms.Padding(3);
            mapOverlayTextItem1.Text = "Overlay test text, text, text. More text!";
            mapOverlayTextItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            mapOverlay1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            mapOverlay1.Items.Add(mapOverlayImageItem1);
            mapOverlay1.Items.Add(mapOverlayTextItem1);
            mapOverlay1.Margin = new System.Windows.Forms.Padding(10);
            mapOverlay1.Padding = new System.Windows.Forms.Padding(5);
            mapOverlay1.Visible = false;
            this.mapControl1.Overlays.Add(mapOverlay1);
            this.mapControl1.Size = new System.Drawing.Size(703, 285);
            this.mapControl1.TabIndex = 22;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(20, 20);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(725, 418);
            this.xtraTabControl1.TabIndex = 24;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.skinRootPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(723, 388);
            this.xtraTabPage1.Text = "MAIN";
            // 
            // skinRootPanel1
            // 
            this.skinRootPanel1.Controls.Add(this.panelControl1);
            this.skinRootPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinRootPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinRootPanel1.Name = "skinRootPanel1";
            this.skinRootPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.skinRootPanel1.Size = new System.Drawing.Size(723, 388);
            this.skinRootPanel1.TabIndex = 23;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.splitContainer1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(10, 10);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(703, 368);
            this.panelControl1.TabIndex = 0;
            // 
            // PreviewMap
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(97)))), ((int)(((byte)(97)))));
            this.Appearance.Options.UseBackColor = true;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "PreviewMap";
            this.Size = new System.Drawing.Size(765, 458);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.skinRootPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraMap.VectorItemsLayer itemsLayer = new DevExpress.XtraMap.VectorItemsLayer();
        private DevExpress.XtraMap.MapItemStorage itemStorage = new DevExpress.XtraMap.MapItemStorage();
        private System.IO.Stream dbfStream;
        private System.IO.Stream shpStream;
        private DevExpress.XtraMap.ImageLayer tilesLayer = new DevExpress.XtraMap.ImageLayer();
        private DevExpress.XtraMap.VectorItemsLayer shapeFileLayer = new DevExpress.XtraMap.VectorItemsLayer();
        private DevExpress.XtraMap.InformationLayer informationLayer = new DevExpress.XtraMap.InformationLayer();
        private System.Windows.Forms.CheckBox chkSearch;
        private System.Windows.Forms.CheckBox chkItemsLayer;
        private System.Windows.Forms.ComboBox cmbImageTilesKind;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkCountries;
        private System.Windows.Forms.CheckBox chkOverlays;
        private DevExpress.XtraMap.BingMapDataProvider bingDataProvider;
        private System.Windows.Forms.RadioButton rbGdiPlus;
        private System.Windows.Forms.RadioButton rbDirectX;
        private System.Windows.Forms.CheckBox chkSkinBackground;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ColorEdit colorEdit3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ColorEdit colorEdit2;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ColorEdit colorEdit1;
        private DevExpress.XtraMap.OpenStreetMapDataProvider openStreetProvider;
        private DevExpress.XtraMap.MapCallout coloredCallout;
        private SkinXtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private SkinRootPanel skinRootPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.CheckBox chkShowEditorPanel;
        private DevExpress.XtraMap.MapCustomElement coloredCustomElement;
        private DevExpress.XtraMap.ColorScaleLegend legend = new DevExpress.XtraMap.ColorScaleLegend();
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraMap.MapControl mapControl1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
    }
}
