/*
 * Holds a checklist of skin properties, each with an internal name and a display name, so the user
 * can pick which ones to paste. SetPropertyNames rebuilds the list with every entry ticked,
 * ClearSelection and SelectAll toggle all entries, and Result returns the entries still ticked.
 * The captions and description come from the localizer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using System.ComponentModel;
using SkinEditor.Localization;
using SkinEditor.Model;

namespace SkinEditor.ViewModel
{
    public class FilterPropertiesCollectionViewModel : ISupportParentViewModel
    {
        string[] propertyNames;
        string[] propertyDisplayNames;
        public FilterPropertiesCollectionViewModel()
        {
            Collection = new BindingList<FilterPropertyWrapper>();
            // The apply button reads as Paste and the cancel button as Skip All.
            ApplyCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.Paste);
            CancelCaption = SkinEditorLocalizer.GetString(SkinEditorStringId.SkipAll);
            DescriptionText = SkinEditorLocalizer.GetString(SkinEditorStringId.FilterPropertiesDescriptionText);
        }
        protected virtual void OnParentViewModelChanged()
        {
            SkinProjectViewModel skinProject = this.GetParentViewModel<SkinProjectViewModel>();
        }

        /// <summary>
        /// The two arrays are parallel: entry i pairs propertyNames[i] with
        /// propertyDisplayNames[i], so the display array must be at least as long as the name
        /// array.
        /// </summary>
        public void SetPropertyNames(string[] propertyNames, string[] propertyDisplayNames)
        {
            this.propertyNames = propertyNames;
            this.propertyDisplayNames = propertyDisplayNames;
            // A fresh list is built on each call, so earlier entries and their selection states
            // are discarded.
            Collection = new BindingList<FilterPropertyWrapper>();
            for (int i = 0; i < propertyNames.Length; i++)
            {
                Collection.Add(new FilterPropertyWrapper(propertyNames[i], propertyDisplayNames[i]) { Selected = true });
            }
        }
        public void ClearSelection()
        {
            Collection.ForEach(x => { x.Selected = false; });
        }
        public void SelectAll()
        {
            Collection.ForEach(x => { x.Selected = true; });
        }

        public BindingList<FilterPropertyWrapper> Collection { get; set; }
        public virtual object ParentViewModel { get; set; }
        public IList<FilterPropertyWrapper> Result
        {
            // Yields null when Collection is null; otherwise a new list of the selected wrappers
            // in their original order, e.g. three entries with the middle one cleared give a
            // two-item list.
            get { return MayBe.Get(Collection, x => x.Where(v => v.Selected).ToList(), null); }
        }
        public virtual string ApplyCaption { get; set; }
        public virtual string CancelCaption { get; set; }
        public virtual string DescriptionText { get; set; }
    }

    public class FilterPropertyWrapper : FilterSkinItemWrapper
    {
        /// <summary>
        /// The display name goes to the base wrapper, while OriginalName keeps the internal
        /// property name for matching.
        /// </summary>
        public FilterPropertyWrapper(string name, string displayName) : base(displayName, null) {
            this.OriginalName = name;
        }
        public string OriginalName { get; set; }
    }
}
