using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Skins;
using SkinEditor.Services;

namespace SkinEditor.Common {
    /// <summary>
    /// The object the property grid shows for a skin or an element: a bag of property descriptors
    /// built by VirtualObjectCreator. Each descriptor reads and writes its own source, so the
    /// component passed to GetValue/SetValue is not used.
    /// </summary>
    public class VirtualObject : ICustomTypeDescriptor {
        readonly List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
        public List<PropertyDescriptor> Properties { get { return properties; } }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
            return new PropertyDescriptorCollection(properties.ToArray(), true);
        }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
            return ((ICustomTypeDescriptor)this).GetProperties();
        }
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return AttributeCollection.Empty; }
        string ICustomTypeDescriptor.GetClassName() { return GetType().Name; }
        string ICustomTypeDescriptor.GetComponentName() { return null; }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return new TypeConverter(); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return EventDescriptorCollection.Empty; }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
    }

    /// <summary>
    /// One entry of a skin's or an element's property hashtable (Properties or Colors). The value
    /// is read from and written to the hashtable under the entry's key.
    /// </summary>
    public class DictPropertyDescriptor : VirtualObjectPropertyDescriptorBase {
        readonly Hashtable hashtable;
        readonly DictionaryEntry entry;
        readonly Type valueType;
        public DictPropertyDescriptor(Hashtable hashtable, DictionaryEntry entry, Type valueType, string defaultCategory, string defaultDisplayName, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService)
            : base((string)entry.Key, defaultCategory, defaultDisplayName, skin, skinElement, settingService) {
            this.hashtable = hashtable;
            this.entry = entry;
            this.valueType = valueType;
        }
        public DictionaryEntry Entry { get { return entry; } }
        public override object GetValue(object component) {
            return hashtable[entry.Key];
        }
        public override void SetValue(object component, object value) {
            hashtable[entry.Key] = value;
            OnValueChanged(component, EventArgs.Empty);
        }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return hashtable[entry.Key] != null; }
        public override Type ComponentType { get { return typeof(VirtualObject); } }
        public override bool IsReadOnly { get { return false; } }
        public override Type PropertyType { get { return valueType; } }
    }

    /// <summary>
    /// A public property of an element part (colours, border, sizes, image, glyph) shown under the
    /// grid's own name "ComponentType→Property", e.g. "SkinGlyph→ImageCount". With a default value the row can be reset to a copy of it.
    /// </summary>
    public class SimplePropertyDescriptor : VirtualObjectPropertyDescriptorBase {
        readonly object component;
        readonly PropertyDescriptor source;
        readonly object defaultValue;
        public SimplePropertyDescriptor(object component, PropertyDescriptor source, string defaultCategory, string defaultDisplayName, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService, object defaultValue = null)
            : base((component != null ? component.GetType().Name : source.ComponentType.Name) + '→' + source.Name, defaultCategory, defaultDisplayName, skin, skinElement, settingService) {
            this.component = component;
            this.source = source;
            this.defaultValue = defaultValue;
        }
        protected object Component { get { return component; } }
        public override object GetValue(object component) {
            return source.GetValue(this.component);
        }
        public override void SetValue(object component, object value) {
            source.SetValue(this.component, value);
            OnValueChanged(component, EventArgs.Empty);
        }
        public override bool CanResetValue(object component) {
            if(defaultValue != null)
                return !object.Equals(GetValue(component), defaultValue) && !source.IsReadOnly;
            return source.CanResetValue(this.component);
        }
        public override void ResetValue(object component) {
            if(defaultValue == null) {
                source.ResetValue(this.component);
                return;
            }
            ICloneable cloneable = defaultValue as ICloneable;
            SetValue(component, cloneable != null ? cloneable.Clone() : defaultValue);
        }
        public override bool ShouldSerializeValue(object component) {
            if(defaultValue != null)
                return !object.Equals(GetValue(component), defaultValue);
            return source.ShouldSerializeValue(this.component);
        }
        public override TypeConverter Converter { get { return source.Converter; } }
        public override object GetEditor(Type editorBaseType) { return source.GetEditor(editorBaseType); }
        public override string Description { get { return source.Description; } }
        public override Type ComponentType { get { return typeof(VirtualObject); } }
        public override bool IsReadOnly { get { return source.IsReadOnly; } }
        public override Type PropertyType { get { return source.PropertyType; } }
    }

    /// <summary>
    /// A property of an element's image or glyph. Changing it drops the image's cached frame size
    /// (and, for SVG, its rendered bitmaps), so the next paint uses the new layout.
    /// </summary>
    public class ImageOrGlyphSimplePropertyDescriptor : SimplePropertyDescriptor {
        public ImageOrGlyphSimplePropertyDescriptor(object component, PropertyDescriptor source, string defaultCategory, string defaultDisplayName, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService)
            : base(component, source, defaultCategory, defaultDisplayName, skin, skinElement, settingService) {
        }
        public override void SetValue(object component, object value) {
            base.SetValue(component, value);
            SkinImage image = Component as SkinImage;
            if(image == null)
                return;
            image.ResetImagePartSizeCore();
            if(image.HasSvgImage)
                image.ResetRenderedImage();
        }
    }
}
