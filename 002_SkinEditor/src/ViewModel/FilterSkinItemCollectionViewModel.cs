/*
 * Dialogs that list skin items as checkable wrappers and return the checked ones through Result.
 * Once its parent SkinProjectViewModel is set, the base view model lists the project's items that
 * are not open yet. The duplicate view model instead lists the items of every project under the
 * main view model and pre-checks those already open. ClearSelection and SelectAll set the Selected
 * flag on every wrapper, and Result reads it back. ActivateElementSourceSkin pairs a skin name
 * with a category caption for the source skin selector.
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
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using SkinEditor.Services;

    public class DuplicateElementSkinItemCollectionViewModel : FilterSkinItemCollectionViewModel {
        public DuplicateElementSkinItemCollectionViewModel() {
            ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Paste);
            DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.DuplicateSkinItemDescriptionText);
        }
        public override bool AllowApplyOnEnter { get { return true; } }
        protected override void OnParentViewModelChanged() {
            // The main view model is looked up two levels up, as the parent of this view model's
            // parent.
            MainViewModel mainViewModel = MayBe.Get<object, MainViewModel>(ParentViewModel, x => x.GetParentViewModel<MainViewModel>());
            if (mainViewModel == null) return;
            // A fresh list is assigned on each parent change, so items from an earlier call do not
            // accumulate.
            Collection = new BindingList<FilterSkinItemWrapper>();

            // Each entry pairs a project (Key) with its project view model (Value). Every item of
            // every project is listed, and it is checked when that project view model has it open.
            foreach (var item in mainViewModel.Projects) {
                foreach (var item2 in item.Key.Items) {
                    Collection.Add(new FilterSkinItemWrapper(item2.SkinItemName, item2) {
                        Selected = item.Value.OpenedSkinItems.Contains(item2)
                    });
                }
            }
        }
    }

    public class FilterSkinItemCollectionViewModel : ISupportParentViewModel {
        protected bool showUseTargetAsSourceCheckBoxCore;
        protected bool showSourceSkinSelector;
        public FilterSkinItemCollectionViewModel() {
            Collection = new BindingList<FilterSkinItemWrapper>();
            ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Open);
            DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.FilterSkinItemDescriptionText);
        }
        public virtual bool AllowApplyOnEnter { get { return false; } }
        protected virtual void OnParentViewModelChanged() {
            SkinProjectViewModel skinProjectViewModel = this.GetParentViewModel<SkinProjectViewModel>();
            if (skinProjectViewModel == null) return;
            // Only items not already open in this project are offered, each wrapped under its
            // SkinItemName.
            Collection = new BindingList<FilterSkinItemWrapper>(MayBe.Get(MayBe.Get(skinProjectViewModel, x => x.Project), x => x.Items.Where(c => !skinProjectViewModel.OpenedSkinItems.Contains(c))
                .Select(c => new FilterSkinItemWrapper(c.SkinItemName, c))).ToList());
        }
        public void ClearSelection() {
            Collection.ForEach(x => x.Selected = false);
        }
        public void SelectAll() {
            Collection.ForEach(x => x.Selected = true);
        }
        public bool ShowUseTargetAsSourceCheckBox {
            get { return showUseTargetAsSourceCheckBoxCore; }
            set {
                if (showUseTargetAsSourceCheckBoxCore == value)
                    return;
                showUseTargetAsSourceCheckBoxCore = value;
            }
        }
        public bool ShowSourceSkinSelector {
            get { return showSourceSkinSelector; }
            set {
                if (showSourceSkinSelector == value)
                    return;
                showSourceSkinSelector = value;
            }
        }
        public BindingList<ActivateElementSourceSkin> SourceSkins { get; set; }
        public ActivateElementSourceSkin SelectedSourceSkin { get; set; }

        public BindingList<FilterSkinItemWrapper> Collection { get; set; }
        public virtual object ParentViewModel { get; set; }
        /// <summary>
        /// Computed on each read: a new list of the wrappers whose Selected flag is set at that
        /// moment.
        /// </summary>
        public IList<FilterSkinItemWrapper> Result {
            get {
                return MayBe.Get<BindingList<FilterSkinItemWrapper>, List<FilterSkinItemWrapper>>(Collection, x => x.Where(v => v.Selected).ToList());
            }
        }
        public virtual string ApplyCaption { get; set; }
        public virtual string DescriptionText { get; set; }
        public virtual bool UseTargetAsSource { get; set; }
    }
    public class ActivateElementSourceSkin {
        /// <summary>
        /// An explicit category wins. Otherwise the first entry in
        /// SkinCollectionHelper.OrderedSkins with a matching SkinName supplies its category's
        /// display name, and a name with no match falls back to the default category of
        /// TemplateSkinViewModel.
        /// </summary>
        public ActivateElementSourceSkin(string skinName, string category = null) {
            SkinName = skinName;
            if (category == null) {
                foreach (var item in SkinCollectionHelper.OrderedSkins) {
                    if (SkinName == item.SkinName) { Category = item.SkinCategory.GetDisplayName(); return; }
                }
                Category = TemplateSkinViewModel.DefaultCategoryInfo.SkinCategory.GetDisplayName();
            }
            else Category = category;
        }
        public string SkinName { get; }
        public string Category { get; }
    }
}
