/*
 * These classes carry the arguments of a property action on a skin: the skin item, an
 * apply-to-whole-skin flag, a product ID, a skin element name and the affected property-grid rows.
 * Subclasses mark activate, deactivate and paste actions. The activate variant also maps each row
 * to its descriptor and can merge a batch of activate requests into one per skin item.
 */
using System.Collections.Generic;
using System.Linq;
using SkinEditor.Common;
namespace SkinEditor.ViewModel
{
    class PropertyActionInfo
    {
        public bool ApplyToSkin;
        public object ProductID;

        public SkinItem SkinItem;
        public string SkinElementName;
        public IEnumerable<PGRowInfo> Properties;

        public PropertyActionInfo(SkinItem skinItem , bool applyToSkin, object productID, string skinElementName, IEnumerable<PGRowInfo> properties)
        {
            this.ApplyToSkin = applyToSkin;
            this.ProductID = productID;
            this.Properties = properties;
            this.SkinItem = skinItem;
            this.SkinElementName = skinElementName;
        }
    }
    class ActivatePropertyInfo : PropertyActionInfo
    {
        public ActivatePropertyInfo(SkinItem skinItem, bool applyToSkin, object productID, string skinElementName, IEnumerable<PGRowInfo> properties)
            : base(skinItem, applyToSkin, productID, skinElementName, properties)
        {
            // The "as" cast stores null for a row whose descriptor is not an
            // OtherSkinPropertyDescriptor, and Add throws if the same row appears twice in
            // properties.
            Descriptors = new Dictionary<PGRowInfo, OtherSkinPropertyDescriptor>();
            foreach (PGRowInfo row in properties)
            {
                Descriptors.Add(row, row.Descriptor as OtherSkinPropertyDescriptor);
            }
        }
        public Dictionary<PGRowInfo, OtherSkinPropertyDescriptor> Descriptors { get; protected set; }
        /// <summary>
        /// Groups requests by SkinItem and builds one merged request per group, in first-seen
        /// order. The merged ProductID and SkinElementName are the keys of the last product and
        /// element groups visited. For example, element names "" then "Button" give applyToSkin
        /// false and element name "Button".
        /// </summary>
        public static IEnumerable<ActivatePropertyInfo> GetDistinctActivatePropertyInfo(IEnumerable<ActivatePropertyInfo> source)
        {
            var res = new List<ActivatePropertyInfo>();
            var skinItems = source.GroupBy(x => x.SkinItem);
            foreach (var skinItem in skinItems)
            {
                var skinItemKey = skinItem.Key;
                var skinElementName = string.Empty;
                object productID = null;
                var applyToSkin = true;

                var products = skinItem.GroupBy(x => x.ProductID);
                var props = new Dictionary<string, PGRowInfo>();
                foreach (var product in products)
                {
                    productID = product.Key;
                    var skinElements = product.GroupBy(x => x.SkinElementName);
                    foreach (var skinElement in skinElements)
                    {
                        skinElementName = skinElement.Key;
                        // Stays true only while every element name in the skin item's group is
                        // null or empty.
                        applyToSkin &= string.IsNullOrEmpty(skinElement.Key);
                        var allProperties = skinElement.SelectMany(x => x.Properties);
                        foreach (var descriptor in allProperties)
                        {
                            // Rows are deduplicated by descriptor name, so the first row seen with
                            // a given name wins.
                            if (!props.ContainsKey(descriptor.Descriptor.Name))
                                props.Add(descriptor.Descriptor.Name, descriptor);
                        }
                    }
                }

                res.Add(new ActivatePropertyInfo(skinItemKey, applyToSkin, productID, skinElementName, props.Values.ToArray()));
            }
            return res;
        }
    }
    class DeactivatePropertyInfo : PropertyActionInfo
    {
        public DeactivatePropertyInfo(SkinItem skinItem, bool applyToSkin, object productID, string skinElementName, IEnumerable<PGRowInfo> properties)
            : base(skinItem, applyToSkin, productID, skinElementName, properties)
        {
        }
    }

    class PastePropertyValueInfo : PropertyActionInfo
    {
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public bool[] IsColor;

        public PastePropertyValueInfo(SkinItem skinItem ,bool applyToSkin, object productID, string skinElementName, IEnumerable<PGRowInfo> properties)
            : base(skinItem, applyToSkin, productID, skinElementName, properties)
        {

        }
    }
}
