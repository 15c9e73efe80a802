/*
 * Shows the properties of the selected skin item in a vertical property grid and connects the grid
 * to a SkinPropertiesViewModel through an MVVM context. The view model supplies the edited object,
 * the refresh and navigate triggers, the commands and the visibility flags. Selection, expansion
 * and drag events flow back to it as bindings and commands. Just before an editor opens, the
 * values of the edited row's whole top-level property tree are snapshotted; when a cell value
 * changes, that snapshot goes to the view model with a delegate that restores it, giving undo and
 * redo. Color cells get a preview image resolved through the skin's common skin, and compact
 * padding cells are drawn with margins computed from the current skin element.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using SkinEditor.Common;
using SkinEditor.Services;
using SkinEditor.ViewModel;
using SkinEditor.View.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.MVVM;
using DevExpress.XtraVerticalGrid;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq;
using DevExpress.Mvvm.POCO;
using SkinEditor.View.Common.SkinControls;

namespace SkinEditor.View {
    public class SkinPropertiesView : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// Order matters: InitializeComponent creates the controls, fonts are applied to them, and
        /// only then are the bindings set up; at design time the method stops before any view-model
        /// binding.
        /// </summary>
        public SkinPropertiesView() {
            InitializeComponent();
            InitializeFont();
            propertyGridControl1.Appearance.Category.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            if(mvvmContext1.IsDesignMode)
                return;
            var fluentAPI = this.mvvmContext1.OfType<SkinPropertiesViewModel>();
            // The grid shows and edits whatever VirtualObject the view model currently exposes.
            fluentAPI.SetBinding(propertyGridControl1, x => x.SelectedObject, x => x.VirtualObject);
            // Raising RefreshPropertiesTrigger makes the grid update its rows without rebinding
            // SelectedObject.
            fluentAPI.SetTrigger(x => x.RefreshPropertiesTrigger, x => {
                propertyGridControl1.UpdateRows();
            });
            // The target row is read from NavigateToRow when the trigger fires, so the view model
            // must set it before raising NavigateTrigger.
            fluentAPI.SetTrigger(x => x.NavigateTrigger, x => {
                propertyGridControl1.NavigateTo(fluentAPI.ViewModel.NavigateToRow);
            });
            fluentAPI.SetBinding(bar1, x => x.Visible, x => x.AllowAddNewProperty);
            // One Editable flag controls both editing values and dragging row headers, so a
            // read-only view also cannot reorder rows.
            fluentAPI.SetBinding(propertyGridControl1.OptionsBehavior, x => x.Editable, x => x.Editable);
            fluentAPI.SetBinding(propertyGridControl1.OptionsBehavior, x => x.DragRowHeaders, x => x.Editable);
            // Every committed cell edit also runs UpdateAll on the view model, in addition to the
            // undo recording in OnPropertyGridControlCellValueChanged.
            fluentAPI.EventToCommand<CellValueChangedEventArgs>(propertyGridControl1, "CellValueChanged", x => x.UpdateAll());
            // On SelectedRowsChanged, the focused row and all selected rows are wrapped in
            // PGRowInfo with the common skin and pushed into SelectedInfo. When the view model
            // changes SelectedInfo, the grid applies it through UpdateSelectedInfo.
            fluentAPI
                .WithEvent<SkinPropertyGridControl, EventArgs>(propertyGridControl1, "SelectedRowsChanged")
                .SetBinding(x => x.SelectedInfo, args => {
                    var focused = new PGRowInfo(this.CommonSkin, propertyGridControl1.FocusedRow);
                    var selectedRows = propertyGridControl1.GetSelectedRows().Select(x => new PGRowInfo(this.CommonSkin, x)).ToArray();
                    return new PropertyGridSelectedInfo(focused, selectedRows);
                }, (propertyGridControl, selectedinfo) => {
                    propertyGridControl.UpdateSelectedInfo(selectedinfo);
                });
            // Expanded rows are mirrored the same way, in both directions, through ExpandedInfo.
            fluentAPI
                .WithEvent<SkinPropertyGridControl, EventArgs>(propertyGridControl1, "ExpandedRowsChanged")
                .SetBinding(x => x.ExpandedInfo, args => {
                    return new PropertyGridExpandedInfo(propertyGridControl1.GetExpandedRows().Select(x => new PGRowInfo(this.CommonSkin, x)).ToArray());
                }, (propertyGridControl, expandedInfo) => {
                    propertyGridControl.UpdateExpandedInfo(expandedInfo);
                });
            // The three drag events share ConvertDragRowEventArgs, so each command receives the
            // event args and the row under the pointer in place of the null written in the
            // expression.
            fluentAPI
            .EventToCommand<DragRowEventArgs>(propertyGridControl1, "ProcessDragRow", x => x.OnDragging(null), ConvertDragRowEventArgs);
            fluentAPI
            .EventToCommand<StartDragRowEventArgs>(propertyGridControl1, "StartDragRow", x => x.Drag(null), ConvertDragRowEventArgs);
            fluentAPI
                .EventToCommand<EndDragRowEventArgs>(propertyGridControl1, "EndDragRow", x => x.Drop(null), ConvertDragRowEventArgs);

            fluentAPI.BindCommand(addPropertyBBI, x => x.AddProperty());
            fluentAPI.BindCommand(addColorBBI, x => x.AddColor());
            fluentAPI.BindCommand(deleteInBarBBI, x => x.DeactivateProperties());

            fluentAPI.BindCommand(addFromHiddenInBarBBI, x => x.ActivateProperties());
            // Key map: Ctrl+C and Ctrl+V copy and paste whole properties, adding Shift pastes into
            // other skins, and adding Alt works on the value instead; Ctrl+R renames.
            fluentAPI.WithKey(propertyGridControl1, Keys.C | Keys.Control).KeyToCommand(x => x.CopyProperties());
            fluentAPI.WithKey(propertyGridControl1, Keys.V | Keys.Control).KeyToCommand(x => x.PasteProperties());
            fluentAPI.WithKey(propertyGridControl1, Keys.V | Keys.Shift | Keys.Control).KeyToCommand(x => x.PastePropertiesToSkins());

            fluentAPI.WithKey(propertyGridControl1, Keys.C | Keys.Control | Keys.Alt).KeyToCommand(x => x.CopyValue());
            fluentAPI.WithKey(propertyGridControl1, Keys.V | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteValue());
            fluentAPI.WithKey(propertyGridControl1, Keys.V | Keys.Shift | Keys.Control | Keys.Alt).KeyToCommand(x => x.PasteValueToSkins());

            fluentAPI.WithKey(propertyGridControl1, Keys.R | Keys.Control).KeyToCommand(x => x.Rename());
            
            // Visibility of the context-menu and bar items follows view-model flags, each
            // converted with ToBarItemVisibility.
            fluentAPI.SetBinding(addFromHiddenBBI, item => item.Visibility, model => model.AddFromHiddenActionVisible, x => x.ToBarItemVisibility(false), null);

            fluentAPI.SetBinding(addFromHiddenInBarBBI, item => item.Visibility, model => model.AddFromHiddenActionVisible, x => x.ToBarItemVisibility(false), null);
            // Reads the same AddFromHiddenActionVisible flag as the two Activate items but
            // converts it with true instead of false.
            fluentAPI.SetBinding(deleteInBarBBI, item => item.Visibility, model => model.AddFromHiddenActionVisible, x => x.ToBarItemVisibility(true), null);
            fluentAPI.SetBinding(groupBBI, item => item.Visibility, model => model.GroupActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(ungroupBBI, item => item.Visibility, model => model.UnGroupActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(removeBBI, item => item.Visibility, model => model.RemovePropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(hidePropertyBBI, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(bbiReset, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(affectToSkinsBBI, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(bbiCopyValue, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(bbiPasteValue, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(bbiCopyProperties, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
            fluentAPI.SetBinding(bbiCopyPropertyName, item => item.Visibility, model => model.PropertyActionVisible, x => x.ToBarItemVisibility(false), null);
        }
        /// <summary>
        /// True while UndoRedoAction writes values back, so the CellValueChanged handler does not
        /// record those writes as a new undo step.
        /// </summary>
        bool isInUndoAction;
        /// <summary>
        /// Snapshot from dotted field name to value, taken before an edit. The instance is handed
        /// to the view model on each change and then replaced, not reused.
        /// </summary>
        Dictionary<string, object> undoProperties = new Dictionary<string, object>();
        /// <summary>
        /// Value of the row being edited, captured together with the snapshot.
        /// </summary>
        object lastEditingValue;
        /// <summary>
        /// Applies the shared skin-editor font to this control and to each appearance state of the
        /// grid, the search box, both tooltip controllers and the popup menu; the selected-category
        /// appearance is the one call that passes true.
        /// </summary>
        void InitializeFont() {
            SkinAppearance.ApplyFont(Appearance);
            propertyGridControl1.Appearance.Category.ForeColor = SkinAppearance.LabelAndCaptionInLayoutColor;
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.BandBorder);
            SkinAppearance.ApplyFont(repositoryItemSearchControl1.Appearance);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.Category);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.CategoryExpandButton);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.DisabledRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.DisabledRecordValue);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.Empty);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.ExpandButton);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.FixedLine);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.FocusedCell);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.FocusedRecord);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.FocusedRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.HideSelectionRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.HorzLine);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.ModifiedRecordValue);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.ModifiedRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.PressedRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.ReadOnlyRecordValue);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.ReadOnlyRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.RecordValue);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.RowHeaderPanel);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.SelectedCell);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.SelectedRecord);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.SelectedRow);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.VertLine);
            SkinAppearance.ApplyFont(propertyGridControl1.Appearance.SelectedCategory, true);
            SkinAppearance.ApplyFont(toolTipController1.Appearance);
            SkinAppearance.ApplyFont(toolTipController1.AppearanceTitle);
            SkinAppearance.ApplyFont(toolTipController2.Appearance);
            SkinAppearance.ApplyFont(toolTipController2.AppearanceTitle);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.Menu);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.MenuBar);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.MenuCaption);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Normal);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Hovered);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Pressed);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.AppearanceMenu.Disabled);
            SkinAppearance.ApplyFont(popupMenu1.MenuAppearance.HeaderItemAppearance);
        }
        Skin commonSkinCore;
        /// <summary>
        /// Common skin of the container that owns the current skin item, resolved lazily and
        /// cached. Each MayBe.Get step falls back to null, so a missing view model, parent, item or
        /// container yields null, and a null result is looked up again on the next read.
        /// </summary>
        Skin CommonSkin
        {
            get {
                if(this.commonSkinCore == null) {
                    var viewModel = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
                    this.commonSkinCore = MayBe.Get(
                        MayBe.Get(
                            MayBe.Get(
                                MayBe.Get(viewModel, x => x.ParentViewModel as SkinItemViewModel, null),
                                x => x.Item, null),
                            x => x.Container, null),
                        x => x.CommonSkin, null);
                }
                return this.commonSkinCore;
            }
        }
        /// <summary>
        /// Command-parameter converter for the drag events: maps the screen location into grid
        /// coordinates and returns the original args plus the hit row, which is null when the
        /// pointer is not over a row.
        /// </summary>
        object[] ConvertDragRowEventArgs(DragRowEventArgs args) {
            VGridHitInfo hitInfo = propertyGridControl1.CalcHitInfo(propertyGridControl1.PointToClient(args.ScreenLocation));
            return new object[] { args, hitInfo.Row };
        }
        /// <summary>
        /// Snapshots the focused row's property tree first, so undoProperties holds the values from
        /// before the reset.
        /// </summary>
        void bbiReset_ItemClick(object sender, ItemClickEventArgs e) {
            SaveLastUndoValues(this.propertyGridControl1.FocusedRow);
            propertyGridControl1.ResetValue(this.propertyGridControl1.FocusedRow);
        }
        /// <summary>
        /// Builds the preview image for a color cell. A named SystemColor is looked up in the
        /// common skin of the item's skin; otherwise SourceColor is passed through GetColor against
        /// the container's common skin.
        /// </summary>
        Image GetImage(ColorProperty colorProperty) {
            Color color = colorProperty.SourceColor;
            var model = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
            var skin = MayBe.Get(model.ParentViewModel as SkinItemViewModel, x => x.Item, null);
            if(!string.IsNullOrEmpty(colorProperty.SystemColor)) {
                color = CommonSkins.GetSkin(skin).Colors.GetColor(colorProperty.SystemColor);
                return ImageAndGlyphHelper.GetColorPreviewContextImage(color);
            }
            color = GetColor(color, skin.Container.CommonSkin);
            return ImageAndGlyphHelper.GetColorPreviewContextImage(color);
        }
        /// <summary>
        /// Resolves a color against a common skin. Color.Empty, and any color when no skin is
        /// given, pass through unchanged; system colors map to the skin's own system colors; other
        /// colors go through ConvertColorByBaseColor.
        /// </summary>
        Color GetColor(Color color, Skin commonSkin) {
            if(color == Color.Empty)
                return color;
            if(commonSkin != null) {
                if(color.IsSystemColor)
                    return commonSkin.GetSystemColor(color);
                return commonSkin.ConvertColorByBaseColor(color);
            }
            return color;
        }
        /// <summary>
        /// Walks a property-descriptor tree depth first and records the current cell value of every
        /// editable leaf row under the given dotted prefix. Example: prefix Padding with children
        /// Left and Right adds the keys Padding.Left and Padding.Right.
        /// </summary>
        void FillUndoProperties(string parentFieldName, PropertyDescriptor parentPD) {
            foreach (PropertyDescriptor childPD in parentPD.GetChildProperties()) {
                string fieldName = parentFieldName + "." + childPD.Name;
                // Keys already present, such as the edited row added by SaveLastUndoValues, are
                // skipped, which also keeps Dictionary.Add from throwing on a duplicate key.
                if (undoProperties.ContainsKey(fieldName)) continue;
                PropertyDescriptorCollection childPdCollection = childPD.GetChildProperties();
                // A child that has its own children, other than a string or a Color, is recursed
                // into rather than stored, so only leaf values are recorded.
                if (childPdCollection.Count > 0 && childPD.PropertyType != typeof(string) && childPD.PropertyType != typeof(Color)) {
                    FillUndoProperties(fieldName, childPD);
                    continue;
                }
                // Descriptors without a matching grid row are skipped, since AutoGenerateRows is
                // off and only rows that exist can be written back.
                var row = propertyGridControl1.GetRowByFieldName(fieldName);
                if(row == null) continue;
                // Read-only rows are left out, so undo never writes to them.
                if(row.Properties.ReadOnly.GetValueOrDefault(false) || row.Properties.IsSourceReadOnly) continue;
                undoProperties.Add(fieldName, propertyGridControl1.GetCellValue(row, 0));
            }
        }
        /// <summary>
        /// Undo/redo callback handed to the view model with a snapshot as undoRedoValue and the
        /// grid as parameters[0]. It reads the current value of every key, writes the snapshot, and
        /// returns the values it read, so the opposite step can restore them with the same
        /// callback.
        /// </summary>
        object UndoRedoAction(object ownerKey, object undoRedoValue, object[] parameters) {
            this.isInUndoAction = true;
            var newUndoValues = undoRedoValue as Dictionary<string, object>;
            Dictionary<string, object> revertedUndoValues = new Dictionary<string, object>();
            PropertyGridControl gridControl = parameters[0] as PropertyGridControl;
            foreach (KeyValuePair<string, object> item in newUndoValues) {
                var row = gridControl.GetRowByFieldName(item.Key);
                revertedUndoValues.Add(item.Key, gridControl.GetCellValue(row, 0));
            }

            foreach(KeyValuePair<string, object> item in newUndoValues) {
                var row = gridControl.GetRowByFieldName(item.Key);
                gridControl.SetCellValue(row, 0, item.Value);
            }
            // After all rows are written, any row whose value no longer equals the snapshot is
            // written once more, so a later write that changed an earlier row does not leave that
            // row wrong.
            foreach(KeyValuePair<string, object> item in newUndoValues) {
                var row = gridControl.GetRowByFieldName(item.Key);
                object valueAfterSetValue = gridControl.GetCellValue(row, 0);
                if (!object.Equals(valueAfterSetValue, item.Value)) {
                    gridControl.SetCellValue(row, 0, item.Value);
                }
            }
            this.isInUndoAction = false;
            return revertedUndoValues;
        }
        /// <summary>
        /// Prepares the undo snapshot for an edit of rowToSave: the row's own value, unless it is a
        /// ColorProperty, followed by every editable leaf of its top-level property. Example:
        /// editing A.B.C stores A.B.C and every other editable leaf under A.
        /// </summary>
        void SaveLastUndoValues(BaseRow rowToSave) {
            var row = rowToSave;
            // Clearing does not touch recorded undo steps, because the dictionary passed to the
            // view model on the last change was already replaced with a new instance.
            this.undoProperties.Clear();
            object cellValue = propertyGridControl1.GetCellValue(row, 0);
            if(!(cellValue is ColorProperty))
                undoProperties.Add(row.Properties.FieldName, cellValue);
            // Split('.')[0] takes the text before the first dot, or the whole name when there is
            // no dot.
            string topLevelFieldName = row.Properties.FieldName.Split('.')[0];
            PropertyDescriptor pd = propertyGridControl1.GetPropertyDescriptor(propertyGridControl1.GetRowByFieldName(topLevelFieldName));
            FillUndoProperties(topLevelFieldName, pd);
            this.lastEditingValue = rowToSave.Properties.Value;
        }
        /// <summary>
        /// Records one undo step per committed cell change, named after the field, unless the
        /// change comes from UndoRedoAction itself.
        /// </summary>
        void OnPropertyGridControlCellValueChanged(object sender, CellValueChangedEventArgs e) {
            if(isInUndoAction) return;
            var model = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
            model.ValueChanged(e.Row.Properties.FieldName + " Changed", new UndoRedoAction(UndoRedoAction), undoProperties, new object[] { this.propertyGridControl1 });
            // A fresh dictionary is needed because the view model now holds the previous one as
            // its undo value; clearing it in place would empty that recorded step.
            this.undoProperties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Color cells get a plain text editor whose context image previews the resolved color;
        /// other rows keep their default editor. A new repository item is created on every call.
        /// </summary>
        void OnPropertyGridControlCustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e) {
            ColorProperty colorProperty = e.Row.Properties.Value as ColorProperty;
            if (colorProperty == null) return;
            e.RepositoryItem = new RepositoryItemTextEdit();
            (e.RepositoryItem as RepositoryItemTextEdit).ContextImage = GetImage(colorProperty);
        }
        /// <summary>
        /// Raised when an editor is about to open for editing, which is where the row's undo
        /// snapshot is taken.
        /// </summary>
        void OnPropertyGridControlCustomRecordCellEditForEditing(object sender, GetCustomRowCellEditEventArgs e) {
            this.SaveLastUndoValues(e.Row);
        }
        /// <summary>
        /// Right-click is split in two: the press selects and focuses the row, and the release
        /// opens the menu. A row that is already selected keeps the whole multi-selection, so
        /// context commands act on every selected row; an unselected row replaces the selection.
        /// </summary>
        void OnPropertyGridControlMouseDown(object sender, MouseEventArgs e) {
            if(e.Button != MouseButtons.Right)
                return;
            VGridHitInfo hitInfo = propertyGridControl1.CalcHitInfo(e.Location);
            if (hitInfo.Row == null) return;
            if(!hitInfo.Row.IsSelected) {
                propertyGridControl1.ClearSelection();
                propertyGridControl1.SelectRow(hitInfo.Row);
            }
            propertyGridControl1.FocusedRow = hitInfo.Row;
            // Raised explicitly so the SelectedInfo binding updates the view model and its
            // visibility flags before the menu appears.
            this.propertyGridControl1.RaiseSelectedRowsChanged();
            // Reset To Default is enabled only when the grid can reset the focused row.
            bbiReset.Enabled = this.propertyGridControl1.CanResetValue(propertyGridControl1.FocusedRow);
        }
        void OnPropertyGridControlMouseUp(object sender, MouseEventArgs e) {
            if(e.Button != MouseButtons.Right)
                return;
            // No menu is shown without a focused row or while the grid is read-only.
            if(propertyGridControl1.FocusedRow == null || !propertyGridControl1.OptionsBehavior.Editable)
                return;
            popupMenu1.ShowPopup(propertyGridControl1.PointToScreen(e.Location));
        }
        /// <summary>
        /// Lets the user pick a screen color with the magnifier and commits it as the edited cell's
        /// value; Color.Empty leaves the cell untouched.
        /// </summary>
        void ShowMagnifier() {
            Color color = (Color)SkinItemView.ShowMagnifier();
            if(color == Color.Empty)
                return;
            propertyGridControl1.EditingValue = color;
            propertyGridControl1.PostEditor();
        }
        /// <summary>
        /// The editor button is matched by its caption, so the magnifier runs only for a button
        /// captioned exactly Magnifier.
        /// </summary>
        void repositoryItemColorPickEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if(e.Button.Caption == "Magnifier")
                ShowMagnifier();
        }
        /// <summary>
        /// Supplies grid tooltips that show a row's property name. None is shown for other
        /// controls, empty space, category rows, rows the view model cannot name, or when there is
        /// no view model. The name becomes both the text and the single item of a SuperToolTip.
        /// </summary>
        private void toolTipController2_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e) {
            if(e.SelectedControl != (Control)propertyGridControl1) return;
            var hitInfo = propertyGridControl1.CalcHitInfo(e.ControlMousePosition);
            if(hitInfo.Row == null || hitInfo.HitInfoType == HitInfoTypeEnum.Category) return;
            var pgRowInfo = new PGRowInfo(CommonSkin, hitInfo.Row);
            if(!SkinPropertiesViewModel.CanGetPropertyNameCore(pgRowInfo)) return;
            var model = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
            if(model == null) return;
            e.Info = new DevExpress.Utils.ToolTipControlInfo(hitInfo.Row, model.GetPropertyName(pgRowInfo));
            e.Info.SuperTip = new DevExpress.Utils.SuperToolTip();
            e.Info.SuperTip.Items.Add(e.Info.Text);
        }

        /// <summary>
        /// Changes only the displayed text, never stored values, and only while the view model
        /// edits a SkinElement, because GetCalculatedEdges reads that element's content margins. A
        /// compact padding cell shows the calculated edges, and a child row of such a cell shows
        /// the matching component.
        /// </summary>
        void propertyGridControl1_CustomDrawRowValueCell(object sender, DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventArgs e) {
            var model = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
            if(model == null || model.Wrapper== null || !(model.Wrapper.Item is SkinElement)) return;
            
            if (e.CellValue is SkinCompactPaddingEdges originalEdges) {
                CustomDrawCompactPadding(e, originalEdges);
            }

            var parentRow = e.Row?.ParentRow as EditorRow;
            var parentEdges = parentRow?.Properties?.Value as SkinCompactPaddingEdges;
            if (parentEdges != null) {
                CustomDrawCompactPaddingProperties(e, parentEdges);
            }
        }

        /// <summary>
        /// The child row's caption selects which component of the calculated edges is shown; any
        /// other caption keeps the default text.
        /// </summary>
        private void CustomDrawCompactPaddingProperties(CustomDrawRowValueCellEventArgs e, SkinCompactPaddingEdges parentEdges) {
            EditorRow row = e.Row as EditorRow;
            var edges = GetCalculatedEdges(parentEdges);
            switch (row.Properties.Caption) {
                case "Bottom":
                    e.CellText = edges.Bottom.ToString();
                    break;
                case "Left":
                    e.CellText = edges.Left.ToString();
                    break;
                case "Right":
                    e.CellText = edges.Right.ToString();
                    break;
                case "Top":
                    e.CellText = edges.Top.ToString();
                    break;
                case "All":
                    e.CellText = edges.All.ToString();
                    break;
                case "Height":
                    e.CellText = edges.Height.ToString();
                    break;
                case "Width":
                    e.CellText = edges.Width.ToString();
                    break;
                default:
                    break;
            }
        }

        private void CustomDrawCompactPadding(CustomDrawRowValueCellEventArgs e, SkinCompactPaddingEdges originalEdges) {
            SkinPaddingEdges calculatedEdges = GetCalculatedEdges(originalEdges);
            e.CellText = calculatedEdges.ToString();
        }

        /// <summary>
        /// By default, the element's actual content margins are scaled by the current compact scale
        /// factor. When originalEdges.All is anything other than 100, GetMarginWithoutDefaultValue
        /// computes the margins from the same inputs instead.
        /// </summary>
        private SkinPaddingEdges GetCalculatedEdges(SkinCompactPaddingEdges originalEdges) {
            var model = mvvmContext1.GetViewModel<SkinPropertiesViewModel>();
            SkinElement paddingElement = model.Wrapper.Item as SkinElement;
            SkinPaddingEdges calculatedEdges = SkinCompactPaddingEdges.ScaleToCompact(paddingElement.ActualInfo.ContentMargins, UserLookAndFeel.Default.GetCompactScaleFactor());
            if (originalEdges.All != 100) {
                calculatedEdges = originalEdges.GetMarginWithoutDefaultValue(paddingElement.ActualInfo.ContentMargins, UserLookAndFeel.Default.GetCompactScaleFactor());
            }
            return calculatedEdges;
        }

        /// <summary>
        /// Disposes the designer container, which owns the bar manager, tooltip controllers, MVVM
        /// context and popup menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem hidePropertyBBI;
        private DevExpress.XtraBars.BarButtonItem renameBBI;
        private DevExpress.XtraBars.BarButtonItem groupBBI;
        private DevExpress.XtraBars.BarButtonItem removeBBI;
        private SkinPropertyGridControl propertyGridControl1;
        private DevExpress.XtraBars.BarButtonItem bbiReset;
        private DevExpress.XtraBars.BarButtonItem ungroupBBI;
        private RepositoryItemSkinColorPickEdit repositoryItemColorPickEdit1;
        private DevExpress.XtraBars.BarButtonItem addFromHiddenBBI;
        private DevExpress.XtraBars.BarButtonItem affectToSkinsBBI;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem addPropertyBBI;
        private DevExpress.XtraBars.BarButtonItem addColorBBI;
        private DevExpress.XtraBars.BarButtonItem deleteInBarBBI;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repositoryItemSearchControl1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem bbiCopyValue;
        private DevExpress.XtraBars.BarButtonItem bbiPasteValue;
        private DevExpress.XtraBars.BarButtonItem bbiCopyProperties;
        private DevExpress.XtraBars.BarButtonItem bbiPasteProperties;
        private DevExpress.XtraBars.BarButtonItem addFromHiddenInBarBBI;
        private DevExpress.XtraBars.BarButtonItem bbiCopyPropertyName;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.Utils.ToolTipController toolTipController2;

        /// <summary>
        /// Designer layout. Rows are not generated automatically, Color properties are edited
        /// through repositoryItemColorPickEdit1, and the search box filters the grid by caption.
        /// Whole rows can be multi-selected, toolTipController2 serves the grid, and several menu
        /// items are bound to view-model commands by name through mvvmContext1.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.propertyGridControl1 = new SkinPropertyGridControl();
            this.repositoryItemColorPickEdit1 = new RepositoryItemSkinColorPickEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.addPropertyBBI = new DevExpress.XtraBars.BarButtonItem();
            this.addColorBBI = new DevExpress.XtraBars.BarButtonItem();
            this.deleteInBarBBI = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSearchControl1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.addFromHiddenInBarBBI = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.hidePropertyBBI = new DevExpress.XtraBars.BarButtonItem();
            this.renameBBI = new DevExpress.XtraBars.BarButtonItem();
            this.groupBBI = new DevExpress.XtraBars.BarButtonItem();
            this.removeBBI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReset = new DevExpress.XtraBars.BarButtonItem();
            this.ungroupBBI = new DevExpress.XtraBars.BarButtonItem();
            this.addFromHiddenBBI = new DevExpress.XtraBars.BarButtonItem();
            this.affectToSkinsBBI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyValue = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteValue = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyProperties = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPasteProperties = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyPropertyName = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.toolTipController2 = new DevExpress.Utils.ToolTipController(this.components);
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.Appearance.Category.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyGridControl1.Appearance.Category.ForeColor = System.Drawing.Color.FromArgb(156, 156, 156);
            this.propertyGridControl1.Appearance.Category.Options.UseFont = true;
            this.propertyGridControl1.Appearance.Category.Options.UseForeColor = true;
            this.propertyGridControl1.AutoGenerateRows = false;
            this.propertyGridControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.propertyGridControl1.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(System.Drawing.Color), this.repositoryItemColorPickEdit1)});
            this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridControl1.Location = new System.Drawing.Point(0, 32);
            this.propertyGridControl1.MenuManager = this.barManager1;
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.OptionsBehavior.DragRowHeaders = true;
            this.propertyGridControl1.OptionsBehavior.ResizeHeaderPanel = false;
            this.propertyGridControl1.OptionsBehavior.ResizeRowHeaders = false;
            this.propertyGridControl1.OptionsBehavior.ResizeRowValues = false;
            this.propertyGridControl1.OptionsFind.FindFilterColumns = "Caption";
            this.propertyGridControl1.OptionsFind.Visibility = DevExpress.XtraVerticalGrid.FindPanelVisibility.Always;
            this.propertyGridControl1.OptionsLayout.Columns.AddNewColumns = true;
            this.propertyGridControl1.OptionsLayout.Columns.RemoveOldColumns = true;
            this.propertyGridControl1.OptionsSelectionAndFocus.MultiSelect = true;
            this.propertyGridControl1.OptionsSelectionAndFocus.MultiSelectMode = DevExpress.XtraVerticalGrid.MultiSelectMode.RowSelect;
            this.propertyGridControl1.OptionsView.CategoryLevelIndentStyle = DevExpress.XtraVerticalGrid.CategoryLevelIndentStyle.TreeView;
            this.propertyGridControl1.OptionsView.ShowFocusedFrame = false;
            this.propertyGridControl1.Padding = new System.Windows.Forms.Padding(5);
            this.propertyGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPickEdit1});
            this.propertyGridControl1.Size = new System.Drawing.Size(548, 401);
            this.propertyGridControl1.TabIndex = 7;
            this.propertyGridControl1.ToolTipController = this.toolTipController2;
            this.propertyGridControl1.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
            this.propertyGridControl1.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.OnPropertyGridControlCustomRecordCellEdit);
            this.propertyGridControl1.CustomRecordCellEditForEditing += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.OnPropertyGridControlCustomRecordCellEditForEditing);
            this.propertyGridControl1.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.propertyGridControl1_CustomDrawRowValueCell);
            this.propertyGridControl1.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.OnPropertyGridControlCellValueChanged);
            this.propertyGridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPropertyGridControlMouseDown);
            this.propertyGridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPropertyGridControlMouseUp);
            // 
            // repositoryItemColorPickEdit1
            // 
            this.repositoryItemColorPickEdit1.ActionButtonIndex = 1;
            this.repositoryItemColorPickEdit1.AutoHeight = false;
            this.repositoryItemColorPickEdit1.AutomaticColor = System.Drawing.Color.Black;
            this.repositoryItemColorPickEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            this.repositoryItemColorPickEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemColorPickEdit1.ValidateOnEnterKey = true;
            this.repositoryItemColorPickEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorPickEdit1_ButtonClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.hidePropertyBBI,
            this.renameBBI,
            this.groupBBI,
            this.removeBBI,
            this.bbiReset,
            this.ungroupBBI,
            this.addFromHiddenBBI,
            this.affectToSkinsBBI,
            this.addPropertyBBI,
            this.addColorBBI,
            this.deleteInBarBBI,
            this.barEditItem1,
            this.barStaticItem1,
            this.bbiCopyValue,
            this.bbiPasteValue,
            this.bbiCopyProperties,
            this.bbiPasteProperties,
            this.addFromHiddenInBarBBI,
            this.bbiCopyPropertyName});
            this.barManager1.MaxItemId = 21;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSearchControl1});
            this.barManager1.ToolTipController = this.toolTipController1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addPropertyBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.addColorBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteInBarBBI, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.addFromHiddenInBarBBI, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // addPropertyBBI
            // 
            this.addPropertyBBI.Caption = "Add Property";
            this.addPropertyBBI.Hint = "Add Property";
            this.addPropertyBBI.Id = 8;
            this.addPropertyBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.AddProperty;
            this.addPropertyBBI.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.addPropertyBBI.Name = "addPropertyBBI";
            // 
            // addColorBBI
            // 
            this.addColorBBI.Caption = "Add Color";
            this.addColorBBI.Hint = "Add Color";
            this.addColorBBI.Id = 9;
            this.addColorBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.AddColor;
            this.addColorBBI.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.addColorBBI.Name = "addColorBBI";
            // 
            // deleteInBarBBI
            // 
            this.deleteInBarBBI.Caption = "Deactivate";
            this.deleteInBarBBI.Hint = "Deactivate";
            this.deleteInBarBBI.Id = 10;
            this.deleteInBarBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.DeleteProperty;
            this.deleteInBarBBI.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.deleteInBarBBI.Name = "deleteInBarBBI";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEditItem1.AutoFillWidth = true;
            this.barEditItem1.Caption = "Search...";
            this.barEditItem1.Edit = this.repositoryItemSearchControl1;
            this.barEditItem1.Id = 11;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemSearchControl1
            // 
            this.repositoryItemSearchControl1.AutoHeight = false;
            this.repositoryItemSearchControl1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repositoryItemSearchControl1.Client = this.propertyGridControl1;
            this.repositoryItemSearchControl1.FindDelay = 100;
            this.repositoryItemSearchControl1.Name = "repositoryItemSearchControl1";
            // 
            // addFromHiddenInBarBBI
            // 
            this.addFromHiddenInBarBBI.Caption = "Activate";
            this.addFromHiddenInBarBBI.Hint = "Activate";
            this.addFromHiddenInBarBBI.Id = 19;
            this.addFromHiddenInBarBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ActivateProperty;
            this.addFromHiddenInBarBBI.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.addFromHiddenInBarBBI.Name = "addFromHiddenInBarBBI";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "                    ";
            this.barStaticItem1.Id = 13;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(548, 32);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 433);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(548, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 32);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 401);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(548, 32);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 401);
            // 
            // hidePropertyBBI
            // 
            this.hidePropertyBBI.Caption = "Hide";
            this.hidePropertyBBI.Id = 0;
            this.hidePropertyBBI.Name = "hidePropertyBBI";
            // 
            // renameBBI
            // 
            this.renameBBI.Caption = "Rename...";
            this.renameBBI.Id = 1;
            this.renameBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Rename;
            this.renameBBI.Name = "renameBBI";
            // 
            // groupBBI
            // 
            this.groupBBI.Caption = "Group...";
            this.groupBBI.Id = 2;
            this.groupBBI.Name = "groupBBI";
            // 
            // removeBBI
            // 
            this.removeBBI.Caption = "Deactivate";
            this.removeBBI.Id = 3;
            this.removeBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Deactivate;
            this.removeBBI.Name = "removeBBI";
            // 
            // bbiReset
            // 
            this.bbiReset.Caption = "Reset To Default";
            this.bbiReset.Id = 4;
            this.bbiReset.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.ResetToDefault;
            this.bbiReset.Name = "bbiReset";
            this.bbiReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReset_ItemClick);
            // 
            // ungroupBBI
            // 
            this.ungroupBBI.Caption = "Ungroup";
            this.ungroupBBI.Id = 5;
            this.ungroupBBI.Name = "ungroupBBI";
            // 
            // addFromHiddenBBI
            // 
            this.addFromHiddenBBI.Caption = "Activate";
            this.addFromHiddenBBI.Id = 6;
            this.addFromHiddenBBI.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Activate;
            this.addFromHiddenBBI.Name = "addFromHiddenBBI";
            // 
            // affectToSkinsBBI
            // 
            this.affectToSkinsBBI.Caption = "Apply To Skins...";
            this.affectToSkinsBBI.Id = 7;
            this.affectToSkinsBBI.Name = "affectToSkinsBBI";
            // 
            // bbiCopyValue
            // 
            this.bbiCopyValue.Caption = "Copy Value";
            this.bbiCopyValue.Id = 14;
            this.bbiCopyValue.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.CopyValue;
            this.bbiCopyValue.Name = "bbiCopyValue";
            // 
            // bbiPasteValue
            // 
            this.bbiPasteValue.Caption = "Paste Value";
            this.bbiPasteValue.Id = 15;
            this.bbiPasteValue.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.PasteValue;
            this.bbiPasteValue.Name = "bbiPasteValue";
            // 
            // bbiCopyProperties
            // 
            this.bbiCopyProperties.Caption = "Copy";
            this.bbiCopyProperties.Id = 17;
            this.bbiCopyProperties.ImageOptions.SvgImage = global::SkinEditor.Properties.Resources.Copy;
            this.bbiCopyProperties.Name = "bbiCopyProperties";
            // 
            // bbiPasteProperties
            // 
            this.bbiPasteProperties.Caption = "Paste";
            this.bbiPasteProperties.Id = 18;
            this.bbiPasteProperties.Name = "bbiPasteProperties";
            // 
            // bbiCopyPropertyName
            // 
            this.bbiCopyPropertyName.Caption = "Copy Original Name";
            this.bbiCopyPropertyName.Id = 20;
            this.bbiCopyPropertyName.Name = "bbiCopyPropertyName";
            // 
            // toolTipController2
            // 
            this.toolTipController2.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController2_GetActiveObjectInfo);
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.BindingExpressions.AddRange(new DevExpress.Utils.MVVM.BindingExpression[] {
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "HideProperty", this.hidePropertyBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "Group", this.groupBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "UnGroup", this.ungroupBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "AffectToSkins", this.affectToSkinsBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "CopyValue", this.bbiCopyValue),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "PasteValue", this.bbiPasteValue),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "CopyProperties", this.bbiCopyProperties),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "PasteProperties", this.bbiPasteProperties),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "Rename", this.renameBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "CopyPropertyName", this.bbiCopyPropertyName),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "ActivateProperties", null),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "ActivateProperties", this.addFromHiddenBBI),
            DevExpress.Utils.MVVM.BindingExpression.CreateCommandBinding(typeof(SkinEditor.ViewModel.SkinPropertiesViewModel), "DeactivateProperties", this.removeBBI)});
            this.mvvmContext1.ContainerControl = this;
            this.mvvmContext1.ViewModelType = typeof(SkinEditor.ViewModel.SkinPropertiesViewModel);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyValue, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteValue),
            new DevExpress.XtraBars.LinkPersistInfo(this.affectToSkinsBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPasteProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.addFromHiddenBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameBBI, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.ungroupBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.hidePropertyBBI),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyPropertyName, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReset)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // SkinPropertiesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyGridControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SkinPropertiesView";
            this.Size = new System.Drawing.Size(548, 433);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
