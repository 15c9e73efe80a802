// Stand-in for the DevExpress control library (DevExpress.Skins), written from this program's calls.
// The skin files are this stand-in's own plain XML:
//   <SkinContainer name template> <Skin product> <Properties/> <Colors/> <SvgPalettes/> <CustomSvgPalettes/> <Element name>
//   <Info/> <ScaledInfo scale/> </Element> </Skin> </SkinContainer>
// Image files lie beside skin.xml under their ImageName ("common\button.png"); a ".blob" holds the same files in one container.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins {
	/// <summary>Where the image files of a skin are read from: a folder, or a blob.</summary>
	internal abstract class SkinFileSource {
		public abstract byte[] Read(string relativeName);
	}
	internal sealed class SkinFolderSource : SkinFileSource {
		readonly string folder;
		public SkinFolderSource(string folder) { this.folder = folder; }
		public override byte[] Read(string relativeName) {
			string path = SkinFileHelper.FindFile(folder, relativeName);
			return path == null ? null : File.ReadAllBytes(path);
		}
	}
	internal sealed class SkinBlobSource : SkinFileSource {
		readonly Dictionary<string, byte[]> files;
		public SkinBlobSource(Dictionary<string, byte[]> files) { this.files = files ?? new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase); }
		public override byte[] Read(string relativeName) {
			byte[] res;
			return relativeName != null && files.TryGetValue(SkinFileHelper.NormalizeName(relativeName), out res) ? res : null;
		}
	}

	internal static class SkinFileHelper {
		/// <summary>Image names use '\' whatever the system; blob entries use the same form.</summary>
		internal static string NormalizeName(string name) { return name.Replace('/', '\\').TrimStart('\\'); }
		internal static string ToPath(string folder, string relativeName) {
			string rel = relativeName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
			return Path.Combine(folder, rel);
		}
		/// <summary>Finds a file under a folder, comparing every part of the name without regard to case.</summary>
		internal static string FindFile(string folder, string relativeName) {
			if(string.IsNullOrEmpty(relativeName)) return null;
			if(Path.IsPathRooted(relativeName) && File.Exists(relativeName)) return relativeName;
			string direct = ToPath(folder, relativeName);
			if(File.Exists(direct)) return direct;
			string[] parts = NormalizeName(relativeName).Split('\\');
			string current = folder;
			for(int i = 0; i < parts.Length; i++) {
				if(current == null || !Directory.Exists(current)) return null;
				string next = null;
				IEnumerable<string> candidates = i == parts.Length - 1 ? Directory.GetFiles(current) : Directory.GetDirectories(current);
				foreach(string c in candidates) {
					if(string.Equals(Path.GetFileName(c), parts[i], StringComparison.OrdinalIgnoreCase)) { next = c; break; }
				}
				current = next;
			}
			return current != null && File.Exists(current) ? current : null;
		}
		/// <summary>The item folder under the location: an existing one of that name in any case, else a new lower-case one.</summary>
		internal static string FindOrCreateFolder(string location, string dirName) {
			string folder = Path.Combine(location, dirName);
			if(!Directory.Exists(folder)) {
				string found = Directory.Exists(location) ? Directory.GetDirectories(location).FirstOrDefault(d => string.Equals(Path.GetFileName(d), dirName, StringComparison.OrdinalIgnoreCase)) : null;
				folder = found ?? Path.Combine(location, dirName.ToLowerInvariant());
			}
			Directory.CreateDirectory(folder);
			return folder;
		}
		internal static string FindPath(string path) {
			if(File.Exists(path)) return path;
			string dir = Path.GetDirectoryName(path);
			if(string.IsNullOrEmpty(dir)) return null;
			string foundDir = Directory.Exists(dir) ? dir : FindDirectory(dir);
			return foundDir == null ? null : FindFile(foundDir, Path.GetFileName(path));
		}
		static string FindDirectory(string dir) {
			if(Directory.Exists(dir)) return dir;
			string parent = Path.GetDirectoryName(dir);
			if(string.IsNullOrEmpty(parent)) return null;
			string foundParent = FindDirectory(parent);
			if(foundParent == null) return null;
			string name = Path.GetFileName(dir);
			foreach(string d in Directory.GetDirectories(foundParent))
				if(string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase)) return d;
			return null;
		}
		internal static Image LoadImage(byte[] data) {
			if(data == null || data.Length == 0) return null;
			try {
				using(MemoryStream ms = new MemoryStream(data))
				using(Image img = Image.FromStream(ms)) return new Bitmap(img);
			} catch {
				return null;
			}
		}
		internal static byte[] SaveImage(Image image) {
			using(MemoryStream ms = new MemoryStream()) {
				image.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
		}
	}

	/// <summary>Writes and reads the blob: a list of named files.</summary>
	internal static class SkinBlobFile {
		const string Signature = "SKINBLOB1";
		internal static void Write(string fileName, IDictionary<string, byte[]> files) {
			using(FileStream fs = File.Create(fileName))
			using(BinaryWriter w = new BinaryWriter(fs, Encoding.UTF8)) {
				w.Write(Signature);
				w.Write(files.Count);
				foreach(KeyValuePair<string, byte[]> pair in files) {
					w.Write(pair.Key);
					w.Write(pair.Value.Length);
					w.Write(pair.Value);
				}
			}
		}
		internal static Dictionary<string, byte[]> Read(Stream stream) {
			Dictionary<string, byte[]> res = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
			if(stream == null) return res;
			using(BinaryReader r = new BinaryReader(stream, Encoding.UTF8)) {
				if(r.ReadString() != Signature) throw new InvalidDataException("Not a skin blob.");
				int count = r.ReadInt32();
				for(int i = 0; i < count; i++) {
					string name = r.ReadString();
					int length = r.ReadInt32();
					res[SkinFileHelper.NormalizeName(name)] = r.ReadBytes(length);
				}
			}
			return res;
		}
		internal static Dictionary<string, byte[]> Read(string fileName) {
			string path = fileName == null ? null : SkinFileHelper.FindPath(fileName);
			if(path == null) return new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
			using(FileStream fs = File.OpenRead(path)) return Read(fs);
		}
	}

	/// <summary>Text forms of the values a skin holds.</summary>
	internal static class SkinValueText {
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		internal static string ColorToText(Color c) {
			if(c.IsEmpty) return string.Empty;
			if(c.IsKnownColor || c.IsNamedColor) return c.Name;
			return "#" + c.ToArgb().ToString("X8", Inv);
		}
		internal static Color TextToColor(string s) {
			if(string.IsNullOrEmpty(s)) return Color.Empty;
			if(s[0] == '#') {
				int v;
				if(int.TryParse(s.Substring(1), NumberStyles.HexNumber, Inv, out v)) return s.Length <= 7 ? Color.FromArgb(255, Color.FromArgb(v)) : Color.FromArgb(v);
				return Color.Empty;
			}
			Color res = Color.FromName(s);
			return res.IsKnownColor ? res : Color.Empty;
		}
		static readonly Dictionary<string, Type> shortTypes = new Dictionary<string, Type> {
			{ "bool", typeof(bool) }, { "int", typeof(int) }, { "string", typeof(string) }, { "Color", typeof(Color) },
			{ "float", typeof(float) }, { "double", typeof(double) }, { "Size", typeof(Size) }, { "Point", typeof(Point) },
			{ "Font", typeof(Font) }, { "Padding", typeof(System.Windows.Forms.Padding) }, { "long", typeof(long) },
			{ "SkinPaddingEdges", typeof(SkinPaddingEdges) }, { "SkinCompactPaddingEdges", typeof(SkinCompactPaddingEdges) },
			{ "SkinOffset", typeof(SkinOffset) }, { "SkinSize", typeof(SkinSize) }, { "SkinSizeTouch", typeof(SkinSizeTouch) }, { "SkinSizeCompact", typeof(SkinSizeCompact) },
		};
		internal static string TypeToText(Type type) {
			foreach(KeyValuePair<string, Type> pair in shortTypes) if(pair.Value == type) return pair.Key;
			return type.Assembly == typeof(SkinValueText).Assembly || type.Assembly == typeof(object).Assembly ? type.FullName : type.AssemblyQualifiedName;
		}
		internal static Type TextToType(string text) {
			Type res;
			if(shortTypes.TryGetValue(text, out res)) return res;
			return typeof(SkinValueText).Assembly.GetType(text) ?? Type.GetType(text) ?? typeof(string);
		}
		internal static string ValueToText(object value) {
			if(value == null) return string.Empty;
			if(value is Color) return ColorToText((Color)value);
			ISkinTextValue text = value as ISkinTextValue;
			if(text != null) return text.ToText();
			if(value is string) return (string)value;
			TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
			if(converter != null && converter.CanConvertTo(typeof(string))) return converter.ConvertToInvariantString(value);
			return value.ToString();
		}
		internal static object TextToValue(Type type, string text) {
			if(type == typeof(string)) return text;
			if(type == typeof(Color)) return TextToColor(text);
			if(typeof(ISkinTextValue).IsAssignableFrom(type)) return SkinValueParser.Parse(type, text);
			try {
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				if(converter != null && converter.CanConvertFrom(typeof(string))) return converter.ConvertFromInvariantString(text);
			} catch { }
			return text;
		}
		internal static string Float(float v) { return v.ToString("R", Inv); }
		internal static float ParseFloat(string s, float def) {
			float v;
			return s != null && float.TryParse(s, NumberStyles.Float, Inv, out v) ? v : def;
		}
		internal static double ParseDouble(string s, double def) {
			double v;
			return s != null && double.TryParse(s, NumberStyles.Float, Inv, out v) ? v : def;
		}
		internal static int ParseInt(string s, int def) {
			int v;
			return s != null && int.TryParse(s, NumberStyles.Integer, Inv, out v) ? v : def;
		}
		internal static bool ParseBool(string s) { return string.Equals(s, "true", StringComparison.OrdinalIgnoreCase); }
		internal static string SizeToText(Size s) { return string.Format(Inv, "{0}, {1}", s.Width, s.Height); }
		internal static Size TextToSize(string s) {
			int[] v = SkinValueParser.Ints(s, 2);
			return new Size(v[0], v[1]);
		}
		internal static T ParseEnum<T>(string s, T def) where T : struct {
			T res;
			return s != null && Enum.TryParse(s, true, out res) ? res : def;
		}
	}

	/// <summary>Writes a container to skin.xml and the image files beside it.</summary>
	public partial class SkinXmlSerializer {
		public SkinXmlSerializer() { }
		/// <summary>Writes &lt;skinLocation&gt;/&lt;dirName&gt;/skin.xml and every image file of the registered skin named skinName.</summary>
		public virtual void ExportAllProducts(string skinLocation, string skinName, string dirName) {
			SkinContainer container = SkinManager.Default.Skins[skinName];
			if(container == null) throw new ArgumentException("The skin is not registered: " + skinName);
			string folder = SkinFileHelper.FindOrCreateFolder(skinLocation, dirName ?? skinName);
			SkinXmlWriter writer = new SkinXmlWriter();
			XDocument doc = writer.Write(container);
			foreach(KeyValuePair<string, SkinImage> pair in writer.Images) SaveImageFile(pair.Value, folder, pair.Key);
			foreach(KeyValuePair<string, SvgBitmap> pair in writer.SvgImages) {
				string path = SkinFileHelper.ToPath(folder, pair.Key);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				pair.Value.Save(path);
			}
			doc.Save(Path.Combine(folder, "skin.xml"));
		}
		void SaveImageFile(SkinImage image, string folder, string file) {
			Image bitmap = image.Image;
			if(bitmap == null) return;
			string path = SkinFileHelper.ToPath(folder, file);
			if(CompareImageCore(image, folder, file.Replace('\\', Path.DirectorySeparatorChar))) return;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			byte[] data = SkinFileHelper.SaveImage(bitmap);
			File.WriteAllBytes(path, data);
			OnAfterSaveImage(image, path);
		}
		/// <summary>True when the file already holds this image, so it need not be written.</summary>
		protected virtual bool CompareImageCore(SkinImage image, string destPath, string file) {
			string path = Path.Combine(destPath, file);
			return image.SourceFile != null && File.Exists(path) && string.Equals(Path.GetFullPath(image.SourceFile), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase)
				&& File.GetLastWriteTimeUtc(path) == image.SourceFileTime;
		}
		protected virtual void OnAfterSaveImage(SkinImage image, string fileName) {
			if(image.ImageProvider != null) image.ImageProvider.UpdateProviderInfo(fileName);
			image.SetSourceFile(fileName);
		}
	}

	/// <summary>Writes a container to SkinData/&lt;name&gt;.skin.xml and SkinData/&lt;name&gt;.blob.</summary>
	public partial class SkinBlobSerializer {
		public SkinBlobSerializer() { }
		public virtual void ExportAllProducts(string skinLocation, string skinName) {
			SkinContainer container = SkinManager.Default.Skins[skinName];
			if(container == null) throw new ArgumentException("The skin is not registered: " + skinName);
			string folder = Path.Combine(skinLocation, "SkinData");
			Directory.CreateDirectory(folder);
			string name = skinName.ToLowerInvariant();
			Export(container, Path.Combine(folder, name + ".skin.xml"), Path.Combine(folder, name + ".blob"));
		}
		internal static void Export(SkinContainer container, string xmlFile, string blobFile) {
			SkinXmlWriter writer = new SkinXmlWriter();
			XDocument doc = writer.Write(container);
			Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
			foreach(KeyValuePair<string, SkinImage> pair in writer.Images) {
				Image bitmap = pair.Value.Image;
				if(bitmap != null) files[SkinFileHelper.NormalizeName(pair.Key)] = SkinFileHelper.SaveImage(bitmap);
			}
			foreach(KeyValuePair<string, SvgBitmap> pair in writer.SvgImages) {
				using(MemoryStream ms = new MemoryStream()) {
					pair.Value.Save(ms);
					files[SkinFileHelper.NormalizeName(pair.Key)] = ms.ToArray();
				}
			}
			doc.Save(xmlFile);
			SkinBlobFile.Write(blobFile, files);
		}
	}

	/// <summary>Reads skins from files, blobs and skin assemblies and registers them with SkinManager.Default.</summary>
	public static partial class SkinLoader {
		/// <summary>Reads a skin.xml (and the image files beside it) and registers the container under the skin's name.</summary>
		public static void LoadFromXml(string fileName) {
			string path = SkinFileHelper.FindPath(fileName);
			if(path == null) throw new FileNotFoundException("Skin file not found.", fileName);
			XDocument doc = XDocument.Load(path);
			RegisterLoaded(SkinXmlReader.Read(doc, new SkinFolderSource(Path.GetDirectoryName(path)), Path.GetDirectoryName(path)));
		}
		/// <summary>Reads a skin.xml whose images are in a blob, and registers the container.</summary>
		public static void BlobLoadFromXml(string xmlFile, string blobFile, object options) {
			string path = SkinFileHelper.FindPath(xmlFile);
			if(path == null) throw new FileNotFoundException("Skin file not found.", xmlFile);
			XDocument doc = XDocument.Load(path);
			RegisterLoaded(SkinXmlReader.Read(doc, new SkinBlobSource(SkinBlobFile.Read(blobFile)), null));
		}
		/// <summary>Registers every skin a skin assembly carries; false when it carries none.</summary>
		public static bool LoadFromAssembly(string fileName) {
			Assembly assembly;
			try {
				assembly = Assembly.Load(File.ReadAllBytes(fileName));
			} catch {
				return false;
			}
			List<SkinCreator> creators = GetAssemblyCreators(assembly);
			foreach(SkinCreator creator in creators) SkinManager.Default.RegisterSkin(creator);
			return creators.Count > 0;
		}
		internal static List<SkinCreator> GetAssemblyCreators(Assembly assembly) {
			List<SkinCreator> res = new List<SkinCreator>();
			if(assembly == null) return res;
			string[] names;
			try { names = assembly.GetManifestResourceNames(); } catch { return res; }
			foreach(string resource in names) {
				if(!resource.EndsWith(".skin.xml", StringComparison.OrdinalIgnoreCase)) continue;
				string baseName = resource.Substring(0, resource.Length - ".skin.xml".Length);
				string blob = names.FirstOrDefault(n => string.Equals(n, baseName + ".blob", StringComparison.OrdinalIgnoreCase));
				string skinName = ReadSkinName(assembly, resource);
				if(skinName != null) res.Add(new SkinResourceCreator(skinName, assembly, resource, blob));
			}
			return res;
		}
		static string ReadSkinName(Assembly assembly, string resource) {
			try {
				using(Stream s = assembly.GetManifestResourceStream(resource)) {
					XDocument doc = XDocument.Load(s);
					return (string)doc.Root.Attribute("name");
				}
			} catch {
				return null;
			}
		}
		static void RegisterLoaded(SkinContainer container) {
			SkinContainerCollection skins = SkinManager.Default.Skins;
			SkinContainer old = skins[container.SkinName];
			if(old != null) skins.Remove(old);
			skins.AddContainer(container);
		}
	}

	/// <summary>A skin read from the "*.skin.xml" and "*.blob" resources of an assembly.</summary>
	internal partial class SkinResourceCreator : SkinCreator {
		readonly Assembly assembly;
		readonly string xmlResource, blobResource;
		public SkinResourceCreator(string skinName, Assembly assembly, string xmlResource, string blobResource) : base(skinName) {
			this.assembly = assembly;
			this.xmlResource = xmlResource;
			this.blobResource = blobResource;
		}
		protected internal override void Load(SkinContainer container) {
			if(assembly == null || xmlResource == null) return;
			XDocument doc;
			using(Stream s = assembly.GetManifestResourceStream(xmlResource)) {
				if(s == null) return;
				doc = XDocument.Load(s);
			}
			Dictionary<string, byte[]> files;
			using(Stream s = blobResource == null ? null : assembly.GetManifestResourceStream(blobResource)) files = SkinBlobFile.Read(s);
			SkinXmlReader.Fill(container, doc, new SkinBlobSource(files), null);
		}
	}

	internal sealed class SkinXmlWriter {
		readonly Dictionary<string, SkinImage> images = new Dictionary<string, SkinImage>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, SvgBitmap> svgImages = new Dictionary<string, SvgBitmap>(StringComparer.OrdinalIgnoreCase);
		public Dictionary<string, SkinImage> Images { get { return images; } }
		public Dictionary<string, SvgBitmap> SvgImages { get { return svgImages; } }
		public XDocument Write(SkinContainer container) {
			XElement root = new XElement("SkinContainer", new XAttribute("name", container.SkinName ?? string.Empty), new XAttribute("version", "1"));
			if(!string.IsNullOrEmpty(container.Template)) root.SetAttributeValue("template", container.Template);
			foreach(Skin skin in container.GetSkins()) root.Add(WriteSkin(skin));
			return new XDocument(new XDeclaration("1.0", "utf-8", null), root);
		}
		XElement WriteSkin(Skin skin) {
			XElement res = new XElement("Skin", new XAttribute("product", skin.GetProductId().ToString()));
			if(skin.ColorizationMode != SkinColorizationMode.Default) res.SetAttributeValue("colorizationMode", skin.ColorizationMode.ToString());
			AddColor(res, "baseColor", skin.BaseColor);
			AddColor(res, "baseColor2", skin.BaseColor2);
			res.Add(WriteProperties("Properties", skin.Properties));
			res.Add(WriteProperties("Colors", skin.Colors));
			res.Add(WritePalettes("SvgPalettes", skin.SvgPalettes));
			XElement custom = new XElement("CustomSvgPalettes");
			foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in skin.CustomSvgPalettes) custom.Add(WritePalette(pair.Key, pair.Value));
			res.Add(custom);
			foreach(SkinElement element in skin.GetElements()) res.Add(WriteElement(element));
			return res;
		}
		XElement WriteElement(SkinElement element) {
			XElement res = new XElement("Element", new XAttribute("name", element.ElementName));
			if(element.IsCustomElement) res.SetAttributeValue("custom", "true");
			if(element.SvgPalettes.Count > 0) res.Add(WritePalettes("SvgPalettes", element.SvgPalettes));
			res.Add(WriteInfo("Info", element.Info));
			foreach(KeyValuePair<float, SkinBuilderElementInfo> pair in element.ScaledInfo) {
				if(pair.Value == null) continue;
				XElement scaled = WriteInfo("ScaledInfo", pair.Value);
				scaled.SetAttributeValue("scale", SkinValueText.Float(pair.Key));
				res.Add(scaled);
			}
			return res;
		}
		XElement WriteInfo(string name, SkinBuilderElementInfo info) {
			XElement res = new XElement(name);
			res.SetAttributeValue("scaleFactor", SkinValueText.Float(info.ScaleFactor));
			XElement color = new XElement("Color");
			AddColor(color, "ForeColor", info.Color.ForeColor);
			AddColor(color, "BackColor", info.Color.BackColor);
			AddColor(color, "BackColor2", info.Color.BackColor2);
			AddColor(color, "EmptySpaceColor", info.Color.EmptySpaceColor);
			AddColor(color, "SolidImageCenterColor", info.Color.SolidImageCenterColor);
			AddColor(color, "SolidImageCenterColor2", info.Color.SolidImageCenterColor2);
			res.Add(color);
			XElement border = new XElement("Border");
			AddColor(border, "Left", info.Border.Left);
			AddColor(border, "Top", info.Border.Top);
			AddColor(border, "Right", info.Border.Right);
			AddColor(border, "Bottom", info.Border.Bottom);
			res.Add(border);
			res.Add(new XElement("ContentMargins", info.ContentMargins.ToText()));
			res.Add(new XElement("ContentMarginsTouch", info.ContentMarginsTouch.ToText()));
			res.Add(new XElement("ContentMarginsCompact", info.ContentMarginsCompact.ToText()));
			res.Add(new XElement("Offset", info.Offset.ToText()));
			res.Add(new XElement("OffsetTouch", info.OffsetTouch.ToText()));
			res.Add(new XElement("OffsetCompact", info.OffsetCompact.ToText()));
			res.Add(new XElement("Size", info.Size.ToText()));
			res.Add(new XElement("SizeTouch", info.SizeTouch.ToText()));
			res.Add(new XElement("SizeCompact", info.SizeCompact.ToText()));
			res.Add(WriteProperties("Properties", info.Properties));
			if(info.ImageCore != null) res.Add(WriteImage("Image", info.ImageCore));
			if(info.GlyphCore != null) res.Add(WriteImage("Glyph", info.GlyphCore));
			return res;
		}
		static void AddColor(XElement target, string name, Color color) {
			if(!color.IsEmpty) target.SetAttributeValue(name, SkinValueText.ColorToText(color));
		}
		XElement WriteImage(string name, SkinImage image) {
			XElement res = new XElement(name);
			if(!string.IsNullOrEmpty(image.ImageName)) res.SetAttributeValue("name", image.ImageName);
			res.SetAttributeValue("count", image.ImageCount);
			res.SetAttributeValue("layout", image.Layout.ToString());
			res.SetAttributeValue("stretch", image.Stretch.ToString());
			res.SetAttributeValue("sizingMargins", image.SizingMargins.ToText());
			AddColor(res, "transparentColor", image.TransparentColor);
			if(image.UseSmartColorization) res.SetAttributeValue("smartColorization", "true");
			if(!image.SvgImageSize.IsEmpty) res.SetAttributeValue("svgImageSize", SkinValueText.SizeToText(image.SvgImageSize));
			if(image.SvgStateLayout.HasValue) res.SetAttributeValue("svgStateLayout", image.SvgStateLayout.Value.ToString());
			if(!image.ImageSize.IsEmpty) res.SetAttributeValue("imageSize", SkinValueText.SizeToText(image.ImageSize));
			if(image.ImageColorizationModes.Length > 0) res.SetAttributeValue("colorizationModes", string.Join(",", image.ImageColorizationModes.Select(m => m.ToString())));
			if(!string.IsNullOrEmpty(image.ImageName) && !image.HasSvgImage && image.Image != null) images[SkinFileHelper.NormalizeName(image.ImageName)] = image;
			foreach(KeyValuePair<SvgImageNameKey, SvgBitmap> pair in image.SvgImages) {
				if(pair.Value == null) continue;
				string file = GetSvgFileName(image, pair.Key);
				svgImages[SkinFileHelper.NormalizeName(file)] = pair.Value;
				res.Add(new XElement("Svg", new XAttribute("name", file), new XAttribute("index", pair.Key.Index)));
			}
			if(image.SvgPalettes.Count > 0) res.Add(WritePalettes("SvgPalettes", image.SvgPalettes));
			return res;
		}
		/// <summary>The key's relative name, or (for an unnamed or absolute key) "&lt;image name&gt;[index].svg".</summary>
		static string GetSvgFileName(SkinImage image, SvgImageNameKey key) {
			string name = key.Name;
			if(!string.IsNullOrEmpty(name) && !Path.IsPathRooted(name) && name.EndsWith(".svg", StringComparison.OrdinalIgnoreCase)) return name;
			string baseName = image.ImageName;
			if(string.IsNullOrEmpty(baseName)) baseName = string.IsNullOrEmpty(name) ? "image" : Path.GetFileNameWithoutExtension(name);
			int dot = baseName.LastIndexOf('.');
			if(dot > baseName.LastIndexOf('\\')) baseName = baseName.Substring(0, dot);
			return string.Format(CultureInfo.InvariantCulture, "{0}[{1}].svg", baseName, key.Index);
		}
		XElement WriteProperties(string name, SkinCustomProperties properties) {
			XElement res = new XElement(name);
			foreach(DictionaryEntry entry in properties.CustomProperties) {
				if(entry.Value == null) continue;
				res.Add(new XElement("Property", new XAttribute("name", entry.Key.ToString()), new XAttribute("type", SkinValueText.TypeToText(entry.Value.GetType())), SkinValueText.ValueToText(entry.Value)));
			}
			return res;
		}
		XElement WritePalettes(string name, SvgPaletteDictionary palettes) {
			XElement res = new XElement(name);
			foreach(KeyValuePair<SvgPaletteKey, SvgPalette> pair in palettes) res.Add(WritePalette(pair.Key, pair.Value));
			return res;
		}
		static XElement WritePalette(SvgPaletteKey key, SvgPalette palette) {
			XElement res = new XElement("Palette", new XAttribute("index", key.Index), new XAttribute("name", key.Name ?? string.Empty));
			if(palette == null) return res;
			res.SetAttributeValue("opacity", palette.Opacity.ToString("R", CultureInfo.InvariantCulture));
			if(!palette.UseDefaultOpacity) res.SetAttributeValue("useDefaultOpacity", "false");
			AddColor(res, "customColor", palette.CustomColor);
			foreach(SvgColor color in palette.Colors) res.Add(WriteSvgColor(color));
			return res;
		}
		static XElement WriteSvgColor(SvgColor color) {
			XElement res = new XElement("Color", new XAttribute("name", color.Name ?? string.Empty));
			AddColor(res, "value", color.Value);
			if(!string.IsNullOrEmpty(color.SkinColorId)) res.SetAttributeValue("skinColorId", color.SkinColorId);
			if(color.Opacity != 1d) res.SetAttributeValue("opacity", color.Opacity.ToString("R", CultureInfo.InvariantCulture));
			if(color.ToneDelta != 0) res.SetAttributeValue("toneDelta", color.ToneDelta.ToString("R", CultureInfo.InvariantCulture));
			if(color.UseToneDelta) res.SetAttributeValue("useToneDelta", "true");
			if(color.RotationAngle != 0) res.SetAttributeValue("rotationAngle", color.RotationAngle);
			if(color.Gradient != null) res.Add(new XElement("Gradient", SvgLoader.Write(color.Gradient)));
			return res;
		}
	}

	internal static class SkinXmlReader {
		public static SkinContainer Read(XDocument doc, SkinFileSource files, string folder) {
			string name = (string)doc.Root.Attribute("name");
			if(string.IsNullOrEmpty(name)) throw new InvalidDataException("The skin file names no skin.");
			SkinContainer container = new SkinContainer(name);
			Fill(container, doc, files, folder);
			return container;
		}
		public static void Fill(SkinContainer container, XDocument doc, SkinFileSource files, string folder) {
			XElement root = doc.Root;
			if(root == null || root.Name.LocalName != "SkinContainer") throw new InvalidDataException("Not a skin file.");
			string template = (string)root.Attribute("template");
			if(!string.IsNullOrEmpty(template)) container.Template = template;
			foreach(XElement skinNode in root.Elements("Skin")) {
				SkinProductId product = SkinContainer.NormalizeProductId((string)skinNode.Attribute("product"));
				Skin skin = new Skin(container.SkinName, product);
				skin.ColorizationMode = SkinValueText.ParseEnum((string)skinNode.Attribute("colorizationMode"), SkinColorizationMode.Default);
				skin.BaseColor = AttrColor(skinNode, "baseColor");
				skin.BaseColor2 = AttrColor(skinNode, "baseColor2");
				ReadProperties(skinNode.Element("Properties"), skin.Properties);
				ReadProperties(skinNode.Element("Colors"), skin.Colors);
				ReadPalettes(skinNode.Element("SvgPalettes"), skin.SvgPalettes);
				XElement custom = skinNode.Element("CustomSvgPalettes");
				if(custom != null) {
					foreach(XElement p in custom.Elements("Palette")) {
						SvgPaletteKey key;
						SvgPalette palette = ReadPalette(p, out key);
						skin.CustomSvgPalettes[key] = palette;
					}
				}
				foreach(XElement elementNode in skinNode.Elements("Element")) {
					SkinBuilderElementInfo info = ReadInfo(elementNode.Element("Info"), files, folder);
					SkinElement element = new SkinElement(skin, (string)elementNode.Attribute("name"), info);
					element.IsCustomElement = SkinValueText.ParseBool((string)elementNode.Attribute("custom"));
					ReadPalettes(elementNode.Element("SvgPalettes"), element.SvgPalettes);
					foreach(XElement scaledNode in elementNode.Elements("ScaledInfo")) {
						float scale = SkinValueText.ParseFloat((string)scaledNode.Attribute("scale"), 1f);
						SkinBuilderElementInfo scaled = ReadInfo(scaledNode, files, folder);
						scaled.OriginalInfo = info;
						element.ScaledInfo[scale] = scaled;
					}
					skin.AddElement(element);
				}
				container.AddSkinCore(skin);
			}
		}
		static SkinBuilderElementInfo ReadInfo(XElement node, SkinFileSource files, string folder) {
			SkinBuilderElementInfo info = new SkinBuilderElementInfo();
			if(node == null) return info;
			info.ScaleFactor = SkinValueText.ParseFloat((string)node.Attribute("scaleFactor"), 1f);
			XElement color = node.Element("Color");
			if(color != null) {
				info.Color.ForeColor = AttrColor(color, "ForeColor");
				info.Color.BackColor = AttrColor(color, "BackColor");
				info.Color.BackColor2 = AttrColor(color, "BackColor2");
				info.Color.EmptySpaceColor = AttrColor(color, "EmptySpaceColor");
				info.Color.SolidImageCenterColor = AttrColor(color, "SolidImageCenterColor");
				info.Color.SolidImageCenterColor2 = AttrColor(color, "SolidImageCenterColor2");
			}
			XElement border = node.Element("Border");
			if(border != null) {
				info.Border.Left = AttrColor(border, "Left");
				info.Border.Top = AttrColor(border, "Top");
				info.Border.Right = AttrColor(border, "Right");
				info.Border.Bottom = AttrColor(border, "Bottom");
			}
			info.ContentMargins.FromText((string)node.Element("ContentMargins"));
			info.ContentMarginsTouch.FromText((string)node.Element("ContentMarginsTouch"));
			if(node.Element("ContentMarginsCompact") != null) info.ContentMarginsCompact.FromText((string)node.Element("ContentMarginsCompact"));
			info.Offset.FromText((string)node.Element("Offset"));
			info.OffsetTouch.FromText((string)node.Element("OffsetTouch"));
			info.OffsetCompact.FromText((string)node.Element("OffsetCompact"));
			if(node.Element("Size") != null) info.Size.FromText((string)node.Element("Size"));
			if(node.Element("SizeTouch") != null) info.SizeTouch.FromText((string)node.Element("SizeTouch"));
			if(node.Element("SizeCompact") != null) info.SizeCompact.FromText((string)node.Element("SizeCompact"));
			ReadProperties(node.Element("Properties"), info.Properties);
			XElement image = node.Element("Image");
			if(image != null) info.Image = ReadImage(new SkinImage(), image, files, folder);
			XElement glyph = node.Element("Glyph");
			if(glyph != null) info.Glyph = (SkinGlyph)ReadImage(new SkinGlyph(), glyph, files, folder);
			return info;
		}
		static Color AttrColor(XElement node, string name) { return SkinValueText.TextToColor((string)node.Attribute(name)); }
		static SkinImage ReadImage(SkinImage image, XElement node, SkinFileSource files, string folder) {
			image.ImageName = (string)node.Attribute("name");
			image.ImageCount = SkinValueText.ParseInt((string)node.Attribute("count"), 1);
			image.Layout = SkinValueText.ParseEnum((string)node.Attribute("layout"), SkinImageLayout.Vertical);
			image.Stretch = SkinValueText.ParseEnum((string)node.Attribute("stretch"), SkinImageStretch.Stretch);
			image.SizingMargins.FromText((string)node.Attribute("sizingMargins"));
			image.TransparentColor = AttrColor(node, "transparentColor");
			image.UseSmartColorization = SkinValueText.ParseBool((string)node.Attribute("smartColorization"));
			string svgSize = (string)node.Attribute("svgImageSize");
			if(svgSize != null) image.SvgImageSize = SkinValueText.TextToSize(svgSize);
			string stateLayout = (string)node.Attribute("svgStateLayout");
			if(stateLayout != null) image.SvgStateLayout = SkinValueText.ParseEnum(stateLayout, SvgStateLayout.Vertical);
			string imageSize = (string)node.Attribute("imageSize");
			if(imageSize != null) image.ImageSize = SkinValueText.TextToSize(imageSize);
			string modes = (string)node.Attribute("colorizationModes");
			if(!string.IsNullOrEmpty(modes)) image.ImageColorizationModes = modes.Split(',').Select(m => SkinValueText.ParseEnum(m.Trim(), SkinImageColorizationMode.Original)).ToArray();
			if(!string.IsNullOrEmpty(image.ImageName) && !image.ImageName.EndsWith(".svg", StringComparison.OrdinalIgnoreCase)) {
				Image bitmap = SkinFileHelper.LoadImage(files.Read(image.ImageName));
				if(bitmap != null) {
					image.Image = bitmap;
					if(folder != null) {
						string path = SkinFileHelper.FindFile(folder, image.ImageName);
						if(path != null) image.SetSourceFile(path);
					}
				}
			}
			foreach(XElement svg in node.Elements("Svg")) {
				string file = (string)svg.Attribute("name");
				int index = SkinValueText.ParseInt((string)svg.Attribute("index"), 0);
				byte[] data = files.Read(file);
				if(data == null) continue;
				try {
					using(MemoryStream ms = new MemoryStream(data)) image.SvgImages.Add(new SvgImageNameKey(file, index), new SvgBitmap(new SvgImage(ms)));
				} catch(System.Xml.XmlException) {
				}
			}
			ReadPalettes(node.Element("SvgPalettes"), image.SvgPalettes);
			return image;
		}
		static void ReadProperties(XElement node, SkinCustomProperties properties) {
			if(node == null) return;
			foreach(XElement p in node.Elements("Property")) {
				string name = (string)p.Attribute("name");
				if(name == null) continue;
				Type type = SkinValueText.TextToType((string)p.Attribute("type") ?? "string");
				object value = SkinValueText.TextToValue(type, p.Value);
				if(value != null) properties.CustomProperties[name] = value;
			}
		}
		static void ReadPalettes(XElement node, SvgPaletteDictionary palettes) {
			if(node == null) return;
			foreach(XElement p in node.Elements("Palette")) {
				SvgPaletteKey key;
				SvgPalette palette = ReadPalette(p, out key);
				palettes.Add(key, palette);
			}
		}
		static SvgPalette ReadPalette(XElement node, out SvgPaletteKey key) {
			key = new SvgPaletteKey(SkinValueText.ParseInt((string)node.Attribute("index"), 0), (string)node.Attribute("name"));
			SvgPalette palette = new SvgPalette();
			palette.Opacity = SkinValueText.ParseDouble((string)node.Attribute("opacity"), 1d);
			palette.UseDefaultOpacity = (string)node.Attribute("useDefaultOpacity") != "false";
			palette.CustomColor = AttrColor(node, "customColor");
			foreach(XElement c in node.Elements("Color")) {
				SvgGradient gradient = null;
				XElement g = c.Element("Gradient");
				if(g != null && g.Elements().Any()) gradient = SvgLoader.Read(g.Elements().First()) as SvgGradient;
				palette.Colors.Add(new SvgColor((string)c.Attribute("name"), AttrColor(c, "value"), (string)c.Attribute("skinColorId") ?? string.Empty,
					SkinValueText.ParseDouble((string)c.Attribute("opacity"), 1d), SkinValueText.ParseDouble((string)c.Attribute("toneDelta"), 0),
					SkinValueText.ParseBool((string)c.Attribute("useToneDelta")), SkinValueText.ParseInt((string)c.Attribute("rotationAngle"), 0), gradient));
			}
			return palette;
		}
	}
}
