namespace SkinEditor.Common {
    /// <summary>
    /// The navigation and property grid state of the active skin item, collected on
    /// "FillReopenInfo" so that it can be passed to a restarted editor.
    /// </summary>
    public static class ReopenHelper {
        public static NavigationSyncInfo NavigationSyncInfo { get; set; }
        public static PropertyGridSyncInfo PropertyGridSyncInfo { get; set; }
    }
}
