using System;
using System.ComponentModel;

namespace SkinEditor.Common {
    public static class PropertyDescriptorExtensions {
        /// <summary>
        /// The value of a property grid row as a snapshot for undo: a colour row gives its current
        /// Color instead of the live ColorProperty wrapper, and cloneable values are copied, so
        /// later edits do not change the stored value. Grid descriptors ignore the component.
        /// </summary>
        public static object GetValueEx(this PropertyDescriptor descriptor) {
            object value = descriptor.GetValue(null);
            ColorProperty colorProperty = value as ColorProperty;
            if(colorProperty != null)
                return colorProperty.SourceColor;
            ICloneable cloneable = value as ICloneable;
            if(cloneable != null && !(value is string))
                return cloneable.Clone();
            return value;
        }
    }
}
