// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Skins {
	/// <summary>A read-only view of keys or values that is both typed (LINQ, foreach) and an ICollection (CopyTo into an object array).</summary>
	public partial class SkinItemsView<T> : ICollection, IEnumerable<T> {
		readonly List<T> items;
		public SkinItemsView(IEnumerable<T> items) { this.items = new List<T>(items); }
		public int Count { get { return items.Count; } }
		public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public void CopyTo(T[] array, int index) { items.CopyTo(array, index); }
		public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>A dictionary that keeps the order in which entries were added.</summary>
	public partial class SkinOrderedDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>> where TValue : class {
		readonly List<TKey> keys = new List<TKey>();
		readonly Dictionary<TKey, TValue> values;
		public SkinOrderedDictionary() { values = new Dictionary<TKey, TValue>(); }
		public int Count { get { return keys.Count; } }
		public SkinItemsView<TKey> Keys { get { return new SkinItemsView<TKey>(keys); } }
		public SkinItemsView<TValue> Values {
			get {
				List<TValue> res = new List<TValue>(keys.Count);
				foreach(TKey key in keys) res.Add(values[key]);
				return new SkinItemsView<TValue>(res);
			}
		}
		public virtual TValue this[TKey key] {
			get {
				TValue res;
				if(key != null && values.TryGetValue(key, out res)) return res;
				return null;
			}
			set { SetValue(key, value); }
		}
		protected void SetValue(TKey key, TValue value) {
			if(!values.ContainsKey(key)) keys.Add(key);
			values[key] = value;
			OnChanged();
		}
		public virtual void Add(TKey key, TValue value) { SetValue(key, value); }
		public bool ContainsKey(TKey key) { return key != null && values.ContainsKey(key); }
		public bool TryGetValue(TKey key, out TValue value) {
			value = null;
			return key != null && values.TryGetValue(key, out value);
		}
		public virtual bool Remove(TKey key) {
			if(key == null || !values.Remove(key)) return false;
			keys.Remove(key);
			OnChanged();
			return true;
		}
		public virtual void Clear() {
			keys.Clear();
			values.Clear();
			OnChanged();
		}
		protected virtual void OnChanged() { }
		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() {
			foreach(TKey key in keys.ToArray()) yield return new KeyValuePair<TKey, TValue>(key, values[key]);
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
