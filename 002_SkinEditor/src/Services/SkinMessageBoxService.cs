/*
 * Shows the editor's own SkinMessageBox as a modal dialog and returns the button the user chose.
 * Each shorter Show overload calls the next longer one and adds one default. Button texts default
 * to null, and both the Cancel and No buttons default to visible. The chain ends in the static
 * ShowMessage, which callers can also use without a service instance.
 */
using DevExpress.XtraEditors;
using SkinEditor.View.Common;
using System.Windows.Forms;

namespace SkinEditor.Services {
    public class SkinMessageBoxService : ISkinMessageBoxService {
        public DialogResult Show(string messageBoxText) {
            return Show(messageBoxText, null);
        }
        public DialogResult Show(string messageBoxText, IWin32Window owner) {
            return Show(messageBoxText, owner, null);
        }
        public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText) {
            return Show(messageBoxText, owner, yesButtonText, null);
        }
        /// <summary>
        /// Cancel text defaults to null here; the next overloads also make Cancel and then No
        /// visible.
        /// </summary>
        public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText) {
            return Show(messageBoxText, owner, yesButtonText, noButtonText, null);
        }
        public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText) {
            return Show(messageBoxText, owner, yesButtonText, noButtonText, cancelButtonText, true);
        }
        public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible) {
            return Show(messageBoxText, owner, yesButtonText, noButtonText, cancelButtonText, cancelButtonVisible, true);
        }
        public DialogResult Show(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible, bool noButtonVisible) {
            return ShowMessage(messageBoxText, owner, yesButtonText, noButtonText, cancelButtonText, cancelButtonVisible, noButtonVisible);
        }
        /// <summary>
        /// The dialog is shown modally over owner and disposed once it closes, so each call builds
        /// a new box.
        /// </summary>
        public static DialogResult ShowMessage(string messageBoxText, IWin32Window owner, string yesButtonText, string noButtonText, string cancelButtonText, bool cancelButtonVisible, bool noButtonVisible) {
            using(SkinMessageBox skinMessage = new SkinMessageBox(messageBoxText, yesButtonText, noButtonText, cancelButtonText, cancelButtonVisible, noButtonVisible)) {
                // A null owner is passed straight to ShowDialog.
                return skinMessage.ShowDialog(owner);
            }
        }
    }
}
