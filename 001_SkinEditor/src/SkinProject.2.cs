/*
 * Keeps a skin project: a list of skin items with their template names, stored as an XML .skin
 * index, plus the skin data each item loads and saves through the default SkinManager. Load parses
 * the index and rebuilds Items. It then derives Name and Location from the file path and makes
 * each item load its skin.xml. When an item's skin lacks parts of its template, OnLoaded copies
 * them in and sets Upgraded, which Load turns into a dirty project. Save writes every item's skin
 * data before the index. Saved image files are tracked in a shared ImageLoaderService cache so
 * providers can notice disk changes.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.Text;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.SkinControls;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.LookAndFeel;

using DevExpress.XtraBars;

using DevExpress.Utils;


#endregion

namespace SkinEditor {
	public class SkinProject : IDisposable {
		/// <summary>
		/// Lazily created shared instance; IsEmpty compares by reference against it, so it is
		/// read-only and never changes its dirty state.
		/// </summary>
		static SkinProject emptyProject;
		public static SkinProject EmptyProject {
			get {
				if(emptyProject == null) emptyProject = new SkinProject();
				return emptyProject;
			}
		}
		/// <summary>
		/// Backing delegate for DirtyChanged; Dispose drops every subscriber by clearing it.
		/// </summary>
		EventHandler dirtyChangedDelegate;
		public event EventHandler DirtyChanged {
			add { dirtyChangedDelegate = (EventHandler)Delegate.Combine(dirtyChangedDelegate, value); }
			remove { dirtyChangedDelegate = (EventHandler)Delegate.Remove(dirtyChangedDelegate, value); }
		}
		SkinItemCollection items;
		bool dirty = false;
		/// <summary>
		/// Set by an item's OnLoaded when it copied missing template parts; Load reads it and then
		/// resets it.
		/// </summary>
		bool upgraded;

		string name = "";
		string location = "";
		string assemblyName = "";
		string className = "";
		string extraNamespace = "";

		/// <summary>
		/// A new project starts dirty, but the field is set directly, so no DirtyChanged is raised.
		/// </summary>
		public SkinProject() {
			upgraded = false;
			dirty = true;
			items = new SkinItemCollection(this);
		}
		public virtual void Dispose() {
			dirtyChangedDelegate = null;
		}
		/// <summary>
		/// Add runs before Load because adding sets the item's collection, which gives OnLoaded a
		/// Project to flag as Upgraded.
		/// </summary>
		public virtual void AddItem(SkinItem item) {
			if(item == null || ReadOnly) return;
			Items.Add(item);
			item.Load();
			SetDirty();
		}
		/// <summary>
		/// Returns "" rather than null for a missing attribute, so callers can test against "".
		/// </summary>
		string GetAttribute(XmlElement element, string attribute) {
			if(element.HasAttribute(attribute))
				return ((XmlElement)element).GetAttribute(attribute);
			return "";
		}
		public bool Upgraded { get { return upgraded; } set { upgraded = value; } }
		/// <summary>
		/// Returns the text of the first child with that exact name, or null when none matches.
		/// </summary>
		string GetNodeValue(XmlNode item, string name) {
			for (int k = 0; k < item.ChildNodes.Count; k++) {
				if(item.ChildNodes[k].Name == name)
					return item.ChildNodes[k].InnerText;
			}
			return null;
		}
		/// <summary>
		/// Accepts the flag under either element name; text other than true or false makes
		/// bool.Parse throw, and inside Load that ends in a false result.
		/// </summary>
		bool GetIsPredefined(XmlNode item) {
			string predefined = GetNodeValue(item, "Predefined");
			if(predefined == null) predefined = GetNodeValue(item, "Predifined");
			if(predefined == null) return false;
			return bool.Parse(predefined);
		}

		public virtual bool Load(string fileName) {
			XmlDocument doc = new XmlDocument();
			// With no resolver, external resources referenced by the file are not fetched.
			doc.XmlResolver = null;
			try {
				doc.Load(fileName);
				// The root must be SkinItems; otherwise the method returns false before any
				// project state changes.
				if(doc.DocumentElement == null || doc.DocumentElement.Name != "SkinItems")
					return false;
				AssemblyName = GetAttribute(doc.DocumentElement, "assembly");
				ClassName = GetAttribute(doc.DocumentElement, "class");
				ExtraNamespace = GetAttribute(doc.DocumentElement, "extranamespace");
				XmlNodeList list = doc.DocumentElement.ChildNodes;
				Items.Clear();
				for (int i = 0; i < list.Count; i++) {
					XmlNode item = list[i];
					// Fields are taken by position, not by element name: the first child is the
					// item name and the second is the template name.
					if(item.Name != "Item")
						continue;
					Items.Add(new SkinItem(
						item.ChildNodes[0].InnerText,
						item.ChildNodes[1].InnerText,
						GetIsPredefined(item)));
				}
				Name = Path.GetFileNameWithoutExtension(fileName);
				if(AssemblyName == "") AssemblyName = Name;
				// Location is the parent of the folder that holds the file, so
				// C:\Skins\Blue\Blue.skin gives Name "Blue" and Location "C:\Skins", and FileName
				// rebuilds the same path.
				Location = Directory.GetParent(Path.GetDirectoryName(Path.GetFullPath(fileName))).FullName;
				LoadSkins();
				// Upgrades found during LoadSkins leave the project dirty so they get saved;
				// otherwise the freshly loaded project is clean.
				if(Upgraded) SetDirty(); else Dirty = false;
				Upgraded = false;
				return true;
			}
			catch {
				return false;
			} finally {
			}
		}
		/// <summary>
		/// Each item's skin folder sits under this directory.
		/// </summary>
		public string SkinLocation {
			get {
				return Location + @"\" + Name;
			}
		}
		public string FileName {
			get {
				return Location + @"\" + Name + @"\" + Name + ".skin";
			}
		}
		/// <summary>
		/// Skin data is exported before the index is written; the project folder is created first
		/// so both can be written.
		/// </summary>
		public void Save() {
			if(!CanSave) return;
			if(!Directory.Exists(Location + @"\" + Name)) Directory.CreateDirectory(Location + @"\" + Name);
			SaveSkins();
			XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement("SkinItems");
			writer.WriteAttributeString("version", "1.0");
			writer.WriteAttributeString("application", System.Windows.Forms.Application.ProductName);
			writer.WriteAttributeString("assembly", AssemblyName);
			writer.WriteAttributeString("class", ClassName);
			writer.WriteAttributeString("extranamespace", ExtraNamespace);
			foreach(SkinItem item in Items) {
				writer.WriteStartElement("Item");
				writer.WriteElementString("ItemName", item.SkinItemName);
				writer.WriteElementString("TemplateName", item.TemplateSkinName);
				// The element is written only when the item is predefined; on load, its absence
				// reads as false.
				if(item.IsPredefined)
					writer.WriteElementString("Predefined", "true");
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Close();
			// Raises DirtyChanged only if the project was dirty.
			Dirty = false;
		}
		protected void SaveSkins() {
			foreach(SkinItem item in Items) {
				item.Save(SkinLocation);
			}
		}
		protected void LoadSkins() {
			foreach(SkinItem item in Items) {
				item.Load(SkinLocation);
			}
		}
		public bool IsEmpty { get { return this == EmptyProject; } }
		public bool ReadOnly { get { return IsEmpty; } }
		/// <summary>
		/// Besides excluding the empty project, saving needs both Location and Name, because they
		/// build every output path.
		/// </summary>
		public bool CanSave { get { return !IsEmpty && Location != "" && Name != ""; } }
		public string Location { get { return location; } set { location = value; } }
		public string Name { get { return name; } set { name = value; } }
		public string AssemblyName { get { return assemblyName; } set { assemblyName = value; } }
		public string ClassName { get { return className; } set { className = value; } }
		public string ExtraNamespace { get { return extraNamespace; } set { extraNamespace = value; } }
		public void SetDirty() {
			Dirty = true;
		}
		protected bool Dirty {
			get { return dirty; }
			set {
				// Ignoring unchanged values makes DirtyChanged fire only on real transitions, and
				// never for the empty project.
				if(Dirty == value || IsEmpty) return;
				dirty = value; OnDirtyChanged();
			}
		}
		public SkinItemCollection Items { get { return items; } }
		public bool IsDirty { get { return Dirty; } }
		protected void OnDirtyChanged() {
			if(dirtyChangedDelegate != null)
				dirtyChangedDelegate(this, EventArgs.Empty);
		}
		/// <summary>
		/// The copies share each item's Container and are not loaded. Their predefined flag is
		/// false, although IsPredefined can still be true through an embedded container. The clone
		/// starts dirty from its constructor.
		/// </summary>
		public SkinProject Clone() {
			SkinProject prj = new SkinProject();
			prj.Name = Name;
			prj.Location = Location;
			prj.AssemblyName = AssemblyName;
			prj.ClassName = ClassName;
			prj.ExtraNamespace = ExtraNamespace;
			foreach(SkinItem item in Items) {
				prj.Items.Add(new SkinItem(item.SkinItemName, item.TemplateSkinName, item.Container, false));
			}
			return prj;
		}
		/// <summary>
		/// Copies another project's settings and items back into this one. Each copy takes the
		/// current name, so its pending rename is cleared. A rename that was pending in the source
		/// is applied to the skin manager from the old name to the new one.
		/// </summary>
		public void Assign(SkinProject prj) {
			Name = prj.Name;
			Location = prj.Location;
			AssemblyName = prj.AssemblyName;
			ClassName = prj.ClassName;
			ExtraNamespace = prj.ExtraNamespace;
			Items.Clear();
			foreach(SkinItem item in prj.Items) {
				SkinItem clone = new SkinItem(item.SkinItemName, item.TemplateSkinName, item.Container, false);
				Items.Add(clone);
				if(item.IsRenamed)
					DevExpress.Skins.SkinManagerHelper.RenameContainer(item.OldItemName, item.SkinItemName);
			}
			SetDirty();
		}
	}

	/// <summary>
	/// Typed list of SkinItem that links each inserted item back to the collection and its project.
	/// </summary>
	public class SkinItemCollection : CollectionBase {
		public SkinItemCollection(SkinProject project) {
			this.project = project;
		}
		public SkinProject Project { get { return project; } } SkinProject project;
		public int Add(SkinItem item) {
			return List.Add(item);
		}
		public SkinItem this[int index] {
			get { return List[index] as SkinItem; }
		}
		/// <summary>
		/// Linear, case-sensitive search by item name; returns -1 when nothing matches.
		/// </summary>
		public int IndexOf(string name) {
			for(int i = 0; i < Count; i++) {
				if(this[i].SkinItemName == name) return i;
			}
			return -1;
		}
		/// <summary>
		/// Runs after each Add, so every item in the list can reach its Project.
		/// </summary>
		protected override void OnInsertComplete(int position, object item) {
			((SkinItem)item).SetCollection(this);
		}
	}

	public class SkinItem {
		string skinItemName;
		string templateSkinName;
		/// <summary>
		/// The name before a pending rename; it equals skinItemName when no rename is pending.
		/// </summary>
		string oldItemName;
		SkinItemCollection collection = null;
		/// <summary>
		/// The skin container registered in the skin manager; null until a Load finds or creates
		/// one.
		/// </summary>
		internal SkinContainer container = null;
		bool predefined = false;

		public SkinItem(string skinItemName, string templateSkinName, bool predefined) {
			this.oldItemName = this.skinItemName = skinItemName;
			this.templateSkinName = templateSkinName;
			this.predefined = predefined;
		}
		/// <summary>
		/// Used by Clone and Assign to share an existing container instead of loading one.
		/// </summary>
		internal SkinItem(string skinItemName, string templateSkinName, SkinContainer container, bool predefined) : this(skinItemName, templateSkinName, predefined) {
			this.container = container;
		}
		public SkinProject Project {
			get { return Collection == null ? null : Collection.Project; }
		}
		public SkinItemCollection Collection {
			get { return collection; }
		}
		internal void SetCollection(SkinItemCollection collection) {
			this.collection = collection;
		}
		public SkinContainer Container {
			get { return container; }
		}
		/// <summary>
		/// True when the item was flagged predefined or its container is embedded.
		/// </summary>
		public bool IsPredefined {
			get {
				if(predefined) return true;
				return Container == null ? false : Container.IsEmbedded ;
			}
		}
		public string SkinItemName {
			get { return skinItemName; }
			// Setting both fields clears any pending rename.
			set { oldItemName = skinItemName = value; }
		}
		internal bool IsRenamed {
			get { return OldItemName != SkinItemName; }
		}
		internal string OldItemName {
			get { return oldItemName; }
		}
		/// <summary>
		/// Records a pending rename. Renaming back to the old name cancels it; a second rename
		/// before Assign keeps the original old name.
		/// </summary>
		public void Rename(string newName) {
			if(newName == SkinItemName) return;
			if(newName == OldItemName) {
				SkinItemName = newName;
				return;
			}
			if(!IsRenamed) oldItemName = SkinItemName;
			skinItemName = newName;
		}
		public string TemplateSkinName {
			get { return templateSkinName; }
		}
		public override string ToString() {
			return skinItemName;
		}
		/// <summary>
		/// Items without a container are skipped; all products are exported into the folder that
		/// GetDirectoryName gives.
		/// </summary>
		public void Save(string skinLocation) {
			if(Container == null) return;
			DevExpress.Skins.SkinXmlSerializer s = new SkinXmlSerializerEx();
			s.ExportAllProducts(skinLocation, SkinItemName, GetDirectoryName());
		}
		/// <summary>
		/// Predefined items use underscores in their folder name, so "My Skin" maps to "My_Skin".
		/// </summary>
		string GetDirectoryName() {
			if(IsPredefined) {
				return SkinItemName.Replace(" ", "_");
			}
			return SkinItemName;
		}
		/// <summary>
		/// Loads the skin's XML, then looks up the container by SkinItemName. If nothing is
		/// registered under that name, Container stays null and OnLoaded returns early.
		/// </summary>
		public void Load(string skinLocation) {
			string path = skinLocation + @"\" + GetDirectoryName() + @"\";
			SkinLoader.LoadFromXml(path + "skin.xml");
			container = DevExpress.Skins.SkinManager.Default.Skins[SkinItemName];
			OnLoaded();
		}
		/// <summary>
		/// Loads without files. An item named like its template uses the template's container
		/// directly. Any other name gets a clone of the template under that name. If the template
		/// is missing, Container stays null.
		/// </summary>
		public void Load() {
			if(Container == null) {
				SkinContainer templateSkin = DevExpress.Skins.SkinManager.Default.Skins[TemplateSkinName];
				if(TemplateSkinName == SkinItemName) container = templateSkin;
				else if(templateSkin != null) { 
					container = templateSkin.Clone(SkinItemName);
					container.Load();
				}
			}
			OnLoaded();
		}
		/// <summary>
		/// Fills gaps from the template without overwriting anything. Each product skin missing
		/// from the container is cloned and registered. Each template element missing by name is
		/// copied into the skin. Predefined items, missing skins and an item whose container is the
		/// template itself are skipped.
		/// </summary>
		protected internal virtual void OnLoaded() {
			if(IsPredefined) return;
			bool skinsUpgraded = false;
			SkinManager sm = SkinManager.Default;
			SkinContainer templateSkin = sm.Skins[sm.GetValidSkinName(TemplateSkinName)];
			if(templateSkin == null || Container == null ||
				templateSkin.SkinName == Container.SkinName) return;
			IDictionaryEnumerator e = templateSkin.GetDictionaryEnumerator(); 
			while(e.MoveNext()) {
				DictionaryEntry skinEntry = (DictionaryEntry)e.Current;
				Skin skin = Container.GetSkin(skinEntry.Key);
				Skin templateSkinItem = skinEntry.Value as Skin; 
				if(skin == null) {
					skinsUpgraded = true;
					skin = templateSkinItem.Clone(Container.SkinName) as Skin;
					// The builder is given the already-cloned skin through SetSkin before it is
					// registered.
					SkinBuilder builder = new SkinBuilder(Container.SkinName);
					SetSkin(builder, skin);
					Container.RegisterSkin(skinEntry.Key, builder);
				}
				foreach(SkinElement templateElement in templateSkinItem.GetElements()) {
					SkinElement element = skin[templateElement.ElementName];
					if(element == null) {
						skinsUpgraded = true;
						element = templateElement.Copy(skin);
						skin.AddElement(element);
					}
				}
			}
			// The upgrade is reported only when the item belongs to a project.
			if(skinsUpgraded && Project != null)
				Project.Upgraded = true;
		}
		/// <summary>
		/// Writes the non-public instance field "skin" by reflection; if no such field exists,
		/// GetField returns null and the call throws.
		/// </summary>
		void SetSkin(SkinBuilder builder, Skin skin) {
			typeof(SkinBuilder).GetField("skin", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(builder, skin);
		}
	}

	/// <summary>
	/// Serializer that attaches saved images to file-backed providers and treats an image as
	/// unchanged when its provider already points at the destination file.
	/// </summary>
	public class SkinXmlSerializerEx : DevExpress.Skins.SkinXmlSerializer {
		/// <summary>
		/// An existing provider is moved to the new path. Otherwise the image is registered in the
		/// shared cache and gets a provider, but only if the file exists.
		/// </summary>
		protected override void OnAfterSaveImage(SkinImage image, string fileName) {
			if(image.ImageProvider != null) {
				image.ImageProvider.UpdateProviderInfo(fileName);
			} else {
				DataFileInfo fi = ImageLoaderService.DefautService.GetFileEx(image.Image, fileName);
				if(fi != null) image.SetImageProvider(new SkinImageProvider(image, fi));
			}
		}
		/// <summary>
		/// Paths are compared as lowercased full paths; a match returns true without calling the
		/// base comparison.
		/// </summary>
		protected override bool CompareImageCore(SkinImage image, string destPath, string file) {
			SkinImageProvider provider = image.ImageProvider as SkinImageProvider;
			if(provider != null && Path.GetFullPath(provider.DataInfo.FileName).ToLower() == 
				 Path.GetFullPath(Path.Combine(destPath, file)).ToLower()) return true;
			return base.CompareImageCore (image, destPath, file);
		}
	}
	/// <summary>
	/// Cached file contents plus a snapshot of size and timestamps, used to detect changes on disk.
	/// </summary>
	public class DataFileInfo {
		public int Size;
		public DateTime CreationTime;
		public DateTime LastWriteTime;
		public DataFileInfo(ImageLoaderService owner, string fileName, object data) {
			this.owner = owner;
			this.fileName = fileName;
			this.data = data;
		}
		object data;
		public object Data { get { return data; } set { data = value; } }
		ImageLoaderService owner;
		protected ImageLoaderService Owner { get { return owner; } }
		string fileName;
		public string FileName { get { return fileName; } set { fileName = value; } }
		/// <summary>
		/// Reloads when the length or either timestamp differs from the snapshot; a missing file
		/// returns false.
		/// </summary>
		public virtual bool Reload() {
			if(File.Exists(FileName)) {
				FileInfo info = new FileInfo(FileName);
				if(info.Length != Size ||
					info.CreationTime != CreationTime ||
					info.LastWriteTime != LastWriteTime) {
					ReloadCore();
					return true;
				}
			}
			return false;
		}
		protected virtual void ReloadCore() {
			if(Owner != null) Owner.Reload(this);
		}
		/// <summary>
		/// Refreshes the snapshot; a missing file keeps the old values, and any exception is
		/// ignored.
		/// </summary>
		public virtual void UpdateFileInfo() {
			try {
				if(File.Exists(FileName)) {
					FileInfo info = new FileInfo(FileName);
					this.CreationTime = info.CreationTime;
					this.LastWriteTime = info.LastWriteTime;
					Size = (int)info.Length;
				}
			}
			catch {}
		}
	}
	/// <summary>
	/// Process-wide cache of file contents keyed by lowercased full path.
	/// </summary>
	public class ImageLoaderService {
		static ImageLoaderService defaultService;
		public static ImageLoaderService DefautService {
			get {
				if(defaultService == null) defaultService = new ImageLoaderService();
				return defaultService;
			}
		}
		public ImageLoaderService() {
			files = new Hashtable();
		}
		Hashtable files;
		protected Hashtable Files { get { return files; } }
		/// <summary>
		/// Relative names resolve against the current directory, and case is folded, so "A.PNG" and
		/// "a.png" in one folder share an entry. Null results are not cached.
		/// </summary>
		public DataFileInfo GetFile(string fileName) {
			string key = Path.GetFullPath(fileName).ToLower();
			if(Files.ContainsKey(key)) return Files[key] as DataFileInfo;
			DataFileInfo info = CreateInfo(key, null);
			if(info != null) Files[key] = info;
			return info;
		}
		/// <summary>
		/// Like GetFile but uses the given data instead of reading the file; an existing entry is
		/// returned and the given data ignored.
		/// </summary>
		public DataFileInfo GetFileEx(object data, string fileName) {
			string key = Path.GetFullPath(fileName).ToLower();
			if(Files.ContainsKey(key)) return Files[key] as DataFileInfo;
			DataFileInfo info = CreateInfo(key, data);
			if(info != null) Files[key] = info;
			return info;
		}
		/// <summary>
		/// Contents that are passed in still need the file to exist; read contents come from disk.
		/// A null result means no entry.
		/// </summary>
		protected virtual DataFileInfo CreateInfo(string fileName, object contents) {
			if(contents == null)
				contents = LoadFileContents(fileName);
			else {
				if(!File.Exists(fileName)) return null;
			}
			if(contents == null) return null;
			DataFileInfo info = new DataFileInfo(this, fileName, contents);
			info.UpdateFileInfo();
			return info;
		}
		/// <summary>
		/// Reads all bytes and closes the file before decoding, so the returned Image holds no
		/// handle on the file.
		/// </summary>
		protected virtual object LoadFileContents(string fileName) {
			if(!File.Exists(fileName)) return null;
			FileStream fs = File.OpenRead(fileName);
			byte[] data = new byte[(int)fs.Length];
			fs.Read(data, 0, data.Length);
			fs.Close();
			MemoryStream ms = new MemoryStream(data, 0, data.Length, false);
			return Image.FromStream(ms);
		}
		/// <summary>
		/// If the file can no longer be read, the old data and snapshot are kept.
		/// </summary>
		protected internal void Reload(DataFileInfo info) {
			object data = LoadFileContents(info.FileName);
			if(data != null) {
				info.Data = data;
				info.UpdateFileInfo();
			}
		}
	}
	/// <summary>
	/// Serves a skin image from a cached file entry and reloads it when the file changes.
	/// </summary>
	public class SkinImageProvider : ISkinImageProvider {
		DataFileInfo dataInfo;
		SkinImage image;
		public SkinImageProvider(SkinImage image, DataFileInfo info) {
			this.dataInfo = info;
			this.image = image;
		}
		public DataFileInfo DataInfo { get { return dataInfo; } } 
		public virtual Image GetImage() { return DataInfo.Data as Image; }
		public virtual bool CheckReload() { return DataInfo.Reload(); }
		/// <summary>
		/// After the image is saved to a new path, switches to the cache entry for that path;
		/// nothing changes if no entry is available or it is the current one.
		/// </summary>
		void ISkinImageProvider.UpdateProviderInfo(string newPath) {
			DataFileInfo info = ImageLoaderService.DefautService.GetFile(newPath);
			if(info == null || info == DataInfo) return;
			image.SetImageProvider(new SkinImageProvider(image, info));
		}
	}
}
