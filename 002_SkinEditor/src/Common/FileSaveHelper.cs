using System;
using System.Collections.Generic;
using System.IO;

namespace SkinEditor.Common {
    /// <summary>
    /// Locations of the editor's own files (settings, recent projects, external previews, window
    /// layouts) under the user's application-data folder, and the .bak copies made before an image
    /// file is handed to an external editor or deleted.
    /// </summary>
    public static class FileSaveHelper {
        const string BakExtension = ".bak";
        static string SettingsFolder {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SkinEditor"); }
        }
        public static string SettingsFullPath { get { return Path.Combine(SettingsFolder, "SkinEditor.settings"); } }
        public static string MruFileLocation { get { return Path.Combine(SettingsFolder, "MRU.xml"); } }
        public static string ExternalPreviewFileLocation { get { return Path.Combine(SettingsFolder, "ExternalPreview.xml"); } }
        public static string StartFormPersistenceFullPath { get { return Path.Combine(SettingsFolder, "StartForm.xml"); } }
        public static string WorkshopFormPersistenceFullPath { get { return Path.Combine(SettingsFolder, "SvgWorkshop.xml"); } }
        /// <summary>
        /// A new name on every call, so each backup taken before a settings upgrade is kept.
        /// </summary>
        public static string GetTempSettingsFullPath() {
            EnsureFolder(SettingsFolder);
            return Path.Combine(SettingsFolder, string.Format("SkinEditor_{0:yyyyMMdd_HHmmss_fff}.settings", DateTime.Now));
        }
        /// <summary>
        /// One layout file per dialog content type, kept in a subfolder of the settings folder.
        /// </summary>
        public static string GetDialogSizableFormFullPath(string fileName) {
            string folder = Path.Combine(SettingsFolder, "Dialogs");
            EnsureFolder(folder);
            return Path.Combine(folder, fileName);
        }
        /// <summary>
        /// Makes sure the folder of the file exists. exists tells whether the file itself was
        /// already there; when it was not, the caller writes its initial content.
        /// </summary>
        public static void CreateIfNotExist(string path, out bool exists) {
            EnsureFolder(Path.GetDirectoryName(path));
            exists = File.Exists(path);
        }
        /// <summary>
        /// Copies the file to "file.bak" next to it, replacing an older backup.
        /// </summary>
        public static void CreateBakFile(string fileName) {
            if(string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            File.Copy(fileName, fileName + BakExtension, true);
        }
        /// <summary>
        /// Puts back every deleted file that still has its backup; the backup is moved into place.
        /// </summary>
        public static void RestoreBakDeletedFilesOnClose(HashSet<string> deletedFiles) {
            if(deletedFiles == null)
                return;
            foreach(string fileName in deletedFiles) {
                string bakFileName = fileName + BakExtension;
                try {
                    if(!File.Exists(fileName) && File.Exists(bakFileName))
                        File.Move(bakFileName, fileName);
                }
                catch(IOException) {
                }
                catch(UnauthorizedAccessException) {
                }
            }
        }
        static void EnsureFolder(string folder) {
            if(!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
        }
    }
}
