/*
 * Holds an immutable description of a skin element or property to activate, plus a settable
 * ShouldActivate flag.
 */
using System;
using DevExpress.Skins;

namespace SkinEditor.Model {
    public class ActivateSkinElementOrPropertiesModel {
        public ActivateSkinElementOrPropertiesModel(SkinProductId productId, string name, string displayName, string groupPath, object value, ActivateType activateType) {
            ProductId = productId;
            Name = name;
            Value = value;
            ActivateType = activateType;
            DisplayName = displayName;
            GroupPath = groupPath;
        }

        public SkinProductId ProductId { get; }
        public string Name { get; }
        public string DisplayName { get; }
        public string GroupPath { get; }
        public string FullPath {
            get {
                // Joins parts with '→': the product id name, then the group path if any, then
                // DisplayName, or Name when DisplayName is empty. Product P, group "A→B" and
                // display name "X" give "P→A→B→X".
                return $"{Enum.GetName(typeof(SkinProductId), ProductId)}{(string.IsNullOrEmpty(GroupPath) ? string.Empty : '→' + GroupPath)}{'→'}{(string.IsNullOrEmpty(DisplayName) ? Name : DisplayName)}";
            }
        }
        public object Value { get; }
        public ActivateType ActivateType { get; }
        public bool ShouldActivate { get; set; }
    }
}
