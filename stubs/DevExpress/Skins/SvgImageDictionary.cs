// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Collections.Generic;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins {
	/// <summary>Names an SVG state image: its file name relative to the skin folder (for example "common\button[0].svg") and its state index.</summary>
	public partial class SvgImageNameKey : IEquatable<SvgImageNameKey> {
		public SvgImageNameKey(string name, int index) { Name = name ?? string.Empty; Index = index; }
		public string Name { get; private set; }
		public int Index { get; private set; }
		public bool Equals(SvgImageNameKey other) { return other != null && other.Index == Index && string.Equals(other.Name, Name, StringComparison.OrdinalIgnoreCase); }
		public override bool Equals(object obj) { return Equals(obj as SvgImageNameKey); }
		public override int GetHashCode() { return Index.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Name); }
		public override string ToString() { return Name; }
	}

	/// <summary>The SVG state images of a skin image, by name key.</summary>
	public partial class SvgImageDictionary : SkinOrderedDictionary<SvgImageNameKey, SvgBitmap> {
		readonly SkinImage owner;
		public SvgImageDictionary() { }
		public SvgImageDictionary(SkinImage owner) { this.owner = owner; }
		/// <summary>The image of a state index.</summary>
		public SvgBitmap this[int index] {
			get {
				foreach(KeyValuePair<SvgImageNameKey, SvgBitmap> pair in this) if(pair.Key.Index == index) return pair.Value;
				return null;
			}
		}
		public void Add(SvgImageNameKey key, object value) { base.Add(key, AsBitmap(value)); }
		static SvgBitmap AsBitmap(object value) {
			SvgImage image = value as SvgImage;
			return image != null ? new SvgBitmap(image) : value as SvgBitmap;
		}
		/// <summary>Adds (or replaces) every entry of another dictionary.</summary>
		public void AddCollection(SvgImageDictionary source) {
			if(source == null) return;
			foreach(KeyValuePair<SvgImageNameKey, SvgBitmap> pair in source) this[pair.Key] = pair.Value;
		}
		/// <summary>Replaces the content with copies of the source's images.</summary>
		public void Clone(SvgImageDictionary source) {
			Clear();
			if(source == null) return;
			foreach(KeyValuePair<SvgImageNameKey, SvgBitmap> pair in source)
				base.Add(new SvgImageNameKey(pair.Key.Name, pair.Key.Index), pair.Value == null ? null : pair.Value.Clone());
		}
		public SvgImageDictionary Clone() {
			SvgImageDictionary res = new SvgImageDictionary(owner);
			res.Clone(this);
			return res;
		}
	}
}
