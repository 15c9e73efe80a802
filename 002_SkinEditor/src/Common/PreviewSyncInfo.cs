using System.Collections.Generic;

namespace SkinEditor.Preview {
    /// <summary>
    /// State of a product preview (selected tabs, scroll positions, check states) stored by key, so
    /// that a preview of another skin item can be put into the same state.
    /// </summary>
    public class PreviewSyncInfo {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Store(string key, object value) {
            values[key] = value;
        }
        /// <summary>
        /// A key that was never stored, or a value of another type, gives default(T).
        /// </summary>
        public T Restore<T>(string key) {
            object value;
            if(values.TryGetValue(key, out value) && value is T)
                return (T)value;
            return default(T);
        }
        public bool ContainsKey(string key) {
            return values.ContainsKey(key);
        }
    }
}
