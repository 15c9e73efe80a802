namespace SkinEditor.Preview.PreviewUserControls.Common {
    partial class FilterControlPreview {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            showTypeIconCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            filterEditorControl1 = new DevExpress.DataAccess.UI.FilterEditorControl();
            ((System.ComponentModel.ISupportInitialize)(showTypeIconCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            // 
            // showTypeIconCheckEdit
            // 
            showTypeIconCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            showTypeIconCheckEdit.Location = new System.Drawing.Point(12, 12);
            showTypeIconCheckEdit.Name = "showTypeIconCheckEdit";
            showTypeIconCheckEdit.Properties.Caption = "Enable the ability to compare values of one filter column with values of another column";
            showTypeIconCheckEdit.Size = new System.Drawing.Size(776, 20);
            showTypeIconCheckEdit.TabIndex = 1;
            showTypeIconCheckEdit.CheckedChanged += new System.EventHandler(OnShowOperandTypeIconChanged);
            // 
            // gridControl1
            // 
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(12, 226);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(776, 162);
            gridControl1.TabIndex = 3;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.FilterEditorCreated += new DevExpress.XtraGrid.Views.Base.FilterControlEventHandler(OnFilterEditorCreated);
            // 
            // filterEditorControl1
            // 
            filterEditorControl1.ActiveView = DevExpress.XtraFilterEditor.FilterEditorActiveView.Visual;
            filterEditorControl1.AllowAggregateEditing = DevExpress.XtraEditors.FilterControlAllowAggregateEditing.Aggregate;
            filterEditorControl1.AppearanceEmptyValueColor = System.Drawing.Color.Empty;
            filterEditorControl1.AppearanceFieldNameColor = System.Drawing.Color.Empty;
            filterEditorControl1.AppearanceGroupOperatorColor = System.Drawing.Color.Empty;
            filterEditorControl1.AppearanceOperatorColor = System.Drawing.Color.Empty;
            filterEditorControl1.AppearanceValueColor = System.Drawing.Color.Empty;
            filterEditorControl1.Dock = System.Windows.Forms.DockStyle.Top;
            filterEditorControl1.Location = new System.Drawing.Point(12, 32);
            filterEditorControl1.Name = "filterEditorControl1";
            filterEditorControl1.Size = new System.Drawing.Size(776, 194);
            filterEditorControl1.TabIndex = 4;
            filterEditorControl1.Text = "filterEditorControl1";
            filterEditorControl1.UseMenuForOperandsAndOperators = false;
            filterEditorControl1.FilterChanged += new DevExpress.XtraEditors.FilterChangedEventHandler(OnFilterChanged);
            // 
            // FilterControlPreview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Controls.Add(filterEditorControl1);
            Controls.Add(showTypeIconCheckEdit);
            Name = "FilterControlPreview";
            Padding = new System.Windows.Forms.Padding(12);
            Size = new System.Drawing.Size(800, 400);
            ((System.ComponentModel.ISupportInitialize)(showTypeIconCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }

        DevExpress.XtraEditors.CheckEdit showTypeIconCheckEdit;
        DevExpress.XtraGrid.GridControl gridControl1;
        DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        DevExpress.DataAccess.UI.FilterEditorControl filterEditorControl1;
    }
}
