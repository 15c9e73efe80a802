/*
 * Presents an ItemStyle through the SizeWrapper members. Every margin, offset and size, in normal,
 * touch and compact form, is read from the wrapped item style on each access.
 */
namespace SkinEditor.ViewModel {
    #region Using Directives
    using SkinEditor.Common;
    #endregion
    class SizeWrapperEx : SizeWrapper {
        ItemStyle itemStyle;
        /// <summary>
        /// The base gets null as its source; each overridden member reads itemStyle instead, so
        /// none of these values comes from the base.
        /// </summary>
        public SizeWrapperEx(ItemStyle itemStyle) : base(null) {
            this.itemStyle = itemStyle;
        }
        public override DevExpress.Skins.SkinPaddingEdges ContentMargins { get { return itemStyle.Margins; } }
        public override DevExpress.Skins.SkinPaddingEdges ContentMarginsTouch { get { return itemStyle.MarginsTouch; } }
        public override DevExpress.Skins.SkinCompactPaddingEdges ContentMarginsCompact { get { return itemStyle.MarginsCompact; } }
        public override DevExpress.Skins.SkinOffset Offset { get { return itemStyle.Offset; } }
        public override DevExpress.Skins.SkinOffset OffsetTouch { get { return itemStyle.OffsetTouch; } }
        public override DevExpress.Skins.SkinOffset OffsetCompact { get { return itemStyle.OffsetCompact; } }
        public override DevExpress.Skins.SkinSize Size { get { return itemStyle.Size; } }
        public override DevExpress.Skins.SkinSizeTouch SizeTouch { get { return itemStyle.SizeTouch; } }
        public override DevExpress.Skins.SkinSizeCompact SizeCompact { get { return itemStyle.SizeCompact; } }
    }
}
