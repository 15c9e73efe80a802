/*
 * Keeps a detached copy of a skin image's settings, bitmap and SVG images and palettes, so they
 * can be edited and later written back. StoreProperties snapshots a SkinImage into the nullable
 * properties. RestoreProperties and UpdateProperties copy back onto a SkinImage only the
 * properties that hold values: the first replaces all SVG content, and the second merges it by
 * image index. Names set by UpdateName reach a SkinImage only through a later write-back. IsSVG
 * decides whether a write-back takes the SVG branch or the bitmap branch.
 */
using DevExpress.Mvvm.POCO;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SkinEditor.Common {
    public class DataImageContainer {
        /// <summary>
        /// imageCore may be null, as it is for Empty. It seeds the SVG image dictionary, while the
        /// palette dictionary starts empty.
        /// </summary>
        public DataImageContainer(SkinImage imageCore) {
            SvgPalettes = new SvgPaletteDictionary();
            SvgImages = new SvgImageDictionary(imageCore);
        }
        /// <summary>
        /// Does nothing for a null target. Null properties leave the target's value as it is. The
        /// name is set only when the target has none, except in the bitmap branch, which always
        /// overwrites it.
        /// </summary>
        public void RestoreProperties(SkinImage skinImage) {
            if(skinImage == null)
                return;
            if(ImageCount.HasValue) {
                skinImage.ImageCount = ImageCount.Value;
            }
            if(Layout.HasValue) {
                skinImage.Layout = Layout.Value;
            }
            if(SizingMargins != null) {
                // The margins are cloned so the target does not share the margins object with this
                // container.
                skinImage.SizingMargins = SizingMargins.Clone() as SkinPaddingEdges;
            }
            if(Stretch.HasValue) {
                skinImage.Stretch = Stretch.Value;
            }
            if(SvgStateLayout.HasValue) {
                skinImage.SvgStateLayout = SvgStateLayout.Value;
            }
            if(SvgImageSize.HasValue) {
                skinImage.SvgImageSize = SvgImageSize.Value;
            }
            if(TransparentColor.HasValue) {
                skinImage.TransparentColor = TransparentColor.Value;
            }
            if(UseSmartColorization.HasValue) {
                skinImage.UseSmartColorization = UseSmartColorization.Value;
            }
            if(string.IsNullOrEmpty(skinImage.ImageName)) {
                skinImage.SetImageNameCore(Name);
            }
            // Both SVG collections are cleared first, so a bitmap container leaves the target with
            // no SVG data, and an SVG container replaces the target's SVG data rather than adding
            // to it.
            skinImage.SvgImages.Clear();
            skinImage.SvgPalettes.Clear();
            if(IsSVG) {
                skinImage.SvgImages.Clone(SvgImages);
                skinImage.SvgPalettes.Clone(SvgPalettes);
            } else {
                // The bitmap is assigned as it is, so the target and this container hold the same
                // Bitmap object.
                skinImage.Image = Bitmap;
                skinImage.SetImageNameCore(Name);
            }
        }
        /// <summary>
        /// Name and ScaleFactor are reset even for a null skinImage, which leaves Name empty and
        /// keeps the other properties from any earlier call.
        /// </summary>
        public void StoreProperties(SkinImage skinImage, float dpiScaleFactor = 1.0f) {
            Name = string.Empty;
            ScaleFactor = dpiScaleFactor;
            if(skinImage != null) {
                Name = skinImage.ImageName;
                ImageCount = skinImage.ImageCount;
                Layout = skinImage.Layout;
                SizingMargins = skinImage.SizingMargins.Clone() as SkinPaddingEdges;
                Stretch = skinImage.Stretch;
                SvgStateLayout = skinImage.SvgStateLayout;
                SvgImageSize = skinImage.SvgImageSize;
                TransparentColor = skinImage.TransparentColor;
                UseSmartColorization = skinImage.UseSmartColorization;
                if(skinImage.HasSvgImage) {
                    // Do runs the clear only when SvgImages is non-null. The dictionary is then
                    // replaced by a copy of the source's images, while the palette dictionary is
                    // kept and refilled.
                    SvgImages.Do(x => x.Clear());
                    SvgImages = skinImage.SvgImages.Clone();
                    SvgPalettes.Clear();
                    SvgPalettes.Clone(skinImage.SvgPalettes);
                } else {
                    SvgImages.Do(x => x.Clear());
                    SvgPalettes.Clear();
                    // Copies the source bitmap, or stores null when the source has no image, so
                    // later edits here do not touch the source. The SVG data was cleared above, so
                    // IsSVG becomes false.
                    Bitmap = (Bitmap)skinImage.Image.Get(x => x.Clone(), null);
                }
            }
        }
        /// <summary>
        /// With force false, an existing name is kept, but the SVG keys are always rebuilt. For
        /// product Editors and element Button, the name becomes editors\button.png, or
        /// editors\button_glyph.png when isImage is false.
        /// </summary>
        public void UpdateName(SkinElement element, bool isImage, bool force = false) {
            if(string.IsNullOrEmpty(Name) || force) {
                if(isImage) {
                    Name = $"{element.Owner.ProductId.ToString().ToLowerInvariant()}\\{element.ElementName.ToLowerInvariant()}.png";
                } else {
                    Name = $"{element.Owner.ProductId.ToString().ToLowerInvariant()}\\{element.ElementName.ToLowerInvariant()}_glyph.png";
                }
            }
            if(SvgImages.Count() > 0) {
                // Keys and values are copied out before Clear because the dictionary cannot change
                // while it is enumerated. keys[i] and values[i] are paired by position.
                SvgImageNameKey[] keys = new SvgImageNameKey[SvgImages.Keys.Count];
                object[] values = new object[SvgImages.Keys.Count];
                SvgImages.Keys.CopyTo(keys, 0);
                SvgImages.Values.CopyTo(values, 0);
                SvgImages.Clear();
                for(int i = 0; i < keys.Length; i++) {
                    SvgImageNameKey key = null;
                    if(isImage) {
                        // Only the name changes and the index is kept, so image 2 of that element
                        // becomes editors\button[2].svg.
                        key = new SvgImageNameKey($"{element.Owner.ProductId.ToString().ToLowerInvariant()}\\{element.ElementName.ToLowerInvariant()}[{keys[i].Index}].svg", keys[i].Index);
                    } else {
                        key = new SvgImageNameKey($"{element.Owner.ProductId.ToString().ToLowerInvariant()}\\{element.ElementName.ToLowerInvariant()}_glyph[{keys[i].Index}].svg", keys[i].Index);
                    }
                    SvgImages.Add(key, values[i]);
                }
            }
        }
        /// <summary>
        /// Unlike RestoreProperties, this keeps any target SVG images whose index this container
        /// lacks. ImageCount is applied only for bitmap content.
        /// </summary>
        public void UpdateProperties(SkinImage skinImage) {
            if(skinImage == null)
                return;
            if(Layout.HasValue) {
                skinImage.Layout = Layout.Value;
            }
            if(SizingMargins != null) {
                skinImage.SizingMargins = SizingMargins.Clone() as SkinPaddingEdges;
            }
            if(Stretch.HasValue) {
                skinImage.Stretch = Stretch.Value;
            }
            if(SvgStateLayout.HasValue) {
                skinImage.SvgStateLayout = SvgStateLayout.Value;
            }
            if(SvgImageSize.HasValue) {
                skinImage.SvgImageSize = SvgImageSize.Value;
            }
            if(TransparentColor.HasValue) {
                skinImage.TransparentColor = TransparentColor.Value;
            }
            if(UseSmartColorization.HasValue) {
                skinImage.UseSmartColorization = UseSmartColorization.Value;
            }
            if(string.IsNullOrEmpty(skinImage.ImageName)) {
                skinImage.SetImageNameCore(Name);
            }
            if(IsSVG) {
                foreach(var nameKey in SvgImages.Keys) {
                    SvgImageDictionary svgImages = skinImage.SvgImages;
                    // Removes the target's image with the same index, if there is one. Get yields
                    // null when the dictionary or the match is missing, and Do then skips the
                    // removal.
                    svgImages.Get(x => x.Keys, null).Get(x => x.FirstOrDefault(key => key.Index == nameKey.Index), null).Do(x => skinImage.SvgImages.Remove(x));
                    skinImage.SvgPalettes.Keys.FirstOrDefault(key => key.Index == nameKey.Index).Do(x => skinImage.SvgPalettes.Remove(x));
                    // Each written index gets a palette, keyed with an empty name. A fresh empty
                    // palette is used when this container has none for that index.
                    var palette = SvgPalettes[nameKey.Index] ?? new SvgPalette();
                    skinImage.SvgPalettes.Add(new SvgPaletteKey(nameKey.Index, string.Empty), palette);
                }
                // Runs after the loop has removed the target's entries with matching indexes. The
                // bitmap is then cleared so the target uses SVG content only.
                skinImage.SvgImages.AddCollection(SvgImages);
                skinImage.Image = null;
            } else {
                if(ImageCount.HasValue) {
                    skinImage.ImageCount = ImageCount.Value;
                }
                skinImage.SvgPalettes.Clear();
                skinImage.SvgImages.Clear();
                skinImage.Image = Bitmap;
                skinImage.SetImageNameCore(Name);
            }
        }

        public Bitmap Bitmap { get; set; }
        public bool IgnoreImageCount { get; set; }
        public int? ImageCount { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// True only when there is no bitmap and no SVG image; a null SvgImages counts as empty.
        /// </summary>
        public bool IsEmpty {
            get {
                if(Bitmap == null)
                    return SvgImages.Get(x => x.Count == 0, true);
                return false;
            }
        }
        /// <summary>
        /// A null or empty SvgImages means the content is a bitmap.
        /// </summary>
        public bool IsSVG => SvgImages.Get(x => x.Count > 0, false);
        public SkinImageLayout? Layout { get; set; }
        public string Name { get; set; }
        public float ScaleFactor { get; set; }
        public SkinPaddingEdges SizingMargins { get; set; }
        public SkinImageStretch? Stretch { get; set; }
        public SvgImageDictionary SvgImages { get; set; }
        public Size? SvgImageSize { get; set; }
        public SvgPaletteDictionary SvgPalettes { get; set; }
        public SvgStateLayout? SvgStateLayout { get; set; }
        public Color? TransparentColor { get; set; }
        public bool? UseSmartColorization { get; set; }
        /// <summary>
        /// A single shared instance built from a null image, so any change made through it is seen
        /// everywhere it is used.
        /// </summary>
        public static DataImageContainer Empty = new DataImageContainer(null);
    }
}
