using System.Collections;
namespace SkinEditor {
	public class SkinItemCollection : CollectionBase {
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
		/// <summary>
		/// Returns the first item with that name, or -1 if none matches.
		/// </summary>
		public int IndexOf(string name) {
			for(int i = 0; i < Count; i++) 
				if(this[i].SkinItemName == name) return i;
			return -1;
		}
		/// <summary>
		/// Every inserted item, including those added through Add, gets a back reference to this
		/// collection.
		/// </summary>
		protected override void OnInsertComplete(int position, object item) {
			((SkinItem)item).SetCollection(this);
		}
	}
}
