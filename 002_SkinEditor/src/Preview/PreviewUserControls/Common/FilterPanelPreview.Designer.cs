namespace SkinEditor.Preview.PreviewUserControls.Common {
    partial class FilterPanelPreview {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            cbVisual = new DevExpress.XtraEditors.CheckEdit();
            cbStatefull = new DevExpress.XtraEditors.CheckEdit();
            cbUseGlyphs = new DevExpress.XtraEditors.CheckEdit();
            cbCompact = new DevExpress.XtraEditors.CheckEdit();
            separator = new System.Windows.Forms.Panel();
            filterPanel1 = new FilterPanelControlDisplayOptions();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbVisual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatefull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbUseGlyphs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbCompact.Properties)).BeginInit();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(0, 64);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(650, 274);
            gridControl1.TabIndex = 1;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            // 
            // cbVisual
            // 
            cbVisual.Dock = System.Windows.Forms.DockStyle.Top;
            cbVisual.EditValue = true;
            cbVisual.Location = new System.Drawing.Point(0, 0);
            cbVisual.Name = "cbVisual";
            cbVisual.Properties.Caption = "Enable the Visual displayMode for Grid's FilterPanel";
            cbVisual.Size = new System.Drawing.Size(650, 50);
            cbVisual.TabIndex = 3;
            cbVisual.CheckedChanged += new System.EventHandler(cbVisual_CheckedChanged);
            // 
            // cbCompact
            // 
            cbCompact.Dock = System.Windows.Forms.DockStyle.Top;
            cbCompact.Location = new System.Drawing.Point(12, 12);
            cbCompact.Name = "cbCompact";
            cbCompact.Properties.Caption = "Enable Compact mode for Standalone Filter Panel";
            cbCompact.Size = new System.Drawing.Size(772, 20);
            cbCompact.TabIndex = 3;
            cbCompact.CheckedChanged += new System.EventHandler(cbCompact_CheckedChanged);
            // 
            // cbStatefull
            // 
            cbStatefull.Dock = System.Windows.Forms.DockStyle.Top;
            cbStatefull.EditValue = false;
            cbStatefull.Location = new System.Drawing.Point(0, 0);
            cbStatefull.Name = "cbVisual";
            cbStatefull.Properties.Caption = "Enable visual states for Standalone Filter Panel";
            cbStatefull.Size = new System.Drawing.Size(650, 19);
            cbStatefull.TabIndex = 3;
            cbStatefull.CheckedChanged += new System.EventHandler(cbStatefull_CheckedChanged);
            // 
            // cbUseGlyphs
            // 
            cbUseGlyphs.Dock = System.Windows.Forms.DockStyle.Top;
            cbUseGlyphs.EditValue = false;
            cbUseGlyphs.Location = new System.Drawing.Point(0, 19);
            cbUseGlyphs.Name = "cbUseGlyphs";
            cbUseGlyphs.Properties.Caption = "Enable Glyphs for Standalone Filter Panel";
            cbUseGlyphs.Size = new System.Drawing.Size(650, 19);
            cbUseGlyphs.TabIndex = 3;
            cbUseGlyphs.CheckedChanged += new System.EventHandler(cbUseGlyphs_CheckedChanged);
            // 
            // filterPanel1
            // 
            filterPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            filterPanel1.Location = new System.Drawing.Point(0, 38);
            filterPanel1.Name = "filterPanel1";
            filterPanel1.Size = new System.Drawing.Size(650, 0);
            filterPanel1.TabIndex = 4;
            filterPanel1.Text = "filterPanel1";
            // 
            // separator
            // 
            separator.Dock = System.Windows.Forms.DockStyle.Top;
            separator.Location = new System.Drawing.Point(12, 38);
            separator.Name = "panel1";
            separator.Size = new System.Drawing.Size(772, 26);
            separator.TabIndex = 5;
            // 
            // FilterPanelPreview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Controls.Add(cbVisual);
            Controls.Add(separator);
            Controls.Add(filterPanel1);
            Controls.Add(cbStatefull);
            Controls.Add(cbUseGlyphs);
            Controls.Add(cbCompact);
            Name = "FilterPanel";
            Size = new System.Drawing.Size(800, 400);
            Padding = new System.Windows.Forms.Padding(12);
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbVisual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbStatefull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbUseGlyphs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbCompact.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        DevExpress.XtraGrid.GridControl gridControl1;
        DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        DevExpress.XtraEditors.CheckEdit cbVisual;
        DevExpress.XtraEditors.CheckEdit cbStatefull;
        DevExpress.XtraEditors.CheckEdit cbUseGlyphs;
        DevExpress.XtraEditors.CheckEdit cbCompact;
        DevExpress.XtraEditors.FilterPanelControl filterPanel1;
        System.Windows.Forms.Panel separator;
    }
}
