/*
 * Keeps a project's skin items as a typed list and tells each inserted item which collection now
 * holds it.
 */
using System.Collections;
using System.Collections.Generic;
namespace SkinEditor {
	public class SkinItemCollection : CollectionBase, IEnumerable<SkinItem> {
		SkinProject project;
		public SkinItemCollection(SkinProject project) {
			this.project = project;
		}
		public SkinProject Project { get { return project; } }
		public int Add(SkinItem item) {
			return this.List.Add(item);
		}
		public SkinItem this[int index] {
			get {
				return this.List[index] as SkinItem;
			}
		}
		public bool Contains(object item) {
			return this.List.Contains(item);
		}
		// Hides CollectionBase's non-generic enumerator, so foreach and LINQ see SkinItem.
		public new IEnumerator<SkinItem> GetEnumerator() {
			foreach(SkinItem item in this.List)
				yield return item;
		}
		/// <summary>
		/// Linear search by exact, case-sensitive name; returns -1 when no item matches.
		/// </summary>
		public int IndexOf(string name) {
			for(int i = 0; i < Count; i++) 
				if(this[i].SkinItemName == name) return i;
			return -1;
		}
		/// <summary>
		/// Runs after each insertion, including Add, so the item can point back to this collection
		/// and its project.
		/// </summary>
		protected override void OnInsertComplete(int position, object item) {
			((SkinItem)item).SetCollection(this);
		}
	}
}
