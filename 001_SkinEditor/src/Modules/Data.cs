/*
 * Keeps one process-wide path to an external image editor, accepting only paths of files that
 * exist, and derives the bare file name from it.
 */
using System.IO;

namespace SkinEditor.Modules {
    public class Data {
        static string imageEditor = "";
        public static string ImageEditorPath {
            get { 
                return imageEditor; 
            }
            set {
                if(imageEditor == value) return;
                // A path to a missing file leaves the old path in place.
                if(!File.Exists(value)) return;
                imageEditor = value;
            }
        }

        public static string ImageEditorFileName {
            get {
                if(!File.Exists(ImageEditorPath)) return string.Empty;
                return new FileInfo(ImageEditorPath).Name;
            }
        }
    }
}
