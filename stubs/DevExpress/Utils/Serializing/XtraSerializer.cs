// Stand-in for the DevExpress control library (DevExpress.Utils.Serializing), written from this program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace DevExpress.Utils.Serializing {
	public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, SimpleCollection }

	/// <summary>Marks a property the XtraSerializer writes and reads. For a collection property the
	/// arguments are (visibility, create items, find items, clear the collection before loading).</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public partial class XtraSerializablePropertyAttribute : Attribute {
		public XtraSerializablePropertyAttribute() { Visibility = XtraSerializationVisibility.Visible; }
		public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem, bool useFindItem, bool clearCollection) {
			Visibility = visibility; UseCreateItem = useCreateItem; UseFindItem = useFindItem; ClearCollection = clearCollection;
		}
		public XtraSerializationVisibility Visibility { get; private set; }
		public bool UseCreateItem { get; private set; }
		public bool UseFindItem { get; private set; }
		public bool ClearCollection { get; private set; }
		public bool Serialize { get { return Visibility != XtraSerializationVisibility.Hidden; } }
	}

	/// <summary>Passed to the owner's XtraFind{Property}Item / XtraCreate{Property}Item method for each stored collection item.</summary>
	public partial class XtraItemEventArgs : EventArgs {
		public XtraItemEventArgs(object owner, object collection, int index, IDictionary<string, string> values) {
			Owner = owner;
			Collection = collection;
			Index = index;
			Values = values ?? new Dictionary<string, string>();
		}
		public object Owner { get; private set; }
		public object Collection { get; private set; }
		public int Index { get; private set; }
		/// <summary>The stored simple values of the item, by property name.</summary>
		public IDictionary<string, string> Values { get; private set; }
	}

	/// <summary>Base of the serializers.</summary>
	public abstract partial class XtraSerializer {
		public abstract void SerializeObject(object obj, Stream stream, string appName);
		public abstract void DeserializeObject(object obj, Stream stream, string appName);
		public virtual void SerializeObject(object obj, string path, string appName) {
			using(FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
				SerializeObject(obj, stream, appName);
		}
		public virtual void DeserializeObject(object obj, string path, string appName) {
			using(FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
				DeserializeObject(obj, stream, appName);
		}
	}

	/// <summary>
	/// Writes the [XtraSerializableProperty] properties of an object to a plain XML file and reads them back:
	/// &lt;appName&gt; root, one &lt;Property Name=".."&gt;value&lt;/Property&gt; per simple value (invariant text through the
	/// type converter), &lt;Object Name=".."&gt; for nested content and &lt;Collection Name=".."&gt;&lt;Item&gt;...&lt;/Item&gt;&lt;/Collection&gt;
	/// for collections. On load a collection item is made by the owner's XtraFind{Name}Item / XtraCreate{Name}Item
	/// method when there is one, else by the item type's default constructor, and then filled.
	/// </summary>
	public partial class XmlXtraSerializer : XtraSerializer {
		const string PropertyNode = "Property", ObjectNode = "Object", CollectionNode = "Collection", ItemNode = "Item", NameAttribute = "Name", NullAttribute = "IsNull";
		public override void SerializeObject(object obj, Stream stream, string appName) {
			// The root element is named after appName and holds only a Version attribute, and
			// values sit in capitalised Property, Object and Collection elements. The DevExpress
			// XML serializer writes an XtraSerializer root with the application name as an
			// attribute, plus lowercase property elements, so files from this stub and from
			// DevExpress do not match.
			XElement root = new XElement(XmlConvert(appName));
			root.SetAttributeValue("Version", "1.0");
			WriteProperties(root, obj);
			new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(stream);
		}
		public override void DeserializeObject(object obj, Stream stream, string appName) {
			XDocument document = XDocument.Load(stream);
			if(document.Root == null) return;
			ReadProperties(document.Root, obj);
		}
		static string XmlConvert(string name) {
			if(string.IsNullOrEmpty(name)) return "XtraSerializer";
			return System.Xml.XmlConvert.EncodeLocalName(name);
		}

		static IEnumerable<KeyValuePair<PropertyInfo, XtraSerializablePropertyAttribute>> GetProperties(Type type) {
			List<KeyValuePair<PropertyInfo, XtraSerializablePropertyAttribute>> result = new List<KeyValuePair<PropertyInfo, XtraSerializablePropertyAttribute>>();
			foreach(PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
				if(property.GetIndexParameters().Length != 0) continue;
				XtraSerializablePropertyAttribute attribute = (XtraSerializablePropertyAttribute)Attribute.GetCustomAttribute(property, typeof(XtraSerializablePropertyAttribute), true);
				if(attribute == null || !attribute.Serialize) continue;
				result.Add(new KeyValuePair<PropertyInfo, XtraSerializablePropertyAttribute>(property, attribute));
			}
			return result;
		}
		static bool IsSimple(Type type) {
			type = Nullable.GetUnderlyingType(type) ?? type;
			if(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)) return true;
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			return converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)) && !(converter is CollectionConverter) && converter.GetType() != typeof(TypeConverter);
		}
		static string ToText(object value) {
			if(value == null) return null;
			if(value is string) return (string)value;
			if(value is IFormattable && !(value is Enum)) {
				if(value is TimeSpan) return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture);
				if(value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
				if(value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
				if(value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
				return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
			}
			return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}
		static object FromText(string text, Type type) {
			Type underlying = Nullable.GetUnderlyingType(type);
			if(underlying != null) {
				if(string.IsNullOrEmpty(text)) return null;
				type = underlying;
			}
			if(type == typeof(string)) return text;
			if(type.IsEnum) return Enum.Parse(type, text, true);
			if(type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
			if(type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if(type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
		}

		void WriteProperties(XElement parent, object obj) {
			if(obj == null) return;
			foreach(var pair in GetProperties(obj.GetType())) {
				PropertyInfo property = pair.Key;
				if(!property.CanRead) continue;
				object value = property.GetValue(obj, null);
				XtraSerializationVisibility visibility = pair.Value.Visibility;
				if(visibility == XtraSerializationVisibility.Collection || visibility == XtraSerializationVisibility.SimpleCollection || (value is IEnumerable && !(value is string) && !IsSimple(property.PropertyType))) {
					XElement collection = new XElement(CollectionNode, new XAttribute(NameAttribute, property.Name));
					if(value == null) collection.SetAttributeValue(NullAttribute, "true");
					else {
						foreach(object item in (IEnumerable)value) {
							XElement itemNode = new XElement(ItemNode);
							if(item == null) itemNode.SetAttributeValue(NullAttribute, "true");
							else if(IsSimple(item.GetType())) itemNode.Value = ToText(item) ?? string.Empty;
							else WriteProperties(itemNode, item);
							collection.Add(itemNode);
						}
					}
					parent.Add(collection);
				}
				else if(value != null && visibility == XtraSerializationVisibility.Content && !IsSimple(property.PropertyType)) {
					XElement content = new XElement(ObjectNode, new XAttribute(NameAttribute, property.Name));
					WriteProperties(content, value);
					parent.Add(content);
				}
				else {
					XElement node = new XElement(PropertyNode, new XAttribute(NameAttribute, property.Name));
					if(value == null) node.SetAttributeValue(NullAttribute, "true");
					else node.Value = ToText(value) ?? string.Empty;
					parent.Add(node);
				}
			}
		}

		static XElement FindNode(XElement parent, string nodeName, string propertyName) {
			foreach(XElement node in parent.Elements(nodeName)) {
				XAttribute name = node.Attribute(NameAttribute);
				if(name != null && string.Equals(name.Value, propertyName, StringComparison.OrdinalIgnoreCase)) return node;
			}
			return null;
		}
		static bool IsNull(XElement node) {
			XAttribute attribute = node.Attribute(NullAttribute);
			return attribute != null && attribute.Value == "true";
		}

		void ReadProperties(XElement parent, object obj) {
			if(obj == null) return;
			foreach(var pair in GetProperties(obj.GetType())) {
				PropertyInfo property = pair.Key;
				XElement collection = FindNode(parent, CollectionNode, property.Name);
				if(collection != null) {
					ReadCollection(collection, obj, property, pair.Value);
					continue;
				}
				XElement content = FindNode(parent, ObjectNode, property.Name);
				if(content != null) {
					object value = property.CanRead ? property.GetValue(obj, null) : null;
					if(value == null && property.CanWrite) {
						value = CreateInstance(property.PropertyType);
						if(value != null) property.SetValue(obj, value, null);
					}
					ReadProperties(content, value);
					continue;
				}
				XElement node = FindNode(parent, PropertyNode, property.Name);
				if(node == null || !property.CanWrite) continue;
				try {
					property.SetValue(obj, IsNull(node) ? null : FromText(node.Value, property.PropertyType), null);
				}
				catch(Exception e) {
					if(e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
					if(!(e is FormatException || e is ArgumentException || e is NotSupportedException || e is InvalidCastException || e is OverflowException)) throw;
				}
			}
		}
		static object CreateInstance(Type type) {
			if(type == null || type.IsAbstract || type.IsInterface) return null;
			if(type.IsValueType) return Activator.CreateInstance(type);
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor == null ? null : ctor.Invoke(null);
		}
		static Type GetItemType(Type collectionType) {
			if(collectionType.IsArray) return collectionType.GetElementType();
			foreach(Type i in collectionType.GetInterfaces())
				if(i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
			if(collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(IList<>)) return collectionType.GetGenericArguments()[0];
			PropertyInfo indexer = collectionType.GetProperty("Item", new Type[] { typeof(int) });
			return indexer != null ? indexer.PropertyType : typeof(object);
		}
		static MethodInfo FindOwnerMethod(object owner, string name) {
			for(Type type = owner.GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new Type[] { typeof(XtraItemEventArgs) }, null);
				if(method != null) return method;
			}
			return null;
		}
		void ReadCollection(XElement node, object owner, PropertyInfo property, XtraSerializablePropertyAttribute attribute) {
			object value = property.CanRead ? property.GetValue(owner, null) : null;
			if(IsNull(node)) {
				if(property.CanWrite && value != null && !attribute.UseFindItem) property.SetValue(owner, null, null);
				return;
			}
			if(value == null && property.CanWrite && !property.PropertyType.IsArray) {
				value = CreateInstance(property.PropertyType);
				if(value != null) property.SetValue(owner, value, null);
			}
			IList list = value as IList;
			if(list != null && attribute.ClearCollection && !list.IsFixedSize && !list.IsReadOnly) list.Clear();
			MethodInfo find = FindOwnerMethod(owner, "XtraFind" + property.Name + "Item");
			MethodInfo create = FindOwnerMethod(owner, "XtraCreate" + property.Name + "Item");
			Type itemType = GetItemType(property.PropertyType);
			int index = 0;
			foreach(XElement itemNode in node.Elements(ItemNode)) {
				Dictionary<string, string> values = new Dictionary<string, string>();
				foreach(XElement p in itemNode.Elements(PropertyNode)) {
					XAttribute name = p.Attribute(NameAttribute);
					if(name != null) values[name.Value] = IsNull(p) ? null : p.Value;
				}
				XtraItemEventArgs e = new XtraItemEventArgs(owner, value, index++, values);
				object item = null;
				bool addedByOwner = false;
				if(find != null) { item = find.Invoke(owner, new object[] { e }); addedByOwner = true; }
				if(item == null && create != null) { item = create.Invoke(owner, new object[] { e }); addedByOwner = true; }
				if(item == null) {
					if(IsNull(itemNode)) { if(list != null && !list.IsFixedSize) list.Add(null); continue; }
					if(IsSimple(itemType)) {
						item = FromText(itemNode.Value, itemType);
						if(list != null && !list.IsFixedSize) list.Add(item);
						continue;
					}
					item = CreateInstance(itemType);
					addedByOwner = false;
				}
				if(item == null) continue;
				ReadProperties(itemNode, item);
				if(!addedByOwner && list != null && !list.IsFixedSize && !list.Contains(item)) list.Add(item);
			}
		}
	}

	/// <summary>Binary layout serializer used for control layouts; the stand-in keeps no layout.</summary>
	public partial class BinaryXtraSerializer : XtraSerializer {
		/// <summary>
		/// This stub writes nothing to the stream, and its DeserializeObject reads nothing, so a
		/// layout saved and then restored through it leaves the object exactly as it was. The
		/// DevExpress class stores the layout in binary form and applies it again on load.
		/// </summary>
		public override void SerializeObject(object obj, Stream stream, string appName) { }
		public override void DeserializeObject(object obj, Stream stream, string appName) { }
	}
}
