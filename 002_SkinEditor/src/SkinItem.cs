/*
 * Wraps DevExpress skin containers as editable skin items, and manages the image files and
 * prebuild errors the editor works with. Each SkinItem is tied to a SkinContainer registered in
 * SkinManager.Default.Skins. It gets that container from a template or from XML, adds any skins
 * and elements the template has but it lacks, and saves it through an XML or blob serializer.
 * Non-public members of DevExpress skin types are reached by reflection to rename a container,
 * re-add it to the collection, clear its creator and inject a skin into a builder. Image files are
 * cached by ImageLoaderService under their lowercase full path, and DataFileInfo keeps a size and
 * timestamp snapshot so SkinImageProvider can reload files that change on disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using SkinEditor.Common;
using SkinEditor.Services;
using Override = DevExpress.Skins;
using DevExpress.Skins.Info;

namespace SkinEditor {
	/// <summary>
	/// Ties an item name and a template name to a SkinContainer, which is set by the internal
	/// constructor or by Load and is null until then.
	/// </summary>
	public class SkinItem : ISkinProvider {
		SkinItemCollection collection;
		string skinItemName, templateSkinName;
		internal SkinContainer container;
		bool predefined;
		public SkinItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, bool predefined) {
			this.skinItemName = skinItemName;
			this.templateSkinName = templateSkinName;
			this.predefined = predefined;
			SkinMaskColor = skinMaskColor;
			SkinMaskColor2 = skinMaskColor2;
		}
		internal SkinItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, SkinContainer container, bool predefined) : this(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, predefined) {
			this.container = container;
		}
		public Color SkinMaskColor { get; set; }
		public Color SkinMaskColor2 { get; set; }
		/// <summary>
		/// Null while the item belongs to no collection.
		/// </summary>
		public SkinProject Project { get { return Collection != null ? Collection.Project : null; } }
		public SkinItemCollection Collection { get { return collection; } }
		internal void SetCollection(SkinItemCollection collection) { this.collection = collection; }
		public SkinContainer Container { get { return container; } }
		/// <summary>
		/// True when the item was flagged predefined or its container is embedded, and false when
		/// there is no container.
		/// </summary>
		public bool IsPredefined {
			get {
				if(predefined) return true;
				if(Container != null) return Container.IsEmbedded;
				return false;
			}
		}
		public string SkinItemName { get { return skinItemName; } set { skinItemName = value; } }
		/// <summary>
		/// The container is looked up under the old name before skinItemName changes. It is removed
		/// while its SkinName is still the old name, so the old key leaves the collection's name
		/// hash. It is then renamed and re-added, so it is indexed under the new name. The
		/// comparison with the current name is case-sensitive.
		/// </summary>
		public void Rename(string newName) {
			if(newName == SkinItemName) return;
			var localSkinContainer = SkinManager.Default.Skins[skinItemName];
			RemoveFromSkinCollectionContainer(localSkinContainer);
			skinItemName = newName;
			SetContainerName(localSkinContainer, skinItemName);
			AddToSkinCollectionContainer(localSkinContainer);
		}
		public string TemplateSkinName { get { return templateSkinName; } }
		string ISkinProvider.SkinName { get { return SkinItemName; } }
		public override string ToString() { return skinItemName; }
		/// <summary>
		/// Removes the container from the list and also from the collection's non-public NameHash
		/// table, keyed by its current SkinName, so it must be called before any rename.
		/// </summary>
		internal void RemoveFromSkinCollectionContainer(SkinContainer skinContainer) {
			var nameHashProperty = typeof(SkinContainerCollection).GetProperty("NameHash", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			var skinContainersNameHash = nameHashProperty.GetValue(SkinManager.Default.Skins, null) as System.Collections.Hashtable;
			SkinManager.Default.Skins.Remove(skinContainer);
			skinContainersNameHash.Remove(skinContainer.SkinName);
		}
		/// <summary>
		/// Calls the collection's non-public Add method by reflection.
		/// </summary>
		internal static void AddToSkinCollectionContainer(SkinContainer skinContainer) {
			var addMethod = typeof(SkinContainerCollection).GetMethod("Add", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			addMethod.Invoke(SkinManager.Default.Skins, new object[] { skinContainer });
		}
		void SetContainerName(SkinContainer skinContainer, string newName) {
			var setSkinNameMethod = typeof(SkinContainer).GetMethod("SetSkinName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			setSkinNameMethod.Invoke(skinContainer, new object[] { newName });
		}
		/// <summary>
		/// Does nothing when the non-public method cannot be found. Save calls it with null after
		/// exporting.
		/// </summary>
		protected void SetCreator(SkinContainer container, SkinCreator creator) {
			var setCreatorMethod = typeof(SkinContainer).GetMethod("SetCreator", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			if(setCreatorMethod != null)
				setCreatorMethod.Invoke(container, new object[] { creator });
		}
		/// <summary>
		/// Runs SolidImageOptimizer on every element of every skin in the container, and does
		/// nothing when there is no container.
		/// </summary>
		void OptimizeSolidColors() {
			var container = Container;
			if(container == null) return;
			foreach(Skin skin in container.GetSkins()) {
				foreach(SkinElement element in skin.GetElements()) {
					var result = new SolidImageOptimizer(element, element.Info);
					result.Optimize();
				}
			}
		}
		/// <summary>
		/// Records the hash of the default palette's custom palette, then detaches it while the
		/// skins are optimized and exported. Afterwards it reattaches the CustomSvgPalettes entry
		/// whose value has the same hash. When no hash was recorded, or no entry matches, the
		/// palette stays detached.
		/// </summary>
		public virtual void Save(string skinLocation) {
			if(Container == null) return;
			// Fills in any product skins the container lacks before the export, so every
			// SkinProductId has a skin.
			CheckMissedSkin();
			var skin = Container.CommonSkin;
			var palette = skin.SvgPalettes[Skin.DefaultSkinPaletteName];
			var hashCode = MayBe.Get(palette, x => x.GetCustomPaletteHashCode(), default(int?));
			MayBe.Do(palette, x => x.SetCustomPalette(null, false));
			OptimizeBeforeSave();
			var serializer = new SkinXmlSerializerEx();
			serializer.ExportAllProducts(skinLocation, SkinItemName, GetDirectoryName());
			SetCreator(Container, null);
			if(hashCode.HasValue) {
				var svgPalette = skin.CustomSvgPalettes.FirstOrDefault(x => x.Value.GetHashCode() == hashCode).Value;
				if(svgPalette != null)
					MayBe.Do(palette, x => x.SetCustomPalette(svgPalette, false));
			}
		}
		/// <summary>
		/// For each SkinProductId value with no skin in the container, adds the skin that
		/// SkinManager returns for that product under the container's name.
		/// </summary>
		void CheckMissedSkin() {
			foreach(object value in Enum.GetValues(typeof(SkinProductId))) {
				if(Container.GetSkin(value) == null)
					Container.AddMissedSkin(value, SkinManager.Default.GetSkin(value, Container.SkinName));
			}
		}
		protected internal void OptimizeBeforeSave() {
			OptimizeSolidColors();
		}
		/// <summary>
		/// For each scale factor, an existing scaled entry gets any missing image or glyph copied
		/// from the base info at scale k. If both are still null, the entry is regenerated. A
		/// missing entry is generated outright.
		/// </summary>
		void CreateIfNotExistAndUpdateHDPIImages() {
			var skins = Container.GetSkins();
			foreach(Skin skin in skins) {
				var elements = skin.GetElements();
				foreach(SkinElement element in elements) {
					foreach(float k in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
						if(element.ScaledInfo.ContainsKey(k)) {
							if(element.ScaledInfo[k].ImageCore == null && element.Info.ImageCore != null) element.ScaledInfo[k].Image = DpiImageHelper.CopySkinImage(element.Info.ImageCore, k, true);
							if(element.ScaledInfo[k].GlyphCore == null && element.Info.GlyphCore != null) element.ScaledInfo[k].Glyph = DpiImageHelper.CopySkinGlyph(element.Info.GlyphCore, k, true);
							if(element.ScaledInfo[k].ImageCore == null && element.ScaledInfo[k].GlyphCore == null) {
								element.GenerateAndReplaceOwnScaledInfo(k, true);
							}
						}
						else element.GenerateAndReplaceOwnScaledInfo(k, true);
					}
				}
			}
		}
		/// <summary>
		/// Sets each existing scaled image's size to the base image size scaled by k. Elements with
		/// no base image, or with an empty base size, are skipped.
		/// </summary>
		void UpdateImageSizeForAllSolidColorsImages() {
			var skins = Container.GetSkins();
			foreach(Skin skin in skins) {
				var elements = skin.GetElements();
				foreach(SkinElement element in elements) {
					foreach(float k in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
						if(element.ScaledInfo.ContainsKey(k)) {
							if(element.Info.Image == null) continue;
							if(element.Info.Image.ImageSize.IsEmpty) continue;
#pragma warning disable 618
							element.ScaledInfo[k].ImageCore.ImageSize = DevExpress.Utils.ScaleUtils.ScaleSize(element.Info.Image.ImageSize, false, k, 2d);
#pragma warning restore 618
						}
					}
				}
			}
		}
		/// <summary>
		/// The SVG test does not depend on k, so UpdateScaledInfoTotal runs once per scale factor
		/// for each element that has an SVG image or glyph.
		/// </summary>
		void KillAndRepaintHDPIImages() {
			var container = Container;
			var skins = container.GetSkins();
			foreach(Skin skin in skins) {
				var elements = skin.GetElements();
				foreach(SkinElement element in elements) {
					foreach(float k in SolidImageOptimizer.ScaledFactorsToGenerateHDPIImages) {
						if(((element.HasImage && element.Image.HasSvgImage) || (element.Glyph != null && element.Glyph.HasSvgImage)))
							ImageAndGlyphHelper.UpdateScaledInfoTotal(element);
					}
				}
			}
		}
		public virtual SkinPrebuildState CheckPrebuildState(string skinLocation) {
			return SkinEditorPrebuildUtil.GetState(skinLocation, GetDirectoryName());
		}
		/// <summary>
		/// Only predefined items replace spaces with underscores, so "My Skin" maps to "My_Skin";
		/// other names are used as they are.
		/// </summary>
		public virtual string GetDirectoryName() {
			return IsPredefined ? SkinItemName.Replace(" ", "_") : SkinItemName;
		}
		/// <summary>
		/// Reads &lt;skinLocation&gt;/&lt;directory name&gt;/skin.xml. Load then looks up the
		/// resulting container by SkinItemName.
		/// </summary>
		protected virtual void LoadFromXml(string skinLocation) {
			var skinPath = Path.Combine(skinLocation, GetDirectoryName());
			SkinLoader.LoadFromXml(Path.Combine(skinPath, "skin.xml"));
		}
		/// <summary>
		/// Replaces the container with whatever is registered under SkinItemName, which may be
		/// null, before the upgrade step runs.
		/// </summary>
		public void Load(string skinLocation) {
			LoadFromXml(skinLocation);
			container = SkinManager.Default.Skins[SkinItemName];
			OnLoaded();
		}
		/// <summary>
		/// Only resolves a container when none is set. If the names match, the template container
		/// itself is used, so edits go to it. Otherwise a deep clone under the item's name is
		/// loaded. If the template is missing, the container stays null and OnLoaded returns early.
		/// </summary>
		public void Load() {
			if(container == null) {
				var templateSkinContainer = SkinManager.Default.Skins[TemplateSkinName];
				if(TemplateSkinName == SkinItemName)
					container = templateSkinContainer;
				else if(templateSkinContainer != null) {
					container = templateSkinContainer.DeepClone(SkinItemName, true);
					container.Load();
				}
			}
			OnLoaded();
		}
		/// <summary>
		/// Brings a non-predefined item up to date with its template, resolved through
		/// GetValidSkinName. It is skipped when either container is missing or both have the same
		/// SkinName. Project.Upgraded is set only when a skin or element was added.
		/// </summary>
		protected internal virtual void OnLoaded() {
			if(IsPredefined) {
				return;
			}

			bool isUpgraded = false;
			SkinContainer templateContainer = SkinManager.Default.Skins[SkinManager.Default.GetValidSkinName(TemplateSkinName)];
			if(templateContainer == null || Container == null || templateContainer.SkinName == Container.SkinName)
				return;
			templateContainer.Load();
			IDictionaryEnumerator enumerator = templateContainer.GetDictionaryEnumerator();
			while(enumerator.MoveNext()) {
				DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
				var skin = Container.GetSkin(entry.Key);
				// A skin whose Cloned is set counts as missing and is replaced by a fresh clone of
				// the template skin.
				if(skin != null && skin.Cloned != null)
					skin = null;
				Skin templateSkin = entry.Value as Skin;
				if(skin == null) {
					isUpgraded = true;
					skin = templateSkin.Clone(Container.SkinName) as Skin;
					// The clone is injected into the builder by reflection, so registering the
					// builder places this clone in the container.
					var builder = new SkinBuilder(Container.SkinName);
					SetSkin(builder, skin);
					Container.RegisterSkin(entry.Key, builder);
				}
				var templateElements = templateSkin.GetElements();
				foreach(SkinElement element in templateElements) {
					// Elements are matched by ElementName, and any template element the skin lacks
					// is copied in.
					var skinElement = skin[element.ElementName];
					if(skinElement == null) {
						isUpgraded = true;
						skinElement = element.Copy(skin);
						skin.AddElement(skinElement);
					}
					// Copies OptAllowTouch only when the template element has it and this element
					// does not. This alone does not mark the project upgraded.
					if(!skinElement.Properties.ContainsProperty(Skin.OptAllowTouch) && element.Properties.ContainsProperty(Skin.OptAllowTouch)) {
						skinElement.Properties[Skin.OptAllowTouch] = element.Properties.GetBoolean(Skin.OptAllowTouch);
					}
				}
			}
			if(isUpgraded && Project != null)
				Project.Upgraded = true;
		}
		/// <summary>
		/// Writes the builder's non-public "skin" field.
		/// </summary>
		void SetSkin(SkinBuilder builder, Skin skin) {
			typeof(SkinBuilder).GetField("skin", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(builder, skin);
		}
	}
	/// <summary>
	/// Creates blob-backed items for projects with the .skinblob extension.
	/// </summary>
	public class SkinBlobProject : SkinProject {
		protected override SkinItem CreateSkinItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, DevExpress.Skins.SkinContainer container, bool predefined) {
			return new SkinBlobItem(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, container, predefined);
		}
		public override string ProjectExt { get { return ".skinblob"; } }
	}
	public class SkinBlobItem : SkinItem {
		public SkinBlobItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, bool predefined) : base(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, predefined) { }
		internal SkinBlobItem(string skinItemName, string templateSkinName, Color skinMaskColor, Color skinMaskColor2, SkinContainer container, bool predefined) : base(skinItemName, templateSkinName, skinMaskColor, skinMaskColor2, container, predefined) { }
		/// <summary>
		/// Follows the same palette steps as the base Save, but skips CheckMissedSkin and exports
		/// without a directory name. Any exception is shown in a message box instead of being
		/// thrown. If the export throws, the palette is not reattached.
		/// </summary>
		public override void Save(string skinLocation) {
			if(Container == null) return;
			try {
				var skin = Container.CommonSkin;
				var palette = skin.SvgPalettes[Skin.DefaultSkinPaletteName];
				var hashCode = MayBe.Get(palette, x => x.GetCustomPaletteHashCode(), default(int?));
				MayBe.Do(palette, x => x.SetCustomPalette(null, false));
				OptimizeBeforeSave();
				var serializer = new SkinBlobSerializer();
				serializer.ExportAllProducts(skinLocation, SkinItemName);
				SetCreator(Container, null);
				if(hashCode.HasValue) {
					var svgPalette = skin.CustomSvgPalettes.FirstOrDefault(x => x.Value.GetHashCode() == hashCode).Value;
					if(svgPalette != null)
						MayBe.Do(palette, x => x.SetCustomPalette(svgPalette, false));
				}
			} catch(Exception e) {
				SkinMessageBoxService.ShowMessage(e.Message.ToString(), null, Localization.SkinEditorLocalizer.GetString(Localization.SkinEditorStringId.OK), null, null, false, false);
			}
		}
		/// <summary>
		/// Reads SkinData/&lt;lowercase name&gt;.skin.xml and the matching .blob, so "My Skin"
		/// gives "my skin.skin.xml" and "my skin.blob".
		/// </summary>
		protected override void LoadFromXml(string skinLocation) {
			var xmlFile = Path.Combine(skinLocation, "SkinData", SkinItemName.ToLowerInvariant() + ".skin.xml");
			var blobFile = Path.Combine(skinLocation, "SkinData", SkinItemName.ToLowerInvariant() + ".blob");
			SkinLoader.BlobLoadFromXml(xmlFile, blobFile, null);
		}
		/// <summary>
		/// Reports a valid state without checking any files.
		/// </summary>
		public override SkinPrebuildState CheckPrebuildState(string skinLocation) {
			return new ValidSkinProjectPrebuildState();
		}
	}
	public class SkinXmlSerializerEx : SkinXmlSerializer {
		/// <summary>
		/// Treats an image as already present when its provider's file is the destination file.
		/// Full paths are compared in lowercase; all other cases go to the base check.
		/// </summary>
		protected override bool CompareImageCore(SkinImage image, string destPath, string file) {
			var provider = image.ImageProvider as SkinImageProvider;
			if(provider != null && Path.GetFullPath(provider.DataInfo.FileName).ToLowerInvariant() == Path.GetFullPath(Path.Combine(destPath, file)).ToLowerInvariant()) {
				return true;
			}
			return base.CompareImageCore(image, destPath, file);
		}
	}
	/// <summary>
	/// Holds loaded file data together with the size and timestamps read at the last
	/// UpdateFileInfo.
	/// </summary>
	public class DataFileInfo {
		object data;
		ImageLoaderService owner;
		string fileName;
		public int Size;
		public DateTime CreationTime, LastWriteTime;
		public DataFileInfo(ImageLoaderService owner, string fileName, object data) {
			this.owner = owner;
			this.fileName = fileName;
			this.data = data;
		}
		protected ImageLoaderService Owner { get { return owner; } }
		public object Data { get { return data; } set { data = value; } }
		public string FileName { get { return fileName; } set { fileName = value; } }
		/// <summary>
		/// Reloads and returns true when the file exists and its length, creation time or last
		/// write time differs from the snapshot. It returns false when the file is missing or
		/// unchanged.
		/// </summary>
		public virtual bool Reload() {
			if(File.Exists(FileName)) {
				FileInfo info = new FileInfo(FileName);
				if((info.Length != Size) || (info.CreationTime != CreationTime) || (info.LastWriteTime != LastWriteTime)) {
					ReloadCore(); return true;
				}
			}
			return false;
		}
		protected virtual void ReloadCore() {
			if(Owner != null)
				Owner.Reload(this);
		}
		/// <summary>
		/// Errors are swallowed, so the previous snapshot stays in place.
		/// </summary>
		public virtual void UpdateFileInfo() {
			try {
				if(File.Exists(FileName)) {
					FileInfo info = new FileInfo(FileName);
					CreationTime = info.CreationTime;
					LastWriteTime = info.LastWriteTime;
					Size = (int)info.Length;
				}
			} catch {
			}
		}
	}
	/// <summary>
	/// Caches DataFileInfo objects by lowercase full path, so relative or differently cased paths
	/// to the same file share one entry.
	/// </summary>
	public class ImageLoaderService {
		static ImageLoaderService defaultService;
		Hashtable files;
		public static ImageLoaderService DefaultService {
			get {
				if(defaultService == null) defaultService = new ImageLoaderService();
				return defaultService;
			}
		}
		public ImageLoaderService() {
			this.files = new Hashtable();
		}
		protected Hashtable Files { get { return files; } }
		protected internal void Reset() {
			Files.Clear();
		}
		/// <summary>
		/// A file that cannot be loaded is not cached, so each later call tries again.
		/// </summary>
		public DataFileInfo GetFile(string fileName) {
			string s = Path.GetFullPath(fileName).ToLowerInvariant();
			if(Files.ContainsKey(s)) return Files[s] as DataFileInfo;
			DataFileInfo info = CreateInfo(s, null);
			if(info != null) Files[s] = info;
			return info;
		}
		/// <summary>
		/// Uses the supplied data instead of reading the file, but only when the file exists. A
		/// cached entry is returned even if it holds different data.
		/// </summary>
		public DataFileInfo GetFileEx(object data, string fileName) {
			string s = Path.GetFullPath(fileName).ToLowerInvariant();
			if(Files.ContainsKey(s)) return Files[s] as DataFileInfo;
			DataFileInfo info = CreateInfo(s, data);
			if(info != null) Files[s] = info;
			return info;
		}
		/// <summary>
		/// With no contents given, the file is read; with contents given, the file must still
		/// exist. A null result means nothing is cached.
		/// </summary>
		protected virtual DataFileInfo CreateInfo(string fileName, object contents) {
			if(contents == null)
				contents = LoadFileContents(fileName);
			else if(!File.Exists(fileName)) return null;
			if(contents == null) return null;
			DataFileInfo res = new DataFileInfo(this, fileName, contents);
			res.UpdateFileInfo(); return res;
		}
		/// <summary>
		/// Reads the whole file into memory and builds the Image from a MemoryStream, so the file
		/// handle is closed while the image still has a stream to read from.
		/// </summary>
		protected virtual object LoadFileContents(string fileName) {
			if(!File.Exists(fileName)) return null;
			FileStream s = File.OpenRead(fileName);
			var bytes = new byte[s.Length];
			s.Read(bytes, 0, bytes.Length);
			s.Close();
			MemoryStream mem = new MemoryStream(bytes, 0, bytes.Length, false);
			return Image.FromStream(mem);
		}
		/// <summary>
		/// The data and snapshot change only when the new load succeeds. On failure both stay as
		/// they were, so the next Reload sees the file as changed again.
		/// </summary>
		protected internal void Reload(DataFileInfo info) {
			object obj = LoadFileContents(info.FileName);
			if(obj != null) {
				info.Data = obj;
				info.UpdateFileInfo();
			}
		}
	}
	public class SkinImageProvider : Override.ISkinImageProvider {
		DataFileInfo dataInfo;
		SkinImage image;
		public SkinImageProvider(SkinImage image, DataFileInfo info) {
			this.dataInfo = info;
			this.image = image;
		}
		protected string Path { get; set; }
		public DataFileInfo DataInfo { get { return dataInfo; } }
		/// <summary>
		/// When data is null, a provider for Path may replace this one on the image, but the value
		/// returned still comes from this instance's DataInfo.
		/// </summary>
		public virtual Image GetImage() {
			if(DataInfo.Data == null) UpdateDataInfo();
			return DataInfo.Data as Image;
		}
		public virtual bool CheckReload() {
			if(DataInfo.Data == null) UpdateDataInfo();
			return DataInfo.Reload();
		}
		/// <summary>
		/// Providers are equal only when they share the same DataFileInfo instance. The cache gives
		/// one instance per path until Reset.
		/// </summary>
		bool Override.ISkinImageProvider.Equals(Override.ISkinImageProvider provider) {
			SkinImageProvider imageProvider = provider as SkinImageProvider;
			return imageProvider != null && imageProvider.DataInfo == DataInfo;
		}
		void Override.ISkinImageProvider.UpdateProviderInfo(string newPath) {
			Path = newPath;
		}
		void UpdateDataInfo() {
			DataFileInfo info = ImageLoaderService.DefaultService.GetFile(Path);
			if(info != null && info != DataInfo)
				image.SetImageProvider(new SkinImageProvider(image, info));
		}
		/// <summary>
		/// Looks the file up again in the default service, which returns the cached instance unless
		/// the cache was reset.
		/// </summary>
		Override.ISkinImageProvider Override.ISkinImageProvider.Copy() {
			return new SkinImageProvider(image, ImageLoaderService.DefaultService.GetFile(DataInfo.FileName));
		}
		void Override.ISkinImageProvider.Clear() { }
	}
	public class StaticFolders {
		public static string ImageFolder = string.Empty;
		public static string ProjectFolder = string.Empty;
	}
	public static class Utility {
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern bool SetProcessWorkingSetSize(IntPtr handle, int minimumWorkingSetSize,
			int maximumWorkingSetSize);
		/// <summary>
		/// Runs a second collection to reclaim objects released by finalizers. Passing -1 for both
		/// sizes asks Windows to trim the process working set.
		/// </summary>
		public static void CheckHeap() {
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
		}
	}
	public static class SkinEditorHelper {
		/// <summary>
		/// Returns the non-public CustomProperties table, or null for null input.
		/// </summary>
		public static Hashtable GetHash(SkinCustomProperties properties) {
			if(properties == null) return null;
			return typeof(SkinCustomProperties).GetProperty("CustomProperties", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(properties, null) as Hashtable;
		}
	}
	/// <summary>
	/// Separates access failures from lock failures found before a build.
	/// </summary>
	public abstract class FileSystemEntryPrebuildErrorBase {
		public abstract bool AccessError { get; }
		public abstract bool LockError { get; }
	}
	/// <summary>
	/// A file lock error with the names of the processes that hold the file. The list is created on
	/// the first AddProcess call.
	/// </summary>
	public class FilePrebuildError : FileSystemEntryPrebuildErrorBase {
		string file;
		List<string> processList;
		public FilePrebuildError(string file) {
			this.file = file;
		}
		public void AddProcess(string process) {
			if (processList == null)
				processList = new List<string>();
			processList.Add(process);
		}
		/// <summary>
		/// Returns null when no process was added. Otherwise it returns a read-only view over the
		/// live list.
		/// </summary>
		public virtual ReadOnlyCollection<string> GetProcessList() {
			return processList == null ? null : new ReadOnlyCollection<string>(processList);
		}
		public string File { get { return file; } }
		public override bool AccessError { get { return false; } }
		public override bool LockError { get { return true; } }
	}
	/// <summary>
	/// An access failure on the given directory.
	/// </summary>
	public class DirectoryAccessPrebuildError : FileSystemEntryPrebuildErrorBase {
		string dir;
		public DirectoryAccessPrebuildError(string dir) {
			this.dir = dir;
		}
		public override bool AccessError { get { return true; } }
		public override bool LockError { get { return false; } }
		public string Dir { get { return dir; } }
	}
}
