/*
 * Builds a side-by-side comparison table of several skins for a tree grid and filters it by
 * whether the skins agree. UpdateCompareSource drives it. It first sets
 * VirtualData.PropertiesCount to the number of selected skins, so every row gets one value slot
 * per skin. GetVirtualDictionaryData then merges all skins into rows keyed by property or element
 * key, and FilterValues keeps rows according to the ShowValues mode. Rows link into a tree through
 * ID and ParentID: product headers, then elements, then property rows. Changing SelectedSkins or
 * ShowValues reruns the pipeline, and a "ProjectsChanged" message reloads the list of skins to
 * choose from.
 */
namespace SkinEditor.ViewModel {
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Mvvm.UI;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using SkinEditor.Common;
    using SkinEditor.Localization;
    using SkinEditor.Model;
    using SkinEditor.Services;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class CompareSkinItemViewModel : ISupportParentViewModel {
        public CompareSkinItemViewModel() {
            ShowValues = ShowValues.Different;
            CompareSource = new List<VirtualData>();
            SelectedSkins = new List<SkinContainer>();
            CompareSkinList = new BindingList<SkinContainer>();
        }
        /// <summary>
        /// In All mode every row passes. In Same and Different modes, rows that are not compare
        /// data (product and element headers) always pass, so the tree keeps its parents. For
        /// compare rows, adjacent skin columns are checked pairwise, and isEqual becomes true at
        /// the first pair that differs.
        /// </summary>
        List<VirtualData> FilterValues(Dictionary<string, VirtualData> result) {
            List<VirtualData> filteredResult = new List<VirtualData>();
            foreach (VirtualData item in result.Values) {
                switch (ShowValues) {
                    case ShowValues.All:
                        filteredResult.Add(item);
                        break;
                    case ShowValues.Same:
                    case ShowValues.Different:
                        if (!item.IsCompareData)
                        {
                            filteredResult.Add(item);
                            continue;
                        }
                        bool isEqual = false;
                        // Example: Values ["A","A","B"]. Pair 0-1 matches and pair 1-2 does not,
                        // so isEqual is true and the row shows only under Different. With one or
                        // no selected skin the loop never runs, so Same keeps every compare row
                        // and Different keeps none.
                        for (int i = 1; i < item.Values.Length; i++) {
                            // Values is object[], so == compares references; object.Equals also
                            // matches distinct strings with equal text.
                            if (item.Values[i - 1] == item.Values[i] || (object.Equals(item.Values[i-1],item.Values[i])))
                                continue;
                            // A null slot means that skin supplied nothing for the key. It is not
                            // counted as a difference when that skin is not embedded and its
                            // Template names the neighbouring skin, which holds the value. The
                            // next line makes the same test with the sides swapped.
                            if (item.Values[i - 1] == null && item.Values[i] != null && !SelectedSkins[i - 1].IsEmbedded && SelectedSkins[i-1].Template == SelectedSkins[i].SkinName) continue;
                            if (item.Values[i] == null && item.Values[i - 1] != null && !SelectedSkins[i].IsEmbedded && SelectedSkins[i].Template == SelectedSkins[i - 1].SkinName) continue;
                            isEqual = true;
                            break;
                        }
                        if (isEqual && ShowValues == ShowValues.Different) filteredResult.Add(item);
                        if (!isEqual && ShowValues == ShowValues.Same) filteredResult.Add(item);
                            break;
                }
            }
            return filteredResult;
        }
        /// <summary>
        /// Walks every SkinProductId and, for each selected skin i, writes into column i. Rows are
        /// shared across skins by key (the property Name, or the element key from GetPropertyKey).
        /// The first skin that meets a key creates the row and sets its ParentID, and later skins
        /// only fill their own slot. A slot stays null where a skin lacks the product or key, while
        /// a null property value becomes an empty string, so the two cases stay distinguishable.
        /// Example: with two skins where only the first defines property P as "Red", that row's
        /// Values is ["Red", null].
        /// </summary>
        Dictionary<string, VirtualData> GetVirtualDictionaryData() {
            Dictionary<string, VirtualData> result = new Dictionary<string, VirtualData>();
            foreach (SkinProductId productId in Enum.GetValues(typeof(SkinProductId))) {
                Guid guid = Guid.NewGuid();
                VirtualData item = new VirtualData() {
                    ID = guid,
                    Caption = productId.ToString()
                };
                // Header row keyed by the product name; its fresh guid parents the skin-level
                // property rows and element rows of this product.
                result.Add(item.Caption, item);
                for (int i = 0; i < SelectedSkins.Count; i++) {
                    Skin skin = SelectedSkins.ElementAt(i).GetSkin(productId);
                    if (skin == null) continue;
                    foreach (var property in VirtualObjectCreator.CreateCompareVirtualObject(skin, null).Properties) {
                        VirtualData item2 = null;
                        if (!result.TryGetValue(property.Name, out item2)) {
                            item2 = new VirtualData() {
                                IsCompareData = true,
                                ParentID = guid,
                                ID = Guid.NewGuid(),
                                Caption = property.Category + "→" + property.DisplayName
                            };
                            result.Add(property.Name, item2);
                        }
                        var obj = property.GetValue(null);
                        item2.Values[i] = obj == null ? string.Empty : obj.ToString();
                    }
                    foreach (var element in skin.GetElements()) {
                        // Custom elements are skipped, so they never appear in the comparison.
                        if (element.IsCustomElement) continue;
                        VirtualData item2 = null;
                        if (!result.TryGetValue(SkinEditorSettingExtension.GetPropertyKey(element), out item2)) {
                            item2 = new VirtualData() {
                                ParentID = guid,
                                ID = Guid.NewGuid(),
                                Caption = element.ElementName
                            };
                            result.Add(SkinEditorSettingExtension.GetPropertyKey(element), item2);
                        }
                        // Element properties hang under the element row's ID, which may belong to
                        // a row created by an earlier skin.
                        Guid elementGuid = item2.ID;
                        foreach (var property in VirtualObjectCreator.CreateCompareVirtualObject(skin, element).Properties) {
                            VirtualData item3 = null;
                            if (!result.TryGetValue(property.Name, out item3)) {
                                item3 = new VirtualData() {
                                    IsCompareData = true,
                                    ParentID = elementGuid,
                                    ID = Guid.NewGuid(),
                                    Caption = property.Category + "→" + property.DisplayName
                                };
                                result.Add(property.Name, item3);
                            }
                            var obj = property.GetValue(null);
                            item3.Values[i] = obj == null ? string.Empty : obj.ToString();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Rebuilds the selectable list from all registered skins except the one named "SkinEditor"
        /// and empties the current selection. Clear changes the list in place rather than assigning
        /// SelectedSkins, so the property setter does not run.
        /// </summary>
        void UpdateCompareSkinList(MainViewModel mainViewModel) {
            if (mainViewModel == null) return;
            CompareSkinList = new BindingList<SkinContainer>(
                        SkinManager.Default.Skins
                           .Cast<SkinContainer>()
                           .Where(e => e.SkinName != "SkinEditor")
                           .ToList());
            SelectedSkins.Clear();
        }
        internal void UpdateCompareSource() {
            if (CompareSource == null) return;
            // Must run before GetVirtualDictionaryData: VirtualData sizes its Values array from
            // this static count at construction, and column i is the skin's position in
            // SelectedSkins.
            VirtualData.PropertiesCount = SelectedSkins.Count;
            Dictionary<string, VirtualData> rawResult = GetVirtualDictionaryData();
            List<VirtualData> source = FilterValues(rawResult);
            // Assigns a new list rather than changing the existing one, so the property setter
            // runs.
            CompareSource = source;
        }
        protected void OnParentViewModelChanged() {
            MainViewModel mainViewModel = this.GetParentViewModel<MainViewModel>();
            UpdateCompareSkinList(mainViewModel);
            // Subscribes to string messages sent with the main view model as token;
            // ParseStringMessage acts only on "ProjectsChanged".
            Messenger.Default.Register<string>(this, mainViewModel, ParseStringMessage);
        }
        protected virtual void OnSelectedSkinsChanged() {
            UpdateCompareSource();
        }
        protected virtual void OnShowValuesChanged() {
            UpdateCompareSource();
        }
        protected ISkinEditorSettingService SettingService { get { return this.GetService<ISkinEditorSettingService>(); } }

        public void ParseStringMessage(string message) {
            if (message == "ProjectsChanged") {
                UpdateCompareSkinList(this.GetParentViewModel<MainViewModel>());
            }
        }
        public virtual BindingList<SkinContainer> CompareSkinList { get; set; }
        public virtual List<VirtualData> CompareSource { get; set; }
        public virtual object ParentViewModel { get; set; }
        public virtual List<SkinContainer> SelectedSkins { get; set; }
        public virtual ShowValues ShowValues { get; set; }

    }
    /// <summary>
    /// One row of the comparison tree. PropertiesCount is static and shared by all instances, and
    /// an array already created keeps its length if the count changes later.
    /// </summary>
    public class VirtualData {
        internal static int PropertiesCount;
        public VirtualData() {
            Values = new string[PropertiesCount];
        }
        public virtual string Caption { get; set; }
        internal bool IsCompareData;
        public virtual Guid ID { get; set; }
        public virtual Guid ParentID { get; set; }
        /// <summary>
        /// Holds one slot per selected skin, in SelectedSkins order. Each slot holds a value's
        /// text, an empty string for a null value, or null when that skin has no such key.
        /// </summary>
        internal object[] Values;
    }
}
