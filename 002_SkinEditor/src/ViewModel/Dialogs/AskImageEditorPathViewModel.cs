/*
 * Lets the user choose the external programs used to edit raster and SVG images, and stores both
 * paths. The constructor loads them from the storage service under "ImageEditor" and
 * "SVGImageEditor", with empty text as the default. Each Set method shows an .exe file dialog that
 * opens in the folder of the current path. Save writes both values back under the same keys, so
 * edits persist only after Save is called.
 */
using System.IO;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace SkinEditor.ViewModel.Dialogs {
    public class AskImageEditorPathViewModel {
        public AskImageEditorPathViewModel() {
            // The storage service must be reachable at construction time, because both paths are
            // read here.
            this.ImageEditorPath = this.StorageService.RestoreProperty("ImageEditor", string.Empty).ToString();
            this.SVGImageEditorPath = this.StorageService.RestoreProperty("SVGImageEditor", string.Empty).ToString();
        }

        IOpenFileDialogService OpenFileDialogService { get { return this.GetService<IOpenFileDialogService>(); } }
        Services.IStorageService StorageService { get { return this.GetService<Services.IStorageService>(); } }

        public void Save() {
            this.StorageService.AddProperty("SVGImageEditor", SVGImageEditorPath);
            this.StorageService.AddProperty("ImageEditor", ImageEditorPath);
        }

        /// <summary>
        /// Virtual so the POCO view model machinery can generate change notification for it.
        /// </summary>
        public virtual string ImageEditorPath { get; set; }
        public void SetImageEditorPath() {
            OpenFileDialogService.Filter = "EXE Files(*.exe)|*.exe";
            OpenFileDialogService.Title = "Select the program to edit images";
            // With no current path the start directory is null; with "C:\Tools\edit.exe" it is
            // "C:\Tools".
            string initialDirectory = !string.IsNullOrEmpty(ImageEditorPath) ? Path.GetDirectoryName(ImageEditorPath) : null;
            if(OpenFileDialogService.ShowDialog(initialDirectory)) {
                // The path stays unchanged if the dialog is cancelled or returns no file.
                if(OpenFileDialogService.File != null)
                    ImageEditorPath = OpenFileDialogService.File.GetFullName();
            }
        }
        public virtual string SVGImageEditorPath { get; set; }
        public void SetSVGImageEditorPath() {
            OpenFileDialogService.Filter = "EXE Files(*.exe)|*.exe";
            OpenFileDialogService.Title = "Select the program to edit SVG images";
            // Same folder rule as for the raster editor, applied to the SVG path.
            string initialDirectory = !string.IsNullOrEmpty(SVGImageEditorPath) ? Path.GetDirectoryName(SVGImageEditorPath) : null;
            if(OpenFileDialogService.ShowDialog(initialDirectory)) {
                if(OpenFileDialogService.File != null)
                    SVGImageEditorPath = OpenFileDialogService.File.GetFullName();
            }
        }
    }
}
