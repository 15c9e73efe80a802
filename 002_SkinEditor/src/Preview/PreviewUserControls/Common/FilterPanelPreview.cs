/*
 * Shows a grid of 10,000 generated rows above a standalone filter panel that mirrors the grid's
 * active filter. OnLoad builds the rows, subscribes to the grid's filter changes and then sets a
 * starting filter, so each change to the grid filter is copied into filterPanel1. The control also
 * answers IFilterPanelDisplayOptions from the state of three checkboxes, whose handlers only force
 * the panel to lay itself out again. A fourth checkbox toggles the grid's own filter display
 * between text and visual.
 */
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraFilterEditor;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ScrollAnnotations.Preview;
using SkinEditor.Preview;
using System;
using System.Collections.Generic;

namespace SkinEditor.Preview.PreviewUserControls.Common {
    public partial class FilterPanelPreview : XtraUserControl, IFilterPanelDisplayOptions {
        public FilterPanelPreview() {
            InitializeComponent();
        }
        public override void Refresh() {
            gridControl1?.MainView?.GetViewInfo().Do(x => x.SetPaintAppearanceDirty());
            base.Refresh();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            List<DataObj> list = new List<DataObj>();
            // The fixed seed gives the same rows on every load: Value falls in 100..9999, Date is
            // within -500..499 days of now, and Name comes from StringGenerator.
            Random random = new Random(10000);
            for (int i = 0; i < 10000; i++)
                list.Add(new DataObj()
                {
                    Id = i,
                    Value = random.Next(100, 10000), 
                    Name = StringGenerator.String(random, 4),
                    Date = DateTime.Now.AddDays(random.Next(-500, 500))
                });

            gridControl1.DataSource = list;
            // Subscribed before the starting filter is set, so that assignment also reaches the
            // standalone panel.
            gridView1.ColumnFilterChanged += OnColumnFilterChanged;

            gridView1.OptionsView.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Visual;
            // The Value bounds lie inside the generated 100..9999 range, and the column names
            // match DataObj properties.
            gridView1.ActiveFilterString = "[Value] >= 1490 And [Value] <= 8514 And [Name] In ('00GJ', '00NJ', '00VY', '01AK') And (IsLastYear([Date]) Or IsThisYear([Date]))";
            gridView1.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.True;
        }

        void OnColumnFilterChanged(object sender, EventArgs e) {
            filterPanel1.FilterCriteria = gridView1.ActiveFilterCriteria;
        }
        void cbVisual_CheckedChanged(object sender, EventArgs e) {
            // Flips the style instead of reading Checked; because the grid starts in Visual and
            // the box starts checked, each click keeps the two in step. Any style other than Text
            // becomes Text.
            if(gridView1.OptionsView.FilterCriteriaDisplayStyle == FilterCriteriaDisplayStyle.Text)
                gridView1.OptionsView.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Visual;
            else
                gridView1.OptionsView.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Text;

        }
        /// <summary>
        /// Check states aren't copied into the panel; the handler only forces a layout pass, and
        /// the interface properties below return the current check state.
        /// </summary>
        void cbStatefull_CheckedChanged(object sender, EventArgs e) {
            ((FilterPanelControlDisplayOptions)filterPanel1).ForceLayoutChanged();
        }
        void cbUseGlyphs_CheckedChanged(object sender, EventArgs e) {
            ((FilterPanelControlDisplayOptions)filterPanel1).ForceLayoutChanged();
        }
        void cbCompact_CheckedChanged(object sender, EventArgs e) {
            ((FilterPanelControlDisplayOptions)filterPanel1).ForceLayoutChanged();
        }

        /// <summary>
        /// Exists to expose the protected LayoutChangedCore. The designer declares filterPanel1 as
        /// FilterPanelControl but creates this type, which is why the handlers cast it.
        /// </summary>
        class FilterPanelControlDisplayOptions : FilterPanelControl {
            internal void ForceLayoutChanged() {
                LayoutChangedCore(true);
            }
        }

        bool IFilterPanelDisplayOptions.Statefull
        {
            get
            {
                return cbStatefull.Checked;
            }
        }

        bool IFilterPanelDisplayOptions.UseGlyphsForGroupOperatorType
        {
            get
            {
                return cbUseGlyphs.Checked;
            }
        }

        /// <summary>
        /// Reads the same checkbox as the group operator option, so one box turns glyphs on or off
        /// for both operator kinds.
        /// </summary>
        bool IFilterPanelDisplayOptions.UseGlyphsForBinaryOperatorType
        {
            get
            {
                return cbUseGlyphs.Checked;
            }
        }

        bool IFilterPanelDisplayOptions.Compact
        {
            get
            {
                return cbCompact.Checked;
            }
        }

        /// <summary>
        /// Rows bound to the grid; the property names are the columns the starting filter refers
        /// to.
        /// </summary>
        public class DataObj {
            public int Id { get; set; }
            public int Value { get; set; }
            public string Name { get; set; }
            public DateTime Date { get; set; }
        }
    }
}
