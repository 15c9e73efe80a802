/*
 * Drives the property grid for one skin or skin element shown in a skin item document. A new
 * ItemNavigationWrapper arrives through the messenger, and RefreshViewModel loads the item's
 * property and color tables into Properties and Colors. It then builds the VirtualObject that the
 * grid binds to; the settings service supplies display names, categories and hidden flags.
 * Commands either edit those tables and set Wrapper.ShouldUpdateProperties, so the next refresh
 * rebuilds the object, or write '→'-joined category paths and other settings and then rebuild.
 * Actions that reach other skin items go out as messages whose token is the target skin item, and
 * PropertiesActionHelper applies them with undo. Selection changes re-evaluate each command's
 * availability.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SkinEditor.Common;
using SkinEditor.Localization;
using SkinEditor.Model;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.Skins;
using SkinEditor.Services;

namespace SkinEditor.ViewModel {
    /// <summary>
    /// Public virtual methods such as AddColor are paired with Can... guards and refreshed through
    /// RaiseCanExecuteChanged, and On...Changed methods react to changes of the matching virtual
    /// properties.
    /// </summary>
    public class SkinPropertiesViewModel : ISupportParentViewModel
    {
        /// <summary>
        /// Empty selection and expansion objects exist from the start, so FocusedRow, SelectedRows
        /// and ExpandedRows can be read before any grid state arrives.
        /// </summary>
        public SkinPropertiesViewModel() {
            SelectedInfo = new PropertyGridSelectedInfo();
            ExpandedInfo = new PropertyGridExpandedInfo();
        }

        /// <summary>
        /// Opens view models only for items that don't have one yet. The skin item of each open
        /// document is taken from its SkinItemViewModel content, those items are removed with
        /// Except, and the rest go to the project view model. ActivateProperties passes
        /// showDocument false so that view models exist without being shown.
        /// </summary>
        private void CreateSkinItemViewModelIfNeed(IEnumerable<SkinItem> items, bool showDocument = true)
        {
            var mainVM = this.GetParentViewModel<MainViewModel>(true);
            var viewModelSkinItems = mainVM.DocumentManagerService.Documents.Select(doc => (doc.Content as SkinItemViewModel).Item);
            items = items.Except(viewModelSkinItems);
            var skinProjectViewModel = this.GetParentViewModel<SkinProjectViewModel>(true);
            skinProjectViewModel.ShowSkinItems(items, showDocument);
        }

        /// <summary>
        /// Builds the settings key for a row, so renames and regrouping are stored per owner. A
        /// normal row uses its descriptor name. An OtherSkinPropertyDescriptor row uses FieldName
        /// plus the owner's name key, and a color row appends the name key twice. For example,
        /// field "X" with name key "K" gives "XK", or "XKK" for a color. The result is passed
        /// through the skin's or element's GetPropertyKey.
        /// </summary>
        string GetPropertyKeyByRow(PGRowInfo row, Skin skin, SkinElement skinElement)
        {
            string key;
            if (row.Descriptor is OtherSkinPropertyDescriptor)
            {
                key = row.FieldName + VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
                if (row.Descriptor is OtherSkinColorDescriptor) key += VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            }
            else
                key = row.Descriptor.Name;

            // When skin is null, skinElement must be non-null, or this line throws.
            string propertyKey = skin != null ? skin.GetPropertyKey(key) : skinElement.GetPropertyKey(key);
            return propertyKey;
        }
        /// <summary>
        /// A missing key returns defaultValue, while a stored value is returned even if it is null.
        /// UpdateParentViewModel relies on this: calling it without a default tells whether an
        /// option key is present at all.
        /// </summary>
        object GetPropertyValue(string propertyName, object defaultValue = null)
        {
            if (!Properties.Contains(propertyName))
                return defaultValue;
            return Properties[propertyName];
        }
        /// <summary>
        /// Returns the stored category path of a property split at '→'. For example, "A→B" gives
        /// ["A","B"]. With no setting or an empty value, the list is empty.
        /// </summary>
        List<string> GetSplitValuesFromSetting(string key)
        {
            var result = new List<string>();
            var property = SettingService.GetProperty(key, SkinEditorSettingType.PropertyCategoryAttribute);
            if (property != null && !string.IsNullOrEmpty(property.Value)) 
                result = property.Value.Split('→').ToList();
            return result;
        }
        /// <summary>
        /// Hiding is stored as a HideProperty setting with an empty value under the owner-qualified
        /// key. The next VirtualObject build reads it through the settings service. Wrapper.Item
        /// must be a Skin or SkinElement.
        /// </summary>
        void HidePropertyCore(PropertyDescriptor descriptor)
        {
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            
            var key = skin != null ? skin.GetPropertyKey( descriptor.Name) : skinElement.GetPropertyKey(descriptor.Name);
            SettingService.AddProperty(key, SkinEditorSettingType.HideProperty, string.Empty);
        }
        /// <summary>
        /// Properties becomes an empty Hashtable through its setter, and Colors becomes null.
        /// CreateVirtualObject then refills Properties and, only for a skin, Colors. An element
        /// therefore keeps Colors null, which disables AddColor and routes SetValueOrAddColor into
        /// Properties.
        /// </summary>
        void RefreshViewModelCore(ItemNavigationWrapper newWrapper)
        {
            Properties = null;
            Colors = null;
            
            // Compared before Wrapper is replaced, so the parent's touch, compact and colorization
            // toggles are recomputed only when a different item is selected, not on a rebuild of
            // the same one.
            bool updateParent = newWrapper != Wrapper;
            Wrapper = newWrapper;
            Editable = Wrapper != null && !(Wrapper.Item is HiddenSkinElement);

            if (Wrapper != null)
            {
                VirtualObject = CreateVirtualObject(Wrapper);
                // Clearing the dirty flag after the rebuild stops RefreshViewModel from rebuilding
                // the same wrapper again until an edit sets the flag.
                Wrapper.ShouldUpdateProperties = false;
            }
            if (updateParent)
                UpdateParentViewModel();

            // AddProperty's and AddColor's guards depend on the new Properties, Colors and
            // Editable values, so their availability is refreshed here.
            AllowAddNewProperty = true;
            
            this.RaiseCanExecuteChanged(x => x.AddColor());
            this.RaiseCanExecuteChanged(x => x.AddProperty());
            this.RaiseCanExecuteChanged(x => x.DeactivateProperties());
            
        }

        /// <summary>
        /// A color row wraps its dictionary descriptor in ColorDescriptor, so it is unwrapped to
        /// reach the entry key. A row with neither kind of descriptor is ignored.
        /// </summary>
        void RemovePropertyByDescriptor(PropertyDescriptor descriptor)
        {
            var dictDescriptor = descriptor as DictPropertyDescriptor;

            var colorDescriptor = descriptor as ColorPropertyDescriptor;
            
            if (colorDescriptor != null) dictDescriptor = colorDescriptor.ColorDescriptor as DictPropertyDescriptor;

            if (dictDescriptor != null) RemovePropertyCore(dictDescriptor.Entry.Key);
            
        }

        /// <summary>
        /// Properties is checked first, so a key present in both tables is removed only from
        /// Properties. A key found in neither leaves the dirty flag unset, and a later
        /// RefreshViewModel of the same wrapper then does nothing.
        /// </summary>
        void RemovePropertyCore(object propertyKey)
        {
            if (Properties.Contains(propertyKey))
            {
                Properties.Remove(propertyKey);
                Wrapper.ShouldUpdateProperties = true;
                return;
            }
            if(Colors != null && Colors.Contains(propertyKey))
            {
                Colors.Remove(propertyKey);
                Wrapper.ShouldUpdateProperties = true;
            }
            

        }

        /// <summary>
        /// Properties is never null because its setter replaces null with an empty Hashtable.
        /// Setting the dirty flag makes the caller's RefreshViewModel(Wrapper) rebuild the grid
        /// even though the wrapper is unchanged.
        /// </summary>
        internal void SetValueOrAddProperty(string propertyName, object newProperty)
        {
            if (Properties.Contains(propertyName))
                Properties[propertyName] = newProperty;
            else
                Properties.Add(propertyName, newProperty);
            Wrapper.ShouldUpdateProperties = true;
        }
        /// <summary>
        /// Colors is null unless a skin is loaded, so for an element the color is stored as an
        /// ordinary property.
        /// </summary>
        internal void SetValueOrAddColor(string propertyName, object newProperty)
        {
            if (Colors == null)
            {
                SetValueOrAddProperty(propertyName, newProperty);
                return;
            }
            if (Colors.Contains(propertyName))
                Colors[propertyName] = newProperty;
            else
                Colors.Add(propertyName, newProperty);
            Wrapper.ShouldUpdateProperties = true;
        }
        /// <summary>
        /// Projects the element's option keys onto the parent document's toolbar state. For a skin
        /// or an empty selection the toggles are disabled and reset.
        /// </summary>
        void UpdateParentViewModel()
        {
            var parent = this.GetParentViewModel<SkinItemViewModel>();
            parent.Do(x =>
            {
                var item = Wrapper == null ? null : Wrapper.Item as SkinElement;
                x.AllowTouchSelectedItemEnabled = item != null;
                x.AllowCompactSelectedItemEnabled = item != null;
                x.ColorizationModeSelectedItemEnabled = item != null;

                if (item == null)
                {
                    x.AllowTouchSelectedItem = false;
                    x.AllowCompactSelectedItem = false;
                    x.ColorizationModeSelectedItem = ColorizationMode.Default;
                    return;
                }

                x.AllowTouchSelectedItem = (bool)GetPropertyValue(Skin.OptAllowTouch, false);
                // Compact defaults to the touch value when its own key is missing. For example,
                // with only OptAllowTouch = true, both toggles show true.
                x.AllowCompactSelectedItem = (bool)GetPropertyValue(Skin.OptAllowCompact, x.AllowTouchSelectedItem);

                // Presence and value are read separately. The checks below run in order and a
                // later match overwrites an earlier one.
                bool useColor = GetPropertyValue(Skin.OptUseColor) != null;
                bool useColor2 = GetPropertyValue(Skin.OptUseColor2) != null;

                bool useColorValue = (bool)GetPropertyValue(Skin.OptUseColor, false);
                bool useColor2Value = (bool)GetPropertyValue(Skin.OptUseColor2, false);

                // Worked cases: no OptUseColor and no OptUseColor2 gives Default; OptUseColor true
                // gives Color1; OptUseColor2 true alone gives Color2; OptUseColor false with
                // OptUseColor2 true ends as None. If only OptUseColor2 is present and false, no
                // branch assigns and the previous mode stays. This mirrors the encoding in
                // ParseItemViewModelStringMessage.
                if (!useColor && !useColor2) 
                    x.ColorizationModeSelectedItem = ColorizationMode.Default;
                if (useColor && useColorValue)
                    x.ColorizationModeSelectedItem = ColorizationMode.Color1;
                if(useColor2 && useColor2Value)
                    x.ColorizationModeSelectedItem = ColorizationMode.Color2;
                if(useColor && ! useColorValue)
                    x.ColorizationModeSelectedItem = ColorizationMode.None;
            });
        }

        /// <summary>
        /// Color table of the current skin; null while an element is shown or nothing is loaded.
        /// </summary>
        internal IDictionary Colors { get; set; }

        public virtual bool AddFromHiddenActionVisible { get; set; }
        public virtual bool RemovePropertyActionVisible { get; set; }
        public virtual bool PropertyActionVisible { get; set; }
        public virtual bool Editable { get; set; }
        /// <summary>
        /// Property table of the current skin or element. Assigning null stores an empty Hashtable,
        /// so readers never see null.
        /// </summary>
        internal IDictionary Properties
        {
            get { return properties; }
            set { if(value == null){ value = new Hashtable();} properties = value; }
        }
        /// <summary>
        /// Current selection, or null when nothing is shown. Its ShouldUpdateProperties flag tells
        /// RefreshViewModel whether an edit needs a rebuild of the same item.
        /// </summary>
        internal ItemNavigationWrapper Wrapper { get; set; }



        /// <summary>
        /// These three accessors read through SelectedInfo and ExpandedInfo, so replacing those
        /// objects during a sync changes what they return.
        /// </summary>
        internal PGRowInfo FocusedRow
        {
            get { return SelectedInfo.FocusedRow; }
            set { SelectedInfo.FocusedRow = value; }
        }

        internal List<PGRowInfo> SelectedRows
        {
            get { return SelectedInfo.SelectedRows; }
            set { SelectedInfo.SelectedRows = value; }
        }

        internal List<PGRowInfo> ExpandedRows
        {
            get { return ExpandedInfo.ExpandedRows; }
            set { ExpandedInfo.ExpandedRows = value; }
        }

        /// <summary>
        /// True only while a skin is loaded and editable, because only a skin fills Colors.
        /// </summary>
        protected virtual bool CanAddColor()
        {
            return Colors != null && Editable;
        }
        /// <summary>
        /// Activation applies only to inactive rows, which the grid shows with
        /// OtherSkinPropertyDescriptor. Any active row in the selection, or an empty selection,
        /// disables it.
        /// </summary>
        protected virtual bool CanActivateProperties()
        {
            if (SelectedRows != null && SelectedRows.Count > 0)
                return SelectedRows.All(x => x.Descriptor is OtherSkinPropertyDescriptor);
            return false;
        }
        protected virtual bool CanAddProperty()
        {
            return Properties != null && Wrapper != null && Wrapper.Item != null && Editable;
        }
        /// <summary>
        /// Get returns 0 for a null list. Every selected row must be a
        /// VirtualObjectPropertyDescriptorBase, and the skin item's collection needs more than one
        /// entry, so there is another item to copy to.
        /// </summary>
        protected virtual bool CanAffectToSkins()
        {
            if (SelectedRows.Get(x => x.Count, 0) == 0 ||
                SelectedRows.Any(row => !(row.Descriptor is VirtualObjectPropertyDescriptorBase)))
                return false;
            return Wrapper != null && Wrapper.SkinItem != null && Wrapper.SkinItem.Collection != null &&
                   Wrapper.SkinItem.Collection.Count > 1;
        }
        protected virtual bool CanCopyPropertyName()
        {
            return CanGetPropertyNameCore(FocusedRow);
        }
        /// <summary>
        /// Names can be copied only for plain top-level property rows with their own descriptor.
        /// Inactive rows, categories and nested rows have no single property key.
        /// </summary>
        internal static bool CanGetPropertyNameCore(PGRowInfo row)
        {
            if (row == null) return false;
            if (row.Descriptor == null || row.Descriptor is OtherSkinPropertyDescriptor)
                return false;
            return !row.IsCategory && !row.IsNested;
        }
        /// <summary>
        /// Grouping requires every selected row to be a sibling of the focused row, of the same
        /// kind (category or property), active, and not a standard category. For example, a
        /// property selected together with a category fails the IsCategory check.
        /// </summary>
        protected virtual bool CanGroup()
        {
            if (FocusedRow == null || SelectedRows == null || SelectedRows.Count == 0)
                return false;
            var parentRow = FocusedRow.ParentRow;
            var isCategory = FocusedRow.IsCategory;
            foreach (var row in SelectedRows)
            {
                if (row.Descriptor is OtherSkinPropertyDescriptor)
                    return false;
                if (row.ParentRow != parentRow)
                    return false;
                if (row.IsCategory != isCategory)
                    return false;
                if (row.IsCategory && PropertyGridDisplayInfo.StandardCategory.Contains(row.DisplayName))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// A non-null empty list yields true, since All over no rows is true. Any inactive row
        /// makes it false.
        /// </summary>
        protected virtual bool CanHideProperty()
        {
            if (SelectedRows != null)
                return SelectedRows.All(x => !(x.Descriptor is OtherSkinPropertyDescriptor));
            return false;
        }
        /// <summary>
        /// Every selected row must map, directly or through its color wrapper, to a key that
        /// currently exists in Properties or Colors. Rows with no dictionary entry block
        /// deactivation.
        /// </summary>
        protected virtual bool CanDeactivateProperties()
        {
            if (!Editable)
                return false;
            if (SelectedRows == null || SelectedRows.Count == 0)
                return false;
            return SelectedRows.All(x =>
            {
                var dictDescriptor = x.Descriptor as DictPropertyDescriptor;
                var colorDescriptor = x.Descriptor as ColorPropertyDescriptor;
                if (colorDescriptor != null) dictDescriptor = colorDescriptor.ColorDescriptor as DictPropertyDescriptor;

                if (dictDescriptor != null)
                {
                    if ((Properties != null && Properties.Contains(dictDescriptor.Entry.Key)) ||(Colors != null && Colors.Contains(dictDescriptor.Entry.Key)))
                        return true;
                }
                return false;
            });
        }
        /// <summary>
        /// Any property row can be renamed; a category can be renamed only if it is not one of the
        /// standard categories.
        /// </summary>
        protected virtual bool CanRename()
        {
            if (FocusedRow == null)
                return false;
            return !FocusedRow.IsCategory || !PropertyGridDisplayInfo.StandardCategory.Contains(FocusedRow.DisplayName);
        }
        protected virtual bool CanUnGroup()
        {
            if (FocusedRow == null)
                return false;
            return FocusedRow.IsCategory && !PropertyGridDisplayInfo.StandardCategory.Contains(FocusedRow.DisplayName);
        }
        /// <summary>
        /// A HiddenSkinElement is edited through its SourceElement's properties. Colors are filled
        /// only for a skin. The VirtualObjectCreator also receives the settings service, so
        /// category, name and hidden settings shape the descriptors. This is why settings-only
        /// changes just call UpdateVirtualObjectProperties.
        /// </summary>
        protected virtual VirtualObject CreateVirtualObject(ItemNavigationWrapper wrapper)
        {
            var skinItem = Wrapper.SkinItem;
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            if (wrapper.Item is HiddenSkinElement)
                skinElement = (wrapper.Item as HiddenSkinElement).SourceElement;
            if (skin != null)
            {
                Properties = skin.Properties.GetHash();
                Colors = skin.Colors.GetHash();
            }
            if (skinElement != null)
                Properties = skinElement.Properties.GetHash();

            var result = VirtualObjectCreator.CreateVirtualObject(skinItem, skin, skinElement, SettingService);
            return result;
        }

        /// <summary>
        /// Runs whenever SelectedInfo changes. UnGroup is offered only when exactly one category is
        /// selected, and Group otherwise. The Remove and Add-from-hidden button visibilities reuse
        /// the same checks as their commands.
        /// </summary>
        protected virtual void OnSelectedInfoChanged()
        {
            UpdateSelectedRowsNames();
            UnGroupActionVisible = SelectedRows.Count == 1 && SelectedRows.First().IsCategory;
            GroupActionVisible = !UnGroupActionVisible;

            this.RaiseCanExecuteChanged(x => x.Group());
            this.RaiseCanExecuteChanged(x => x.UnGroup());
            this.RaiseCanExecuteChanged(x => x.HideProperty());
            RemovePropertyActionVisible = CanDeactivateProperties();

            this.RaiseCanExecuteChanged(x => x.DeactivateProperties());
            AddFromHiddenActionVisible = CanActivateProperties();
            this.RaiseCanExecuteChanged(x => x.ActivateProperties());

            this.RaiseCanExecuteChanged(x => x.Rename());
            this.RaiseCanExecuteChanged(x => x.AffectToSkins());

            PropertyActionVisible = FocusedRow != null && !FocusedRow.IsCategory;

            this.RaiseCanExecuteChanged(x => x.CopyValue());
            this.RaiseCanExecuteChanged(x => x.PasteValue());
            this.RaiseCanExecuteChanged(x => x.CopyProperties());
            this.RaiseCanExecuteChanged(x => x.PasteProperties());
            this.RaiseCanExecuteChanged(x => x.CopyPropertyName());
        }

        /// <summary>
        /// Gives each selected row, and the focused row, a Name derived from its owner-qualified
        /// property key. PasteValue and CopyProperties later look these Names up in the color
        /// table. A row whose key lookup throws keeps its previous Name.
        /// </summary>
        void UpdateSelectedRowsNames()
        {
            var skinElement = Wrapper.Get(x => x.Item as SkinElement, null);
            var skin = Wrapper.Get(x => x.Item as Skin, null);
            if (skin != null || skinElement != null)
            {
                // The focused row is appended to a copy, so SelectedRows itself is not modified,
                // even if the focused row is also in it.
                var rows = SelectedRows.ToList();
                rows.Add(FocusedRow);
                foreach (var row in rows)
                {
                    var propertyName = row.Get(x => x.Descriptor, null).Get(x => x.Name, null);
                    if(propertyName != null)
                        try
                        {
                            row.Name = (skin != null ? skin.GetPropertyKey(propertyName) : skinElement.GetPropertyKey(propertyName)).GetSkinAdditionalKey(true);
                        }
                        catch
                        {
                        }
                }
            }
        }

        /// <summary>
        /// Runs once the parent document view model is set. All message subscriptions use the
        /// parent or its skin item as token, so they can only be registered here.
        /// </summary>
        protected virtual void OnParentViewModelChanged()
        {
            RegisterAsItemNavigationWrapperMessageRecipient();
            RegisterFindEverythingItemWrapperMessageRecipient();
            (ParentViewModel).Do(x => Messenger.Default.Register<PropertyGridSyncInfo>(this, x.GetParentViewModel<SkinProjectViewModel>(), SyncOnStartupByArgs));
            Messenger.Default.Register<PropertyGridSyncRequest>(this, ParentViewModel, OnPropertyGridSyncRequest);
            Messenger.Default.Register<PropertyGridSyncResponse>(this, ParentViewModel, OnPropertyGridSyncResponse);

            RegisterAsPropertyActionInfoRecipient();
            
            GroupActionVisible = true;
            UnGroupActionVisible = true;
            // Activations queued by ActivateProperties while this document had no owner are
            // applied now, after deduplication, and the queue is cleared so they do not run again.
            var wrapper = ParentViewModel as SkinItemViewModel;
            if(wrapper != null && wrapper.PreActivatedProperties.Count() > 0)
            {
                var infoList = ActivatePropertyInfo.GetDistinctActivatePropertyInfo(wrapper.PreActivatedProperties);
                foreach (var info in infoList)
                {
                    OnActivateProperties(info);
                }
                wrapper.PreActivatedProperties.Clear();
            }
        }
        /// <summary>
        /// The token is the parent's skin item, so Send(info, skinItem) from any document reaches
        /// the properties view model of that item only.
        /// </summary>
        protected void RegisterAsPropertyActionInfoRecipient()
        {
            if (ParentViewModel != null)
            {
                Messenger.Default.Register<ActivatePropertyInfo>(this, (ParentViewModel as SkinItemViewModel).Item, OnActivateProperties);
                Messenger.Default.Register<DeactivatePropertyInfo>(this, (ParentViewModel as SkinItemViewModel).Item, OnDeactivateProperties);
                Messenger.Default.Register<PastePropertyValueInfo>(this, (ParentViewModel as SkinItemViewModel).Item, OnPastePropertiesValue);
            }
        }
        protected void OnPropertyChanged(ItemNavigationWrapper itemWrapper)
        {
            RefreshViewModel(itemWrapper);
        }

        /// <summary>
        /// Stores the current selection and expansion so a reopened document can restore them.
        /// </summary>
        void FillReopenInfo()
        {
            ReopenHelper.PropertyGridSyncInfo = new PropertyGridSyncInfo(SelectedInfo,ExpandedInfo);
        }

        /// <summary>
        /// Dispatches string commands sent by the parent document.
        /// </summary>
        protected virtual void ParseItemViewModelStringMessage(string message)
        {
            if (message == "UpdateAfterUndoRedo")
            {
                if (Wrapper == null) return;
                // A trial rebuild after undo or redo. If the descriptor count differs, a property
                // was added or removed, so the tables are reloaded through a forced refresh.
                // UpdateAll then republishes the wrapper.
                var newObject = CreateVirtualObject(Wrapper);
                if (VirtualObject.Properties.Count != newObject.Properties.Count)
                {
                    Wrapper.ShouldUpdateProperties = true;
                    RefreshViewModel(Wrapper);
                }
                UpdateVirtualObjectProperties();
                UpdateAll();
                return;
            }
            if (message == "RefreshPropertyGrid")
            {
                UpdateVirtualObjectProperties();
                return;
            }

            if (message == "AllowTouchSelectedItemChanged")
            {
                var item = Wrapper == null ? null : Wrapper.Item as SkinElement;
                // The toggles apply only to elements. SetValueOrAddProperty sets the dirty flag,
                // so the RefreshViewModel that follows rebuilds the same wrapper.
                if (item == null) return;
                SetValueOrAddProperty(Skin.OptAllowTouch, this.GetParentViewModel<SkinItemViewModel>().AllowTouchSelectedItem);
                RefreshViewModel(Wrapper);
                return;
            }
            if (message == "AllowCompactSelectedItemChanged")
            {
                var item = Wrapper == null ? null : Wrapper.Item as SkinElement;
                if (item == null) return;
                SetValueOrAddProperty(Skin.OptAllowCompact, this.GetParentViewModel<SkinItemViewModel>().AllowCompactSelectedItem);
                RefreshViewModel(Wrapper);
                return;
            }
            if (message == "ColorizationModeSelectedItemChanged")
            {
                var item = Wrapper == null ? null : Wrapper.Item as SkinElement;
                if (item == null) return;
                // Encodes the chosen mode into option keys: Default removes both keys, Color1
                // stores OptUseColor = true, Color2 stores OptUseColor2 = true, and None stores
                // OptUseColor = false. UpdateParentViewModel decodes the same combinations back
                // into the mode.
                switch (this.GetParentViewModel<SkinItemViewModel>().ColorizationModeSelectedItem)
                {
                    case ColorizationMode.Default:
                        RemovePropertyCore(Skin.OptUseColor);
                        RemovePropertyCore(Skin.OptUseColor2);
                        break;
                    case ColorizationMode.Color1:
                        SetValueOrAddProperty(Skin.OptUseColor, true);
                        RemovePropertyCore(Skin.OptUseColor2);
                        break;
                    case ColorizationMode.Color2:
                        SetValueOrAddProperty(Skin.OptUseColor2, true);
                        RemovePropertyCore(Skin.OptUseColor);
                        break;
                    case ColorizationMode.None:
                        SetValueOrAddProperty(Skin.OptUseColor, false);
                        RemovePropertyCore(Skin.OptUseColor2);
                        break;
                    default:
                        break;
                }
                RefreshViewModel(Wrapper);
                return;
            }
            if (message == "FillReopenInfo")
            {
                FillReopenInfo();
                return;
            }
        }
        /// <summary>
        /// Project-wide preview or hidden-property changes affect only how descriptors are built,
        /// so a rebuild without reloading the tables is enough.
        /// </summary>
        protected virtual void ParseProjectViewModelStringMessage(string message)
        {
            if ((message == "Update LookAndFeelPreview") || (message == "ShowHiddenProperties"))
                UpdateVirtualObjectProperties();

        }


        /// <summary>
        /// Answers another grid's request with this grid's current selection and expansion, routed
        /// back through SyncHelper.
        /// </summary>
        void OnPropertyGridSyncRequest(PropertyGridSyncRequest request)
        {
            var info = new PropertyGridSyncInfo(SelectedInfo,ExpandedInfo);
            var response = new PropertyGridSyncResponse(request.RequestFromModel, request.ResponseToModel, info);
            
            SyncHelper.SendResponse(response);
                
            
        }

        /// <summary>
        /// Adopts the state sent by another grid, and raises the change notifications explicitly so
        /// the view applies it.
        /// </summary>
        void OnPropertyGridSyncResponse(PropertyGridSyncResponse response)
        {
            
            SelectedInfo = response.SyncInfo.SelectedInfo;
            ExpandedInfo = response.SyncInfo.ExpandedInfo;
            
            this.RaisePropertyChanged(x => x.SelectedInfo);
            this.RaisePropertyChanged(x => x.ExpandedInfo);
        }

        /// <summary>
        /// Restores selection and expansion from the stored paths when the project starts.
        /// </summary>
        protected void SyncOnStartupByArgs(PropertyGridSyncInfo syncInfo)
        {
            SelectedInfo = new PropertyGridSelectedInfo(syncInfo.SelectedInfoPath);
            ExpandedInfo = new PropertyGridExpandedInfo(syncInfo.ExpandedInfoPath);

            this.RaisePropertyChanged(x => x.SelectedInfo);
            this.RaisePropertyChanged(x => x.ExpandedInfo);
        }

        /// <summary>
        /// Any call that arrives while a refresh is in progress returns at once. Otherwise the view
        /// model is rebuilt only for a different wrapper or a dirty one. For example, after
        /// AddColor the wrapper is the same but ShouldUpdateProperties is true, so it is rebuilt.
        /// </summary>
        protected internal virtual void RefreshViewModel(ItemNavigationWrapper newWrapper)
        {
            if (IsUpdateLocked) return;
            if (newWrapper != Wrapper || (newWrapper != null && newWrapper.ShouldUpdateProperties))
            {
                BeginUpdate();
                RefreshViewModelCore(newWrapper);
                EndUpdate();
            }
        }

        /// <summary>
        /// Two ItemNavigationWrapper subscriptions exist. The parent token delivers selection
        /// changes, and the skin item token delivers UpdateAll broadcasts, including this
        /// instance's own. The second one only rebuilds when the wrapper is dirty.
        /// </summary>
        protected void RegisterAsItemNavigationWrapperMessageRecipient()
        {
            Messenger.Default.Register(this, ParentViewModel, new Action<ItemNavigationWrapper>(RefreshViewModel));
            Messenger.Default.Register(this, ((ParentViewModel as SkinItemViewModel).Get(x => x.Item, null)), new Action<ItemNavigationWrapper>(OnPropertyChanged));

            (ParentViewModel).Do(x => Messenger.Default.Register(this, x.GetParentViewModel<SkinProjectViewModel>(), (Action<string>)(ParseProjectViewModelStringMessage)));

            Messenger.Default.Register((this), (ParentViewModel as SkinItemViewModel), (Action<string>)(ParseItemViewModelStringMessage));
        }
        protected void RegisterFindEverythingItemWrapperMessageRecipient()
        {
            Messenger.Default.Register(this, ParentViewModel, new Action<FindEverythingItemWrapper>(NavigateByFindEverything));
        }

        public virtual string NavigateToRow { get; set; }
        
        /// <summary>
        /// Navigation targets use the format "ownerKey→propertyName". NavigateTrigger is flipped
        /// rather than set, so the view sees a change even when the same row is requested twice.
        /// </summary>
        void NavigateByFindEverything(FindEverythingItemWrapper hitInfo)
        {
            var skinElement = Wrapper.Item as SkinElement;
            var skin = Wrapper.Item as Skin;
            if(string.IsNullOrWhiteSpace(hitInfo.PropertyName) || (skinElement == null && skin == null))
                return;
            string key = skinElement == null ? skin.GetPropertyKey() : skinElement.GetPropertyKey();
            NavigateToRow = key + "→" + hitInfo.PropertyName;
            NavigateTrigger = !NavigateTrigger;
        }
        /// <summary>
        /// Rebuilds descriptors only and leaves the tables and the dirty flag alone. It is used
        /// after changes that live only in settings.
        /// </summary>
        protected void UpdateVirtualObjectProperties()
        {
            if (Wrapper == null) return;
            VirtualObject = CreateVirtualObject(Wrapper);
        }

        /// <summary>
        /// Finds the row an add produced by taking the first descriptor of the new object that
        /// Except does not match in the old one. Returns null if either object is missing or
        /// nothing new is found.
        /// </summary>
        PropertyDescriptor GetNewRowPropertyDescriptor(VirtualObject oldObject, VirtualObject newObject)
        {
            if (oldObject == null || newObject == null) return null;
            var difference = newObject.Properties.Cast<PropertyDescriptor>().Except(oldObject.Properties.Cast<PropertyDescriptor>());
            return difference.FirstOrDefault();
        }

        protected IDialogService DialogService
        {
            // Every service is resolved again on each access, and the dialog service is looked up
            // by its key.
            get { return this.GetService<IDialogService>("SkinDialogService"); }
        }
        protected ISkinEditorSettingService SettingService
        {
            get { return this.GetService<ISkinEditorSettingService>(); }
        }

        protected ISkinMessageBoxService MessageBoxService
        {
            get { return this.GetService<ISkinMessageBoxService>(); }
        }

        protected IUndoManager UndoManagerService
        {
            get { return this.GetService<IUndoManager>(); }
        }

        /// <summary>
        /// The rename dialog writes the entered name back into dialogParameters[0], which is read
        /// after OK.
        /// </summary>
        public virtual void AddColor()
        {
            var dialogParameters = RenameViewModel.GetDialogParameters(String.Empty,
                SkinEditorLocalizer.GetString(SkinEditorStringId.DialogColorNameNullValueText),
                SkinEditorLocalizer.GetString(SkinEditorStringId.DialogColorName), false,
                SkinEditorLocalizer.GetString(SkinEditorStringId.Create));
            const MessageButton messageButton = MessageButton.OKCancel;
            if (DialogService.ShowDialog(messageButton, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogColorNameNew),
                "RenameEditor", dialogParameters, this) != MessageResult.OK)
                return;
            // The new color starts as the default Color value.
            var newProperty = Activator.CreateInstance(typeof(Color));
            string name = dialogParameters[0] as string;
            // The object from before the add is kept, so the diff after the refresh can find the
            // new row and navigate to it.
            var oldObject = VirtualObject;
            SetValueOrAddColor(name, newProperty);
            RefreshViewModel(Wrapper);
            NewRowDescriptor = GetNewRowPropertyDescriptor(oldObject, VirtualObject);
            if (NewRowDescriptor != null)
            {
                var skin = Wrapper.Item as Skin;
                var skinElement = Wrapper.Item as SkinElement;
                var parentKey = skin != null ? skin.GetPropertyKey(NewRowDescriptor.Name) : skinElement.GetPropertyKey(NewRowDescriptor.Name);
                var ownerElement = (Wrapper.Item as SkinElement);
                var ownerKey = ownerElement == null ? (Wrapper.Item as Skin).GetPropertyKey() : ownerElement.GetPropertyKey();
                // Same path format as NavigateByFindEverything. For example, owner key "K" and
                // additional key "N" give "K→N".
                NavigateToRow = ownerKey + "→" + parentKey.GetSkinAdditionalKey(true);
                NavigateTrigger = !NavigateTrigger;
            }

        }
        /// <summary>
        /// Without Shift, the activation is sent to this document's own skin item and comes back
        /// through OnActivateProperties. With Shift, the user picks other skin items holding the
        /// same product skin.
        /// </summary>
        public virtual void ActivateProperties()
        {
            var isSkin = Wrapper.Item is Skin;
            // ProductID is stored as text and must name a SkinProductId member, or Enum.Parse
            // throws.
            var productID = Enum.Parse(typeof(SkinProductId), Wrapper.ProductID);
            var elementName = (Wrapper.Item as SkinElement).Get(x => x.ElementName, string.Empty);
            if (Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                var filterModel = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>().Do(x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                // Removes candidates that already have every selected property, so the dialog
                // lists only items where activation changes something.
                AdjustPropertyActionFilterModel(SelectedRows, filterModel, productID, isSkin,false);
                

                if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogActivateProperty), "FilterSkinItemCollectionView", filterModel) == MessageResult.Cancel)
                    return;
                var info = new ActivatePropertyInfo(null, isSkin, productID, elementName, SelectedRows);

                // Makes sure a view model exists for each chosen item, without showing its
                // document.
                CreateSkinItemViewModelIfNeed(filterModel.Result.Select(x => x.SkinItem), false);

                List<SkinItemViewModel> itemsVMNeedCache = new List<SkinItemViewModel>();
                List<SkinItemViewModel> itemsVM = new List<SkinItemViewModel>();
                var mainVM = this.GetParentViewModel<MainViewModel>(true);
                foreach (var wrapper in filterModel.Result)
                {
                    var itemVM = mainVM.SkinItemViewModelCollection.FirstOrDefault(x => x.Key == wrapper.SkinItem).Get(x => x.Value,null);
                    // A view model with no DocumentOwner has not registered its recipients yet, so
                    // a message would be lost. Its info is queued in PreActivatedProperties
                    // instead, and OnParentViewModelChanged applies it once the view model is
                    // attached.
                    if (itemVM.DocumentOwner == null)
                        itemsVMNeedCache.Add(itemVM);
                    else
                        itemsVM.Add(itemVM);
                }
                foreach (var itemVM in itemsVMNeedCache)
                {
                    var messageInfo = new ActivatePropertyInfo(null, isSkin, productID, elementName, SelectedRows) { SkinItem = itemVM.Item };
                    itemVM.PreActivatedProperties.Add(messageInfo);
                }
                foreach (var itemVM in itemsVM)
                {
                    // One info object is reused: SkinItem is set to each target just before it is
                    // sent to that target.
                    info.SkinItem = itemVM.Item;
                    Messenger.Default.Send(info,itemVM.Item);
                }


            }
            else
            {
                var info = new ActivatePropertyInfo(this.Wrapper.SkinItem, isSkin, productID, elementName, SelectedRows);
                Messenger.Default.Send(info, this.Wrapper.SkinItem);
            }
        }
        private void AdjustPropertyActionFilterModel(IEnumerable<PGRowInfo> newProperties, DuplicateElementSkinItemCollectionViewModel filterModel, object productID, bool applyToSkin, bool deactivate = false)
        {
            if (deactivate)
                AdjustDeactivateFilterModel(newProperties,filterModel,productID,applyToSkin);
            else
                AdjustActivateFilterModel(newProperties, filterModel, productID, applyToSkin);
        }
        /// <summary>
        /// With applyToSkin, an item is dropped when its skin already has every selected FieldName
        /// in its properties or colors. Otherwise it is dropped when its element with the current
        /// element's name has a value for each one. Items without the product skin or element stay
        /// listed.
        /// </summary>
        private void AdjustActivateFilterModel(IEnumerable<PGRowInfo> newProperties, DuplicateElementSkinItemCollectionViewModel filterModel, object productID, bool applyToSkin)
        {
            filterModel.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Activate);
            filterModel.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.ActivatePropertiesDescriptionText);
            foreach (FilterSkinItemWrapper wrapper in filterModel.Collection.ToArray())
            {
                var skin = wrapper.SkinItem.Container.GetSkin(productID);
                if (applyToSkin)
                {
                    if (skin != null && newProperties.All(row => skin.Properties.ContainsProperty(row.FieldName) || skin.Colors.Contains(row.FieldName)))
                        filterModel.Collection.Remove(wrapper);
                }
                else
                {
                    // Get returns null when the item has no skin for this product, so such an item
                    // is kept.
                    var element = skin.Get(x => x[(Wrapper.Item as SkinElement).ElementName], null);
                    if (element != null && newProperties.All(row => element.Properties.Get(x => x[row.FieldName], null) != null))
                        filterModel.Collection.Remove(wrapper);
                }

            }
        }
        /// <summary>
        /// Inverse of the activate filter: an item is dropped when none of the selected keys exist
        /// there. Rows without a dictionary descriptor count as absent, so they never keep an item
        /// in the list.
        /// </summary>
        private void AdjustDeactivateFilterModel(IEnumerable<PGRowInfo> newProperties, DuplicateElementSkinItemCollectionViewModel filterModel, object productID, bool applyToSkin)
        {
            filterModel.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Deactivate);
            filterModel.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.DeactivatePropertiesDescriptionText);
            foreach (FilterSkinItemWrapper wrapper in filterModel.Collection.ToArray())
            {
                var skin = wrapper.SkinItem.Container.GetSkin(productID);
                if (applyToSkin)
                {
                    if (skin != null && newProperties.All(row =>
                    {
                        var dictDescriptor = row.Descriptor as DictPropertyDescriptor;
                        var colorDescriptor = row.Descriptor as ColorPropertyDescriptor;
                        if (colorDescriptor != null) dictDescriptor = colorDescriptor.ColorDescriptor as DictPropertyDescriptor;

                        if (dictDescriptor == null)
                            return true;
                        var key = dictDescriptor.Entry.Key;
                        var properties = skin.Properties.GetHash();
                        var colors = skin.Colors.GetHash();
                        return !properties.Contains(key) && !colors.Contains(key);
                    }))
                        filterModel.Collection.Remove(wrapper);
                }
                else
                {
                    var element = skin.Get(x => x[(Wrapper.Item as SkinElement).ElementName], null);
                    if (element != null && newProperties.All(row =>
                    {
                        var dictDescriptor = row.Descriptor as DictPropertyDescriptor;
                        var colorDescriptor = row.Descriptor as ColorPropertyDescriptor;
                        if (colorDescriptor != null) dictDescriptor = colorDescriptor.ColorDescriptor as DictPropertyDescriptor;

                        if (dictDescriptor == null)
                            return true;
                        var properties = element.Properties.GetHash();
                        return !properties.Contains(dictDescriptor.Entry.Key);
                    }))
                        filterModel.Collection.Remove(wrapper);
                }

            }
        }

        /// <summary>
        /// The three handlers below forward message payloads to PropertiesActionHelper together
        /// with this view model and the undo manager, so each change can be undone.
        /// </summary>
        void OnActivateProperties(ActivatePropertyInfo info)
        {
            PropertiesActionHelper.ActivatePropertiesWithUndo(this, info, UndoManagerService);
        }
        void OnDeactivateProperties(DeactivatePropertyInfo info)
        {
            PropertiesActionHelper.DeactivatePropertiesWithUndo(this, info, UndoManagerService);
        }

        void OnPastePropertiesValue(PastePropertyValueInfo info)
        {
            PropertiesActionHelper.PastePropertiesValueWithUndo(this, info, UndoManagerService);
        }

        /// <summary>
        /// The new-property dialog supplies a name and a value type. Cancel leaves everything
        /// unchanged.
        /// </summary>
        public virtual void AddProperty()
        {
            var newProperty = ViewModelSource.Create<NewSkinPropertyViewModel>().Do(x => x.SetParentViewModel(this));


            
            if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPropertyNameNew), "NewSkinPropertyView", newProperty) == MessageResult.Cancel)
                return;


            var propertyType = newProperty.Property.TypeWrapper.Type;
            object property = null;
            // String is special-cased because it has no parameterless constructor, so
            // Activator.CreateInstance would throw for it. Every other type gets its default
            // instance.
            if (propertyType == typeof(string))
                property = string.Empty;
            else
                property = Activator.CreateInstance(propertyType);
            string name = newProperty.Property.PropertyName;

            // Same add, diff and navigate sequence as AddColor, but the value goes into
            // Properties.
            var oldObject = VirtualObject;
            SetValueOrAddProperty(name, property);
            RefreshViewModel(Wrapper);
            NewRowDescriptor = GetNewRowPropertyDescriptor(oldObject, VirtualObject);
            NewRowDescriptor = GetNewRowPropertyDescriptor(oldObject, VirtualObject);
            if (NewRowDescriptor != null)
            {
                var skin = Wrapper.Item as Skin;
                var skinElement = Wrapper.Item as SkinElement;
                var parentKey = skin != null ? skin.GetPropertyKey(NewRowDescriptor.Name) : skinElement.GetPropertyKey(NewRowDescriptor.Name);
                var ownerElement = (Wrapper.Item as SkinElement);
                var ownerKey = ownerElement == null ? (Wrapper.Item as Skin).GetPropertyKey() : ownerElement.GetPropertyKey();
                NavigateToRow = ownerKey + "→" + parentKey.GetSkinAdditionalKey(true);
                NavigateTrigger = !NavigateTrigger;
            }
        }
        /// <summary>
        /// Copies the selected rows' values to the same skin or element in other skin items. The
        /// current item is removed from the candidate list by name, so it cannot be a target.
        /// </summary>
        public virtual void AffectToSkins()
        {
            var filterModel = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>().Do(x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
            filterModel.Collection.Remove(filterModel.Collection.Where(x => x.Name == Wrapper.SkinItem.SkinItemName).First());
            
            if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogApplyProperty), "FilterSkinItemCollectionView", filterModel) == MessageResult.Cancel)
                return;
            var isSkin = Wrapper.Item is Skin;
            foreach (var wrapper in filterModel.Result)
            {
                // Targets are resolved by this document's product and element name. An element
                // missing in the target gives a null targetElement.
                var productId = Enum.Parse(typeof(SkinProductId), Wrapper.ProductID);
                var targetSkin = wrapper.SkinItem.Container.GetSkin(productId);
                // A skin item without this product has nothing to apply the values to.
                if (targetSkin == null)
                    continue;
                var targetElement = isSkin ? null : targetSkin[(Wrapper.Item as SkinElement).ElementName];
                var virtualObject = VirtualObjectCreator.CreateVirtualObject(wrapper.SkinItem, isSkin ? targetSkin : null, targetElement, SettingService);
                var inactiveToActive = new List<OtherSkinPropertyDescriptor>();
                foreach (var row in SelectedRows)
                {
                    var sourceDescriptor = row.Descriptor as VirtualObjectPropertyDescriptorBase;
                    if (sourceDescriptor != null)
                    {
                        foreach (PropertyDescriptor descriptor in virtualObject.Properties)
                        {
                            var targetDescriptor = descriptor as OtherSkinPropertyDescriptor;
                            if (targetDescriptor != null)
                            {
                                // The target lists inactive entries under "Inactive Properties",
                                // while the source category for such a row is "Unlisted", so the
                                // names are mapped before comparing. For example, source row
                                // "Border" in "Unlisted" matches a target's inactive "Border".
                                var categoryName = targetDescriptor.CategoryFromSetting == "Inactive Properties" ? "Unlisted" : targetDescriptor.CategoryFromSetting;
                                if (sourceDescriptor.DisplayName == targetDescriptor.DisplayName && sourceDescriptor.CategoryFromSetting == categoryName)
                                {
                                    inactiveToActive.Add(targetDescriptor);
                                    break;
                                }
                            }

                            
                        }
                    }
                }

                // Matched inactive properties are activated first, and the object is rebuilt, so
                // the value-copy pass below finds them as active descriptors.
                if (inactiveToActive.Count > 0)
                {
                        foreach (var descriptor in inactiveToActive)
                        {
                            if (isSkin)
                                PropertiesActionHelper.ActivatePropertySilent(descriptor, targetSkin);
                            else
                                PropertiesActionHelper.ActivatePropertySilent(descriptor, targetElement);
                        }
                        virtualObject = VirtualObjectCreator.CreateVirtualObject(wrapper.SkinItem, isSkin ? targetSkin : null, targetElement, SettingService);
                }

                foreach (var row in SelectedRows)
                {
                    var data = row.Descriptor.GetValue(null);
                    
                        var sourceDescriptor = row.Descriptor as VirtualObjectPropertyDescriptorBase;
                        if (sourceDescriptor != null)
                        {
                            foreach (PropertyDescriptor descriptor in virtualObject.Properties)
                            {
                                var targetDescriptor = descriptor as VirtualObjectPropertyDescriptorBase;
                                if (targetDescriptor != null)
                                {
                                    if (sourceDescriptor.DisplayName == targetDescriptor.DisplayName && sourceDescriptor.CategoryFromSetting == targetDescriptor.CategoryFromSetting)
                                    {
                                        // ICloneable values are cloned, so each target gets its
                                        // own instance instead of sharing one with the source.
                                        object cloneValue = data is ICloneable ? ((ICloneable)data).Clone() : data;
                                        descriptor.SetValue(null, cloneValue);
                                    }
                                }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// If building the name throws, the clipboard is left untouched.
        /// </summary>
        public virtual void CopyPropertyName()
        {
            string propertyName;
            try
            {
                propertyName = GetPropertyName(FocusedRow);
            }
            catch
            {
                return;
            }
            Clipboard.Clear();
            Clipboard.SetText(propertyName);
        }

        /// <summary>
        /// The copied name is the additional key of the owner-qualified property key; it is empty
        /// when neither a skin nor an element is shown.
        /// </summary>
        internal string GetPropertyName(PGRowInfo rowInfo)
        {
            string propertyName;
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            if (skin == null && skinElement == null)
                return string.Empty;
            var propertyKey = skin != null ? skin.GetPropertyKey(rowInfo.Descriptor.Name) : skinElement.GetPropertyKey(rowInfo.Descriptor.Name);
            propertyName = propertyKey.GetSkinAdditionalKey(true);
            return propertyName;
        }

        /// <summary>
        /// A counter rather than a flag, so nested Begin/End pairs keep the lock until the
        /// outermost EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            locker++;
        }

        public void EndUpdate()
        {
            locker--;
        }
        public bool IsUpdateLocked { get { return locker > 0; } }

        /// <summary>
        /// Same name key that GetPropertyKeyByRow appends for inactive rows.
        /// </summary>
        public string GetKeyFromWrapper()
        {
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            var key = VirtualObjectPropertyDescriptorBase.GetNameKey(skin, skinElement);
            return key;
        }

        /// <summary>
        /// Each row gets its hide setting, then a single rebuild drops the rows from the grid.
        /// </summary>
        public virtual void HideProperty()
        {
            foreach (var row in SelectedRows)
                HidePropertyCore(row.Descriptor);
            UpdateVirtualObjectProperties();

        }

        public virtual void DeactivateProperties()
        {
            // Shift is read before the confirmation box opens, so the choice reflects the keys
            // held when the command was started.
            var shiftPressed = Control.ModifierKeys.HasFlag(Keys.Shift);
            if (MessageBoxService.Show(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRemovePropertyConfirmation), null, SkinEditorLocalizer.GetString(SkinEditorStringId.Yes), SkinEditorLocalizer.GetString(SkinEditorStringId.No)) != DialogResult.Yes)
                return;
            var isSkin = Wrapper.Item is Skin;
            var productID = Enum.Parse(typeof(SkinProductId), Wrapper.ProductID);
            var elementName = (Wrapper.Item as SkinElement).Get(x => x.ElementName, string.Empty);
            
            if (shiftPressed)
            {
                // Only items that still hold at least one selected key stay listed. Each chosen
                // item then receives its own DeactivatePropertyInfo.
                var filterModel = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>().Do(x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
                AdjustPropertyActionFilterModel(SelectedRows, filterModel, productID, isSkin, true);
                if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogDeactivateProperty), "FilterSkinItemCollectionView", filterModel) == MessageResult.Cancel)
                    return;
                
                foreach (var wrapper in filterModel.Result)
                {
                    var info = new DeactivatePropertyInfo(wrapper.SkinItem, isSkin, productID, elementName, SelectedRows);
                    Messenger.Default.Send(info, wrapper.SkinItem);
                }
            }
            else
            {
                var info = new DeactivatePropertyInfo(this.Wrapper.SkinItem, isSkin, productID, elementName, SelectedRows);
                Messenger.Default.Send(info, this.Wrapper.SkinItem);
            }
        }

        /// <summary>
        /// RenameCategory and RenameProperty return None on a conflict, which reopens the dialog
        /// with the entered text still in dialogParameters. OK ends the loop after a successful
        /// rename, and Cancel ends it at once.
        /// </summary>
        public virtual void Rename()
        {
            var dialogParameters = RenameViewModel.GetDialogParameters(FocusedRow.DisplayName,
                    SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPropertyNameNullValueText), null, false, SkinEditorLocalizer.GetString(SkinEditorStringId.Rename));
            var messageResult = MessageResult.None;
            var title = FocusedRow.IsCategory ? SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupName) :
                SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPropertyName);
            while (messageResult == MessageResult.None)
            {
                messageResult = DialogService.ShowDialog(MessageButton.OKCancel, title, "RenameEditor", dialogParameters, this);
                if (messageResult == MessageResult.OK)
                {
                    if (FocusedRow.IsCategory)
                        messageResult = RenameCategory(FocusedRow, dialogParameters[0] as string);
                    else
                        messageResult = RenameProperty(dialogParameters[0] as string);
                }
            }
            UpdateVirtualObjectProperties();
        }

        /// <summary>
        /// Rewrites the category path of every property below the category. Reserved names are
        /// rejected and return None so the dialog opens again.
        /// </summary>
        private MessageResult RenameCategory(PGRowInfo category, string newName)
        {
            if (VirtualObjectCreator.ReservedGroupNames.Contains(newName))
            {
                MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxGroupNameReserved), newName), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
                return MessageResult.None;
            }
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            // Siblings are checked once, for the renamed group itself, before any path changes; a
            // top-level group's siblings are the grid's top rows.
            if (category.Row == FocusedRow.Row)
            {
                var siblings = category.ParentRow != null ? new PGRowInfo(skin, category.ParentRow).GetChildRowsInfo() : category.Row.Grid.Rows.Select(x => new PGRowInfo(skin, x));
                foreach (var child in siblings)
                {
                    if (child.Row != category.Row && child.IsCategory && child.DisplayName == newName)
                    {
                        MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameGroupWarning), newName), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
                        return MessageResult.None;
                    }

                }
            }

            // Subcategories recurse with the same new name. The path index below always comes from
            // FocusedRow, so nested rows also change the segment at the renamed group's own depth.
            foreach (var rowInfo in category.GetChildRowsInfo())
            {
                if (rowInfo.IsCategory)
                {
                    RenameCategory(rowInfo, newName);
                    continue;
                }

                string settingKey = GetPropertyKeyByRow(rowInfo, skin, skinElement);

                var setting = SettingService.GetProperty(settingKey, SkinEditorSettingType.PropertyCategoryAttribute);
                if (setting != null)
                {
                    // Only the segment at the renamed group's level is replaced. With path
                    // "A→AB→A", renaming the inner "A" gives "A→AB→X".
                    var path = setting.Value.Split('→');
                    path[GetOuterGroups(FocusedRow).Count] = newName;
                    SettingService.AddProperty(settingKey, SkinEditorSettingType.PropertyCategoryAttribute, string.Join('→'.ToString(), path));
                }
            }


            return MessageResult.OK;

        }
        /// <summary>
        /// Only properties in the same group are checked for an equal display name; a top-level
        /// property has no parent row, so it is not checked. The new name is stored as a
        /// display-name setting, and the descriptor name stays the same.
        /// </summary>
        private MessageResult RenameProperty(string newName)
        {
            
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            if (FocusedRow.ParentRow != null)
            {
                var groupInfo = new PGRowInfo(skin, FocusedRow.ParentRow);
                foreach (var child in groupInfo.GetChildRowsInfo())
                {
                    if(!child.IsCategory && child.Row != FocusedRow.Row && child.DisplayName == newName)
                    {
                        MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxRenameElementWarning), newName), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
                        return MessageResult.None;
                    }
                    
                }
            }

            string settingKey = GetPropertyKeyByRow(FocusedRow, skin, skinElement);

            SettingService.AddProperty(settingKey, SkinEditorSettingType.PropertyDisplayNameAttribute, newName);
            return MessageResult.OK;
        }

        /// <summary>
        /// Walks from the row's parent to the root and reverses the result, so the outermost group
        /// comes first. For example, a row inside B inside A gives ["A","B"].
        /// </summary>
        List<string> GetOuterGroups(PGRowInfo row)
        {
            var result = new List<string>();
            for (var property = row.ParentRow; property != null; property = property.ParentRow)
            {
                result.Add(property.Properties.Caption);
            }
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Writes a new category path for a row. For a category the call recurses with groupName
        /// set to that category, also for the rows of its subcategories, so the new group is
        /// inserted just above it. Example: path ["A","B"] for a child of B, grouping B as "N",
        /// gives "A→N→B". A plain row gets the new group appended as its innermost group.
        /// </summary>
        void GroupCore(PGRowInfo row, string newGroupName, string groupName = null)
        {
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            var groups = GetOuterGroups(row).ToList();
            if (row.IsCategory)
            {
                foreach (var r in row.GetChildRowsInfo())
                {
                    GroupCore(r, newGroupName, groupName ?? row.DisplayName);
                }
            }
            else
            {
                // A directly selected property gets the new group as its innermost level. For
                // example, ["A"] with group "N" becomes "A→N".
                if (groupName == null)
                    groups.Add(newGroupName);
                else
                    groups.Insert(groups.IndexOf(groupName), newGroupName);
                var key = skin != null ? skin.GetPropertyKey(row.Descriptor.Name) : skinElement.GetPropertyKey(row.Descriptor.Name);
                SettingService.AddProperty(key, SkinEditorSettingType.PropertyCategoryAttribute, string.Join('→'.ToString(), groups));
            }
        }

        public virtual void Group()
        {
            var dialogParameters = RenameViewModel.GetDialogParameters(SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNew),
                    SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNullValueText), null, false, SkinEditorLocalizer.GetString(SkinEditorStringId.Create));
            var messageResult = MessageResult.None;
            var groupName = string.Empty;

            // A reserved name shows a message and resets the result to None, so the dialog opens
            // again.
            while (messageResult == MessageResult.None)
            {
                messageResult = DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogGroupNameNew), "RenameEditor", dialogParameters, this);
                groupName = dialogParameters[0] as string;

                if (VirtualObjectCreator.ReservedGroupNames.Contains(groupName))
                {
                    MessageBoxService.Show(string.Format(SkinEditorLocalizer.GetString(SkinEditorStringId.MessageBoxGroupNameReserved), groupName), null, SkinEditorLocalizer.GetString(SkinEditorStringId.OK));
                    messageResult = MessageResult.None;
                }


            }

            if (messageResult != MessageResult.OK) return;
            // CanGroup has ensured that all selected rows are siblings, so every path gets the new
            // group at the same level.
            foreach (var row in SelectedRows)
            {
                GroupCore(row, groupName);
            }
            UpdateVirtualObjectProperties();
        }

        /// <summary>
        /// Removes one group name from the stored path of every property below the row, recursing
        /// through subcategories. List.Remove drops the first match, so "A→B" without "A" becomes
        /// "B". A path that ends up empty has its setting removed, and the row falls back to its
        /// default category.
        /// </summary>
        void UngroupCore(PGRowInfo row, string removeGroup)
        {
            var skin = Wrapper.Item as Skin;
            var skinElement = Wrapper.Item as SkinElement;
            foreach (var r in row.GetChildRowsInfo())
            {
                if (r.IsCategory)
                {
                    UngroupCore(r, removeGroup);
                }
                else
                {

                    var key = skin != null ? skin.GetPropertyKey(r.Descriptor.Name) : skinElement.GetPropertyKey(r.Descriptor.Name);
                    var categories = GetSplitValuesFromSetting(key);

                    if (categories.Count > 0)
                        categories.Remove(removeGroup);

                    if (categories.Count > 0)
                        SettingService.AddProperty(key, SkinEditorSettingType.PropertyCategoryAttribute, string.Join('→'.ToString(), categories));
                    else
                        SettingService.RemoveProperty(key, SkinEditorSettingType.PropertyCategoryAttribute);
                }
            }
        }

        /// <summary>
        /// Ungrouping uses the focused category's display name as the segment to strip.
        /// </summary>
        public virtual void UnGroup()
        {
            UngroupCore(FocusedRow, FocusedRow.DisplayName);
            UpdateVirtualObjectProperties();
        }

        /// <summary>
        /// Chooses the drop effect from the cursor's horizontal position in the grid. On a category
        /// the row becomes a child, unless only categories are dragged: then the left quarter
        /// inserts before and the right quarter inserts after. For example, with width 400, x &lt;
        /// 100 is before, x &gt; 300 is after, and anything between is a child. On a property row,
        /// x &lt; 200 is before and the rest is after.
        /// </summary>
        void CalcRowDragEffect(DevExpress.XtraVerticalGrid.Events.DragRowEventArgs ea,
            DevExpress.XtraVerticalGrid.Rows.BaseRow targetRow)
        {
            var point = targetRow.Grid.PointToClient(ea.ScreenLocation);
            var x = point.X;
            float w = targetRow.Grid.Width;
            DevExpress.XtraVerticalGrid.RowDragEffect effect = DevExpress.XtraVerticalGrid.RowDragEffect.None;
            if (targetRow is DevExpress.XtraVerticalGrid.Rows.CategoryRow)
            {
                effect = DevExpress.XtraVerticalGrid.RowDragEffect.MoveChild;
                if (SelectedRows.All(r => r.IsCategory == true))
                {
                    if (x < 0.25f * w)
                        effect = DevExpress.XtraVerticalGrid.RowDragEffect.InsertBefore;
                    if (x > 0.75f * w)
                        effect = DevExpress.XtraVerticalGrid.RowDragEffect.InsertAfter;
                }
            }
            else
            {
                effect = DevExpress.XtraVerticalGrid.RowDragEffect.InsertAfter;
                if (x < 0.5f * w)
                    effect = DevExpress.XtraVerticalGrid.RowDragEffect.InsertBefore;
            }
            ea.Effect = effect;
        }
        /// <summary>
        /// Recursive ancestor test: true when row2 is row1's parent at any depth.
        /// </summary>
        private bool IsParentOf(DevExpress.XtraVerticalGrid.Rows.BaseRow row1, DevExpress.XtraVerticalGrid.Rows.BaseRow row2)
        {
            if (row1.ParentRow == null)
                return false;
            if (row1.ParentRow == row2)
                return true;
            return IsParentOf(row1.ParentRow, row2);
        }
        /// <summary>
        /// Walks from the target up through its ancestors and rejects the drop if any of them is an
        /// inactive group. A null skin is enough because only display names are read.
        /// </summary>
        private bool IsValidCategory(PGRowInfo row)
        {
            for (var item = row; item != null && item.Row != null; item = new PGRowInfo((Skin)null, item.ParentRow))
            {
                if (item.DisplayName == "Inactive Properties" || item.DisplayName == "Inactive Colors")
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Rejects nested rows, a drop onto the row itself, and a drop onto one of its own
        /// descendants, which would move a category inside itself.
        /// </summary>
        bool CheckRow(DevExpress.XtraVerticalGrid.Rows.BaseRow targetRow, PGRowInfo row)
        {
            var targetRowInfo = new PGRowInfo((Skin)null, targetRow);
            if (!IsValidCategory(targetRowInfo))
                return false;
            
            if (row.IsNested)
                return false;
            if (targetRow == row.Row)
                return false;
            if (IsParentOf(targetRow, row.Row))
                return false;
            return true;
        }
        /// <summary>
        /// args is an object array of the drag event args and the target row. A rejected drop sets
        /// the effect to None, so the grid shows no drop cue.
        /// </summary>
        public bool CanDrop(object args)
        {
            var dargRowArgs = (args as object[])[0] as DevExpress.XtraVerticalGrid.Events.DragRowEventArgs;
            var targetRow = (args as object[])[1] as DevExpress.XtraVerticalGrid.Rows.BaseRow;
            if (targetRow == null || SelectedRows.Count == 0 || SelectedRows.Any(x => !CheckRow(targetRow, x)))
            {
                dargRowArgs.Effect = DevExpress.XtraVerticalGrid.RowDragEffect.None;
                return false;
            }

            CalcRowDragEffect(dargRowArgs, targetRow);
            return true;
        }
        public void Drag(object args)
        {
            var row = (args as object[])[0] as DevExpress.XtraVerticalGrid.Events.StartDragRowEventArgs;
            var targetRow = (args as object[])[1] as DevExpress.XtraVerticalGrid.Rows.BaseRow;
        }

        /// <summary>
        /// After a move, each property's stored category path is rewritten from its new position in
        /// the grid, recursing through moved categories.
        /// </summary>
        void UpdateGroupSettings(PGRowInfo row)
        {
            if (row.IsCategory)
            {
                foreach (var child in row.GetChildRowsInfo())
                    UpdateGroupSettings(child);
            }
            else
            {
                var skin = Wrapper.Item as Skin;
                var skinElement = Wrapper.Item as SkinElement;
                var outerGroups = GetOuterGroups(row);
                var key = GetPropertyKeyByRow(row, skin, skinElement);

                SettingService.AddProperty(key, SkinEditorSettingType.PropertyCategoryAttribute, string.Join('→'.ToString(), outerGroups));
                
            }
        }
        /// <summary>
        /// MoveRow runs before UpdateGroupSettings, so GetOuterGroups reads the row's new parents.
        /// </summary>
        public void Drop(object args)
        {
            var dragRowArgs = (args as object[])[0] as DevExpress.XtraVerticalGrid.Events.EndDragRowEventArgs;
            var targetRow = (args as object[])[1] as DevExpress.XtraVerticalGrid.Rows.BaseRow;
            foreach (var row in SelectedRows)
            {
                targetRow.Grid.MoveRow(row.Row, targetRow, dragRowArgs.Effect);
                UpdateGroupSettings(row);

            }
        }

        /// <summary>
        /// While dragging, CanDrop is reused only for its side effect of setting the drag effect.
        /// </summary>
        public void OnDragging(object args)
        {
            CanDrop(args);
        }

        /// <summary>
        /// Republishes the wrapper to everyone subscribed to this skin item, including this
        /// instance through OnPropertyChanged, and asks the parent to refresh the preview when
        /// instant refresh is on.
        /// </summary>
        public virtual void UpdateAll()
        {
            Messenger.Default.Send(Wrapper, this.GetParentViewModel<SkinItemViewModel>().Get(x => x.Item, null));
            if (SettingService.InstantPreviewRefresh)
                Messenger.Default.Send("RefreshPreview", this.GetParentViewModel<SkinItemViewModel>());
        }

        /// <summary>
        /// Pushes an undo entry for the current item, then tells the parent to refresh its undo and
        /// redo state.
        /// </summary>
        public virtual void ValueChanged(string description, UndoRedoAction action, object undoRedoValue, object[] parameters)
        {
            UndoManagerService.AddToUndoStack(Wrapper.Item, description, action, undoRedoValue, parameters);
            Messenger.Default.Send("UpdateUndoRedo", this.GetParentViewModel<SkinItemViewModel>());
        }

        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate; RefreshViewModel does nothing while it is above
        /// zero.
        /// </summary>
        private int locker;
        private IDictionary properties;
        
        

        /// <summary>
        /// Inactive rows and categories hold no value of their own that could be copied.
        /// </summary>
        public virtual bool CanCopyValue()
        {
            if (FocusedRow == null) return false;
            return !FocusedRow.IsCategory && !(FocusedRow.Descriptor is OtherSkinPropertyDescriptor);
        }
        public virtual void CopyValue()
        {
            PropertiesActionHelper.CopyValue(FocusedRow);
            // Copying changes the clipboard, so both paste guards are refreshed.
            this.RaiseCanExecuteChanged(x => x.PasteValue());
            this.RaiseCanExecuteChanged(x => x.PasteProperties());
        }
        public virtual bool CanPasteValue()
        {
            // The copied value's type is stored on the clipboard as "CF_PropertyType". Every
            // selected row must match it; without a selection the focused row decides, and without
            // a focused row the result is false.
            if (!Clipboard.ContainsData("CF_PropertyType")) return false;
            var propertyType = Clipboard.GetData("CF_PropertyType") as Type;

            if (SelectedRows != null && SelectedRows.Count > 0)
                return SelectedRows.All(x => x.PropertyType == propertyType);

            return FocusedRow.Get(x => x.PropertyType == propertyType, false);
        }
        
        public virtual void PasteValue()
        {
            // With Shift held, the value goes to the same property in other skin items instead.
            if (Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                PasteValueToSkins();
                return;
            }
            
            var isSkin = Wrapper.Item is Skin;
            var productID = Enum.Parse(typeof(SkinProductId), Wrapper.ProductID);
            var elementName = (Wrapper.Item as SkinElement).Get(x => x.ElementName, string.Empty);
            // One flag per selected row. The flags are set only for a skin, by looking up each
            // row's Name (set in UpdateSelectedRowsNames) in the color table; for an element they
            // all stay false.
            bool[] isColor = new bool[SelectedRows.Count];
            if (isSkin)
            {
                var skin = Wrapper.Item as Skin;
                var table = skin.Colors.GetHash();
                for (int i = 0; i < isColor.Length; i++)
                    isColor[i] = table.Contains(SelectedRows[i].Name);
            }
            var info = new PastePropertyValueInfo(Wrapper.SkinItem, isSkin, productID, elementName, SelectedRows) { IsColor = isColor };

            Messenger.Default.Send(info, Wrapper.SkinItem);
        }

        public virtual void PasteValueToSkins()
        {
            // For an element, its owner skin supplies the product id used to find matching skins
            // in other items.
            var skinElement = Wrapper.Get(x => x.Item as SkinElement, null);
            var skin = Wrapper.Get(x => x.Item as Skin, null);
            if (skinElement != null)
                skin = skinElement.Owner;
            if (skinElement == null && skin == null)
                return;
            var filterModel = CreateFilterItemModelForMultiplePaste(skinElement, skin);
            if (DialogService.ShowDialog(MessageButton.OKCancel, SkinEditorLocalizer.GetString(SkinEditorStringId.DialogPastePropertyValue), "FilterSkinItemCollectionView", filterModel) == MessageResult.Cancel)
                return;
            var targets = FillTargetObjects(skinElement, skin, filterModel);
            PropertiesActionHelper.PasteValueToSkins(targets);
            // The helper writes to the targets directly, so the dirty flag forces this grid to
            // rebuild in case the current item was among them.
            Wrapper.ShouldUpdateProperties = true;
            RefreshViewModel(Wrapper);
        }
        public virtual bool CanCopyProperties()
        {
            // Only active, non-category rows can be copied as properties.
            if (SelectedRows == null || SelectedRows.Count == 0) return false;
            return !SelectedRows.Any(x => x.IsCategory || x.Descriptor is OtherSkinPropertyDescriptor);
        }
        public virtual void CopyProperties()
        {
            // Rows and color flags are passed as parallel arrays in selection order.
            PropertiesActionHelper.CopyProperties(SelectedRows.ToArray(), SelectedRows.Select(x => Colors != null && Colors.Contains(x.Name)).ToArray());
            this.RaiseCanExecuteChanged(x => x.PasteValue());
            this.RaiseCanExecuteChanged(x => x.PasteProperties());
        }
        public virtual bool CanPasteProperties()
        {
            // Pasting onto any category whose name contains "Inactive" is refused, so pasted
            // properties do not land in an inactive group.
            if (FocusedRow != null && FocusedRow.IsCategory && FocusedRow.DisplayName.Contains("Inactive"))
                return false;
            return Clipboard.ContainsData("CF_Property");
        }
        public virtual void PastePropertiesToSkins()
        {
            // Same target selection as PasteValueToSkins, but whole properties are pasted.
            var skinElement = Wrapper.Get(x => x.Item as SkinElement, null);
            var skin = Wrapper.Get(x => x.Item as Skin, null);
            if (skinElement != null)
                skin = skinElement.Owner;
            if (skinElement == null && skin == null)
                return;
            var filterModel = CreateFilterItemModelForMultiplePaste(skinElement, skin);
            if (DialogService.ShowDialog(MessageButton.OKCancel, "PASTE PROPERTIES", "FilterSkinItemCollectionView", filterModel) == MessageResult.Cancel)
                return;
            var targets = FillTargetObjects(skinElement, skin, filterModel);
            PropertiesActionHelper.PastePropertiesToSkins(targets);
            Wrapper.ShouldUpdateProperties = true;
            RefreshViewModel(Wrapper);
        }

        /// <summary>
        /// Keeps only items that have a skin for the same product and, when an element is shown, an
        /// element with the same name. The same rule is applied again in FillTargetObjects to the
        /// user's choice.
        /// </summary>
        private DuplicateElementSkinItemCollectionViewModel CreateFilterItemModelForMultiplePaste(SkinElement skinElement, Skin skin)
        {
            var filterModel = ViewModelSource.Create<DuplicateElementSkinItemCollectionViewModel>().Do(x => x.SetParentViewModel(ParentViewModel.GetParentViewModel<SkinProjectViewModel>()));
            filterModel.ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Paste);
            filterModel.DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.PastePropertiesValueDescriptionText);
            foreach (FilterSkinItemWrapper wrapper in filterModel.Collection.ToList())
            {
                var itemSkin = wrapper.SkinItem.Container.GetSkin(skin.ProductId);
                if (skinElement == null)
                {
                    if (itemSkin == null)
                        filterModel.Collection.Remove(wrapper);
                    continue;
                }
                var itemSkinElement = itemSkin.Get(x => x.Elements, null).Get(x => x[skinElement.ElementName], null);
                if (itemSkinElement == null)
                    filterModel.Collection.Remove(wrapper);

            }
            return filterModel;
        }

        /// <summary>
        /// Turns the chosen items into paste targets: their skins when a skin is shown, otherwise
        /// their elements with the same name.
        /// </summary>
        static List<object> FillTargetObjects(SkinElement skinElement, Skin skin, DuplicateElementSkinItemCollectionViewModel filterModel)
        {
            var result = new List<object>();
            foreach (var wrapper in filterModel.Result)
            {
                var itemSkin = wrapper.SkinItem.Container.GetSkin(skin.ProductId);
                if (skinElement == null)
                {
                    if (itemSkin != null)
                        result.Add(itemSkin);
                    continue;
                }
                var itemSkinElement = itemSkin.Get(x => x.Elements, null).Get(x => x[skinElement.ElementName], null);
                if (itemSkinElement != null)
                    result.Add(itemSkinElement);

            }
            return result;
        }
        public virtual void PasteProperties()
        {
            if (Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                PastePropertiesToSkins();
                return;
            }

            // Pasted properties land in the focused row's group. For example, a property inside
            // A→B gives "A→B", and the category B inside A also gives "A→B".
            var groups = FocusedRow == null ? new List<string>() : GetOuterGroups(FocusedRow);
            if (FocusedRow != null && FocusedRow.IsCategory)
                groups.Add(FocusedRow.DisplayName);
            var currentGroup = string.Join('→'.ToString(), groups);
            PropertiesActionHelper.PastePropertiesWithUndo(Wrapper.Item, this, currentGroup, UndoManagerService, SettingService);

            // The paste edits the item's tables, so the flag forces a rebuild of the unchanged
            // wrapper.
            Wrapper.ShouldUpdateProperties = true;
            RefreshViewModel(Wrapper);
        }

        private SkinProject GetSkinProject(string fileName)
        {
            var documentVm = this.ParentViewModel as SkinItemViewModel;
            var projectVm = documentVm == null ? null : documentVm.GetParentViewModel<SkinProjectViewModel>();
            var mainVm = projectVm == null ? null : projectVm.GetParentViewModel<MainViewModel>();
            if (mainVm == null || mainVm.Projects == null) return null;
            var projectInfo = mainVm.Projects.Where(x => string.Compare(x.Key.FileName, fileName) == 0).FirstOrDefault();
            return projectInfo.Key;
        }

        /// <summary>
        /// Setting this property runs OnParentViewModelChanged, which registers every message
        /// recipient.
        /// </summary>
        public virtual object ParentViewModel { get; set; }

        public virtual bool AllowAddNewProperty { get; set; }
        public virtual PropertyGridSelectedInfo SelectedInfo { get; set; }
        public virtual PropertyGridExpandedInfo ExpandedInfo { get; set; }
        public virtual bool GroupActionVisible { get; set; }
        
        public virtual bool RefreshPropertiesTrigger { get; set; }
        /// <summary>
        /// Flipped on each navigation request; only the change matters, and NavigateToRow carries
        /// the target.
        /// </summary>
        public virtual bool NavigateTrigger { get; set; }
        public virtual bool NewRowTrigger { get; set; }
        /// <summary>
        /// Descriptor of the row just added by AddColor or AddProperty, or null when the diff found
        /// none.
        /// </summary>
        public virtual PropertyDescriptor NewRowDescriptor { get; set; }
        public virtual bool UnGroupActionVisible { get; set; }
        public virtual VirtualObject VirtualObject { get; set; }

        
        public virtual PropertyGridSyncInfo SyncInfo { get; set; }
    }
}
