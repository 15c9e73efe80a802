// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins {
	public partial interface IDpiProvider {
		float DpiScaleFactor { get; }
	}
	public partial class NotScaleDpiProvider : IDpiProvider {
		static readonly NotScaleDpiProvider defaultProvider = new NotScaleDpiProvider();
		NotScaleDpiProvider() { }
		public static NotScaleDpiProvider Default { get { return defaultProvider; } }
		public float DpiScaleFactor { get { return 1f; } }
	}
	public partial interface ISkinProvider {
		string SkinName { get; }
	}

	/// <summary>The registry of skins: every registered skin is a SkinContainer under its name.</summary>
	public partial class SkinManager {
		static SkinManager defaultManager;
		readonly SkinContainerCollection skins = new SkinContainerCollection();
		SkinManager() { }
		public static SkinManager Default {
			get {
				if(defaultManager == null) {
					defaultManager = new SkinManager();
					BuiltInSkins.Register(defaultManager);
				}
				return defaultManager;
			}
		}
		public static string DefaultSkinName { get { return BuiltInSkins.BasicSkinName; } }
		public static bool AllowCopyScaledInfoFromTemplate { get; set; } = true;
		/// <summary>
		/// Has an empty body in this stub, so no form gets skinned painting; in DevExpress this
		/// call turns on skin-drawn title bars and borders for XtraForm-based forms.
		/// </summary>
		public static void EnableFormSkins() { }
		public static void EnableSkinHitTesting() { }
		public SkinContainerCollection Skins { get { return skins; } }
		public Skin GetSkin(object productId, string skinName) {
			SkinContainer container = Skins[skinName];
			return container == null ? null : container.GetSkin(productId);
		}
		public Skin GetSkin(SkinProductId productId, string skinName) { return GetSkin((object)productId, skinName); }
		public string GetValidSkinName(string skinName) {
			SkinContainer container = Skins[skinName];
			if(container != null) return container.SkinName;
			return Skins[DefaultSkinName] != null ? DefaultSkinName : (Skins.Count > 0 ? Skins[0].SkinName : DefaultSkinName);
		}
		/// <summary>Registers (or replaces) the container the creator describes, under the creator's skin name.</summary>
		public void RegisterSkin(SkinCreator creator) {
			if(creator == null || string.IsNullOrEmpty(creator.SkinName)) return;
			SkinContainer old = Skins[creator.SkinName];
			if(old != null) Skins.Remove(old);
			Skins.AddContainer(new SkinContainer(creator));
		}
	}

	/// <summary>All registered containers, in registration order, looked up by name without regard to case.</summary>
	public partial class SkinContainerCollection : CollectionBase {
		readonly Hashtable nameHash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		protected Hashtable NameHash { get { return nameHash; } }
		public SkinContainer this[int index] { get { return (SkinContainer)List[index]; } }
		public SkinContainer this[string skinName] {
			get {
				if(skinName == null) return null;
				return nameHash[skinName] as SkinContainer;
			}
		}
		internal void AddContainer(SkinContainer container) { Add(container); }
		protected virtual int Add(SkinContainer container) {
			if(container == null) return -1;
			int index = InnerList.IndexOf(container);
			if(index < 0) index = List.Add(container);
			nameHash[container.SkinName] = container;
			return index;
		}
		public void Remove(SkinContainer container) {
			if(container == null) return;
			if(InnerList.Contains(container)) List.Remove(container);
			else RemoveName(container);
		}
		void RemoveName(SkinContainer container) {
			if(container.SkinName != null && nameHash[container.SkinName] == container) nameHash.Remove(container.SkinName);
		}
		protected override void OnRemoveComplete(int index, object value) {
			base.OnRemoveComplete(index, value);
			SkinContainer container = value as SkinContainer;
			if(container != null) RemoveName(container);
		}
		protected override void OnClearComplete() {
			base.OnClearComplete();
			nameHash.Clear();
		}
	}

	/// <summary>Describes how a container gets its skins: registered by name, filled when the container loads.</summary>
	public partial class SkinCreator {
		string skinName;
		public SkinCreator(string skinName) { this.skinName = skinName; }
		public string SkinName { get { return skinName; } }
		protected internal virtual void SetSkinName(string name) { skinName = name; }
		protected internal virtual string Template { get { return null; } }
		protected internal virtual bool IsEmbedded { get { return false; } }
		/// <summary>Fills the container with its product skins.</summary>
		protected internal virtual void Load(SkinContainer container) { }
	}

	/// <summary>Hands a ready skin to a container when it is registered.</summary>
	public partial class SkinBuilder {
		Skin skin;
		readonly string skinName;
		public SkinBuilder(string skinName) { this.skinName = skinName; }
		/// <summary>An element of the builder's skin.</summary>
		public SkinElement CreateElement(string elementName, SkinBuilderElementInfo info) {
			if(skin == null) skin = new Skin(skinName, SkinProductId.Common);
			SkinElement res = new SkinElement(skin, elementName, info);
			skin.AddElement(res);
			return res;
		}
		protected internal virtual Skin Build(SkinContainer container, object productId) {
			Skin res = skin ?? new Skin(skinName, SkinContainer.NormalizeProductId(productId));
			res.SetOwner(container, SkinContainer.NormalizeProductId(productId));
			return res;
		}
	}

	/// <summary>One registered skin: a skin per product id.</summary>
	public partial class SkinContainer {
		string skinName;
		SkinCreator creator;
		bool loaded, loading;
		readonly SkinOrderedDictionary<SkinProductId, Skin> skins = new SkinOrderedDictionary<SkinProductId, Skin>();
		public SkinContainer(SkinCreator creator) {
			this.creator = creator;
			this.skinName = creator != null ? creator.SkinName : null;
			if(creator != null) {
				Template = creator.Template;
				IsEmbedded = creator.IsEmbedded;
			}
		}
		internal SkinContainer(string skinName) { this.skinName = skinName; this.loaded = true; }
		public string SkinName { get { return skinName; } }
		public string Template { get; set; }
		public bool IsEmbedded { get; set; }
		internal SkinCreator Creator { get { return creator; } }
		protected void SetSkinName(string newName) {
			skinName = newName;
			if(creator != null) creator.SetSkinName(newName);
			foreach(Skin skin in skins.Values) skin.Name = newName;
		}
		protected void SetCreator(SkinCreator creator) { this.creator = creator; }
		internal static SkinProductId NormalizeProductId(object productId) {
			if(productId is SkinProductId) return (SkinProductId)productId;
			if(productId == null) return SkinProductId.Common;
			string s = productId as string ?? productId.ToString();
			SkinProductId res;
			if(Enum.TryParse(s, true, out res)) return res;
			if(productId is int) return (SkinProductId)(int)productId;
			return SkinProductId.UnknownProduct;
		}
		/// <summary>Makes sure the creator has filled the container.</summary>
		public void Load() {
			if(loaded || loading) return;
			loading = true;
			try {
				if(creator != null) creator.Load(this);
			} finally {
				loading = false;
				loaded = true;
			}
			if(skins.Count == 0) AddSkinCore(new Skin(SkinName, SkinProductId.Common));
		}
		internal SkinOrderedDictionary<SkinProductId, Skin> SkinsCore { get { Load(); return skins; } }
		internal void AddSkinCore(Skin skin) {
			skin.SetOwner(this, skin.GetProductId());
			skins[skin.GetProductId()] = skin;
		}
		public Skin CommonSkin { get { return GetSkin(SkinProductId.Common); } }
		public Skin GetSkin(object productId) {
			return SkinsCore[NormalizeProductId(productId)];
		}
		public Skin GetSkin(SkinProductId productId) { return SkinsCore[productId]; }
		/// <summary>The product skins; indexable, and never empty once loaded.</summary>
		public List<Skin> GetSkins() {
			return new List<Skin>(SkinsCore.Values);
		}
		public IDictionaryEnumerator GetDictionaryEnumerator() {
			Hashtable table = new Hashtable();
			foreach(KeyValuePair<SkinProductId, Skin> pair in SkinsCore) table[pair.Key] = pair.Value;
			return table.GetEnumerator();
		}
		public void RegisterSkin(object productKey, SkinBuilder builder) {
			if(builder == null) return;
			Load();
			AddSkinCore(builder.Build(this, productKey));
		}
		/// <summary>Adds a copy of another skin for a product this container lacks.</summary>
		public void AddMissedSkin(object productId, Skin skin) {
			if(skin == null) return;
			SkinProductId id = NormalizeProductId(productId);
			if(SkinsCore[id] != null) return;
			Skin clone = (Skin)skin.Clone(SkinName);
			clone.SetOwner(this, id);
			skins[id] = clone;
		}
		/// <summary>A copy of every skin, element, property and image under a new name, made from this template;
		/// with register set it is also registered with SkinManager.Default (replacing a skin of that name).</summary>
		public SkinContainer DeepClone(string newName, bool register) {
			SkinContainer res = new SkinContainer(newName);
			res.Template = SkinName;
			foreach(Skin skin in GetSkins()) res.AddSkinCore(skin.DeepClone(newName));
			if(register) {
				SkinContainerCollection skins = SkinManager.Default.Skins;
				SkinContainer old = skins[newName];
				if(old != null) skins.Remove(old);
				skins.AddContainer(res);
			}
			return res;
		}
		public override string ToString() { return SkinName; }
	}

	/// <summary>A name/value bag; the program reads the live table through the non-public CustomProperties.</summary>
	public partial class SkinCustomProperties : IEnumerable {
		readonly Hashtable customProperties = new Hashtable();
		protected internal Hashtable CustomProperties { get { return customProperties; } }
		public virtual object this[string name] {
			get { return name == null ? null : customProperties[name]; }
			set {
				if(name == null) return;
				if(value == null) customProperties.Remove(name);
				else customProperties[name] = value;
			}
		}
		public int Count { get { return customProperties.Count; } }
		public bool Contains(string name) { return name != null && customProperties.ContainsKey(name); }
		public bool ContainsProperty(string name) { return Contains(name); }
		public void RemoveProperty(string name) { if(name != null) customProperties.Remove(name); }
		public Hashtable GetHash() { return customProperties; }
		public void ClearCustomProperties() { customProperties.Clear(); }
		public bool GetBoolean(string name) { return GetBoolean(name, false); }
		public bool GetBoolean(string name, bool defaultValue) {
			object v = this[name];
			if(v is bool) return (bool)v;
			bool res;
			if(v != null && bool.TryParse(v.ToString(), out res)) return res;
			return defaultValue;
		}
		public Color GetColor(string name) { return GetColor(name, Color.Empty); }
		public Color GetColor(string name, Color defaultValue) {
			object v = this[name];
			return v is Color ? (Color)v : defaultValue;
		}
		internal void Assign(SkinCustomProperties source) {
			customProperties.Clear();
			if(source == null) return;
			foreach(DictionaryEntry entry in source.customProperties) customProperties[entry.Key] = SkinCloneHelper.CloneValue(entry.Value);
		}
		public IEnumerator GetEnumerator() { return customProperties.GetEnumerator(); }
	}
	public partial class SkinProperties : SkinCustomProperties {
		public SkinProperties() { }
	}
	/// <summary>The named colours of a skin (for example "DisabledText", "Control").</summary>
	public partial class SkinColors : SkinCustomProperties {
		public SkinColors() { }
		public new Color this[string name] {
			get { return GetColor(name); }
			set { base[name] = value; }
		}
	}

	internal static class SkinCloneHelper {
		internal static object CloneValue(object value) {
			ICloneable cloneable = value as ICloneable;
			if(cloneable != null && !(value is string)) return cloneable.Clone();
			return value;
		}
	}

	/// <summary>The elements of a skin by name (case-insensitive), in the order they were added.</summary>
	public partial class SkinElementCollection : IEnumerable {
		readonly Hashtable elements = new Hashtable(StringComparer.OrdinalIgnoreCase);
		readonly List<SkinElement> list = new List<SkinElement>();
		public Hashtable Elements { get { return elements; } }
		public SkinElement this[string name] { get { return name == null ? null : elements[name] as SkinElement; } }
		public int Count { get { return list.Count; } }
		public ICollection Values { get { return list.ToArray(); } }
		internal SkinItemsView<SkinElement> ValuesView { get { return new SkinItemsView<SkinElement>(list); } }
		public bool Contains(string name) { return this[name] != null; }
		internal void Add(SkinElement element) {
			SkinElement old = this[element.ElementName];
			if(old != null) list.Remove(old);
			list.Add(element);
			elements[element.ElementName] = element;
		}
		internal bool Remove(SkinElement element) {
			if(element == null || !list.Remove(element)) return false;
			if(elements[element.ElementName] == element) elements.Remove(element.ElementName);
			return true;
		}
		public IEnumerator GetEnumerator() {
			foreach(SkinElement element in list.ToArray()) yield return new DictionaryEntry(element.ElementName, element);
		}
	}

	/// <summary>The skin of one product: elements, properties, colours and SVG palettes.</summary>
	public partial class Skin {
		public const string DefaultSkinPaletteName = "DefaultSkinPalette";
		public const string OptAllowTouch = "AllowTouch";
		public const string OptAllowCompact = "AllowCompact";
		public const string OptUseColor = "UseColor";
		public const string OptUseColor2 = "UseColor2";
		public const string OptBaseColor = "BaseColor";
		public const string OptBaseColor2 = "BaseColor2";
		string name;
		SkinProductId productId;
		SkinContainer container;
		readonly SkinElementCollection elements = new SkinElementCollection();
		SkinProperties properties = new SkinProperties();
		SkinColors colors = new SkinColors();
		SvgPaletteDictionary svgPalettes = new SvgPaletteDictionary();
		readonly SvgPaletteDictionary customSvgPalettes = new SvgPaletteDictionary();
		internal Skin(string name, SkinProductId productId) {
			this.name = name;
			this.productId = productId;
			svgPalettes.GetCommonSkin = () => CommonSkin;
			customSvgPalettes.GetCommonSkin = () => CommonSkin;
		}
		internal void SetOwner(SkinContainer container, SkinProductId productId) {
			this.container = container;
			this.productId = productId;
			if(container != null) name = container.SkinName;
		}
		public string Name { get { return name; } internal set { name = value; } }
		public SkinProductId ProductId { get { return productId; } }
		public SkinProductId GetProductId() { return productId; }
		public SkinContainer Container { get { return container; } }
		public Skin CommonSkin {
			get {
				if(productId == SkinProductId.Common || container == null) return this;
				return container.CommonSkin ?? this;
			}
		}
		/// <summary>Set on a skin that was copied in from another container rather than loaded as this container's own.</summary>
		public object Cloned { get; set; }
		public SkinElementCollection Elements { get { return elements; } }
		public SkinElement this[string elementName] { get { return elements[elementName]; } }
		public SkinItemsView<SkinElement> GetElements() { return elements.ValuesView; }
		public void AddElement(SkinElement element) {
			if(element == null) return;
			element.SetOwner(this);
			elements.Add(element);
		}
		public void RemoveElement(SkinElement element) { elements.Remove(element); }
		public void RemoveElement(string elementName) { elements.Remove(elements[elementName]); }
		public SkinProperties Properties { get { return properties; } }
		public SkinColors Colors { get { return colors; } }
		public Color BaseColor { get; set; }
		public Color BaseColor2 { get; set; }
		public IDpiProvider DpiProvider { get; set; }
		public SkinColorizationMode ColorizationMode { get; set; }
		public SvgPaletteDictionary SvgPalettes { get { return svgPalettes; } }
		public SvgPaletteDictionary CustomSvgPalettes { get { return customSvgPalettes; } }
		/// <summary>Resolves a system colour through the skin's colour table when the skin defines one of that name.</summary>
		public Color GetSystemColor(Color color) {
			if(!color.IsSystemColor) return color;
			Color res = CommonSkin.Colors.GetColor(color.Name);
			if(!res.IsEmpty) return res;
			return color;
		}
		public Color ConvertColorByBaseColor(Color color) {
			if(BaseColor.IsEmpty || color.IsEmpty) return color;
			return SkinColorHelper.Blend(color, BaseColor);
		}
		/// <summary>A deep copy under another skin name; the copy belongs to no container until it is registered.</summary>
		public object Clone(string skinName) { return DeepClone(skinName); }
		internal Skin DeepClone(string skinName) {
			Skin res = new Skin(skinName, productId);
			res.properties.Assign(properties);
			res.colors.Assign(colors);
			res.BaseColor = BaseColor;
			res.BaseColor2 = BaseColor2;
			res.DpiProvider = DpiProvider;
			res.ColorizationMode = ColorizationMode;
			res.svgPalettes.Assign(svgPalettes);
			res.customSvgPalettes.Assign(customSvgPalettes);
			foreach(SkinElement element in elements.Values) res.AddElement(element.DeepCopy(res, element.ElementName));
			return res;
		}
		public override string ToString() { return Name + " (" + productId + ")"; }
	}

	internal static class SkinColorHelper {
		internal static Color Blend(Color color, Color baseColor) {
			return Color.FromArgb(color.A, (color.R + baseColor.R) / 2, (color.G + baseColor.G) / 2, (color.B + baseColor.B) / 2);
		}
	}
}
