/*
 * Adds, removes and pastes custom properties and colors on a skin or a skin element, and records
 * each change with the undo manager. The public *WithUndo methods first resolve the target skin or
 * element from the info object. They then call a private worker that edits the hashtables or
 * descriptors and returns a snapshot of the old state, push that snapshot with a matching undo
 * callback, and send an "UpdateUndoRedo" message for the parent SkinItemViewModel. Each undo
 * callback restores its snapshot and returns the state it replaced in the same shape as its input,
 * so that value can be fed back to the same callback. Copy methods put serialized PGRowInfo data
 * on the Windows clipboard under custom formats, and the paste methods read it back. The
 * "CF_PropertyType" format carries either a Type or color flags, depending on which copy method
 * wrote it.
 */
using DevExpress.Data.Diagnostics;
using DevExpress.Data.Internal;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using SkinEditor.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace SkinEditor.ViewModel {
    /// <summary>
    /// A stateless static helper: it has no fields, and all state lives in the skins, the view
    /// model and the undo manager passed in.
    /// </summary>
    internal class PropertiesActionHelper {
        /// <summary>
        /// Names of the three clipboard formats. The methods below pass the same literal strings
        /// rather than these constants, so a rename must change both.
        /// </summary>
        public const string ClipboardFormatValue = "CF_PropertyValue";
        public const string ClipboardFormatType = "CF_PropertyType";
        public const string ClipboardFormatProperty = "CF_Property";
        /// <summary>
        /// Adds pd to the element's property table with a blank value and no undo entry or view
        /// refresh. A string gets string.Empty because string has no parameterless constructor. Any
        /// other type goes through Activator.CreateInstance, so value types get their zero value.
        /// </summary>
        public static void ActivatePropertySilent(OtherSkinPropertyDescriptor pd, SkinElement skinElement) {
            Hashtable properties = SkinEditorHelper.GetHash(skinElement.Properties);
            Type instancePropertyType = pd.instancePropertyType;
            object obj;
            if (instancePropertyType == typeof(string))
                obj = string.Empty;
            else
                obj = Activator.CreateInstance(instancePropertyType);
            // Hashtable.Add throws ArgumentException when pd.Name is already a key, so this must
            // only be called for a property the element does not yet have.
            properties.Add(pd.Name, obj);
        }

        /// <summary>
        /// Skin overload of the silent activation: color descriptors go into the skin's Colors
        /// table as Color.Empty, and all other descriptors go into its Properties table.
        /// </summary>
        public static void ActivatePropertySilent(OtherSkinPropertyDescriptor pd, Skin skin) {
            Hashtable properties = SkinEditorHelper.GetHash(skin.Properties);
            Hashtable colors = SkinEditorHelper.GetHash(skin.Colors);
            // Both tables are fetched before this check, so skin must not be null even when pd is.
            if (pd == null)
                return;
            // The color check comes first, so a color descriptor never reaches the Activator path
            // and always lands in Colors rather than Properties.
            if (pd is OtherSkinColorDescriptor) {
                colors.Add(pd.Name, Color.Empty);
            } else {
                Type instancePropertyType = pd.instancePropertyType;
                object obj;
                if (instancePropertyType == typeof(string))
                    obj = string.Empty;
                else
                    obj = Activator.CreateInstance(instancePropertyType);
                properties.Add(pd.Name, obj);
            }
        }

        /// <summary>
        /// Worker behind ActivatePropertiesWithUndo: it writes default values into the chosen
        /// target and then refreshes the view. It returns the pre-change snapshot, or null when no
        /// target was found.
        /// </summary>
        private static object[] ActivateProperties(ActivatePropertyInfo info, SkinPropertiesViewModel viewModel) {
            Skin skin = info.SkinItem.Container.GetSkin(info.ProductID);
            // In the element branch, the inner ApplyToSkin test is always false, so the element
            // looked up by SkinElementName is always passed.
            object[] undoValue = info.ApplyToSkin ? PropertiesActionHelper.AddPropertiesToSkin(info, skin) : PropertiesActionHelper.AddPropertiesToSkinElement(info, info.ApplyToSkin ? null : MayBe.Get<Skin, SkinElement>(skin, x => x[info.SkinElementName], null));
            // The update flag is set unconditionally here, so the wrapper refreshes even if no row
            // was added; the deactivate path sets it only after an actual removal.
            if (viewModel.Wrapper != null) {
                viewModel.Wrapper.ShouldUpdateProperties = true;
                viewModel.RefreshViewModel(viewModel.Wrapper);
            }

            return undoValue;
        }

        /// <summary>
        /// Snapshots both skin tables before editing and returns them as [properties, colors], the
        /// layout UndoPropertiesAction expects for a skin. Hashtable.Clone is shallow, so the
        /// snapshot shares value objects with the live tables.
        /// </summary>
        public static object[] AddPropertiesToSkin(ActivatePropertyInfo info, Skin skin) {
            if (skin == null)
                return null;
            Hashtable properties = SkinEditorHelper.GetHash(skin.Properties);
            Hashtable colors = SkinEditorHelper.GetHash(skin.Colors);
            object[] undoValue = new object[2] {
                properties.Clone(),
                colors.Clone()
            };
            // A row is skipped when its own Descriptor is null. Its default value and its
            // color/property routing come from info.Descriptors, keyed by the row, not from the
            // row's descriptor.
            foreach (PGRowInfo pgRowInfo in info.Properties) {
                PropertyDescriptor descriptor = pgRowInfo.Descriptor;
                if (descriptor != null) {
                    if (info.Descriptors[pgRowInfo] is OtherSkinColorDescriptor)
                        PropertiesActionHelper.AddToHashTable(colors, descriptor.Name, (info.Descriptors[pgRowInfo] as OtherSkinColorDescriptor).DefaultValue);
                    else
                        PropertiesActionHelper.AddToHashTable(properties, descriptor.Name, info.Descriptors[pgRowInfo].DefaultValue);
                }
            }

            return undoValue;
        }

        /// <summary>
        /// Insert-or-overwrite: activating a property that already exists resets it to the default.
        /// For example, "Radius" = 5 with default 0 becomes 0 rather than throwing as Hashtable.Add
        /// would.
        /// </summary>
        private static void AddToHashTable(Hashtable hash, string propertyName, object defaultValue) {
            if (hash.ContainsKey(propertyName))
                hash[propertyName] = defaultValue;
            else
                hash.Add(propertyName, defaultValue);
        }

        /// <summary>
        /// Element counterpart of AddPropertiesToSkin. Elements have only a Properties table, so
        /// the snapshot holds one entry, and null is returned when the element is missing.
        /// </summary>
        public static object[] AddPropertiesToSkinElement(ActivatePropertyInfo info, SkinElement skinElement) {
            object[] undoValue = null;
            if (skinElement != null) {
                Hashtable hash = SkinEditorHelper.GetHash(skinElement.Properties);
                undoValue = new object[1] {
          hash.Clone()
        };
                foreach (PGRowInfo pgRowInfo in info.Properties) {
                    // Here the default comes from the row's own descriptor read as
                    // OtherSkinPropertyDescriptor, not from info.Descriptors as in the skin path.
                    OtherSkinPropertyDescriptor descriptor = pgRowInfo.Descriptor as OtherSkinPropertyDescriptor;
                    PropertiesActionHelper.AddToHashTable(hash, descriptor.Name, descriptor.DefaultValue);
                }
            }

            return undoValue;
        }

        /// <summary>
        /// Worker behind DeactivatePropertiesWithUndo. The view is refreshed only when a remover
        /// actually deleted a key and raised the wrapper's update flag.
        /// </summary>
        private static object[] DeactivatePropeties(DeactivatePropertyInfo info, SkinPropertiesViewModel viewModel) {
            Skin skin = info.SkinItem.Container.GetSkin(info.ProductID);
            // The element is looked up through skin.Elements here, while the activate and WithUndo
            // paths use the skin indexer.
            object[] undoValue = !info.ApplyToSkin ? PropertiesActionHelper.RemovePropertiesFromSkinElement(MayBe.Get<Skin, SkinElement>(skin, x => x.Elements[info.SkinElementName], null), info.Properties, viewModel.Wrapper) : PropertiesActionHelper.RemovePropertiesFromSkin(skin, info.Properties, viewModel.Wrapper);
            if (viewModel.Wrapper != null && viewModel.Wrapper.ShouldUpdateProperties)
                viewModel.RefreshViewModel(viewModel.Wrapper);

            return undoValue;
        }

        /// <summary>
        /// Removes the rows' keys from the skin's Colors or Properties table and returns the same
        /// [properties, colors] snapshot layout as AddPropertiesToSkin.
        /// </summary>
        private static object[] RemovePropertiesFromSkin(
          Skin skin,
          IEnumerable<PGRowInfo> info,
          ItemNavigationWrapper wrapper) {
            object[] undoValue = null;
            if (skin != null) {
                Hashtable properties = SkinEditorHelper.GetHash(skin.Properties);
                Hashtable colors = SkinEditorHelper.GetHash(skin.Colors);
                undoValue = new object[2] {
          properties.Clone(),
          colors.Clone()
        };
                // A row's descriptor is either a DictPropertyDescriptor itself or a
                // ColorPropertyDescriptor wrapping one in ColorDescriptor. Rows that resolve to
                // neither are ignored.
                foreach (PGRowInfo pgRowInfo in info) {
                    DictPropertyDescriptor propertyDescriptor = pgRowInfo.Descriptor as DictPropertyDescriptor;
                    ColorPropertyDescriptor descriptor = pgRowInfo.Descriptor as ColorPropertyDescriptor;
                    if (descriptor != null)
                        propertyDescriptor = descriptor.ColorDescriptor as DictPropertyDescriptor;
                    if (propertyDescriptor != null) {
                        object key = propertyDescriptor.Entry.Key;
                        // Colors are checked first, so a key present in both tables is removed
                        // only from Colors in this pass. The update flag is raised only when a key
                        // is really removed.
                        if (colors.Contains(key)) {
                            if (wrapper != null)
                                wrapper.ShouldUpdateProperties = true;
                            colors.Remove(key);
                        } else if (properties.Contains(key)) {
                            if (wrapper != null)
                                wrapper.ShouldUpdateProperties = true;
                            properties.Remove(key);
                        }
                    }
                }
            }

            return undoValue;
        }

        /// <summary>
        /// Element counterpart of RemovePropertiesFromSkin. Keys resolve the same way but are
        /// removed from the single Properties table, and a one-slot snapshot is returned.
        /// </summary>
        private static object[] RemovePropertiesFromSkinElement(
          SkinElement skinElement,
          IEnumerable<PGRowInfo> info,
          ItemNavigationWrapper wrapper) {
            object[] undoValue = null;
            if (skinElement != null) {
                Hashtable hash = SkinEditorHelper.GetHash(skinElement.Properties);
                undoValue = new object[1] {
          hash.Clone()
        };
                foreach (PGRowInfo pgRowInfo in info) {
                    DictPropertyDescriptor propertyDescriptor = pgRowInfo.Descriptor as DictPropertyDescriptor;
                    ColorPropertyDescriptor descriptor = pgRowInfo.Descriptor as ColorPropertyDescriptor;
                    if (descriptor != null)
                        propertyDescriptor = descriptor.ColorDescriptor as DictPropertyDescriptor;
                    if (propertyDescriptor != null) {
                        object key = propertyDescriptor.Entry.Key;
                        if (hash.Contains(key)) {
                            hash.Remove(key);
                            if (wrapper != null)
                                wrapper.ShouldUpdateProperties = true;
                        }
                    }
                }
            }

            return undoValue;
        }

        /// <summary>
        /// Applies value to every selected row through PastePropertiesValueCore, then focuses the
        /// first row and refreshes. The result is true only if at least one row had a descriptor.
        /// </summary>
        private static bool PastePropertiesValue(
          PastePropertyValueInfo info,
          SkinPropertiesViewModel viewModel,
          object value,
          out object undoValue) {
            bool ret = PropertiesActionHelper.PastePropertiesValueCore(info, value, out undoValue);
            if (viewModel.Wrapper != null) {
                viewModel.Wrapper.ShouldUpdateProperties = true;
                // First throws on an empty sequence, so info.Properties must hold at least one row
                // whenever a wrapper is present.
                viewModel.FocusedRow = info.Properties.First<PGRowInfo>();
                viewModel.RefreshViewModel(viewModel.Wrapper);
            }

            return ret;
        }

        /// <summary>
        /// Records each row's FieldName and current value before overwriting it. For two rows where
        /// one has a null descriptor, one pair is recorded and true is returned; with no usable
        /// rows, undoValue stays null and false is returned.
        /// </summary>
        private static bool PastePropertiesValueCore(
          PastePropertyValueInfo info,
          object value,
          out object undoValue) {
            bool pasted = false;
            undoValue = null;
            List<KeyValuePair<string, object>> oldValues = new List<KeyValuePair<string, object>>();
            foreach (PGRowInfo property in info.Properties) {
                if (property.Descriptor != null) {
                    oldValues.Add(new KeyValuePair<string, object>(property.FieldName, property.Descriptor.GetValueEx()));
                    // The component argument is null, so the descriptor must resolve its target on
                    // its own.
                    property.Descriptor.SetValue(null, value);
                    pasted = true;
                }
            }

            if (pasted)
                undoValue = oldValues;
            return pasted;
        }

        /// <summary>
        /// Undo callback for both activation and deactivation. ownerKey is the skin or element
        /// passed as state to AddToUndoStack, and undoRedoValue is [properties] or [properties,
        /// colors] as produced by the workers above.
        /// </summary>
        private static object UndoPropertiesAction(
          object ownerKey,
          object undoRedoValue,
          object[] parameters) {
            Skin skin = ownerKey as Skin;
            SkinElement element = ownerKey as SkinElement;
            IDictionary redoProperties = null;
            IDictionary redoColors = null;
            object[] undoValue = undoRedoValue as object[];
            IDictionary undoProperties = undoValue[0] as IDictionary;
            // Element snapshots have one slot, so colors are read only when a second slot exists.
            IDictionary undoColors = undoValue.Length <= 1 ? null : undoValue[1] as IDictionary;
            if (skin != null) {
                Hashtable properties = SkinEditorHelper.GetHash(skin.Properties);
                Hashtable colors = SkinEditorHelper.GetHash(skin.Colors);
                // The current contents are cloned before being overwritten, so the returned pair
                // can re-apply this state on a later call.
                redoProperties = properties.Clone() as IDictionary;
                redoColors = colors.Clone() as IDictionary;
                // The tables are cleared and refilled rather than replaced, so the objects
                // returned by GetHash keep their identity.
                properties.Clear();
                foreach (DictionaryEntry dictionaryEntry in undoProperties) {
                    properties.Add(dictionaryEntry.Key, dictionaryEntry.Value);
                }

                colors.Clear();
                foreach (DictionaryEntry dictionaryEntry in undoColors) {
                    colors.Add(dictionaryEntry.Key, dictionaryEntry.Value);
                }
            }

            if (element != null) {
                Hashtable hash = SkinEditorHelper.GetHash(element.Properties);
                redoProperties = hash.Clone() as IDictionary;
                hash.Clear();
                foreach (DictionaryEntry dictionaryEntry in undoProperties) {
                    hash.Add(dictionaryEntry.Key, dictionaryEntry.Value);
                }
            }

            // Every AddToUndoStack call in this class passes new object[] { viewModel }, so slot 0
            // is always the properties view model.
            SkinPropertiesViewModel viewModel = parameters[0] as SkinPropertiesViewModel;
            if (viewModel.Wrapper != null) {
                viewModel.Wrapper.ShouldUpdateProperties = true;
                viewModel.RefreshViewModel(viewModel.Wrapper);
            }

            // For an element, the second slot is null; the element branch never reads it when this
            // value is fed back.
            return new object[2] {
        redoProperties,
        redoColors
      };
        }

        /// <summary>
        /// Undo callback for PastePropertiesWithUndo. It works on the view model's Colors and
        /// Properties dictionaries, not directly on skin tables, and its input is [propertyRows,
        /// colorRows] holding PGRowInfo snapshots.
        /// </summary>
        private static object UndoPastePropertiesAction(
          object ownerKey,
          object undoRedoValue,
          object[] parameters) {
            Skin skin = ownerKey as Skin;
            SkinPropertiesViewModel viewModel = parameters[0] as SkinPropertiesViewModel;
            List<PGRowInfo> undoProperties = (undoRedoValue as object[])[0] as List<PGRowInfo>;
            List<PGRowInfo> undoColors = (undoRedoValue as object[])[1] as List<PGRowInfo>;
            List<PGRowInfo> redoProperties = new List<PGRowInfo>();
            List<PGRowInfo> redoColors = new List<PGRowInfo>();
            // Current colors are captured as PGRowInfo objects for redo, then the dictionary is
            // cleared and refilled from the snapshot rows by Name and GetValue.
            MayBe.Do<IDictionary>(MayBe.Get<SkinPropertiesViewModel, IDictionary>(viewModel, x => x.Colors, null), dictionary => {
                foreach (object key in dictionary.Keys) {
                    PGRowInfo pgRowInfo = new PGRowInfo(skin, key as string, dictionary[key], false);
                    pgRowInfo.Name = key as string;
                    redoColors.Add(pgRowInfo);
                }

                dictionary.Clear();
                foreach (PGRowInfo pgRowInfo in undoColors)
                    dictionary.Add(pgRowInfo.Name, pgRowInfo.GetValue());
            });
            // Properties follow the same capture, clear and refill steps. The result keeps the
            // [properties, colors] order that PastePropertiesWithUndo pushes.
            MayBe.Do<IDictionary>(MayBe.Get<SkinPropertiesViewModel, IDictionary>(viewModel, x => x.Properties, null), dictionary => {
                foreach (object key in dictionary.Keys) {
                    PGRowInfo pgRowInfo = new PGRowInfo(skin, key as string, dictionary[key], false);
                    pgRowInfo.Name = key as string;
                    redoProperties.Add(pgRowInfo);
                }

                dictionary.Clear();
                foreach (PGRowInfo pgRowInfo in undoProperties)
                    dictionary.Add(pgRowInfo.Name, pgRowInfo.GetValue());
            });
            return new object[2] {
        redoProperties,
        redoColors
      };
        }

        /// <summary>
        /// Undo callback for value pastes. Its input is the list of name/value pairs from
        /// PastePropertiesValueCore, and it returns a list of the same type, so the same callback
        /// serves both directions.
        /// </summary>
        private static object UndoPastePropertiesValueAction(
          object ownerKey,
          object undoRedoValue,
          object[] parameters) {
            SkinPropertiesViewModel viewModel = parameters[0] as SkinPropertiesViewModel;
            List<KeyValuePair<string, object>> undoValues = undoRedoValue as List<KeyValuePair<string, object>>;
            List<KeyValuePair<string, object>> redoValues = new List<KeyValuePair<string, object>>();
            // The descriptors are copied to an array once, so each stored pair is matched by a
            // linear search on descriptor Name.
            object[] properties = viewModel.VirtualObject.Properties.ToArray();
            foreach (KeyValuePair<string, object> entry in undoValues) {
                // The pairs were keyed by row FieldName, and a pair whose key matches no
                // descriptor Name is skipped and left out of the redo list.
                PropertyDescriptor propertyDescriptor = Enumerable.FirstOrDefault<object>(properties, x => (x as PropertyDescriptor).Name == entry.Key) as PropertyDescriptor;
                if (propertyDescriptor != null) {
                    redoValues.Add(new KeyValuePair<string, object>(propertyDescriptor.Name, propertyDescriptor.GetValueEx()));
                    propertyDescriptor.SetValue(null, entry.Value);
                }
            }

            return redoValues;
        }

        /// <summary>
        /// The undo state key is the element when ApplyToSkin is false, otherwise the skin, which
        /// is the object UndoPropertiesAction casts back. The change is applied before it is
        /// pushed, so undoValue holds the pre-change tables.
        /// </summary>
        public static void ActivatePropertiesWithUndo(
          SkinPropertiesViewModel viewModel,
          ActivatePropertyInfo info,
          IUndoManager undoManager) {
            Skin skin = info.SkinItem.Container.GetSkin(info.ProductID);
            object state = !info.ApplyToSkin ? (object)MayBe.Get<Skin, SkinElement>(skin, x => x[info.SkinElementName], null) : skin;
            object[] undoValue = PropertiesActionHelper.ActivateProperties(info, viewModel);
            SkinItemViewModel parentViewModel = viewModel.GetParentViewModel<SkinItemViewModel>();
            undoManager.AddToUndoStack(state, "ActivateProperties", new UndoRedoAction(PropertiesActionHelper.UndoPropertiesAction), undoValue, new object[] { viewModel });
            Messenger.Default.Send<string>("UpdateUndoRedo", (object)parentViewModel);
        }

        /// <summary>
        /// Copies a single row for a value paste: the serialized row goes under CF_PropertyValue
        /// and its PropertyType under CF_PropertyType. PasteValueToSkins compares that type with
        /// ColorProperty.
        /// </summary>
        public static void CopyValue(PGRowInfo source) {
            Clipboard.Clear();
            DataObject data = new DataObject();
            data.SetData("CF_PropertyValue", SafeBinaryFormatter.Serialize((object)source));
            data.SetData("CF_PropertyType", source.PropertyType);
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Mirror of ActivatePropertiesWithUndo: the same state key and the same
        /// UndoPropertiesAction callback, because both paths return snapshots in the same layout.
        /// </summary>
        public static void DeactivatePropertiesWithUndo(
          SkinPropertiesViewModel viewModel,
          DeactivatePropertyInfo info,
          IUndoManager undoManager) {
            Skin skin = info.SkinItem.Container.GetSkin(info.ProductID);
            object state = !info.ApplyToSkin ? (object)MayBe.Get<Skin, SkinElement>(skin, x => x[info.SkinElementName], null) : skin;
            object[] undoValue = PropertiesActionHelper.DeactivatePropeties(info, viewModel);
            SkinItemViewModel parentViewModel = viewModel.GetParentViewModel<SkinItemViewModel>();
            undoManager.AddToUndoStack(state, "DeactivateProperties", new UndoRedoAction(PropertiesActionHelper.UndoPropertiesAction), undoValue, new object[] { viewModel });
            Messenger.Default.Send<string>("UpdateUndoRedo", (object)parentViewModel);
        }

        /// <summary>
        /// Pastes the clipboard row's value into every selected row. When no row was written,
        /// nothing is pushed to the undo stack and no message is sent.
        /// </summary>
        public static void PastePropertiesValueWithUndo(
          SkinPropertiesViewModel viewModel,
          PastePropertyValueInfo info,
          IUndoManager undoManager) {
            Skin skin = info.SkinItem.Container.GetSkin(info.ProductID);
            object state = !info.ApplyToSkin ? (object)MayBe.Get<Skin, SkinElement>(skin, x => x[info.SkinElementName], null) : skin;
            // This reads the format written by CopyValue; if CF_PropertyValue holds no PGRowInfo,
            // clipboardValue is null.
            PGRowInfo clipboardValue = PropertiesActionHelper.RestoreValueFromClipboard("CF_PropertyValue") as PGRowInfo;
            object undoValue;
            if (!PropertiesActionHelper.PastePropertiesValue(info, viewModel, clipboardValue.GetValue(), out undoValue))
                return;
            SkinItemViewModel parentViewModel = viewModel.GetParentViewModel<SkinItemViewModel>();
            undoManager.AddToUndoStack(state, "PastePropertiesValue", new UndoRedoAction(PropertiesActionHelper.UndoPastePropertiesValueAction), undoValue, new object[] { viewModel });
            Messenger.Default.Send<string>("UpdateUndoRedo", (object)parentViewModel);
        }

        /// <summary>
        /// Pastes whole property definitions from CopyProperties into the view model and registers
        /// each pasted property's display name and category with the setting service.
        /// </summary>
        public static void PastePropertiesWithUndo(
          object ownerKey,
          SkinPropertiesViewModel viewModel,
          string targetGroup,
          IUndoManager undoManager,
          ISkinEditorSettingService settingService) {
            object clipboardValue = PropertiesActionHelper.RestoreValueFromClipboard("CF_Property");
            object data = Clipboard.GetData("CF_PropertyType");
            bool[] isColor;
            PGRowInfo[] rows;
            // CF_PropertyType holds a bool[] from CopyProperties when several rows were copied;
            // otherwise it is read as a single bool and wrapped together with its row into
            // one-element arrays.
            if (data is bool[]) {
                isColor = data as bool[];
                rows = clipboardValue as PGRowInfo[];
            } else {
                isColor = new bool[1] {
          (bool) data
        };
                rows = new PGRowInfo[1] {
          clipboardValue as PGRowInfo
        };
            }

            Skin skin = ownerKey as Skin;
            SkinElement skinElement = ownerKey as SkinElement;
            // If any pasted name already exists in Properties or Colors, one warning is shown and
            // nothing is changed or pushed.
            if (viewModel.Properties != null && Enumerable.Any<PGRowInfo>(rows, x => viewModel.Properties.Contains(x.Name))) {
                SkinMessageBoxService.ShowMessage(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxPropertyExistWarning), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, string.Empty, false, false);
            } else {
                if (viewModel.Colors != null && Enumerable.Any<PGRowInfo>(rows, x => viewModel.Colors.Contains(x.Name))) {
                    SkinMessageBoxService.ShowMessage(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxPropertyExistWarning), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK), string.Empty, string.Empty, false, false);
                } else {
                    // The current Properties and Colors are snapshotted before any row is added,
                    // so undo can rebuild both dictionaries exactly.
                    List<PGRowInfo> undoProperties = new List<PGRowInfo>();
                    List<PGRowInfo> undoColors = new List<PGRowInfo>();
                    MayBe.Do<IDictionary>(MayBe.Get<SkinPropertiesViewModel, IDictionary>(viewModel, x => x.Properties, null), collection => {
                        foreach (object key in collection.Keys) {
                            PGRowInfo pgRowInfo = new PGRowInfo(skin, key as string, collection[key], false);
                            pgRowInfo.Name = key as string;
                            undoProperties.Add(pgRowInfo);
                        }
                    });
                    MayBe.Do<IDictionary>(MayBe.Get<SkinPropertiesViewModel, IDictionary>(viewModel, x => x.Colors, null), collection => {
                        foreach (object key in collection.Keys) {
                            PGRowInfo pgRowInfo = new PGRowInfo(skin, key as string, collection[key], false);
                            pgRowInfo.Name = key as string;
                            undoColors.Add(pgRowInfo);
                        }
                    });
                    // isColor is indexed in parallel with rows, so both arrays must have the same
                    // length.
                    for (int index = 0; index < rows.Length; ++index) {
                        object value = rows[index].GetValue();
                        if (isColor[index])
                            viewModel.SetValueOrAddColor(rows[index].Name, value);
                        else
                            viewModel.SetValueOrAddProperty(rows[index].Name, value);
                        // The setting key is the row name plus nameKey, and color values append
                        // nameKey a second time. For a row "Foo", that gives "Foo"+nameKey for a
                        // property and "Foo"+nameKey+nameKey for a Color.
                        string nameKey = VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
                        string propertyName = rows[index].Name + nameKey;
                        if (value is Color)
                            propertyName += nameKey;
                        // The skin takes precedence; when ownerKey is not a skin, it must be a
                        // SkinElement for this lookup to run.
                        string propertyKey = skin != null ? skin.GetPropertyKey(propertyName) : skinElement.GetPropertyKey(propertyName);
                        settingService.AddProperty(propertyKey, SkinEditorSettingType.PropertyDisplayNameAttribute, rows[index].DisplayName);
                        settingService.AddProperty(propertyKey, SkinEditorSettingType.PropertyCategoryAttribute, targetGroup);
                    }

                    SkinItemViewModel parentViewModel = viewModel.GetParentViewModel<SkinItemViewModel>();
                    // ownerKey is pushed as the state, and the [properties, colors] snapshot
                    // matches what UndoPastePropertiesAction reads.
                    undoManager.AddToUndoStack(ownerKey, "Paste properties", new UndoRedoAction(PropertiesActionHelper.UndoPastePropertiesAction), new object[2] {
            undoProperties,
            undoColors
          }, new object[] { viewModel });
                    Messenger.Default.Send<string>("UpdateUndoRedo", (object)parentViewModel);
                }
            }
        }

        /// <summary>
        /// Writes the copied rows straight into the targets' tables, with no undo entry and no view
        /// refresh.
        /// </summary>
        public static void PastePropertiesToSkins(List<object> targets) {
            object propertyRowInfo = PropertiesActionHelper.RestoreValueFromClipboard("CF_Property");
            object isColor = Clipboard.GetData("CF_PropertyType");
            PropertiesActionHelper.PastePropertiesOrValueCore(targets, propertyRowInfo, isColor);
        }

        /// <summary>
        /// Pastes one copied value into the targets. The stored Type becomes a single color flag,
        /// true only when it equals ColorProperty.
        /// </summary>
        public static void PasteValueToSkins(List<object> targets) {
            object pgRowInfoObj = PropertiesActionHelper.RestoreValueFromClipboard("CF_PropertyValue");
            Type propertyType = Clipboard.GetData("CF_PropertyType") as Type;
            PropertiesActionHelper.PastePropertiesOrValueCore(targets, pgRowInfoObj, typeof(ColorProperty) == propertyType);
        }

        /// <summary>
        /// Insert-or-overwrite of each row into every target. For a skin and an element as targets
        /// and a color row "X", the skin gets Colors["X"] and the element gets Properties["X"],
        /// because elements have no color table.
        /// </summary>
        private static void PastePropertiesOrValueCore(
          List<object> targets,
          object srcProperties,
          object srcIsColor) {
            bool[] isColor;
            PGRowInfo[] rows;
            if (srcIsColor is bool[]) {
                isColor = srcIsColor as bool[];
                rows = srcProperties as PGRowInfo[];
            } else {
                isColor = new bool[1] {
          (bool) srcIsColor
        };
                rows = new PGRowInfo[1] {
          srcProperties as PGRowInfo
        };
            }

            foreach (object target in targets) {
                Skin skin = target as Skin;
                SkinElement skinElement = target as SkinElement;
                // Each target must be a Skin or a SkinElement; colors stays null for an element.
                IDictionary properties = skin == null ? SkinEditorHelper.GetHash(skinElement.Properties) : SkinEditorHelper.GetHash(skin.Properties);
                IDictionary colors = skin == null ? null : SkinEditorHelper.GetHash(skin.Colors);
                for (int index = 0; index < rows.Length; ++index) {
                    PGRowInfo pgRowInfo = rows[index];
                    if (isColor[index] && colors != null) {
                        if (colors.Contains(pgRowInfo.Name))
                            colors[pgRowInfo.Name] = pgRowInfo.GetValue();
                        else
                            colors.Add(pgRowInfo.Name, pgRowInfo.GetValue());
                    } else if (properties.Contains(pgRowInfo.Name))
                        properties[pgRowInfo.Name] = pgRowInfo.GetValue();
                    else
                        properties.Add(pgRowInfo.Name, pgRowInfo.GetValue());
                }
            }
        }

        /// <summary>
        /// properties and isColor are parallel arrays: isColor[i] marks properties[i] as a color
        /// for the paste methods, which index both by the same position.
        /// </summary>
        public static void CopyProperties(PGRowInfo[] properties, bool[] isColor) {
            Clipboard.Clear();
            DataObject data = new DataObject();
            data.SetData("CF_Property", SafeBinaryFormatter.Serialize((object)properties));
            data.SetData("CF_PropertyType", isColor);
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// The "as byte[]" cast gives null when the format is absent or holds another type; the
        /// bytes are then deserialized inside XtraSerializationSecurityTrace.Trusted.
        /// </summary>
        private static object RestoreValueFromClipboard(string propertyName) {
            byte[] byteValue = Clipboard.GetData(propertyName) as byte[];
            return XtraSerializationSecurityTrace.Trusted<object>((Func<object>)(() => SafeBinaryFormatter.Deserialize(byteValue)), (XtraSerializationSecurityTraceLevelResolver)null);
        }
    }
}
