// Stand-in for the DevExpress control library (DevExpress.Utils.Svg), written from this program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Skins;

namespace DevExpress.Utils.Svg {
	public delegate void CollectionChangedEventHandler<T>(object sender, CollectionChangedEventArgs<T> e);
	public partial class CollectionChangedEventArgs<T> : EventArgs {
		public CollectionChangedEventArgs(CollectionChangedAction action, T element) { Action = action; Element = element; }
		public CollectionChangedAction Action { get; private set; }
		public T Element { get; private set; }
	}
	public enum CollectionChangedAction { Add, Remove, Changed }

	/// <summary>Something that can tell the colour a named SVG style is drawn with.</summary>
	public partial interface ISvgPaletteProvider { }

	/// <summary>A named colour of an SVG palette; a style name in an SVG image is drawn in the colour of the palette entry of that name.</summary>
	public partial class SvgColor : INotifyPropertyChanged {
		string name;
		Color value;
		string skinColorId = string.Empty;
		double opacity = 1d;
		double toneDelta;
		bool useToneDelta;
		int rotationAngle;
		SvgGradient gradient;
		public SvgColor(string name, Color value) { this.name = name; this.value = value; }
		public SvgColor(string name, SvgGradient gradient) { this.name = name; this.gradient = gradient; }
		public SvgColor(string name, Color value, string skinColorId) : this(name, value) { this.skinColorId = skinColorId ?? string.Empty; }
		public SvgColor(string name, Color value, string skinColorId, double opacity) : this(name, value, skinColorId) { this.opacity = opacity; }
		public SvgColor(string name, Color value, string skinColorId, double opacity, double toneDelta, bool useToneDelta = false, int rotationAngle = 0, SvgGradient gradient = null)
			: this(name, value, skinColorId, opacity) {
			this.toneDelta = toneDelta;
			this.useToneDelta = useToneDelta;
			this.rotationAngle = rotationAngle;
			this.gradient = gradient;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if(handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
		void Set<T>(ref T field, T newValue, string propertyName) {
			if(EqualityComparer<T>.Default.Equals(field, newValue)) return;
			field = newValue;
			OnPropertyChanged(propertyName);
		}
		public string Name { get { return name; } set { Set(ref name, value, "Name"); } }
		public Color Value { get { return value; } set { Set(ref this.value, value, "Value"); } }
		public string SkinColorId { get { return skinColorId; } set { Set(ref skinColorId, value, "SkinColorId"); } }
		public double Opacity { get { return opacity; } set { Set(ref opacity, value, "Opacity"); } }
		public double ToneDelta { get { return toneDelta; } set { Set(ref toneDelta, value, "ToneDelta"); } }
		public bool UseToneDelta { get { return useToneDelta; } set { Set(ref useToneDelta, value, "UseToneDelta"); } }
		public int RotationAngle { get { return rotationAngle; } set { Set(ref rotationAngle, value, "RotationAngle"); } }
		public SvgGradient Gradient { get { return gradient; } set { Set(ref gradient, value, "Gradient"); } }
		public void Reset() {
			Value = Color.Empty;
			SkinColorId = string.Empty;
			Opacity = 1d;
			ToneDelta = 0;
			UseToneDelta = false;
			RotationAngle = 0;
			Gradient = null;
		}
		public bool ShouldSerialize() {
			return !value.IsEmpty || !string.IsNullOrEmpty(skinColorId) || opacity != 1d || toneDelta != 0 || useToneDelta || rotationAngle != 0 || gradient != null;
		}
		public virtual SvgColor Clone() {
			return new SvgColor(name, value, skinColorId, opacity, toneDelta, useToneDelta, rotationAngle, gradient == null ? null : (SvgGradient)gradient.CloneCore(null));
		}
		public override string ToString() { return name; }
	}

	/// <summary>Identifies a palette: the state index it belongs to and its name.</summary>
	public partial class SvgPaletteKey : IEquatable<SvgPaletteKey> {
		public SvgPaletteKey(int index, string name) { Index = index; Name = name ?? string.Empty; }
		public int Index { get; private set; }
		public string Name { get; private set; }
		public bool Equals(SvgPaletteKey other) { return other != null && other.Index == Index && other.Name == Name; }
		public override bool Equals(object obj) { return Equals(obj as SvgPaletteKey); }
		public override int GetHashCode() { return Index.GetHashCode() ^ Name.GetHashCode(); }
		public override string ToString() { return string.Format("{0}: {1}", Index, Name); }
	}

	/// <summary>A set of named colours.</summary>
	public partial class SvgPalette : ISvgPaletteProvider {
		readonly BindingList<SvgColor> colors = new BindingList<SvgColor>();
		SvgPalette customPalette;
		public SvgPalette() { }
		public BindingList<SvgColor> Colors { get { return colors; } }
		public SvgColor this[string name] {
			get {
				if(name == null) return null;
				foreach(SvgColor c in colors) if(c.Name == name) return c;
				return null;
			}
		}
		public double Opacity { get; set; } = 1d;
		public bool UseDefaultOpacity { get; set; } = true;
		/// <summary>A colour that replaces every colour of the palette when set.</summary>
		public Color CustomColor { get; set; }
		public Func<Skin> GetCommonSkin { get; set; }
		/// <summary>The colour a style is drawn with: from the custom palette when one is attached and knows it, otherwise from this palette.</summary>
		public SvgColor GetSvgColor(string id, string name) {
			SvgColor res = null;
			if(customPalette != null) res = customPalette[name] ?? customPalette[id];
			return res ?? this[name] ?? this[id];
		}
		public void SetCustomPalette(SvgPalette palette, bool update) { customPalette = palette; }
		public int? GetCustomPaletteHashCode() { return customPalette == null ? (int?)null : customPalette.GetHashCode(); }
		/// <summary>
		/// Palettes are equal when the colours they show (those of the attached custom palette, if any) are, with their
		/// opacity: the editors compare a palette with its copy and with the palette the skin shows.
		/// </summary>
		public override bool Equals(object obj) {
			SvgPalette other = obj as SvgPalette;
			if(ReferenceEquals(other, null)) return false;
			SvgPalette a = customPalette ?? this, b = other.customPalette ?? other;
			if(ReferenceEquals(a, b)) return true;
			if(a.Opacity != b.Opacity || a.UseDefaultOpacity != b.UseDefaultOpacity || a.colors.Count != b.colors.Count) return false;
			for(int i = 0; i < a.colors.Count; i++)
				if(ColorKey(a.colors[i]) != ColorKey(b.colors[i])) return false;
			return true;
		}
		public override int GetHashCode() {
			SvgPalette a = customPalette ?? this;
			int hash = a.Opacity.GetHashCode();
			foreach(SvgColor c in a.colors) hash = hash * 31 + ColorKey(c).GetHashCode();
			return hash;
		}
		static string ColorKey(SvgColor c) {
			string gradient = c.Gradient == null ? null : string.Join(";", c.Gradient.Stops.Select(s => s.Offset.UnitValue + " " + s.StopColor));
			return string.Join("|", c.Name, c.Value.ToArgb(), c.SkinColorId, c.Opacity, c.ToneDelta, c.UseToneDelta, c.RotationAngle, gradient);
		}
		public static bool operator ==(SvgPalette a, SvgPalette b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
		public static bool operator !=(SvgPalette a, SvgPalette b) { return !(a == b); }
		public SvgPalette Clone() {
			SvgPalette res = new SvgPalette();
			res.Assign(this);
			return res;
		}
		internal void Assign(SvgPalette source) {
			colors.Clear();
			if(source == null) return;
			foreach(SvgColor c in source.colors) colors.Add(c.Clone());
			Opacity = source.Opacity;
			UseDefaultOpacity = source.UseDefaultOpacity;
			CustomColor = source.CustomColor;
			GetCommonSkin = source.GetCommonSkin;
		}
	}

	/// <summary>Palettes by key (state index and name).</summary>
	public partial class SvgPaletteDictionary : SkinOrderedDictionary<SvgPaletteKey, SvgPalette> {
		public SvgPaletteDictionary() { }
		public event CollectionChangedEventHandler<SvgPalette> Changed;
		public SvgPalette this[string name] {
			get {
				foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in this) if(pair.Key.Name == name) return pair.Value;
				return null;
			}
		}
		public SvgPalette this[int index] {
			get {
				foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in this) if(pair.Key.Index == index) return pair.Value;
				return null;
			}
		}
		public SvgPalette this[DevExpress.Utils.Drawing.ObjectState state] { get { return this[state.ToString()]; } }
		internal Func<Skin> GetCommonSkin { get; set; }
		public override void Add(SvgPaletteKey key, SvgPalette value) {
			if(value != null && value.GetCommonSkin == null) value.GetCommonSkin = GetCommonSkin;
			base.Add(key, value);
			RaiseChanged(CollectionChangedAction.Add, value);
		}
		public override bool Remove(SvgPaletteKey key) {
			SvgPalette palette = base[key];
			bool res = base.Remove(key);
			if(res) RaiseChanged(CollectionChangedAction.Remove, palette);
			return res;
		}
		void RaiseChanged(CollectionChangedAction action, SvgPalette palette) {
			if(Changed != null) Changed(this, new CollectionChangedEventArgs<SvgPalette>(action, palette));
		}
		/// <summary>Adds (or replaces) every palette of another dictionary.</summary>
		public void AddCollection(SvgPaletteDictionary source) {
			if(source == null) return;
			foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in source) this[pair.Key] = pair.Value;
		}
		/// <summary>Replaces the content with copies of the source's palettes.</summary>
		public void Clone(SvgPaletteDictionary source) { Assign(source); }
		internal void Assign(SvgPaletteDictionary source) {
			Clear();
			if(source == null) return;
			foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in source)
				base.Add(new SvgPaletteKey(pair.Key.Index, pair.Key.Name), pair.Value == null ? null : pair.Value.Clone());
		}
	}

	public static partial class SvgPaletteHelper {
		public static SvgPalette GetSvgPalette(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, DevExpress.Utils.Drawing.ObjectState state) {
			Skin skin = CommonSkins.GetSkin(lookAndFeel);
			return skin.SvgPalettes[state.ToString()] ?? skin.SvgPalettes[Skin.DefaultSkinPaletteName] ?? new SvgPalette();
		}
	}
}
