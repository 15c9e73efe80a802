/*
 * GetSolidColor clips the margins to the image, picks the rectangle of the requested cell, and
 * copies any non-Bitmap image into a temporary Bitmap. It then locks that rectangle as 32-bit ARGB
 * and compares every pixel with the top-left one, returning as soon as one differs.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DevExpress.Skins;

namespace SkinEditor.Common {
    /// <summary>
    /// Reads one cell of the nine-grid an image frame is cut into by its sizing margins. A cell of
    /// one colour gives that colour, a cell without pixels gives EmptySolidColor and a cell with
    /// several colours gives ErrorSolidColor.
    /// </summary>
    public static class SolidColorHelper {
        /// <summary>
        /// Values run row by row, so value % 3 gives the column and value / 3 gives the row in
        /// GetPartBounds; reordering them changes which cell each name reads.
        /// </summary>
        public enum ImagePart {
            LeftTop,
            TopCenter,
            RightTop,
            LeftCenter,
            Center,
            RightCenter,
            LeftBottom,
            BottomCenter,
            RightBottom
        }
        public static Color GetSolidColor(Image image, ImagePart part, SkinPaddingEdges margins) {
            if(image == null)
                return SkinBuilderElementInfo.EmptySolidColor;
            Rectangle bounds = GetPartBounds(new Size(image.Width, image.Height), part, margins);
            if(bounds.Width <= 0 || bounds.Height <= 0)
                return SkinBuilderElementInfo.EmptySolidColor;
            Bitmap bitmap = image as Bitmap;
            // Only a copy made here is disposed in the finally block; a Bitmap passed in by the
            // caller is left open.
            bool ownBitmap = bitmap == null;
            if(ownBitmap)
                bitmap = new Bitmap(image);
            try {
                return GetSolidColor(bitmap, bounds);
            }
            finally {
                if(ownBitmap)
                    bitmap.Dispose();
            }
        }
        static Color GetSolidColor(Bitmap bitmap, Rectangle bounds) {
            // Requesting Format32bppArgb converts the locked pixels so each int is one ARGB value,
            // which Color.FromArgb reads back directly.
            BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try {
                int[] row = new int[bounds.Width];
                int first = 0;
                for(int y = 0; y < bounds.Height; y++) {
                    // Rows may be padded, so each row starts at Scan0 + y * Stride rather than at
                    // y * width * 4.
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, bounds.Width);
                    if(y == 0)
                        first = row[0];
                    for(int x = 0; x < row.Length; x++) {
                        if(row[x] != first)
                            return SkinBuilderElementInfo.ErrorSolidColor;
                    }
                }
                return Color.FromArgb(first);
            }
            finally {
                bitmap.UnlockBits(data);
            }
        }
        /// <summary>
        /// Margins wider than the image are cut to it, so the middle column or row may be empty.
        /// </summary>
        static Rectangle GetPartBounds(Size size, ImagePart part, SkinPaddingEdges margins) {
            int left = 0, top = 0, right = 0, bottom = 0;
            if(margins != null) {
                left = Clamp(margins.Left, size.Width);
                // Right is limited to the width Left leaves: with width 10, Left 7 and Right 5,
                // right becomes 3 and centerWidth 0, so the middle column is empty and
                // GetSolidColor returns EmptySolidColor for it.
                right = Clamp(margins.Right, size.Width - left);
                top = Clamp(margins.Top, size.Height);
                bottom = Clamp(margins.Bottom, size.Height - top);
            }
            int centerWidth = size.Width - left - right;
            int centerHeight = size.Height - top - bottom;
            int[] xs = { 0, left, left + centerWidth };
            int[] widths = { left, centerWidth, right };
            int[] ys = { 0, top, top + centerHeight };
            int[] heights = { top, centerHeight, bottom };
            // For RightCenter (5), column is 2 and line is 1, giving x = left + centerWidth, y =
            // top, width = right and height = centerHeight.
            int column = (int)part % 3;
            int line = (int)part / 3;
            return new Rectangle(xs[column], ys[line], widths[column], heights[line]);
        }
        static int Clamp(int value, int max) {
            if(value < 0)
                return 0;
            return value > max ? max : value;
        }
    }
}
