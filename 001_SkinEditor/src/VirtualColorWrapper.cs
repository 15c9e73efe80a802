using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace SkinEditor {
	/// <summary>
	/// Shows only the colour properties of a skin element's SkinColor or SkinBorder in a property
	/// grid; edits go to the wrapped object.
	/// </summary>
	public class VirtualColorWrapper : ICustomTypeDescriptor {
		readonly object source;
		public VirtualColorWrapper(object source) {
			this.source = source;
		}
		public object Source { get { return source; } }
		PropertyDescriptorCollection GetColorProperties(Attribute[] attributes) {
			if(source == null) return PropertyDescriptorCollection.Empty;
			var properties = attributes == null ? TypeDescriptor.GetProperties(source) : TypeDescriptor.GetProperties(source, attributes);
			return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Where(p => p.PropertyType == typeof(Color)).ToArray());
		}
		public override string ToString() { return source == null ? string.Empty : source.ToString(); }
		#region ICustomTypeDescriptor
		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return AttributeCollection.Empty; }
		string ICustomTypeDescriptor.GetClassName() { return GetType().Name; }
		string ICustomTypeDescriptor.GetComponentName() { return null; }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return new TypeConverter(); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return EventDescriptorCollection.Empty; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return GetColorProperties(null); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return GetColorProperties(attributes); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return source; }
		#endregion
	}
}
