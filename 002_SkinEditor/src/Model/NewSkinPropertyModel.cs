/*
 * Holds the inputs for a new skin property: a name and a type chosen from a fixed list of six
 * wrapped types. The type defaults to the first entry, Color.
 */
using System;
using System.Drawing;
using DevExpress.Skins;

namespace SkinEditor.Model {
    public class NewSkinPropertyModel {
        /// <summary>
        /// This static array is shared, so every model hands out the same TypeWrapper instances,
        /// and a selection matches its list entry by reference.
        /// </summary>
        private static TypeWrapper[] AvailableTypeCollection = new TypeWrapper[] {
            new TypeWrapper(typeof(System.Drawing.Color)),
            new TypeWrapper(typeof(Int32)),
            new TypeWrapper(typeof(bool)),
            new TypeWrapper(typeof(string)),
            new TypeWrapper(typeof(Single)),
            new TypeWrapper(typeof(SkinPaddingEdges)),
        };
        public NewSkinPropertyModel() {
            TypeWrapper = AvailableTypes[0];
        }
        public virtual string PropertyName { get; set; }
        public virtual TypeWrapper TypeWrapper { get; set; }
        public virtual TypeWrapper[] AvailableTypes { get { return AvailableTypeCollection; } }
    }

    public class TypeWrapper {
        public TypeWrapper(Type type) {
            Type = type;
        }
        public Type Type { get; set; }
        /// <summary>
        /// Shows the short CLR type name, such as Int32 or Single.
        /// </summary>
        public virtual string TypeName { get { return Type.Name; } }
    }
}
