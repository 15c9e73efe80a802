/*
 * Shows a VirtualObject's properties in a DevExpress property grid and regroups the property rows
 * under nested category rows built from each property's CategoryFromSetting path, split on '→'.
 * Rows are identified across rebuilds by the caption path from GetRowFullPath. That path keys the
 * ExpandState dictionary, restores focus and selection after a data source change, and resolves
 * the expanded and selected info passed to UpdateExpandedInfo and UpdateSelectedInfo. The
 * IsUpdating flag brackets bulk updates, so expansion tracking and the SelectedRowsChanged and
 * ExpandedRowsChanged events stay quiet until each update finishes. Applying a find filter expands
 * all rows after snapshotting which ones were expanded, and clearing the filter restores that
 * snapshot.
 */
using DevExpress.Mvvm;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Frames;
using DevExpress.XtraVerticalGrid.Internal;
using DevExpress.XtraVerticalGrid.Painters;
using DevExpress.XtraVerticalGrid.Rows;
using SkinEditor.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SkinEditor.View {
    public class SkinPropertyGridControl : PropertyGridControl {

        /// <summary>
        /// The skin is captured once, from the active look and feel at construction, and
        /// InitCategoryAppearance reads its colors.
        /// </summary>
        internal DevExpress.Skins.Skin currentSkin;

        public SkinPropertyGridControl() {
            this.currentSkin = CommonSkins.GetSkin(this.LookAndFeel.ActiveLookAndFeel);
            this.OptionsView.MinRowAutoHeight = SkinPropertyGridControl.CategoryHeight;
            // NoSort keeps rows in their source order, so the category moves done by
            // SetCategoryToRows are not reordered alphabetically.
            this.OptionsBehavior.PropertySort = PropertySort.NoSort;
            this.DataSourceChanged += OnDataSourceChanged;

            this.InitCategoryAppearance();

            OptionsMenu.EnableContextMenu = false;
        }


        public const int CategoryHeight = 24;

        /// <summary>
        /// Last known expanded state per row, keyed by full caption path, so expansion survives row
        /// rebuilds in OnDataSourceChanged.
        /// </summary>
        private readonly Dictionary<string, bool> ExpandState = new Dictionary<string, bool>();


        #region Methods
        /// <summary>
        /// Moves one property row under the category chain named by categoryFromSetting, creating
        /// any missing category rows. For "A→B", segment A is looked up in the dictionary and, if
        /// absent, added as a top-level CategoryRow. B is then found or created as a child of A,
        /// and the property row is moved under B. Newly created rows are stored in
        /// categoryRowDictionary, so later properties with the same path reuse them. The method
        /// returns early if there is no row for the property or the setting is empty.
        /// </summary>
        private void SetCategoryToProperty(string propertyName, string categoryFromSetting, Dictionary<string, BaseRow> categoryRowDictionary) {
            BaseRow propertyRow = GetRowByFieldName(propertyName);
            if (propertyRow == null) {
                return;
            }

            if (string.IsNullOrEmpty(categoryFromSetting)) {
                return;
            }

            string[] path = categoryFromSetting.Split('→');
            BaseRow leafRow = null;
            BaseRow row = null;

            for (int i = 0; i < path.Length; i++) {
                if (!categoryRowDictionary.TryGetValue(NavigationHelper.GetKeyFromSplit(path, i), out row)) {
                    row = new CategoryRow(path[i]) { Height = CategoryHeight };
                    // The tag holds the same key used in the dictionary.
                    row.Tag = NavigationHelper.GetKeyFromSplit(path, i);
                    if (leafRow == null) {
                        this.Rows.Add(row);
                    } else {
                        leafRow.ChildRows.Add(row);
                    }
                    leafRow = row;

                    categoryRowDictionary.Add(NavigationHelper.GetKeyFromSplit(path, i), leafRow);
                } else {
                    leafRow = row;
                }
            }

            // The row is detached from its current parent first, because a row cannot sit in two
            // child collections.
            propertyRow.ParentRow.ChildRows.Remove(propertyRow);
            leafRow.ChildRows.Add(propertyRow);
        }

        private void SetCategoryVisible(string caption, bool visible, bool hideEmptyOnly = false) {
            var op = new ChangeVisibilityCategoryRowOperation(caption, visible, hideEmptyOnly);
            this.RowsIterator.DoOperation(op);
        }

        /// <summary>
        /// The ApplyFont call on each appearance of the find panel and its buttons and edit box
        /// gives the panel the same font treatment as the rest of the grid.
        /// </summary>
        protected override DevExpress.Utils.IFindPanel CreateFindPanelCore() {
            var panel = base.CreateFindPanelCore() as DevExpress.XtraVerticalGrid.Internal.FindControl;
            panel.Appearance.ApplyFont();
            panel.ClearButton.Appearance.ApplyFont();
            panel.CloseButton.Appearance.ApplyFont();
            panel.FindButton.Appearance.ApplyFont();
            panel.FindEdit.Properties.Appearance.ApplyFont();
            return panel;
        }

        protected override VGridPainter CreatePainterCore(PaintEventHelper eventHelper) {
            return new VGridPainterEx(this, eventHelper);
        }

        protected override SelectedManager CreateSelectedManager() {
            return new CustomSelectedManager(this);
        }

        protected override DevExpress.XtraVerticalGrid.ViewInfo.BaseViewInfo CreateViewInfo(bool isPrinting) {
            return new MySingleViewInfo(this, isPrinting);
        }

        /// <summary>
        /// Resolves a path produced by GetRowFullPath back to a row; the result is null when no row
        /// matches.
        /// </summary>
        protected BaseRow GetRowByFullPath(string path) {
            FindRowByFullPathOperation rowOp = new FindRowByFullPathOperation(path, false);
            this.RowsIterator.DoOperation(rowOp);
            return rowOp.Row;
        }

        protected BaseRow GetRowByPropertyDescriptor(PropertyDescriptor descriptor) {
            FindRowByPropertyDescriptorOperation op = new FindRowByPropertyDescriptorOperation(descriptor);
            RowsIterator.DoOperation(op);
            return op.Row;
        }

        protected void InitCategoryAppearance() {
            // When the skin is null, the fallback is default(Color), which is the empty color.
            Appearance.Category.BackColor = this.currentSkin.Get(x => x.GetSystemColor(SystemColors.Control), default(Color));
            Appearance.Category.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            Appearance.SelectedCategory.BackColor = this.currentSkin.Get(x => x.Colors["Highlight"], default(Color));
            Appearance.SelectedCategory.ForeColor = this.currentSkin.Get(x => x.Colors["HighlightText"], default(Color));

            // The Use* flags must be set, or these appearance colors are ignored in favor of the
            // defaults.
            Appearance.Category.Options.UseBackColor = Appearance.SelectedCategory.Options.UseBackColor = true;
            Appearance.Category.Options.UseForeColor = Appearance.SelectedCategory.Options.UseForeColor = true;
        }

        protected override void RaiseShownEditor() {
            base.RaiseShownEditor();
            // The editor's font is swapped for its skin font each time an editor is shown.
            this.ActiveEditor.Font = this.ActiveEditor.Font.GetSkinFont();

            var comboBox = this.ActiveEditor.Properties as RepositoryItemComboBox;
            if (comboBox != null) {
                comboBox.AppearanceDropDown.ApplyFont();
                // Sets the drop-down height to the item count so every item is visible without
                // scrolling.
                comboBox.DropDownRows = comboBox.Items.Count;
            }
        }

        protected override IComparer VisibleRowsComparer {
            get {
                // A new comparer instance is created on each access.
                return new PGridRowComparer();
            }
        }

        /// <summary>
        /// Builds the caption path from the root down. A row "Color" under "Appearance" under
        /// "Common" gives "Common→Appearance→Color", and a null row gives the empty string. Rows
        /// with identical captions under identical parents share a path.
        /// </summary>
        internal static string GetRowFullPath(BaseRow row) {
            List<string> path = new List<string>();
            if (row == null) {
                return string.Empty;
            }

            path.Add(row.Properties.Caption);
            for (BaseRow parent = row.ParentRow; parent != null; parent = parent.ParentRow) {
                path.Add(parent.Properties.Caption);
            }
            path.Reverse();

            return string.Join('→'.ToString(), path);
        }
        #endregion //Methods

        #region DX Methods
        public bool CanResetValue(BaseRow row) {
            if (row == null || row.Properties == null) {
                return false;
            }
            return base.CanResetDefaultValue(row.Properties);
        }

        /// <summary>
        /// The empty body means copying to the clipboard does nothing.
        /// </summary>
        public override void CopyToClipboard() {
        }

        public BaseRow[] GetExpandedRows() {
            return this.VisibleRows.Cast<BaseRow>().Where(row => row.Expanded).ToArray();
        }

        /// <summary>
        /// Focuses, selects and scrolls to the row found by navigation name; nothing happens if no
        /// row matches. IsUpdating suppresses the events while the selection changes, and each
        /// event is raised once afterward. Setting IsReady to false forces the view info to
        /// recalculate before the repaint.
        /// </summary>
        public void NavigateTo(string row) {
            FindRowByNavigationNameOperation op = new FindRowByNavigationNameOperation(row);
            RowsIterator.DoOperation(op);
            if (op.Row != null) {
                IsUpdating = true;
                ClearSelection();
                FocusedRow = op.Row;
                SelectRow(op.Row);
                MakeRowVisible(op.Row);
                IsUpdating = false;
                RaiseSelectedRowsChanged();
                RaiseExpandedRowsChanged();
                ViewInfo.IsReady = false;
                Invalidate();
            }
        }

        public void ResetValue(BaseRow row) {
            base.ResetDefaultValue(row);
        }

        /// <summary>
        /// Only runs when SelectedObject is a VirtualObject. The dictionary is seeded with the
        /// existing top-level category rows, keyed and tagged by caption, so settings that name
        /// those categories reuse them instead of creating duplicates.
        /// </summary>
        public void SetCategoryToRows() {
            var obj = this.SelectedObject as VirtualObject;
            if (obj == null) {
                return;
            }

            Dictionary<string, BaseRow> categoryRowDictionary = new Dictionary<string, BaseRow>();
            foreach (BaseRow row in this.Rows) {
                if (row is CategoryRow) {
                    categoryRowDictionary.Add(row.Properties.Caption, row);
                    row.Tag = row.Properties.Caption;
                }
            }

            foreach (PropertyDescriptor prop in obj.Properties) {
                var virtualObjectProperty = prop as VirtualObjectPropertyDescriptorBase;
                var otherSkinProperty = prop as OtherSkinPropertyDescriptor;

                if (virtualObjectProperty != null) {
                    SetCategoryToProperty(prop.Name, virtualObjectProperty.CategoryFromSetting, categoryRowDictionary);
                }

                if (otherSkinProperty != null) {
                    SetCategoryToProperty(prop.Name, otherSkinProperty.CategoryFromSetting, categoryRowDictionary);
                }
            }

            //Custom rows
            SetCategoryVisible("Inactive Colors", false, true);
            // With the call above, this hides the "Inactive Colors" and "Inactive Properties"
            // categories, passing hideEmptyOnly as true.
            SetCategoryVisible("Inactive Properties", false, true);
        }

        public override void UpdateRows() {
            // The base rebuild discards the custom grouping, so the categories are applied again
            // afterward.
            base.UpdateRows();
            SetCategoryToRows();
        }
        #endregion //DX Methods

        #region events
        public event EventHandler SelectedRowsChanged;

        public event EventHandler ExpandedRowsChanged;

        /// <summary>
        /// Does nothing while IsUpdating is set; bulk operations raise the event themselves once
        /// they finish.
        /// </summary>
        protected internal void RaiseSelectedRowsChanged() {
            if (IsUpdating)
                return;
            SelectedRowsChanged.Do(handler => handler(this, new EventArgs()));
        }

        protected internal void RaiseExpandedRowsChanged() {
            if (IsUpdating)
                return;
            ExpandedRowsChanged.Do(handler => handler(this, new EventArgs()));
        }
        #endregion //events

        #region Events
        protected override void OnRowChanged(BaseRow row, VGridRows rows, RowProperties rowProperties, RowChangeTypeEnum changeType) {
            base.OnRowChanged(row, rows, rowProperties, changeType);
            // Only user-driven expansion changes are recorded; changes made during an update are
            // not stored in ExpandState.
            if (!IsUpdating && changeType == RowChangeTypeEnum.Expanded) {
                string path = GetRowFullPath(row);

                bool expandState;
                if (!ExpandState.TryGetValue(path, out expandState)) {
                    ExpandState.Add(path, row.Expanded);
                } else {
                    ExpandState[path] = row.Expanded;
                }
                RaiseExpandedRowsChanged();
            }
        }

        /// <summary>
        /// Snapshot of the rows that were expanded before a find filter forced every row open.
        /// </summary>
        private List<BaseRow> preFilterExpandedRows = null;
        /// <summary>
        /// Ensures the snapshot is taken only on the first criteria change of a filter session.
        /// Later keystrokes would otherwise capture the all-expanded state.
        /// </summary>
        private bool shouldSaveExpandOnFilter = true;

        protected override void FilterCriteriaChanged() {
            base.FilterCriteriaChanged();

            // A cleared filter with a snapshot restores the prior expansion and scrolls the
            // selected rows into view. Any other criteria change snapshots the expansion if needed
            // and then expands everything, so matches are not hidden inside collapsed rows.
            if (FindFilterCriteria == null && preFilterExpandedRows != null) {
                shouldSaveExpandOnFilter = true;

                this.CollapseAllRows(this.Rows, preFilterExpandedRows);
                foreach (var row in this.GetSelectedRows()) {
                    this.MakeRowVisible(row);
                }
                preFilterExpandedRows = null;
            } else {
                if (shouldSaveExpandOnFilter) {
                    shouldSaveExpandOnFilter = false;
                    preFilterExpandedRows = this.VisibleRows.Cast<BaseRow>().Where(row => row.Expanded).ToList();
                }
                ExpandAllRows();
            }
        }
        #endregion //Events

        #region Other methods
        /// <summary>
        /// Sets each row's Expanded to whether it is in expandedRows, recursing into children.
        /// Passing an empty list collapses the whole tree.
        /// </summary>
        private void CollapseAllRows(VGridRows rows, IEnumerable<BaseRow> expandedRows) {
            foreach (BaseRow row in rows) {
                row.Expanded = expandedRows.Contains(row);
                if (row.HasChildren) {
                    this.CollapseAllRows(row.ChildRows, expandedRows);
                }
            }
        }
        #endregion //Other methods

        #region Expanded/Selected Info change
        bool isUpdating;
        internal bool IsUpdating
        {
            get { return isUpdating; }
            set { isUpdating = value; }
        }

        /// <summary>
        /// Rebuilds the rows for a new data source while keeping focus, selection and expansion.
        /// The focused and selected rows are captured as paths first, because the rows are looked
        /// up again by path after RetrieveFields and SetCategoryToRows. Expansion is then reapplied
        /// from ExpandState entries marked true. Events are suppressed for the whole rebuild and
        /// raised once at the end.
        /// </summary>
        private void OnDataSourceChanged(object sender, EventArgs e) {
            isUpdating = true;
            // With no focused row, the path falls back to empty.
            string focusedRowInfo = this.FocusedRow.Get(row => GetRowFullPath(row), string.Empty);
            string[] selectedRowInfo = (from row in this.GetSelectedRows() select SkinPropertyGridControl.GetRowFullPath(row)).ToArray();

            this.RetrieveFields(true);

            SetCategoryToRows();
            this.CollapseAllRows(this.Rows, new BaseRow[] { });

            BaseRow focusedRow = this.GetRowByFullPath(focusedRowInfo);
            // This query is deferred, so the paths are resolved when the loop below runs, after
            // the collapse and re-expansion.
            var selectedRows = from path in selectedRowInfo select this.GetRowByFullPath(path) into row where row != null select row;

            this.ClearSelection();
            this.CollapseAllRows();

            foreach (var path in from key in ExpandState.Keys where ExpandState[key] == true select key) {
                var row = this.GetRowByFullPath(path);
                if (row != null) {
                    row.Expanded = true;
                }
            }

            foreach (var row in selectedRows) {
                this.SelectRow(row);
            }
            this.FocusedRow = focusedRow;

            IsUpdating = false;
            RaiseSelectedRowsChanged();
            RaiseExpandedRowsChanged();
            this.ViewInfo.IsReady = false;
            this.Invalidate();
        }

        /// <summary>
        /// Replaces ExpandState with the incoming rows, all marked as expanded, and applies that
        /// state to the tree. Rows are given either as row objects, which are converted to paths,
        /// or directly as paths in ExpandedInfoPath. Paths that resolve to no row are still stored,
        /// so they apply if such a row appears after a later rebuild. Reentrant calls during an
        /// update are ignored.
        /// </summary>
        public void UpdateExpandedInfo(PropertyGridExpandedInfo expandedInfo) {
            if (IsUpdating) {
                return;
            }
            IsUpdating = true;

            if (expandedInfo.ExpandedInfoPath == null) {
                var pathOfExpandedRows = from entry in expandedInfo.ExpandedRows select entry.Get(rowInfo => rowInfo.Row, null).Get(row => GetRowFullPath(row), string.Empty);
                var rowsToExpand = from path in pathOfExpandedRows let row = this.GetRowByFullPath(path) where row != null select row;

                ExpandState.Clear();
                foreach (var path in pathOfExpandedRows) {
                    ExpandState.Add(path, true);
                }

                this.CollapseAllRows(this.Rows, rowsToExpand);
            } else {
                var pathOfExpandedRows = expandedInfo.ExpandedInfoPath;
                var rowsToExpand = from path in pathOfExpandedRows let row = this.GetRowByFullPath(path) where row != null select row;

                ExpandState.Clear();
                foreach (var path in expandedInfo.ExpandedInfoPath) {
                    ExpandState.Add(path, true);
                }

                this.CollapseAllRows(this.Rows, rowsToExpand);
            }

            IsUpdating = false;
        }

        /// <summary>
        /// Restores the focus and selection from another grid's info. In the row-object form the
        /// focused row is taken as given. In the path form the first resolved selected row becomes
        /// focused. Paths that match no row are skipped, and reentrant calls during an update are
        /// ignored.
        /// </summary>
        public void UpdateSelectedInfo(PropertyGridSelectedInfo selectionInfo) {
            if (IsUpdating) {
                return;
            }
            IsUpdating = true;

            if (selectionInfo.SelectedInfoPath == null) {
                string focusedInfoPath = selectionInfo.FocusedRow.Get(rowInfo => rowInfo.Row, null).Get(row => GetRowFullPath(row), string.Empty);
                var selectedInfoPath = from entry in selectionInfo.SelectedRows select entry.Get(rowInfo => rowInfo.Row, null).Get(row => GetRowFullPath(row), string.Empty);

                BaseRow focusedRow = this.GetRowByFullPath(focusedInfoPath);
                var selectedRows = from path in selectedInfoPath let row = this.GetRowByFullPath(path) where row != null select row;

                this.ClearSelection();
                this.FocusedRow = focusedRow;
                foreach (var row in selectedRows) {
                    this.SelectRow(row);
                }
            } else {
                var selectedRows = from path in selectionInfo.SelectedInfoPath let row = this.GetRowByFullPath(path) where row != null select row;
                this.ClearSelection();
                this.FocusedRow = selectedRows.FirstOrDefault();
                foreach (var row in selectedRows) {
                    this.SelectRow(row);
                }
            }

            IsUpdating = false;
        }
        #endregion //Expanded/Selected Info change
    }
}
