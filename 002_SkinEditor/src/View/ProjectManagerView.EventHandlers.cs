/*
 * Handles the project manager view's UI events. It switches the export layout between assembly
 * info and a code snippet with a slide transition, and shows context buttons on skin list items.
 * It toggles check marks in the loaded-skins grid and fills and sorts that grid's skin-category
 * column. The category column is unbound: its values are looked up by skin name in
 * SkinCollectionHelper.OrderedSkins, and its sorting is handed to
 * FilterSkinItemCollectionView.SortSkinCategory.
 */
namespace SkinEditor.View {
    using DevExpress.Utils.Animation;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data.Utils;
    using DevExpress.Utils;
    using DevExpress.Utils.MVVM.UI;
    using DevExpress.Utils.Serializing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using SkinEditor.View.Common;
    using SkinEditor.Common;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.Skins;
    using SkinEditor.ViewModel;

    public partial class ProjectManagerView : DevExpress.XtraEditors.XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Default leaves the layout as it is. False while tab page 1 is not selected hides the
        /// snippet with no animation.
        /// </summary>
        void ShowSnippet(DefaultBoolean show) {
            if(show == DefaultBoolean.Default)
                return;
            if(show == DefaultBoolean.False && tabPane1.SelectedPageIndex != 1) {
                HideSnippetSilent();
                return;
            }
            var viewModel = mvvmContext1.OfType<ProjectManagerViewModel>();
            (transitionManager1.Transitions[exportMainLC].TransitionType as SlideFadeTransition).Parameters.EffectOptions = show == DefaultBoolean.True ? PushEffectOptions.FromRight : PushEffectOptions.FromLeft;
            // The transition captures the current state here, so the visibility changes must come
            // between StartTransition and EndTransition to be animated.
            transitionManager1.StartTransition(exportMainLC);
            if(show == DefaultBoolean.True) {
                assemblyInfoLCI.Visibility = LayoutVisibility.Never;
                assemblyCodeLCI.Visibility = LayoutVisibility.Always;
            } else {
                assemblyInfoLCI.Visibility = LayoutVisibility.Always;
                assemblyCodeLCI.Visibility = LayoutVisibility.Never;
            }
            transitionManager1.EndTransition();
        }
        /// <summary>
        /// Sets the same layout as ShowSnippet's False branch, but without starting a transition.
        /// </summary>
        void HideSnippetSilent() {
            assemblyInfoLCI.Visibility = LayoutVisibility.Always;
            assemblyCodeLCI.Visibility = LayoutVisibility.Never;
        }
        private void lbProjectSkins_CustomizeContextItem(object sender, ListBoxControlContextButtonCustomizeEventArgs e) {
            ImageListBoxItem selItem = lbProjectSkins.SelectedItem as ImageListBoxItem;
            if (selItem != null) {
                // The list's item is compared with the selected item's value (a skin item), so the
                // buttons show on every item, the selected one included.
                e.ContextItem.Visibility = e.Item != selItem.Value ? ContextItemVisibility.Visible : ContextItemVisibility.Hidden;
            }
        }
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, System.EventArgs e) {
            // Commits the check editor's value at once, so the row's value changes on each click
            // and not only when the editor closes.
            gvLoadedSkins.PostEditor();
        }
        private void gridView1_RowClick(object sender, RowClickEventArgs e) {
            // Group rows hold no colChecked value to flip.
            if(gvLoadedSkins.IsGroupRow(e.RowHandle))
                return;
            // Inverts the row's check state and assumes colChecked holds a bool.
            gvLoadedSkins.SetRowCellValue(e.RowHandle, colChecked, !(bool)gvLoadedSkins.GetRowCellValue(e.RowHandle, colChecked));
        }

        private void labelControl1_HyperlinkClick(object sender, HyperlinkClickEventArgs e) {
            // Opens the clicked link, passing null for the other two arguments.
            SafeProcess.Start(e.Link, null, null);
        }

        private void gvLoadedSkins_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            if(e.Column == colSkinCategory) {
                FilterSkinItemCollectionView.SortSkinCategory(e);
            }
        }

        private void gvLoadedSkins_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            // The category is computed on read only, so values the grid writes back are ignored.
            if(e.IsSetData || e.Column != colSkinCategory)
                return;
            var skinName = ((CheckedSkinItem)e.Row).SkinItem.SkinItemName;
            // A skin name not found in OrderedSkins falls back to
            // TemplateSkinViewModel.DefaultCategoryInfo and shows its DisplayCategory.
            e.Value = (SkinCollectionHelper.OrderedSkins.Where(q => q.SkinName == skinName).FirstOrDefault() ?? TemplateSkinViewModel.DefaultCategoryInfo).DisplayCategory;
        }

        protected override void Dispose(bool disposing) {
            // Disposes the designer's component container before the base control cleans up.
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
