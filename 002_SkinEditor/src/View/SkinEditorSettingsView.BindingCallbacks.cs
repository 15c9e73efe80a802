/*
 * Callbacks for the settings view that hand the selected setting items to callers, map a preview
 * model to its grid row, rebind both settings grids to the shared setting list, and show a
 * placeholder label when no external preview is chosen.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.View.Common;
using BindingSource = System.Windows.Forms.BindingSource;
using Control = System.Windows.Forms.Control;

namespace SkinEditor.View {
    public partial class SkinEditorSettingsView : XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Complementary criteria: the element criteria leave out property-level setting types, and
        /// the properties criteria leave out element-level ones.
        /// </summary>
        static string elementFilter = "[SettingType] != 'HideProperty' AND [SettingType] != 'PropertyCategoryAttribute' AND [SettingType] != 'PropertyDisplayNameAttribute'",
            propertiesFilter = "[SettingType] != 'HideSkinElement' AND [SettingType] != 'SkinElementGroupName' AND [SettingType] != 'SkinElementDisplayName' AND [SettingType] != 'SkinImageDisplayNames'";
        List<SkinEditorSetting> OnGetSelectedObjectsElement(EventArgs args) {
            return GetSelectedElementSettingItems();
        }
        List<SkinEditorSetting> OnGetSelectedObjectsProperties(EventArgs args) {
            return GetSelectedPropertiesSettingItems();
        }
        /// <summary>
        /// IndexOf returns the item's position in the binding source; GetRowHandle turns that
        /// position into the view's row handle.
        /// </summary>
        int GetRowHandle(ExternalPreviewFileInfo fromModel) {
            return gridViewExternalPreview.GetRowHandle(externalPreviewFileInfoBindingSource.IndexOf(fromModel));
        }
        void OnShowHideSkinControlParts(bool show) {
            // Fresh BindingSource instances make each grid re-read the current SettingList.
            gridControlElement.DataSource = new BindingSource(SkinEditorSettingService.SettingList, string.Empty);
            gridControlProperties.DataSource = new BindingSource(SkinEditorSettingService.SettingList, string.Empty);
        }
        void OnExternalPreviewFileInfoChanged(ExternalPreviewFileInfo preview) {
            // The label shows only while no preview is set.
            emptyExternalPreviewLabelControl.Visible = preview == null;
        }
    }
}
