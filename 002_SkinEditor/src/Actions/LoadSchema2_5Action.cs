/*
 * Declares an action type adding nothing to SkinEditorActionBase.
 */
using System.Windows.Forms;

namespace SkinEditor.Actions {
    public class LoadSchema2_5Action : SkinEditorActionBase {
    }
}
