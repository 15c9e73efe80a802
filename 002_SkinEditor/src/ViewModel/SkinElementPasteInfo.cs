/*
 * Carries the inputs and results of skin element operations between view-model steps: paste and
 * duplicate requests, lists of items to activate or deactivate, and the outcome of a duplicate
 * dialog. The paste and duplicate classes both expose the names of custom properties to remove
 * through the IRemoveCustomPropertiesSupport interface they implement. ItemCollection keeps items
 * in a list and offers only Add, Clear and enumeration, and its activate and deactivate subclasses
 * build on it. None of the classes copies the arrays or lists it receives, so callers share them.
 */
using System;
using System.Collections.Generic;
using DevExpress.Skins;
using SkinEditor.Model;

namespace SkinEditor.ViewModel
{
    internal class SkinElementPasteInfo : IRemoveCustomPropertiesSupport
    {
        private string groupName;
        private string newElementName;
        private string[] removeCustomProperties;
        private bool replace;
        private bool shouldSync;
        private SkinProductId targetProductId;
        private SkinElement sourceElement;
        /// <summary>
        /// shouldSync defaults to true. The other arguments are stored as given, with no null
        /// checks.
        /// </summary>
        public SkinElementPasteInfo(string newElementName, SkinElement sourceElement, string groupName, bool replace, string[] removeCustomProperties, object targetProductId, bool shouldSync = true)
        {
            this.newElementName = newElementName;
            this.sourceElement = sourceElement;
            this.groupName = groupName;
            this.replace = replace;
            this.shouldSync = shouldSync;
            this.removeCustomProperties = removeCustomProperties;
            // Converts the product id through its string form, so both an enum value and a name
            // string work. A string with no matching name leaves the field at its default value,
            // and a numeric string parses to that number even if no member has it. A null argument
            // throws on ToString.
            Enum.TryParse(targetProductId.ToString(), out this.targetProductId);
        }
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        public string NewElementName
        {
            get { return newElementName; }
            set { newElementName = value; }
        }
        public string[] RemoveCustomProperties
        {
            get { return removeCustomProperties; }
        }
        public bool Replace
        {
            get { return replace; }
            set { replace = value; }
        }
        public bool ShouldSync
        {
            get { return shouldSync; }
            set { shouldSync = value; }
        }
        public SkinElement SourceElement
        {
            get { return sourceElement; }
            set { sourceElement = value; }
        }

        /// <summary>
        /// Read-only, so the value fixed by the constructor's parse cannot change later.
        /// </summary>
        public SkinProductId TargetProductID
        {
            get { return targetProductId; }
        }
    }

    internal class DuplicateSkinElementInfo : IRemoveCustomPropertiesSupport
    {
        private SkinElement sourceElement;
        private string newName;
        private string[] removeCustomProperties;
        private bool useTargetAsSource;
        /// <summary>
        /// useTargetAsSource defaults to false. Like RemoveCustomProperties, it cannot be changed
        /// after construction.
        /// </summary>
        public DuplicateSkinElementInfo(SkinElement sourceElement, string newName, string[] removeCustomProperties, bool useTargetAsSource = false)
        {
            this.sourceElement = sourceElement;
            this.newName = newName;
            this.removeCustomProperties = removeCustomProperties;
            this.useTargetAsSource = useTargetAsSource;
        }
        public string NewName
        {
            get { return newName; }
            set { newName = value; }
        }
        public string[] RemoveCustomProperties
        {
            get { return removeCustomProperties; }
        }
        public SkinElement SourceElement
        {
            get { return sourceElement; }
            set { sourceElement = value; }
        }
        public bool UseTargetAsSource
        {
            get { return useTargetAsSource; }
        }
    }

    /// <summary>
    /// Items keep insertion order. Duplicates and null are accepted because Add passes them
    /// straight to List&lt;T&gt;.
    /// </summary>
    internal abstract class ItemCollection<T> : System.Collections.Generic.IEnumerable<T> where T : class
    {
        protected List<T> collection;

        public ItemCollection()
        {
            collection = new List<T>();
        }
        /// <summary>
        /// Subclasses may override Add and Clear, but enumeration still reads the protected list
        /// directly.
        /// </summary>
        public virtual void Add(T item)
        {
            collection.Add(item);
        }
        public virtual void Clear()
        {
            collection.Clear();
        }

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the same list.
        /// Changing the collection while enumerating makes the list enumerator throw
        /// InvalidOperationException.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
        #region IEnumerable<T> Members

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            return collection.GetEnumerator();
        }
        #endregion
    }
    internal class ActivateCollection<T> : ItemCollection<T> where T : class
    { 
        public ActivateCollection(bool updateSelection)
        {
            this.UpdateSelection = updateSelection;
        }
        /// <summary>
        /// Only the constructor or a subclass can set this flag.
        /// </summary>
        public bool UpdateSelection { get; protected set; }
        public ActivateElementSourceSkin PreferredSourceSkin { get; set; }
    }
    internal class DeactivateCollection<T> : ItemCollection<T> where T : class
    {
        public DeactivateCollection() : base()
        { 
        }
    }
    internal class DeactivateInfo
    {
        /// <summary>
        /// Both collections are created with each instance and cannot be replaced, only filled or
        /// cleared.
        /// </summary>
        public DeactivateCollection<SkinElement> SkinElements { get; } = new DeactivateCollection<SkinElement>();

        public DeactivateCollection<Skin> Skins { get; } = new DeactivateCollection<Skin>();

    }

    internal class DuplicateDialogResult
    {
        private string newElementName;
        private string[] removeCustomProperties;
        private IList<FilterSkinItemWrapper> filterSkin;
        private bool success;
        private bool useTargetAsSource;
        /// <summary>
        /// Only the success flag is set here. The name, properties and filter list stay null, and
        /// useTargetAsSource stays false.
        /// </summary>
        public DuplicateDialogResult(bool success)
        {
            this.success = success;
        }
        /// <summary>
        /// success defaults to true, so this constructor reports success unless the caller passes
        /// false.
        /// </summary>
        public DuplicateDialogResult(string newElementName, string[] removeCustomProperties, IList<FilterSkinItemWrapper> filterSkin, bool useTargetAsSource, bool success = true)
        {
            this.newElementName = newElementName;
            this.removeCustomProperties = removeCustomProperties;
            this.filterSkin = filterSkin;
            this.useTargetAsSource = useTargetAsSource;
            this.success = success;
        }
        public string NewElementName { get { return newElementName; } }
        public string[] RemoveCustomProperties { get { return removeCustomProperties; } }
        public IList<FilterSkinItemWrapper> FilterSkin { get { return filterSkin; } }
        public bool UseTargetAsSource { get { return useTargetAsSource; } }
        public bool Success { get { return success; } }
    }
}
