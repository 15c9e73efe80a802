/*
 * Shows a component's Color property in the property grid as a ColorProperty under a virtual
 * object. One ColorProperty is built at construction, and GetValue returns it whatever component
 * is passed. SetValue sends each incoming value type, usually produced by
 * SkinColorPropertyConverter, to the matching ColorProperty setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using SkinEditor.Services;

namespace SkinEditor.Common
{
    public class ColorPropertyDescriptor : VirtualObjectPropertyDescriptorBase
    {
        PropertyDescriptor colorDescriptor;
        ColorProperty colorProperty;
        object component;

        /// <summary>
        /// The base name joins the component type name and the property name with '→', so type Foo
        /// with property BackColor gives "Foo→BackColor".
        /// </summary>
        public ColorPropertyDescriptor(object component, Skin commonSkin, System.ComponentModel.PropertyDescriptor colorDescriptor, string defaultCategory, string defaultDisplayName, Skin skin, SkinElement skinElement, ISkinEditorSettingService settingService) : base(colorDescriptor.ComponentType.Name + '→' + colorDescriptor.Name, defaultCategory, defaultDisplayName, skin, skinElement, settingService) {
            this.colorDescriptor = colorDescriptor;
            this.component = component;
            colorProperty = new ColorProperty(this.component, commonSkin, this.colorDescriptor);
        }

        public override bool CanResetValue(object component) {
            return true;
        }
        public override object GetValue(object component) {
            return colorProperty;
        }
        /// <summary>
        /// Writes Empty directly to the wrapped color without touching the stored palette or system
        /// name.
        /// </summary>
        public override void ResetValue(object component) {
            colorProperty.SourceColor = Color.Empty;
        }
        /// <summary>
        /// These are separate ifs, but a value can match only one type. A ColorProperty copies its
        /// raw color. A Color goes through the custom-color setter. The two holders pick palette or
        /// system mode. Any other value, such as a plain string, changes nothing.
        /// </summary>
        public override void SetValue(object component, object val) {
            if(val is ColorProperty)
                colorProperty.SourceColor = ((ColorProperty)val).SourceColor;
            if (val is Color)
                colorProperty.Color = (Color)val;
            if (val is SystemColorForSet)
                colorProperty.SystemColor = ((SystemColorForSet)val).Value;
            if (val is SVGPaletteColorForSet)
                colorProperty.SVGPaletteColor = ((SVGPaletteColorForSet)val).Value;
        }

        /// <summary>
        /// The value is serialized only when its displayed text is non-empty, so a custom Empty
        /// color with no name is skipped.
        /// </summary>
        public override bool ShouldSerializeValue(object component) {
            return colorProperty.ToString() != string.Empty;
        }
        public PropertyDescriptor ColorDescriptor {
            get { return colorDescriptor; }
        }
        public override Type ComponentType {
            get { return typeof(VirtualObject); }
        }
        /// <summary>
        /// A display name from settings takes over through the base class. Otherwise the wrapped
        /// property's own display name is used.
        /// </summary>
        public override string DisplayName
        {
            get {
                if (!string.IsNullOrEmpty(DisplayNameFromSetting))
                    return base.DisplayName;
                return colorDescriptor.DisplayName;
            }
        }
        public override bool IsReadOnly {
            get { return false; }
        }
        public override Type PropertyType {
            get { return typeof(ColorProperty); }
        }
    }
}
