using DevExpress.Skins;

namespace SkinEditor.Common {
    /// <summary>
    /// The size-related values of an element (content margins, offset and minimum size, each in
    /// normal, touch and compact form) as one object, so the property grid and the paste code can
    /// treat them alike. Values are read from the element's current info and replaced there, so a
    /// value read before an edit keeps the old state for undo.
    /// </summary>
    public class SizeWrapper {
        readonly SkinElement element;
        public SizeWrapper(SkinElement element) {
            this.element = element;
        }
        SkinBuilderElementInfo Info { get { return element.ActualInfo; } }

        public virtual SkinPaddingEdges ContentMargins {
            get { return Info.ContentMargins; }
            set { Info.ContentMargins = value; }
        }
        public virtual SkinPaddingEdges ContentMarginsTouch {
            get { return Info.ContentMarginsTouch; }
            set { Info.ContentMarginsTouch = value; }
        }
        public virtual SkinCompactPaddingEdges ContentMarginsCompact {
            get { return Info.ContentMarginsCompact; }
            set { Info.ContentMarginsCompact = value; }
        }
        public virtual SkinOffset Offset {
            get { return Info.Offset; }
            set { Info.Offset = value; }
        }
        public virtual SkinOffset OffsetTouch {
            get { return Info.OffsetTouch; }
            set { Info.OffsetTouch = value; }
        }
        public virtual SkinOffset OffsetCompact {
            get { return Info.OffsetCompact; }
            set { Info.OffsetCompact = value; }
        }
        public virtual SkinSize Size {
            get { return Info.Size; }
            set { Info.Size = value; }
        }
        public virtual SkinSizeTouch SizeTouch {
            get { return Info.SizeTouch; }
            set { Info.SizeTouch = value; }
        }
        public virtual SkinSizeCompact SizeCompact {
            get { return Info.SizeCompact; }
            set { Info.SizeCompact = value; }
        }
    }
}
