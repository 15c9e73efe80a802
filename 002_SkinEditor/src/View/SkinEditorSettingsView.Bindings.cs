/*
 * Connects the settings dialog's controls to a SkinEditorSettingsViewModel through mvvmContext1
 * when the control first loads. Check boxes, path editors and the tab pane are bound to view model
 * properties, and buttons are bound to its commands. The three grids report their selection or
 * focus back to the view model through event bindings. The element and properties grids read the
 * shared SkinEditorSettingService.SettingList, and a view model trigger makes the view reload its
 * lists.
 */
namespace SkinEditor.View {
    using System;
    using System.Linq;
    using DevExpress.Utils.MVVM;
    using DevExpress.Utils.MVVM.UI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using SkinEditor.Common;
    using SkinEditor.View.Common;
    using SkinEditor.ViewModel;
    
    
    public partial class SkinEditorSettingsView : DevExpress.XtraEditors.XtraUserControl, SkinEditor.Common.ISupportDialogParameters {
        
        /// <summary>
        /// Sets up every binding once, after the base load has run, so the designer surface and
        /// repeated loads never attach duplicate bindings.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // OnLoad can be raised again for the same instance; without this guard each binding
            // and command below would be attached a second time.
            if (isInitialized) {
                return;
            }
            // Returns before isInitialized is set, so in the designer no binding is made and
            // nothing is marked as done.
            if (mvvmContext1.IsDesignMode) {
                return;
            }
            mainLayoutControl.AutoSize = true;
            isInitialized = true;
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.tabPane1, (x => x.SelectedPageIndex), x => x.ActiveTabIndex);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditShowHiddenSkinElement, x => x.EditValue, x => x.ShowHiddenSkinElement);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.cePreviewRefresh, x => x.EditValue, x => x.InstantPreviewRefresh);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditShowHiddenProperties, x => x.EditValue, x => x.ShowHiddenProperties);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditAllowPropertyCategoryAttribute, x => x.EditValue, x => x.AllowPropertyCategoryAttribute);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditAllowPropertyDisplayNameAttribute, x => x.EditValue, x => x.AllowPropertyDisplayNameAttribute);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditAllowSkinElementDisplayName, x => x.EditValue, x => x.AllowSkinElementDisplayName);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.checkEditAllowSkinElementGroupName, x => x.EditValue, x => x.AllowSkinElementGroupName);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceUseInternalSvgIconEditor, x => x.EditValue, x => x.UseInternalSvgIconEditor);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceCopyScaledInfoFromTemplate, x => x.EditValue, x => x.AllowCopyScaledInfoFromTemplate);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceSynchronizeOpenedSkins, x => x.EditValue, x => x.SynchronizeOpenedSkins);
            // The check box shows the opposite of FullSkinCreate: both the forward and back
            // converters negate, so FullSkinCreate true shows unchecked, and checking the box
            // stores false.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceLightSkinCreate, x => x.EditValue, x => x.FullSkinCreate, x => !x, x => !(bool)x);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.timeSpanEditAutoSaveInterval, x => x.EditValue, x => x.AutoSaveInterval);
            // The interval editor's Enabled follows AutoSave, which ceAutoSave edits below, so
            // clearing that check box disables the interval editor.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.timeSpanEditAutoSaveInterval, x => x.Enabled, x => x.AutoSave);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceCloseLoupe, x => x.EditValue, x => x.CloseLoupeOnMouseClick);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceCloseFindEverything, x => x.EditValue, x => x.CloseFindEverythingOnMouseClick);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.ceAutoSave, x => x.EditValue, x => x.AutoSave);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.saveDropDownButton, x => x.Save());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.imageEditorSelectButtonEdit, x => x.EditValue, x => x.ImageEditorPath);
            // Only the first button of the button edit runs the path-picking command; the typed
            // text is still bound to ImageEditorPath above.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.imageEditorSelectButtonEdit.Properties.Buttons[0], x => x.SetImageEditorPath());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.svgImageEditorSelectButtonEdit, x => x.EditValue, x => x.SVGImageEditorPath);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.svgImageEditorSelectButtonEdit.Properties.Buttons[0], x => x.SetSVGImageEditorPath());
            // On each SelectionChanged, selected row handles are mapped to their row objects.
            // OfType keeps only SkinEditorSetting rows, dropping nulls and any other row objects,
            // so the view model receives a fresh list of settings.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().WithEvent(this.gridViewElement, "SelectionChanged").SetBinding(x => x.SelectedElementSettingItems, args => {
                return gridViewElement.GetSelectedRows().Select(handle => gridViewElement.GetRow(handle)).OfType<SkinEditor.Services.SkinEditorSetting>().ToList();
            });
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().WithEvent(this.gridViewProperties, "SelectionChanged").SetBinding(x => x.SelectedPropertiesSettingItems, args => {
                return gridViewProperties.GetSelectedRows().Select(handle => gridViewProperties.GetRow(handle)).OfType<SkinEditor.Services.SkinEditorSetting>().ToList();
            });
            // Binds the binding source to the ExternalPreviewFiles collection; the grid that uses
            // this source shows the list, and the remove, move and add commands below act on it.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetObjectDataSourceBinding(externalPreviewFileInfoBindingSource, x => x.ExternalPreviewFiles, null);
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.removeSelectedExternalPreviewButton, x => x.RemoveSelectedExternalPreview());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.sbMoveUp, x => x.MoveUpExternalPreview());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.sbMoveDown, x => x.MoveDownExternalPreview());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.addNewExternalPreview, x => x.AddNewExternalPreview());
            // Focus moves from the grid to the view model as the focused row object; a row that is
            // not an ExternalPreviewFileInfo sends null.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().WithEvent<FocusedRowObjectChangedEventArgs>(this.gridViewExternalPreview, "FocusedRowObjectChanged").SetBinding(x => x.FocusedExternalPreviewFiles, args => args.Row as SkinEditor.Services.ExternalPreviewFileInfo);
            // In the opposite direction, a new FocusedExternalPreviewFiles value is turned into a
            // row handle with FindRow, which refocuses the grid; the back converter is null, so
            // this binding never writes to the view model.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetBinding(this.gridViewExternalPreview, x => x.FocusedRowHandle, x => x.FocusedExternalPreviewFiles, x => gridViewExternalPreview.FindRow(x), null);
            // Each grid gets its own BindingSource over the same SettingList, so they show the
            // same data but keep separate current positions.
            this.gridControlElement.DataSource = new System.Windows.Forms.BindingSource(SkinEditor.Services.SkinEditorSettingService.SettingList, string.Empty);
            this.gridControlProperties.DataSource = new System.Windows.Forms.BindingSource(SkinEditor.Services.SkinEditorSettingService.SettingList, string.Empty);
            // When DataSourceTrigger changes, the preview binding source is reset with false
            // (values changed, schema did not) and both settings grids re-read SettingList, so
            // edits made by the view model's commands appear.
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetTrigger(x => x.DataSourceTrigger, _ => {
                this.externalPreviewFileInfoBindingSource.ResetBindings(false);
                this.gridControlElement.RefreshDataSource();
                this.gridControlProperties.RefreshDataSource();
            });
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().SetTrigger(x => x.FocusedExternalPreviewFiles, x => { });
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.btnRemoveElements, x => x.RemoveSelectedElementSettings());
            mvvmContext1.OfType<SkinEditor.ViewModel.SkinEditorSettingsViewModel>().BindCommand(this.btnRemoveProperties, x => x.RemoveSelectedPropertiesSettings());
            // Collapsing runs after the data sources are assigned, so the groups built from
            // SettingList start closed.
            this.gridViewElement.CollapseAllGroups();
            this.gridViewProperties.CollapseAllGroups();
            this.tabPane1.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
        }
    }
}
