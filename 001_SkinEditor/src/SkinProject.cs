/*
 * Holds a skin project, its code-generation settings and its list of skin items, and stores them
 * as an XML file with a SkinItems root and one Item element per skin. LoadProject picks the
 * project type by extension, checks the folder layout and calls LoadCore. LoadCore reads the XML,
 * rebuilds the items, derives Name and Location from the path and then loads each skin from
 * SkinLocation. Save writes the skins first and the XML second. State changes go through Dirty,
 * which raises DirtyChanged; the shared EmptyProject is read-only and its state never changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Skins;
using DevExpress.Utils;
namespace SkinEditor {
	public class SkinProject : IDisposable {
		/// <summary>
		/// Created on first use and shared; IsEmpty and ReadOnly compare against this exact
		/// instance.
		/// </summary>
		static SkinProject emptyProject;
		public static SkinProject EmptyProject { 
			get {
				if(emptyProject == null) emptyProject = new SkinProject();
				return emptyProject;
			} 
		}
		public event EventHandler DirtyChanged;
		string name = "", location = "", assemblyName = "", className = "", extraNamespace = "";
		public SkinProject() {
			this.upgraded = false;
			// Assigned to the field directly, so a new project starts dirty without raising
			// DirtyChanged.
			this.dirty = true;
			this.items = new SkinItemCollection(this);
		}
		public virtual void Dispose() {
			// Drops all subscribers so the project no longer calls back into its listeners.
			DirtyChanged = null;
		}
		static public SkinProject LoadProject(string fileName) {
			return LoadProject(fileName, true);
		}
		static public SkinProject LoadProject(string fileName, bool interactive) {
			SkinProject project = null;
			string ext = System.IO.Path.GetExtension(fileName).ToLower();
			// A throwaway SkinBlobProject is created only to read its extension, which is compared
			// with the lower-cased extension of fileName.
			project = ext == new SkinBlobProject().ProjectExt ? new SkinBlobProject() : new SkinProject();
			// The project must stand in a folder of its own name, since FileName is rebuilt as
			// Location\Name\Name.skin.
			string name = System.IO.Path.GetFileNameWithoutExtension(fileName);
			// Example: C:\Skins\Blue\Blue.skin passes because its folder is Blue, case ignored,
			// while C:\Skins\Blue.skin fails against Skins. Both failure paths return null;
			// interactive only decides whether a message is shown first.
			if(!string.Equals(name, System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName))), StringComparison.OrdinalIgnoreCase)) {
				if(interactive) ShowMessage(string.Format(SkinEditor.Localization.SkinEditorLocalizer.GetString(SkinEditor.Localization.SkinEditorStringId.MessageBoxSkinLocationExceptionOnLoad), name));
				return null;
			}
			if(!project.LoadCore(fileName)) return null;
			return project;
		}
		public static int GetSkinCount(string fileName) {
			// Counts the Item nodes only, so a big project can be told apart before its skins load.
			XmlDocument doc = new XmlDocument();
			// External references in the file are not resolved. A missing file, a load error or
			// another root element gives 0 rather than an exception.
			doc.XmlResolver = null;
			try {
				doc.Load(fileName);
				if(doc.DocumentElement == null || doc.DocumentElement.Name != "SkinItems") return 0;
				return doc.DocumentElement.SelectNodes("Item").Count;
			} catch {
				return 0;
			}
		}
		public static void ShowLoadProjectFailedMessage(string fileName) {
			ShowMessage(string.Format(SkinEditor.Localization.SkinEditorLocalizer.GetString(SkinEditor.Localization.SkinEditorStringId.MessageBoxFailedLoadProjectWarning), fileName));
		}
		static void ShowMessage(string text) {
			SkinEditor.Services.SkinMessageBoxService.ShowMessage(text, null, SkinEditor.Localization.SkinEditorLocalizer.GetString(SkinEditor.Localization.SkinEditorStringId.OK), null, null, false, false);
		}
		protected SkinItem CreateSkinItem(string skinItemName, string templateSkinName, bool predefined) {
			return CreateSkinItem(skinItemName, templateSkinName, Color.Empty, Color.Empty, null, predefined);
		}
		public SkinItem CreateSkinItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, bool predefined) {
			return CreateSkinItem(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, null, predefined);
		}
		protected virtual SkinItem CreateSkinItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, SkinContainer container, bool predefined) {
			return new SkinItem(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, container, predefined);
		}
		public virtual void AddItem(SkinItem item) {
			// Ignored for null items and for the empty project. Unlike LoadCore, this path calls
			// the item's parameterless Load right after adding it and marks the project dirty.
			if(item == null || ReadOnly) return;
			this.Items.Add(item);
			item.Load();
			SetDirty();
		}
		public void LoadAndAddSkinItemItem(SkinItem item) {
			AddItem(item);
		}
		string GetAttribute(XmlElement element, string attribute) {
			return element.HasAttribute(attribute) ? element.GetAttribute(attribute) : "";
		}
		bool upgraded;
		public bool Upgraded {
			get { return upgraded; }
			set { upgraded = value; }
		}
		string GetNodeValue(XmlNode item, string name) {
			// Returns the text of the first child element with that name, or null when there is
			// none.
			for(int i = 0; i < item.ChildNodes.Count; i++) 
				if(item.ChildNodes.Item(i).Name == name) return item.ChildNodes.Item(i).InnerText;
			return null;
		}
		bool GetIsPredefined(XmlNode item) {
			string value = GetNodeValue(item, "Predefined");
			// Either element name is accepted; when neither exists the item is not predefined.
			// Text other than true or false makes bool.Parse throw, which LoadCore's catch turns
			// into a failed load.
			if(value == null) value = GetNodeValue(item, "Predifined");
			if(value == null) return false;
			return bool.Parse(value);
		}
		Color GetMaskColor(XmlNode item, string name) {
			string value = GetNodeValue(item, name);
			// Colors are stored as the decimal ARGB integer that Save writes; for example
			// -16777216 is opaque black. An absent element gives Color.Empty, matching Save, which
			// omits empty colors.
			return value == null ? Color.Empty : Color.FromArgb(int.Parse(value));
		}
		public virtual bool LoadCore(string fileName) {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try {
				doc.Load(fileName);
				if(doc.DocumentElement == null || doc.DocumentElement.Name != "SkinItems") return false;
				this.AssemblyName = GetAttribute(doc.DocumentElement, "assembly");
				this.ClassName = GetAttribute(doc.DocumentElement, "class");
				this.ExtraNamespace = GetAttribute(doc.DocumentElement, "extranamespace");
				XmlNodeList nodes = doc.DocumentElement.ChildNodes;
				this.Items.Clear();
				for(int i = 0; i < nodes.Count; i++) {
					XmlNode item = nodes.Item(i);
					if(item.Name == "Item") {
						// Name and template are read by position, as the first and second child of
						// Item, so Save must keep writing ItemName and TemplateName before the
						// optional elements.
						this.Items.Add(
							CreateSkinItem(item.ChildNodes.Item(0).InnerText, item.ChildNodes.Item(1).InnerText, GetMaskColor(item, "SkinMaskColor"), GetMaskColor(item, "SkinMaskColor2"), GetIsPredefined(item)));
					}
				}
				// C:\Skins\Blue\Blue.skin gives Name Blue and Location C:\Skins. An empty assembly
				// attribute falls back to Name.
				this.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
				if(AssemblyName == "") this.AssemblyName = Name;
				this.Location = Directory.GetParent(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName))).FullName;
				LoadSkins();
				// If Upgraded is true after LoadSkins, the project stays dirty so the change gets
				// saved; otherwise it is marked clean. The flag is then reset for the next load.
				if(Upgraded) SetDirty();
				else Dirty = false;
				Upgraded = false;
				return true;
			} catch {
				return false;
			}
		}
		public virtual string ProjectExt { get { return ".skin"; } }
		public string SkinLocation { get { return Path.Combine(this.Location, this.Name); } }
		public string FileName { 
			get { 
				// FileInfo turns the combined path into a full path; if the path is rejected, the
				// raw combined string is returned instead.
				string name = Path.Combine(this.Location, this.Name, this.Name + ProjectExt);
				string str;
				try {
					FileInfo inf = new FileInfo(name);
					str = inf.FullName;
				} catch {
					str = name;
				}
				return str;
			} 
		}
		public void Save() {
			// Does nothing for the empty project or when Location or Name is empty.
			if(!CanSave) return;
			ImageLoaderService.DefaultService.Reset();
			if(!Directory.Exists(SkinLocation)) Directory.CreateDirectory(SkinLocation);
			// Skins are written into SkinLocation before the project file, and the folder is
			// created first if missing.
			SaveSkins();
			XmlTextWriter writer = new XmlTextWriter(this.FileName, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement("SkinItems");
			writer.WriteAttributeString("version", "1.0");
			writer.WriteAttributeString("application", Application.ProductName);
			writer.WriteAttributeString("assembly", this.AssemblyName);
			writer.WriteAttributeString("class", this.ClassName);
			writer.WriteAttributeString("extranamespace", this.ExtraNamespace);
			foreach(SkinItem item in this.Items) {
				writer.WriteStartElement("Item");
				writer.WriteElementString("ItemName", item.SkinItemName);
				writer.WriteElementString("TemplateName", item.TemplateSkinName);
				// Optional elements are written only when they differ from the defaults that
				// LoadCore assumes when they are absent.
				if(item.IsPredefined) writer.WriteElementString("Predefined", "true");
				if(!item.SkinMaskColor.IsEmpty) writer.WriteElementString("SkinMaskColor", item.SkinMaskColor.ToArgb().ToString());
				if(!item.SkinMaskColor2.IsEmpty) writer.WriteElementString("SkinMaskColor2", item.SkinMaskColor2.ToArgb().ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Close();
			// Marked clean only after the writer is closed; an exception before this leaves the
			// project dirty.
			Dirty = false;
		}
		#region Properties
		protected virtual void SaveSkins() {
			foreach(SkinItem item in this.Items) {
				item.Save(SkinLocation);
			}
		}
		protected virtual void LoadSkins() {
			foreach(SkinItem item in this.Items) {
				item.Load(SkinLocation);
			}
		}
		public bool IsEmpty { get { return this == EmptyProject; } }
		public bool ReadOnly { get { return IsEmpty; } }
		public bool CanSave { get { return !IsEmpty && Location != "" && Name != ""; } }
		public string Location { get { return location; } set { location = value; } }
		public string Name { get { return name; } set { name = value; } }
		public string AssemblyName { get { return assemblyName; } set { assemblyName = value; } }
		public string ClassName { get { return className; } set { className = value; } }
		public string ExtraNamespace { get { return extraNamespace; } set { extraNamespace = value; } }
		#endregion
		public void SetDirty() {
			Dirty = true;
		}
		bool dirty;
		protected bool Dirty {
			get { return dirty; }
			set {
				// A repeated value raises no event, and the empty project's state never changes.
				if(Dirty == value || IsEmpty) return;
				dirty = value;
				OnDirtyChanged();
			}
		}
		SkinItemCollection items;
		public SkinItemCollection Items { get { return items; } }
		public bool IsDirty { get { return Dirty; } }
		protected void OnDirtyChanged() {
			if(DirtyChanged != null) DirtyChanged(this, EventArgs.Empty);
		}
		public SkinProject Clone() {
			SkinProject project = new SkinProject();
			project.Name = Name;
			project.Location = Location;
			project.AssemblyName = AssemblyName;
			project.ClassName = ClassName;
			project.ExtraNamespace = ExtraNamespace;
			foreach(SkinItem item in this.Items) {
				// Builds a plain SkinProject, but the items come from this object's CreateSkinItem
				// and are given the same container. Every copy is marked not predefined, and the
				// clone starts dirty, as any new project does.
				project.Items.Add(CreateSkinItem(item.SkinItemName, item.TemplateSkinName, item.SkinMaskColor, item.SkinMaskColor2, item.Container, false));
			}
			return project;
		}
		public void Assign(SkinProject prj) {
			Assign(prj, false);
		}
		public void Assign(SkinProject prj, bool keepPredefined) {
			this.Name = prj.Name;
			this.Location = prj.Location;
			this.AssemblyName = prj.AssemblyName;
			this.ClassName = prj.ClassName;
			this.ExtraNamespace = prj.ExtraNamespace;
			this.Items.Clear();
			foreach(SkinItem item in prj.Items) {
				// A renamed item's container is already registered under its new name
				// (SkinItem.Rename).
				SkinItem newItem = CreateSkinItem(item.SkinItemName, item.TemplateSkinName, item.SkinMaskColor, item.SkinMaskColor2, item.Container, keepPredefined && item.IsPredefined);
				this.Items.Add(newItem);
			}
			SetDirty();
		}
	}
}
