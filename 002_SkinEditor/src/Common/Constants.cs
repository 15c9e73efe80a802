/*
 * String constants naming an image resource folder, the SVG file extension, two image editor
 * storage paths and a dialog service key.
 */
namespace SkinEditor.Common
{
    public static class Constants
    {
        public const string BlobResourceImageFolderName = "ImageResource";
        public const string SvgExtension = ".svg";
        public const string StorageImageEditorPath = "ImageEditor";
        public const string StorageSVGImageEditorPath = "SVGImageEditor";
        public const string SkinDialogService = "SkinDialogService";
    }
}
