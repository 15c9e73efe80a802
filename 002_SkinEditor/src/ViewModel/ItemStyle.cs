/*
 * Copies a skin element's visual settings into new objects, so later edits to the element do not
 * change the copy. The settings are color, border, margins, sizes and offsets in regular, touch
 * and compact form, plus custom properties. PasteHelper takes one of these snapshots before
 * pasting a style and puts it on the undo stack. The undo action later reads the stored values
 * back onto the element.
 */
using DevExpress.Skins;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using SkinEditor.Common;

namespace SkinEditor.ViewModel {
    class ItemStyle {
        public ItemStyle(SkinElement source) {
            Color = new SkinColor();
            Color.Assign(source.Color);
            Border = new SkinBorder();
            Border.Assign(source.Border);
            // Margins, sizes and offsets are read through a SizeWrapper over the element, not from
            // the element's own members.
            var sizeWrapper = new SizeWrapper(source);
            Margins = new SkinPaddingEdges();
            Margins.Assign(sizeWrapper.ContentMargins);
            MarginsTouch = new SkinPaddingEdges();
            MarginsTouch.Assign(sizeWrapper.ContentMarginsTouch);
            MarginsCompact = new SkinCompactPaddingEdges();
            MarginsCompact.Assign(sizeWrapper.ContentMarginsCompact);
            Size = new SkinSize(sizeWrapper.Size.MinSize, sizeWrapper.Size.AllowHGrow, sizeWrapper.Size.AllowVGrow);
            SizeTouch = new SkinSizeTouch(sizeWrapper.SizeTouch);
            SizeCompact = new SkinSizeCompact(sizeWrapper.SizeCompact);
            // Offsets are rebuilt from Kind and the point's X and Y, so the snapshot holds its own
            // values.
            Offset = new SkinOffset(sizeWrapper.Offset.Kind, sizeWrapper.Offset.Offset.X, sizeWrapper.Offset.Offset.Y);
            OffsetTouch = new SkinOffset(sizeWrapper.OffsetTouch.Kind, sizeWrapper.OffsetTouch.Offset.X, sizeWrapper.OffsetTouch.Offset.Y);
            OffsetCompact = new SkinOffset(sizeWrapper.OffsetCompact.Kind, sizeWrapper.OffsetCompact.Offset.X, sizeWrapper.OffsetCompact.Offset.Y);
            PropertyInfo hashProperty;
            // With no Properties object the constructor stops here and CustomProperties stays
            // null. Every other field has already been set by this point.
            if (source.Properties != null)
                hashProperty = typeof(SkinProperties).GetProperty("CustomProperties", BindingFlags.NonPublic | BindingFlags.Instance);
            else
                return;
            // The property bag is read by reflection from the non-public CustomProperties member
            // of SkinProperties, as a Hashtable.
            Hashtable properties = hashProperty.GetValue(source.Properties, null) as Hashtable;
            List<string> keys = new List<string>();
            foreach (object item in properties.Keys)
                keys.Add(item.ToString());
            CustomProperties = new SkinProperties();
            // Value types and strings are stored as they are. SkinPaddingEdges values are copied
            // into a new instance. Values of any other type are not added to the snapshot.
            foreach (string key in keys) {
                if (properties[key].GetType().IsValueType || properties[key] is string) {
                    CustomProperties[key] = properties[key];
                    continue;
                }
                if (properties[key] is SkinPaddingEdges) {
                    CustomProperties[key] = new SkinPaddingEdges();
                    (CustomProperties[key] as SkinPaddingEdges).Assign(properties[key] as SkinPaddingEdges);
                }
            }
        }
        public SkinBorder Border { get; private set; }
        public SkinColor Color { get; private set; }
        public SkinProperties CustomProperties { get; private set; }
        public SkinPaddingEdges Margins { get; private set; }
        public SkinPaddingEdges MarginsTouch { get; private set; }
        public SkinCompactPaddingEdges MarginsCompact { get; private set; }
        public SkinOffset Offset { get; private set; }
        public SkinOffset OffsetTouch { get; private set; }
        public SkinOffset OffsetCompact { get; private set; }
        public SkinSize Size { get; private set; }
        public SkinSizeTouch SizeTouch { get; private set; }
        public SkinSizeCompact SizeCompact { get; private set; }
    }
}
