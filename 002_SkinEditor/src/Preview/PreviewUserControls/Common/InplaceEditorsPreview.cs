/*
 * Builds a fixed ten-row grid whose columns each show a different in-place editor, and lets a
 * caller skin it through SetLookAndFeel. The constructor creates editors, columns and data in one
 * pass; the grid binds columns to table columns by matching names.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace SkinEditor.Preview.PreviewUserControls.Common {
    /// <summary>
    /// Grid whose cells use in-place editors (text, check, date, spin, progress) for the editors
    /// preview.
    /// </summary>
    public class InplaceEditorsPreview : XtraUserControl {
        readonly GridControl gridControl1;
        readonly GridView gridView1;

        public InplaceEditorsPreview() {
            gridControl1 = new GridControl() { Dock = DockStyle.Fill };
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            // Registering the editors in the grid's RepositoryItems lets the columns below use
            // them through ColumnEdit; the "Name" column has none and uses the grid's default text
            // editor.
            var checkEdit = new RepositoryItemCheckEdit();
            var dateEdit = new RepositoryItemDateEdit();
            var spinEdit = new RepositoryItemSpinEdit();
            var progressBar = new RepositoryItemProgressBar();
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { checkEdit, dateEdit, spinEdit, progressBar });
            // Each FieldName must equal a DataTable column name added below, or that column stays
            // empty.
            gridView1.Columns.AddRange(new GridColumn[] {
                new GridColumn() { FieldName = "Name", Caption = "Text", Visible = true, VisibleIndex = 0 },
                new GridColumn() { FieldName = "Checked", Caption = "Check", Visible = true, VisibleIndex = 1, ColumnEdit = checkEdit },
                new GridColumn() { FieldName = "Date", Caption = "Date", Visible = true, VisibleIndex = 2, ColumnEdit = dateEdit },
                new GridColumn() { FieldName = "Count", Caption = "Spin", Visible = true, VisibleIndex = 3, ColumnEdit = spinEdit },
                new GridColumn() { FieldName = "Progress", Caption = "Progress", Visible = true, VisibleIndex = 4, ColumnEdit = progressBar } });
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Checked", typeof(bool));
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Count", typeof(int));
            table.Columns.Add("Progress", typeof(int));
            // Row i gets "Row i+1", checked on even i, today plus i days, and i*10 for both Spin
            // and Progress; for example, i = 3 gives "Row 4", false, today+3, 30, 30.
            for(int i = 0; i < 10; i++)
                table.Rows.Add("Row " + (i + 1), i % 2 == 0, DateTime.Today.AddDays(i), i * 10, i * 10);
            gridControl1.DataSource = table;
            Controls.Add(gridControl1);
        }
        /// <summary>
        /// Both the control and the grid get the skin as their parent look and feel.
        /// </summary>
        public void SetLookAndFeel(UserLookAndFeel skinLookAndFeel) {
            LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
            gridControl1.LookAndFeel.ParentLookAndFeel = skinLookAndFeel;
        }
    }
}
