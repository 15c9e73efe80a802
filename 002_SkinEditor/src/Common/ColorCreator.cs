using System;
using System.Drawing;
using System.Reflection;

namespace SkinEditor.Common {
    /// <summary>
    /// Makes a Color that carries both a value and a name of the editor's choosing, such as
    /// "@Accent" for a palette reference, so that the name survives in the skin while the value is
    /// used for drawing. An empty name gives the plain ARGB colour.
    /// </summary>
    public static class ColorCreator {
        const short StateARGBValueValid = 0x0002;
        const short StateNameValid = 0x0008;
        static readonly ConstructorInfo namedColorConstructor = typeof(Color).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
            new Type[] { typeof(long), typeof(short), typeof(string), typeof(KnownColor) }, null);

        public static Color Create(string name, Color color) {
            Color value = Color.FromArgb(color.ToArgb());
            if(string.IsNullOrEmpty(name) || namedColorConstructor == null)
                return value;
            return (Color)namedColorConstructor.Invoke(new object[] { (long)(uint)value.ToArgb(), (short)(StateARGBValueValid | StateNameValid), name, (KnownColor)0 });
        }
    }
}
