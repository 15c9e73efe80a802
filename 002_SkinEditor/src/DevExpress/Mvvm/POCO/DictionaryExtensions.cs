/*
 * Extension methods that copy items from a sequence into a collection. AddCollection appends every
 * item, duplicates included, while Merge adds only items that the target does not already report
 * through Contains. Both methods check both arguments for null before touching the target, so a
 * null argument leaves the collection unchanged.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.POCO {
    public static class DictionaryExtensions {
        public static void AddCollection<T>(this ICollection<T> targetCollection, IEnumerable<T> sourceCollection) {
            if(targetCollection == null)
                throw new ArgumentNullException("targetCollection");
            if(sourceCollection == null)
                throw new ArgumentNullException("sourceCollection");
            foreach(var item in sourceCollection)
                targetCollection.Add(item);
        }

        public static void Merge<T>(this ICollection<T> targetCollection, IEnumerable<T> sourceCollection) {
            if (targetCollection == null)
                throw new ArgumentNullException("targetCollection");
            if (sourceCollection == null)
                throw new ArgumentNullException("sourceCollection");

            // Contains is checked against the target as it grows, so an item repeated in the
            // source is added once. For example, merging {1, 2, 2} into {1} yields {1, 2}.
            foreach (var item in sourceCollection)
                if (!targetCollection.Contains(item))
                    targetCollection.Add(item);

        }

    }
}
