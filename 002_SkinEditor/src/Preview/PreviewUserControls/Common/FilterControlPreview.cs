/*
 * Shows a grid of generated records next to a standalone filter editor that edits the grid's
 * filter. On load, the designer's view is replaced by a CustomGridView. That view is bound to 20
 * records with 5 detail rows each, given a starting filter and a true/false editor on the State
 * column, and only then set as the filter editor's source. Edits made in the editor are applied
 * back to that source through OnFilterChanged. The checkbox turns operand type icons in the editor
 * on or off.
 */
using DevExpress.Data.Filtering;
using DevExpress.Mvvm.POCO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraFilterEditor;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SkinEditor.Preview;
using System;
using System.ComponentModel;

namespace SkinEditor.Preview.PreviewUserControls.Common {
    public partial class FilterControlPreview : XtraUserControl {
        CustomGridView view;
        public FilterControlPreview() {
            InitializeComponent();
        }
        public override void Refresh() {
            // Marks the main view's paint appearance dirty before repainting, so the refresh
            // recomputes appearance rather than reusing cached values; the null-conditional
            // operators skip this when there is no grid or view yet.
            gridControl1?.MainView?.GetViewInfo().Do(x => x.SetPaintAppearanceDirty());
            base.Refresh();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Replaces the designer-created view as MainView; the filter editor below is pointed
            // at this new view.
            view = new CustomGridView();
            gridControl1.MainView = view;
            gridControl1.DataSource = GetData(20, 5);
            view.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
            view.OptionsView.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Visual;
            view.OptionsFilter.FilterEditorAggregateEditing = FilterControlAllowAggregateEditing.Aggregate;
            // The starting filter includes an Avg over the Details collection, which fits the
            // Aggregate editing mode set just above.
            view.ActiveFilterString = "[State] = true OR [Value] In (1, 2, 5, 11, 15, 19) And Contains([Text], '1') AND [Details].Avg([Amount]) > 4 AND [] = ?";
            // Runs after the data source is bound because AssignEditor looks up the State column
            // by field name.
            AssignEditor();
            filterEditorControl1.SourceControl = view;
            filterEditorControl1.ShowGroupCommandsIcon = true;
        }
        void AssignEditor() {
            RepositoryItemImageComboBox editor = new RepositoryItemImageComboBox();
            editor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // Two items whose values are true and false, matching the bool State property; no
            // images or descriptions are given.
            editor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(true));
            editor.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(false));
            gridControl1.RepositoryItems.Add(editor);
            view.Columns["State"].ColumnEdit = editor;
        }
        void OnShowOperandTypeIconChanged(object sender, EventArgs e) {
            CheckEdit edit = sender as CheckEdit;
            filterEditorControl1.ShowOperandTypeIcon = edit.Checked;
        }
        void OnFilterChanged(object sender, FilterChangedEventArgs e) {
            // Pushes the editor's current criteria to its source on every change, so the grid
            // refilters while the user edits.
            filterEditorControl1.ApplyFilter();
        }
        void OnFilterEditorCreated(object sender, FilterControlEventArgs e) {
            GridView view = sender as GridView;
            e.FilterEditor.SourceControl = view.DataSource;
        }
        BindingList<Record> GetData(int count, int detailCount) {
            BindingList<Record> retVal = new BindingList<Record>();
            // For i = 3, Dt is DateTime.MinValue and State is false because 3 is odd, and Value is
            // 3. Each of its 5 details has ParentID 3 and Amount 15, so [Details].Avg([Amount]) is
            // 15 and passes the > 4 part of the starting filter. Only i = 0, whose average is 0,
            // fails that part.
            for (int i = 0; i < count; i++) {
                retVal.Add(new Record(i)
                {
                    Text = string.Format("Text {0}", i),
                    Info = string.Format("Info {0}", i),
                    Dt = i % 2 == 0 ? DateTime.Now.AddDays(i) : DateTime.MinValue,
                    State = i % 2 == 0,
                    Value = (decimal)i,
                    Detail = new Detail(i)
                });
                BindingList<Detail> details = new BindingList<Detail>();
                for (int j = 0; j < detailCount; j++)
                    details.Add(new Detail(j)
                    {
                        ParentID = i,
                        Info = new Info(j)
                        {
                            Text = string.Format("Text {0}", j),
                            Subject = string.Format("Subject {0}", j),
                            Description = string.Format("Description {0}", j),
                        },
                        Amount = i * 5
                    });
                // The Details list is separate from the single Detail property, which holds a
                // Detail built from the record's index.
                retVal[i].Details = details;
            } return retVal;
        }
    }
}
