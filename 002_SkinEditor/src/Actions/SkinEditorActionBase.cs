namespace SkinEditor.Actions {
    /// <summary>
    /// Common base of the editor's actions (undo, redo, schema loading, runtime style change).
    /// </summary>
    public abstract class SkinEditorActionBase {
    }
}
