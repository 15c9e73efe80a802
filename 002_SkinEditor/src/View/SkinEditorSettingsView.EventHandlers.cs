/*
 * Event handlers for a settings view with two grids: one for element-level settings and one for
 * property-level settings. Both grids fill their unbound columns by parsing each setting's Key
 * string. Each grid maps the SkinEditorSettingType enum to a short label, and types that belong to
 * the other grid read "NotShow". When a grid's filter changes, its groups collapse if the filter
 * equals a stored filter string and expand otherwise. Reset asks for confirmation, then calls the
 * view model's ResetToDefault while a wait image is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Utils;
using DevExpress.Mvvm;
using DevExpress.Utils;
using DevExpress.Utils.MVVM;
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Views.Base;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Services;
using SkinEditor.View.Common;
using SkinEditor.View.Dialogs;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    public partial class SkinEditorSettingsView : XtraUserControl, ISupportDialogParameters {
        /// <summary>
        /// Turns the element grid's selected row handles into their row objects, in selection
        /// order; with no selection the list comes back empty.
        /// </summary>
        List<SkinEditorSetting> GetSelectedElementSettingItems() {
            List<SkinEditorSetting> settings = new List<SkinEditorSetting>();
            int[] selectedRows = gridViewElement.GetSelectedRows();
            if (selectedRows.Length > 0) {
                foreach (int selectedRow in selectedRows)
                    settings.Add(gridViewElement.GetRow(selectedRow) as SkinEditorSetting);
            }
            return settings;
        }
        /// <summary>
        /// Same as the element version, but reads the properties grid's selection.
        /// </summary>
        List<SkinEditorSetting> GetSelectedPropertiesSettingItems() {
            List<SkinEditorSetting> settings = new List<SkinEditorSetting>();
            int[] selectedRows = gridViewProperties.GetSelectedRows();
            if (selectedRows.Length > 0) {
                foreach (int selectedRow in selectedRows)
                    settings.Add(gridViewProperties.GetRow(selectedRow) as SkinEditorSetting);
            }
            return settings;
        }
        /// <summary>
        /// Formats the element grid's setting type and value columns; other columns keep their
        /// default text.
        /// </summary>
        private void gridViewSkinEditorSettings_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            if (e.Column == colSettingTypeElements) {
                // A value that is not a SkinEditorSettingType, such as null, leaves the default
                // text in place.
                if(!(e.Value is SkinEditorSettingType setting))
                    return;
                switch (setting) {
                    case SkinEditorSettingType.HideSkinElement:
                        e.DisplayText = "Hidden";
                        break;
                    // Property-level types are marked "NotShow" in this grid; the properties grid
                    // handler gives the element-level types the same label.
                    case SkinEditorSettingType.HideProperty:
                    case SkinEditorSettingType.PropertyCategoryAttribute:
                    case SkinEditorSettingType.PropertyDisplayNameAttribute:
                        e.DisplayText = "NotShow";
                        break;
                    case SkinEditorSettingType.SkinElementGroupName:
                        e.DisplayText = "Groups";
                        break;
                    case SkinEditorSettingType.SkinElementDisplayName:
                        e.DisplayText = "Aliases";
                        break;
                    case SkinEditorSettingType.SkinImageDisplayNames:
                        e.DisplayText = "ImageState Aliases";
                        break;
                }
            }
            // A non-negative ListSourceRowIndex limits value formatting to rows backed by the data
            // source.
            if (e.Column == colValueElements && e.ListSourceRowIndex >= 0) {
                // A null or empty value reads as "Hidden" instead of a blank cell, and the HTML
                // formatting below is skipped.
                if (string.IsNullOrEmpty((string)e.Value)) {
                    e.DisplayText = "Hidden";
                    return;
                }
                e.DisplayText = FindEverythingView.DoHtmlFormatForGroupDelimiter((string)e.Value);
            }
        }
        /// <summary>
        /// Supplies the unbound category and element name columns from the row's Key, so they
        /// always match the key.
        /// </summary>
        void gridViewSkinEditorSettings_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            // Edits to these columns are not written back; only reads are answered.
            if (e.IsSetData)
                return;
            if (e.Column == colSkinCategoryElements){
                e.Value = (e.Row as SkinEditorSetting).Key.GetSkinProductIdFromKey();
            }
            if (e.Column == colSkinElementNameElements) {
                e.Value = (e.Row as SkinEditorSetting).Key.GetSkinElementProductIdFromKey();
            }
        }
        /// <summary>
        /// Mirrors the element grid handler with the roles swapped: element-level types read
        /// "NotShow" here, while HideProperty, PropertyCategoryAttribute and
        /// PropertyDisplayNameAttribute get real labels.
        /// </summary>
        private void gridViewProperties_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            if (e.Column == colSettingTypeProperties) {
                if(!(e.Value is SkinEditorSettingType setting))
                    return;
                switch (setting) {
                    case SkinEditorSettingType.HideSkinElement:
                    case SkinEditorSettingType.SkinElementGroupName:
                    case SkinEditorSettingType.SkinElementDisplayName:
                    case SkinEditorSettingType.SkinImageDisplayNames:
                        e.DisplayText = "NotShow";
                        break;
                    case SkinEditorSettingType.HideProperty:
                        e.DisplayText = "Hidden";
                        break;
                    case SkinEditorSettingType.PropertyCategoryAttribute:
                        e.DisplayText = "Groups";
                        break;
                    case SkinEditorSettingType.PropertyDisplayNameAttribute:
                        e.DisplayText = "Aliases";
                        break;
                }
            }
            if (e.Column == colValueProperties && e.ListSourceRowIndex >= 0) {
                if (string.IsNullOrEmpty((string)e.Value)) {
                    e.DisplayText = "Hidden";
                    return;
                }
                e.DisplayText = FindEverythingView.DoHtmlFormatForGroupDelimiter((string)e.Value);
            }
        }
        /// <summary>
        /// Fills three unbound columns from the row's Key: category, element name and property
        /// name.
        /// </summary>
        void gridViewProperties_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            if (e.IsSetData)
                return;
            // The key is read once and used by whichever of the three column checks matches.
            string key = (e.Row as SkinEditorSetting).Key;
            if (e.Column == colSkinCategoryProperties) {
                e.Value = key.GetSkinProductIdFromKey();
            }
            if (e.Column == colSkinElementNameProperties) {
                e.Value = key.GetSkinElementProductIdFromKey();
            }
            if (e.Column == colPropertyNameProperties) {
                e.Value = key.GetSkinAdditionalKey(true);
            }
            // For any of the three columns, an empty result is shown as "General". For example, a
            // key with no additional part gives an empty property name, which then reads
            // "General".
            if (string.IsNullOrEmpty(e.Value.ToString()))
                e.Value = "General";
        }
        /// <summary>
        /// Equality with the stored elementFilter collapses the groups. Any other filter, including
        /// a cleared one, expands them so that matching rows are visible.
        /// </summary>
        void gridViewElement_ColumnFilterChanged(object sender, EventArgs e) {
            if (gridViewElement.ActiveFilterString == elementFilter) 
                gridViewElement.CollapseAllGroups();
            else 
                gridViewElement.ExpandAllGroups();
        }
        /// <summary>
        /// Same rule as the element grid, compared against propertiesFilter.
        /// </summary>
        void gridViewProperties_ColumnFilterChanged(object sender, EventArgs e) {
            if (gridViewProperties.ActiveFilterString == propertiesFilter)
                gridViewProperties.CollapseAllGroups();
            else
                gridViewProperties.ExpandAllGroups();
        }
        private void resetToDefaultButton_Click(object sender, EventArgs e) {
            var viewModel = mvvmContext1.OfType<SkinEditorSettingsViewModel>();
            // Any answer other than Yes aborts before the wait image is shown, so the settings
            // stay untouched, including when the dialog is closed without choosing.
            if (ServiceContainer.Default.GetService<ISkinMessageBoxService>()
                    .Show(SkinEditorLocalizer
                        .GetString(SkinEditorStringId.MessageBoxResetToDefaultSettingConfirmation),
                        null,
                        SkinEditorLocalizer.GetString(SkinEditorStringId.Yes),
                        SkinEditorLocalizer.GetString(SkinEditorStringId.No),
                        null,
                        false) !=
                DialogResult.Yes) return;
            // The wait image stays up through the reset and the collapsing of both grids, and is
            // closed only after them.
            SkinSplashScreenManager.ShowSkinWaitImage("LOADING");
            viewModel.ViewModel.ResetToDefault();
            // Both grids are collapsed after the reset. Their groups therefore start closed,
            // whatever was expanded before.
            gridViewElement.CollapseAllGroups();
            gridViewProperties.CollapseAllGroups();
            SkinSplashScreenManager.CloseSkinWaitImage();
        }
        /// <summary>
        /// Opens the clicked link's target through SafeProcess.Start.
        /// </summary>
        private void labelControl1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e) {
            SafeProcess.Start(e.Link);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only an explicit Dispose call passes true. The container is null when the designer
            // created no components.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
