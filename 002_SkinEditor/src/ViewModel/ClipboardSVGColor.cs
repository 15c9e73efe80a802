/*
 * Holds a serializable copy of an SvgColor's name, skin color id and Color value. ToSvgColor
 * builds a new SvgColor from those three fields.
 */
using System;
using DevExpress.Utils.Svg;
using System.Drawing;

namespace SkinEditor.ViewModel {
    [Serializable]
    class ClipboardSvgColor {
        public ClipboardSvgColor(SvgColor color) {
            Name = color.Name;
            SkinColorId = color.SkinColorId;
            Value = color.Value;
        }
        public SvgColor ToSvgColor() {
            return new SvgColor(Name, Value, SkinColorId);
        }
        public string Name { get; protected set; }
        public string SkinColorId { get; protected set; }
        public Color Value { get; protected set; }
    }
}
