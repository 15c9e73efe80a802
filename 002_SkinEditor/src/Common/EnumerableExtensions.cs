using System;
using System.Collections.Generic;

namespace SkinEditor {
    public static class EnumerableExtensions {
        /// <summary>
        /// Runs the action for every item, in order (used on the view models' binding lists).
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            foreach(T item in source)
                action(item);
        }
    }
}
