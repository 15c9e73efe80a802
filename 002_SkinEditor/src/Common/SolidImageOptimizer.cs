/*
 * Finds solid colors in the nine sizing-margin parts of each frame of a stretched skin image and
 * writes them into the element's "DxSolidColor" property string. The constructor turns off
 * ShouldUpdateSolidColors on the element info and all its scaled infos, takes the property hash
 * and fills an ImageCount by 9 color grid with the empty color. Optimize clears previous results,
 * then OptimizeSolidColors removes old DxSolidColor keys, samples colors through SolidColorHelper
 * and encodes them. When no string results, it empties the image size instead. Finally it
 * refreshes the info's solid colors from the properties.
 */
using DevExpress.Skins;
using DevExpress.Skins.Info;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace SkinEditor.Common {
    public class SolidImageOptimizer {
        public SolidImageOptimizer(SkinElement element, SkinBuilderElementInfo info) {
            Info = info;
            Info.ShouldUpdateSolidColors = false;
            foreach (KeyValuePair<float, SkinBuilderElementInfo> item in element.ScaledInfo) {
                item.Value.ShouldUpdateSolidColors = false;
            }
            Element = element;
            Properties = SkinEditorHelper.GetHash(info.Properties);
            InitColors();
        }

        protected void InitColors() {
            if (Info.ImageCore == null || Info.ImageCore.Image == null)
                return;
            // The grid stays null when there is no image. Optimize checks CanOptimize before
            // anything reads it.
            Colors = new Color[Info.ImageCore.ImageCount, 9];
            for (int imageIndex = 0; imageIndex < Info.ImageCore.ImageCount; imageIndex++)
                for (int direction = 0; direction < 9; direction++)
                    Colors[imageIndex, direction] = SkinBuilderElementInfo.EmptySolidColor;
        }
        protected bool CanOptimize { get { return Info.ImageCore != null && Info.ImageCore.Image != null; } }
        protected Hashtable Properties { get; set; }
        protected BitmapData BitmapData { get; set; }
        protected Color[,] Colors { get; set; }
        protected SkinBuilderElementInfo Info { get; set; }
        protected SkinPaddingEdges SizingMargins {
            get {
                return Info.Image.SizingMargins;
            }
        }
        protected SkinElement Element { get; set; }
        protected SkinImageLayout Layout { get { return Info.ImageCore.Layout; } }
        protected Bitmap Image { get { return (Bitmap)Info.ImageCore.Image; } }
        protected int ImageCount { get { return Info.ImageCore.ImageCount; } }

        public int SolidColorsCount { get; private set; }

        /// <summary>
        /// Both the empty and the error markers mean the part has no usable solid color.
        /// </summary>
        bool IsEmptyOrErrorColor(Color color) { return color == SkinBuilderElementInfo.EmptySolidColor || color == SkinBuilderElementInfo.ErrorSolidColor; }
        /// <summary>
        /// Part indexes run row by row: 0 top-left, 1 top-center, 2 top-right, 3 left-center, 4
        /// center, 5 right-center, 6 bottom-left, 7 bottom-center, 8 bottom-right.
        /// </summary>
        bool HasTotalSolidColor(int imageIndex) {
            var totalSolidColor = Colors[imageIndex, 0];
            // With no sizing margins the center covers the whole frame, so a real center color
            // alone makes the frame solid.
            if (SizingMargins.IsEmpty && !IsEmptyOrErrorColor(Colors[imageIndex, 4])) {
                return true;
            }
            for (int direction = 0; direction < 9; direction++)
                if (IsEmptyOrErrorColor(Colors[imageIndex, direction]) || Colors[imageIndex, direction] != totalSolidColor)
                    return false;
            return true;
        }
        /// <summary>
        /// True when the eight outer parts share one real color and the center has its own real
        /// color, which may or may not differ.
        /// </summary>
        bool Has2SolidColors(int imageIndex) {
            var totalSolidColor = Colors[imageIndex, 0];
            for (int direction = 0; direction < 9; direction++) {
                if (direction == 4)
                    continue;
                if (IsEmptyOrErrorColor(Colors[imageIndex, direction]) || Colors[imageIndex, direction] != totalSolidColor)
                    return false;
            }
            if (IsEmptyOrErrorColor(Colors[imageIndex, 4]))
                return false;
            return true;
        }
        /// <summary>
        /// Packs the color as ARGB, so opaque red (A 255, R 255) becomes 0xFFFF0000.
        /// </summary>
        uint Color2Uint32(Color c) {
            return (uint)c.A << 24 | (uint)c.R << 16 | (uint)c.G << 8 | (uint)c.B;
        }
        /// <summary>
        /// The count is static, so it sums the characters of every string produced by all
        /// instances.
        /// </summary>
        public static int StringBytesCount { get; set; }
        protected string GenerateSolidColorString() {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < Info.ImageCore.ImageCount; i++) {
                // A fully solid frame is written as one whole-frame entry, for example
                // "0:W=0xFFFFFFFF;".
                if (HasTotalSolidColor(i)) {
                    str.Append(i.ToString() + ":W=" + string.Format("0x{0:X};", Color2Uint32(Colors[i, 4])));
                    continue;
                }
                // A two-color frame gives a whole-frame entry for the outer color, then a part 4
                // entry that overrides the center.
                if (Has2SolidColors(i)) {
                    str.Append(i.ToString() + ":W=" + string.Format("0x{0:X};", Color2Uint32(Colors[i, 0])));
                    str.Append(i.ToString() + ":4=" + string.Format("0x{0:X};", Color2Uint32(Colors[i, 4])));
                    continue;
                }
                bool hasAnyColors = false;
                for (int j = 0; j < 9; j++) {
                    if (!IsEmptyOrErrorColor(Colors[i, j])) {
                        hasAnyColors = true;
                        // Otherwise each part with a real color is listed by its index, and parts
                        // without one are left out.
                        str.Append(i.ToString() + ":" + j.ToString() + "=" + string.Format("0x{0:X};", Color2Uint32(Colors[i, j])));
                    }
                }
                // A single frame with no solid part at all discards the whole string, so the
                // element gets no solid colors.
                if (!hasAnyColors)
                    return string.Empty;
            }
            var st = str.ToString();
            // The "All" suffix marks a string built with no sampling errors.
            if (!string.IsNullOrEmpty(st) && !HasErrorColor(Colors))
                st += "All";
            StringBytesCount += st.Length;
            return st;
        }
        /// <summary>
        /// This scans the Colors grid of the instance for the error marker.
        /// </summary>
        bool HasErrorColor(Color[,] colors) {
            for (int imageIndex = 0; imageIndex < Info.ImageCore.ImageCount; imageIndex++)
                for (int direction = 0; direction < 9; direction++)
                    if (Colors[imageIndex, direction] == SkinBuilderElementInfo.ErrorSolidColor)
                        return true;
            return false;
        }
        protected void OptimizeSolidColors() {
            ClearDxSolidColorProperties(Info);
            CheckUpdateSolidImageColor(Info);
            string str = GenerateSolidColorString();
            if (string.IsNullOrEmpty(str)) {
                if (Info.Image != null) {
                    // With no solid colors, the image size is set to empty and AllColors is
                    // cleared before the solid colors are reloaded from the properties.
                    Info.Image.ImageSize = Size.Empty;
                    Info.AllColors = false;
                    Info.FillSolidColorsFromProperties();
                }
                return;
            }
            Properties["DxSolidColor"] = str;
            for (int i = 0; i < Info.ImageCore.ImageCount; i++)
                for (int j = 0; j < 9; j++)
                    if (Colors[i, j] != SkinBuilderElementInfo.EmptySolidColor)
                        SolidColorsCount++;
            Info.FillSolidColorsFromProperties();
        }
        public void Optimize() {
            // The counter and the info's solid colors are reset even when there is no image to
            // optimize.
            SolidColorsCount = 0;
            ResetSolidColors();

            if (!CanOptimize)
                return;

            OptimizeSolidColors();
        }

        void ResetSolidColors() {
            if (Info.SolidColors != null) {
                for (int i = 0; i < Info.SolidColors.GetLength(0); i++) {
                    for (int j = 0; j < Info.SolidColors.GetLength(1); j++)
                        Info.SolidColors[i, j] = SkinBuilderElementInfo.EmptySolidColor;
                    // SolidImage is indexed by frame, the first dimension of SolidColors.
                    Info.SolidImage[i] = false;
                }
            }
        }
        protected static int CalcBytesPerPixel(PixelFormat format) {
            if (format == PixelFormat.Format32bppArgb || format == PixelFormat.Format32bppPArgb || format == PixelFormat.Format32bppRgb)
                return 4;
            else if (format == PixelFormat.Format24bppRgb)
                return 3;
            return 0;
        }
        void ClearDxSolidColorProperties(SkinBuilderElementInfo info) {
            var hash = SkinEditorHelper.GetHash(info.Properties);
            // The entries are copied to an array first, because removing keys from a Hashtable
            // while enumerating it throws InvalidOperationException.
            DictionaryEntry[] entries = new DictionaryEntry[hash.Count];
            hash.CopyTo(entries, 0);
            foreach (DictionaryEntry entry in entries) {
                if (entry.Key.ToString().StartsWith("DxSolidColor"))
                    hash.Remove(entry.Key);
            }
        }
        void CheckUpdateSolidImageColor(SkinBuilderElementInfo info) {
            if (info.ImageCore == null || info.ImageCore.Image == null)
                return;
            // Only stretched images are sampled; for other modes every part keeps the empty color.
            if (info.ImageCore.Stretch != SkinImageStretch.Stretch)
                return;
            var rect = info.ImageCore.GetImageBounds(0);
            var size = rect.Size;
            var images = info.ImageCore.GetImages();
            int startIndex = 0;
            int endIndex = images.Images.Count;
            int count = ImageCount;
            for (int i = 0; i < ImageCount; i++) {
                var image = images.Images[i];
                // startIndex advances with i, so row i of the grid holds frame i's nine colors in
                // part-index order.
                Colors[startIndex, 0] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.LeftTop, SizingMargins);
                Colors[startIndex, 1] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.TopCenter, SizingMargins);
                Colors[startIndex, 2] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.RightTop, SizingMargins);
                Colors[startIndex, 3] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.LeftCenter, SizingMargins);
                Colors[startIndex, 4] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.Center, SizingMargins);
                Colors[startIndex, 5] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.RightCenter, SizingMargins);
                Colors[startIndex, 6] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.LeftBottom, SizingMargins);
                Colors[startIndex, 7] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.BottomCenter, SizingMargins);
                Colors[startIndex, 8] = SolidColorHelper.GetSolidColor(image, SolidColorHelper.ImagePart.RightBottom, SizingMargins);
                startIndex++;
            }
        }

        public static float[] ScaledFactorsToGenerateHDPIImages = new float[] { 2.0F };
    }
}
