/*
 * Orders skin elements by comparing their ToString text with the non-generic default comparer.
 */
using DevExpress.Skins;
using System.Collections;
using System.Collections.Generic;

namespace SkinEditor.ViewModel {
    public class ElementComparer : IComparer<SkinElement> {
        public int Compare(SkinElement a, SkinElement b) {
            return Comparer.Default.Compare(a.ToString(), b.ToString());
        }
    }
}
