/*
 * Shows a folder picker through the WinForms FolderNameEditor, starting from name, and stores the
 * returned value as a string in FolderPath.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SkinEditor.Services {
    public class FolderDialog : IFolderDialogService {
        public void ShowDialog(string name) {
            FolderNameEditor editor = new FolderNameEditor();
            FolderPath = editor.EditValue(null, name).ToString();
        }
        public string FolderPath { get; set; }
    }
}
