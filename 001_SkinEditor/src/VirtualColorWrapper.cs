using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using SkinEditor.Common;

namespace SkinEditor {
	/// <summary>
	/// Shows only the colour properties of a skin element's SkinColor or SkinBorder in a property
	/// grid; edits go to the wrapped object. The rest of the descriptor is VirtualObject's.
	/// </summary>
	public class VirtualColorWrapper : VirtualObject, ICustomTypeDescriptor {
		readonly object source;
		public VirtualColorWrapper(object source) {
			this.source = source;
		}
		PropertyDescriptorCollection GetColorProperties(Attribute[] attributes) {
			if(source == null) return PropertyDescriptorCollection.Empty;
			var properties = attributes == null ? TypeDescriptor.GetProperties(source) : TypeDescriptor.GetProperties(source, attributes);
			return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Where(p => p.PropertyType == typeof(Color)).ToArray());
		}
		public override string ToString() { return source == null ? string.Empty : source.ToString(); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return GetColorProperties(null); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return GetColorProperties(attributes); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return source; }
	}
}
