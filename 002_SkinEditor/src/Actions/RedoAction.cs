/*
 * Declares an action type with no members of its own.
 */
using System.Windows.Forms;

namespace SkinEditor.Actions {
    public class RedoAction : SkinEditorActionBase {

    }
}
