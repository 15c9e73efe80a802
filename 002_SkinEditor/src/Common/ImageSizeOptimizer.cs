/*
 * Shrinks a stretched skin image by collapsing its stretchable center column, center row, or both
 * to a single pixel when every frame repeats the same pixels along that direction. DoOptimize
 * checks each frame's middle strips against the sizing margins with CheckAllowOptimizeImagePart.
 * It then copies the kept pixels of every frame into one new bitmap, laid out the same way as the
 * source strip. CheckAllowOptimizeImagePart locks a rectangle and compares raw pixel bytes through
 * CheckPixel. It only accepts 24 and 32 bpp formats. DoOptimize returns null when the image is not
 * in Stretch mode or when neither direction can be collapsed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DevExpress.Skins;
using DevExpress.Skins.Info;

namespace SkinEditor.Common {
    public class ImageSizeOptimizer {
        public ImageSizeOptimizer(SkinElement element, SkinBuilderElementInfo info) {
            Info = info;
            Element = element;
        }
        protected SkinBuilderElementInfo Info { get; set; }
        protected SkinPaddingEdges SizingMargins {
            get {
                return Info.Image.SizingMargins;
            }
        }
        protected SkinElement Element { get; set; }
        /// <summary>
        /// Only images drawn in Stretch mode qualify; for any other stretch mode, or when there is
        /// no image, DoOptimize returns null.
        /// </summary>
        protected bool CanOptimize { get { return Info.ImageCore != null && Info.ImageCore.Image != null && Info.ImageCore.Stretch == SkinImageStretch.Stretch; } }
        protected SkinImageLayout Layout { get { return Info.ImageCore.Layout; } }
        protected Bitmap Image { get { return (Bitmap)Info.ImageCore.Image; } }
        /// <summary>
        /// This is the size of one frame, not of the whole strip, so every rectangle below is in
        /// single-frame coordinates.
        /// </summary>
        protected Size ImageSize { get { return Info.ImageCore.ImagePartSize; } }
        protected int ImageCount { get { return Info.ImageCore.ImageCount; } }
        /// <summary>
        /// The frame is split by the sizing margins into a nine-part grid. For a 20x10 frame with
        /// margins Left 4, Top 3, Right 4, Bottom 2, TopCenter is (4,0,12,3), MiddleCenter is
        /// (4,3,12,5) and MiddleRight is (16,3,4,5).
        /// </summary>
        protected Rectangle TopLeft { get { return new Rectangle(0, 0, SizingMargins.Left, SizingMargins.Top); } }
        protected Rectangle TopCenter { get { return new Rectangle(SizingMargins.Left, 0, ImageSize.Width - SizingMargins.Left - SizingMargins.Right, SizingMargins.Top); } }
        protected Rectangle TopRight { get { return new Rectangle(ImageSize.Width - SizingMargins.Right, 0, SizingMargins.Right, SizingMargins.Top); } }
        protected Rectangle MiddleLeft { get { return new Rectangle(0, SizingMargins.Top, SizingMargins.Left, ImageSize.Height - SizingMargins.Bottom - SizingMargins.Top); } }
        protected Rectangle MiddleCenter { get { return new Rectangle(SizingMargins.Left, SizingMargins.Top, ImageSize.Width - SizingMargins.Right - SizingMargins.Left, ImageSize.Height - SizingMargins.Bottom - SizingMargins.Top); } }
        protected Rectangle MiddleRight { get { return new Rectangle(ImageSize.Width - SizingMargins.Right, SizingMargins.Top, SizingMargins.Right, ImageSize.Height - SizingMargins.Bottom - SizingMargins.Top); } }
        protected Rectangle BottomLeft { get { return new Rectangle(0, ImageSize.Height - SizingMargins.Bottom, SizingMargins.Left, SizingMargins.Bottom); } }
        protected Rectangle BottomCenter { get { return new Rectangle(SizingMargins.Left, ImageSize.Height - SizingMargins.Bottom, ImageSize.Width - SizingMargins.Right - SizingMargins.Left, SizingMargins.Bottom); } }
        protected Rectangle BottomRight { get { return new Rectangle(ImageSize.Width - SizingMargins.Right, ImageSize.Height - SizingMargins.Bottom, SizingMargins.Right, SizingMargins.Bottom); } }

        public Image DoOptimize() {
            if (!CanOptimize)
                return null;

            var images = Info.ImageCore.GetImages();
            int startIndex = images.Images.Count;
            int count = ImageCount;
            // Both flags start true and a frame can only clear them, so a direction is collapsed
            // only if every frame qualifies.
            bool allowOptimizeLeftCenter = true;
            bool allowOptimizeTopCenter = true;
            for (int i = 0; i < ImageCount; i++) {
                var image = images.Images[i];
                // The center column can shrink to one pixel only if each row of the top and bottom
                // center strips is a single color and the whole middle center is one color.
                if (allowOptimizeTopCenter)
                    allowOptimizeTopCenter = CheckAllowOptimizeImagePart(image, TopCenter, OptimizeTypeImage.Width) &&
                        CheckAllowOptimizeImagePart(image, MiddleCenter, OptimizeTypeImage.Center) &&
                        CheckAllowOptimizeImagePart(image, BottomCenter, OptimizeTypeImage.Width);

                // Likewise, the center row can shrink only if each column of the left and right
                // middle strips is a single color and the middle center is one color.
                if (allowOptimizeLeftCenter)
                    allowOptimizeLeftCenter = CheckAllowOptimizeImagePart(image, MiddleLeft, OptimizeTypeImage.Height) &&
                        CheckAllowOptimizeImagePart(image, MiddleCenter, OptimizeTypeImage.Center) &&
                        CheckAllowOptimizeImagePart(image, MiddleRight, OptimizeTypeImage.Height);
                // Once both directions are ruled out, the remaining frames cannot change the
                // result.
                if (!allowOptimizeLeftCenter && !allowOptimizeTopCenter)
                    break;
            }
            bool isAlreadyOptimize = allowOptimizeLeftCenter || allowOptimizeTopCenter;
            if (isAlreadyOptimize) {
                // With Left 4 and Right 4 this gives 9 columns: the two margins plus one center
                // column. A direction that cannot collapse keeps the full frame size.
                int optimizedWidth = allowOptimizeTopCenter ? SizingMargins.Width + 1 : ImageSize.Width;
                int optimizedHeight = allowOptimizeLeftCenter ? SizingMargins.Height + 1 : ImageSize.Height;

                // Frames sit side by side for a horizontal layout and are stacked for a vertical
                // one, so only that axis is multiplied by the frame count.
                var bitmap = new Bitmap(Layout == SkinImageLayout.Horizontal
                        ? optimizedWidth * ImageCount
                        : optimizedWidth,
                        Layout == SkinImageLayout.Vertical
                        ? optimizedHeight * ImageCount
                        : optimizedHeight);
                using (var graphics = Graphics.FromImage(bitmap)) {
                    for (int imageIndex = 0; imageIndex < ImageCount; imageIndex++) {
                        var image = (Bitmap)images.Images[imageIndex];
                        var optimizedBitmap = new Bitmap(optimizedWidth, optimizedHeight);
                        // Pixels up to and including the first center column are copied in place,
                        // and later pixels are shifted past the removed span. For a 20-wide frame
                        // with optimizedWidth 9, the offset is 11, so x 0..4 read columns 0..4 and
                        // x 5..8 read columns 16..19, the right margin. An uncollapsed direction
                        // has offset 0 and copies unchanged.
                        int xOptimizedOffset = ImageSize.Width - optimizedWidth;
                        int xOptimizedPosition = SizingMargins.Left + 1;
                        int yOptimizedOffset = ImageSize.Height - optimizedHeight;
                        int yOptimizedPosition = SizingMargins.Top + 1;
                        for (int y = 0; y < optimizedBitmap.Height; y++) {
                            for (int x = 0; x < optimizedBitmap.Width; x++) {
                                optimizedBitmap.SetPixel(x, y, image.GetPixel(x + (x >= xOptimizedPosition ? xOptimizedOffset : 0), y + (y >= yOptimizedPosition ? yOptimizedOffset : 0)));
                            }
                        }
                        // Placement matches the size chosen for the composite bitmap, so frame
                        // indexes keep their positions in the strip.
                        Point destination = Layout == SkinImageLayout.Vertical
                            ? new Point(0, imageIndex * optimizedHeight)
                            : new Point(imageIndex * optimizedWidth, 0);
                        graphics.DrawImage(optimizedBitmap, destination);
                    }
                }
                return bitmap;
            }
            return null;
        }

        /// <summary>
        /// Any format other than 32 bpp ARGB, PARGB or RGB, or 24 bpp RGB, yields 0, and
        /// CheckAllowOptimizeImagePart treats that as not optimizable.
        /// </summary>
        protected static int CalcBytesPerPixel(PixelFormat format) {
            if (format == PixelFormat.Format32bppArgb || format == PixelFormat.Format32bppPArgb || format == PixelFormat.Format32bppRgb)
                return 4;
            else if (format == PixelFormat.Format24bppRgb)
                return 3;
            return 0;
        }
        /// <summary>
        /// Center requires the whole rectangle to be one color, Width requires each row to be one
        /// color, and Height requires each column to be one color.
        /// </summary>
        public enum OptimizeTypeImage {
            Center,
            Width,
            Height
        };
        static bool CheckAllowOptimizeImagePart(Image img, Rectangle rect, OptimizeTypeImage optimizeTypeImage) {
            if (CalcBytesPerPixel(img.PixelFormat) == 0)
                return false;
            // With && binding tighter than ||, a zero-width rectangle fails for every type, while
            // a zero-height one fails only for Center.
            if (rect.Width == 0 || rect.Height == 0 && optimizeTypeImage == OptimizeTypeImage.Center)
                return false;
            // The one case left here is a zero-height Width or Height strip, which has nothing to
            // compare and is accepted.
            if (rect.Width == 0 || rect.Height == 0)
                return true;
            var bitmap = (Bitmap)img;
            // Offsets into the locked data are relative to the rectangle's own top-left pixel, and
            // each row starts Stride bytes after the previous one.
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, img.PixelFormat);
            int bytesPerPixel = CalcBytesPerPixel(img.PixelFormat);
            IntPtr scan0 = bitmapData.Scan0;
            switch (optimizeTypeImage) {
                case OptimizeTypeImage.Center:
                    for (int height = 0; height < bitmapData.Height; height++) {
                        int pixel = height * bitmapData.Stride;
                        for (int width = 0; width < bitmapData.Width; width++) {
                            // Every pixel is compared with offset 0, the rectangle's top-left
                            // pixel.
                            if (!CheckPixel(bytesPerPixel, scan0, pixel, 0)) {
                                // The bits are unlocked on every early return, because the bitmap
                                // stays locked until UnlockBits is called.
                                bitmap.UnlockBits(bitmapData);
                                return false;
                            }
                            pixel += bytesPerPixel;
                        }
                    }
                    break;
                case OptimizeTypeImage.Width:
                    for (int height = 0; height < bitmapData.Height; height++) {
                        int pixel = height * bitmapData.Stride;
                        for (int width = 0; width < bitmapData.Width; width++) {
                            // The reference is the first pixel of the same row, so each row must
                            // be uniform, although different rows may differ.
                            if (!CheckPixel(bytesPerPixel, scan0, pixel, height * bitmapData.Stride)) {
                                bitmap.UnlockBits(bitmapData);
                                return false;
                            }
                            pixel += bytesPerPixel;
                        }
                    }
                    break;
                case OptimizeTypeImage.Height:
                    for (int height = 0; height < bitmapData.Height; height++) {
                        int pixel = height * bitmapData.Stride;
                        for (int width = 0; width < bitmapData.Width; width++) {
                            // Subtracting the row start leaves the column's byte offset in the
                            // first row, so each pixel is compared with the top pixel of its
                            // column.
                            if (!CheckPixel(bytesPerPixel, scan0, pixel, pixel - (height * bitmapData.Stride))) {
                                bitmap.UnlockBits(bitmapData);
                                return false;
                            }
                            pixel += bytesPerPixel;
                        }
                    }
                    break;
            }
            bitmap.UnlockBits(bitmapData);
            return true;
        }
        /// <summary>
        /// For 24 bpp the three color bytes are compared one by one. Otherwise the whole 32-bit
        /// value is compared, so the alpha channel must match too.
        /// </summary>
        private static bool CheckPixel(int bytesPerPixel, IntPtr scan0, int pixel, int originalPixel) {
            bool isEqual;
            if (bytesPerPixel == 3)
                isEqual =
                    Marshal.ReadByte(scan0, pixel) == Marshal.ReadByte(scan0, originalPixel) &&
                    Marshal.ReadByte(scan0, pixel + 1) == Marshal.ReadByte(scan0, originalPixel + 1) &&
                    Marshal.ReadByte(scan0, pixel + 2) == Marshal.ReadByte(scan0, originalPixel + 2);
            else
                isEqual = Marshal.ReadInt32(scan0, pixel) == Marshal.ReadInt32(scan0, originalPixel);
            return isEqual;
        }
    }
}
