using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SkinEditor.ViewModel;

namespace SkinEditor.View {
    /// <summary>
    /// Lets image files be dragged from the file manager onto the image panel: the dropped file
    /// becomes the element's image, or its glyph when Ctrl is held (or the file name ends in
    /// "_glyph", or starts with "Glyph_" as the workshop's glyph primitives do). Only the formats
    /// the load command accepts are taken.
    /// </summary>
    public class ExternalDragDrogHelper {
        static readonly string[] SupportedExtensions = new string[] { ".png", ".bmp", ".jpg", ".jpeg", ".gif", ".svg" };

        public SkinElementImageViewModel ViewModel { get; set; }

        public void AddControl(Control control) {
            control.AllowDrop = true;
            control.DragEnter += OnDragEnter;
            control.DragOver += OnDragEnter;
            control.DragDrop += OnDragDrop;
        }
        static string GetFile(IDataObject data) {
            // A file list comes as string[], or as the StringCollection that DataObject.SetFileDropList stores.
            object value = data == null ? null : data.GetData(DataFormats.FileDrop);
            var files = value as string[] ?? (value as System.Collections.Specialized.StringCollection)?.Cast<string>().ToArray();
            if(files == null || files.Length != 1) return null;
            string file = files[0];
            return SupportedExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()) ? file : null;
        }
        void OnDragEnter(object sender, DragEventArgs e) {
            e.Effect = ViewModel != null && ViewModel.Element != null && GetFile(e.Data) != null ? DragDropEffects.Copy : DragDropEffects.None;
        }
        void OnDragDrop(object sender, DragEventArgs e) {
            string file = GetFile(e.Data);
            if(file == null || ViewModel == null || ViewModel.Element == null) return;
            string name = Path.GetFileNameWithoutExtension(file);
            bool asGlyph = (e.KeyState & 8) != 0 || name.EndsWith("_glyph", StringComparison.OrdinalIgnoreCase) || name.StartsWith("Glyph_", StringComparison.OrdinalIgnoreCase);
            if(asGlyph)
                ViewModel.LoadGlyphFromFile(file);
            else
                ViewModel.LoadImageFromFile(file);
        }
    }
}
