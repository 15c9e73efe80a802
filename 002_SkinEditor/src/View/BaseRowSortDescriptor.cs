/*
 * Records a vertical-grid row and its chain of ancestors, exposing each by index and its depth.
 */
using System.Collections.Generic;
using DevExpress.XtraVerticalGrid.Rows;

namespace SkinEditor.View
{
    class BaseRowSortDescriptor
    {
        private List<BaseRow> rows = new List<BaseRow>();

        public BaseRowSortDescriptor(BaseRow row)
        {
            // Index 0 holds the row itself; parents follow, nearest first, ending at the top-level
            // row.
            this.rows.Add(row);
            if (row.ParentRow != null)
            {
                BaseRow baseRow = row.ParentRow;
                while (baseRow != null)
                {
                    this.rows.Add(baseRow);
                    baseRow = baseRow.ParentRow;
                }
            }
        }
        public BaseRow this[int index] { get { return this.rows[index]; } }
        /// <summary>
        /// Counts ancestors: a top-level row gives 0, its child gives 1.
        /// </summary>
        public int Level { get { return this.rows.Count -1; } }
    }
}
