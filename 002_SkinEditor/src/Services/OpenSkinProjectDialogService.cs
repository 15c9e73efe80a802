/*
 * Wraps the WinForms open and save file dialogs for skin project files. Each call builds a new
 * dialog and shows it modally. A finally block then copies the dialog's FileName into the
 * service's FileName, so the property is updated even when the user cancels or ShowDialog throws.
 */
using System.Windows.Forms;

namespace SkinEditor.Services {
    public class OpenSkinProjectDialogService : IOpenSkinProjectDialogService {
        public OpenSkinProjectDialogService() {
            OpenFileDialog = new OpenFileDialog();
        }
        string GetFilter() {
            // The filter uses the description|patterns format, with patterns separated by
            // semicolons, so .skin and .skinblob files appear under one entry.
            string result = "Skin Project Files (*.skin,*.skinblob)|*.skin;*.skinblob";
            return result;
        }
        public DialogResult OpenProject() {
            OpenFileDialog dialog = new OpenFileDialog();
            try {
                // With Multiselect on, FileName still holds only the first selected file. The full
                // selection is in FileNames, which is not copied.
                dialog.Multiselect = true;
                dialog.Title = "Select project file";
                dialog.Filter = GetFilter();
                return dialog.ShowDialog();
            } finally {
                FileName = dialog.FileName;
            }
        }

        public string FileName { get; set; }
        public OpenFileDialog OpenFileDialog { get; set; }
    }
    public class SaveSkinProjectDialogService : ISaveSkinProjectDialogService {
        public SaveSkinProjectDialogService() {
            OpenFileDialog = new SaveFileDialog();
        }
        string GetFilter() {
            string result = "Skin Project Files (*.skin,*.skinblob)|*.skin;*.skinblob";
            return result;
        }
        public DialogResult SaveProject() {
            SaveFileDialog dialog = new SaveFileDialog();
            try {
                dialog.Title = "Select project file";
                dialog.Filter = GetFilter();
                // Preloads the last file name so the save dialog opens with it already filled in.
                dialog.FileName = FileName;
                return dialog.ShowDialog();
            } finally {
                FileName = dialog.FileName;
            }
        }

        public string FileName { get; set; }
        public SaveFileDialog OpenFileDialog { get; set; }
    }
}
