/*
 * Describes a new skin image by its width, height, frame count, image type and layout, starting as
 * one 32 by 32 bitmap frame stacked vertically. CreateImage turns these settings into a
 * DataImageContainer that holds either a blank bitmap or an SVG image.
 */
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using System.Drawing;
using SkinEditor.Common;

namespace SkinEditor.ViewModel {
    public class NewSkinImageViewModel {
        const string SvgImage = "";
        public NewSkinImageViewModel() {
            Width = 32;
            Height = 32;
            ImageCount = 1;
            ImageType = SkinEditorImageType.Default;
            SkinImageLayout = SkinImageLayout.Vertical;
        }
        internal DataImageContainer CreateImage(string imageNameWithoutExtension, int index = 0) {
            var result = new DataImageContainer(null);
            var size = Size.Empty;
            // Only default bitmaps grow to fit every frame along the layout axis. Width 32, Height
            // 32 and ImageCount 4 give 32 by 128 when Vertical and 128 by 32 when Horizontal,
            // while SVG images keep one frame's size.
            size.Width = (SkinImageLayout == SkinImageLayout.Horizontal && ImageType == SkinEditorImageType.Default) ? (Width * ImageCount) : Width;
            size.Height = (SkinImageLayout == SkinImageLayout.Vertical && ImageType == SkinEditorImageType.Default) ? (Height * ImageCount) : Height;
            switch(ImageType) {
                case SkinEditorImageType.SVG:
                    // The SVG entry is keyed by the name with an svg extension plus the frame
                    // index, while the container name below always takes the png extension.
                    result.SvgImages.Add(new SvgImageNameKey(imageNameWithoutExtension + ".svg", index), SvgBitmap.Create(size));
                    break;
                case SkinEditorImageType.Default:
                    var bitmap = new Bitmap(size.Width, size.Height);
                    result.Bitmap = bitmap;
                    break;
            }
            result.Name = imageNameWithoutExtension + ".png";
            result.ImageCount = ImageCount;
            result.Layout = SkinImageLayout;
            return result;
        }
        public virtual int Height { get; set; }
        public virtual int ImageCount { get; set; }
        public virtual SkinEditorImageType ImageType { get; set; }
        public virtual SkinImageLayout SkinImageLayout { get; set; }
        public virtual int Width { get; set; }
    }
}
