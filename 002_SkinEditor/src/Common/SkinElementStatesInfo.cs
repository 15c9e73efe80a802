namespace SkinEditor.Common {
    /// <summary>
    /// Per-element entry of the undo bookkeeping, keyed by element name (see the alias in
    /// UndoManager.cs).
    /// </summary>
    public class SkinElementStatesInfo {
    }
}
