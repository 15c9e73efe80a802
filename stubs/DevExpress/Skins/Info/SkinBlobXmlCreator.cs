// Stand-in for the DevExpress control library (DevExpress.Skins.Info), written from this program's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DevExpress.Skins.Info {
	/// <summary>A skin carried as "&lt;prefix&gt;&lt;name&gt;.skin.xml" and "&lt;prefix&gt;&lt;name&gt;.blob" resources of an assembly; without them it gets the content of the built-in basic skin.</summary>
	public partial class SkinBlobXmlCreator : SkinCreator {
		readonly string resourcePrefix;
		readonly Assembly assembly;
		public SkinBlobXmlCreator(string skinName, string resourcePrefix, Assembly assembly, object options) : base(skinName) {
			this.resourcePrefix = resourcePrefix ?? string.Empty;
			this.assembly = assembly;
		}
		protected internal override void Load(SkinContainer container) {
			if(assembly == null) return;
			string[] names;
			try { names = assembly.GetManifestResourceNames(); } catch { return; }
			string prefix = resourcePrefix.Length == 0 || resourcePrefix.EndsWith(".") ? resourcePrefix : resourcePrefix + ".";
			string lower = SkinName.ToLowerInvariant();
			string xml = names.FirstOrDefault(n => string.Equals(n, prefix + lower + ".skin.xml", StringComparison.OrdinalIgnoreCase))
				?? names.FirstOrDefault(n => n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && n.EndsWith(".skin.xml", StringComparison.OrdinalIgnoreCase));
			if(xml == null) {
				BuiltInSkins.Fill(container);
				return;
			}
			string baseName = xml.Substring(0, xml.Length - ".skin.xml".Length);
			string blob = names.FirstOrDefault(n => string.Equals(n, baseName + ".blob", StringComparison.OrdinalIgnoreCase));
			XDocument doc;
			using(Stream s = assembly.GetManifestResourceStream(xml)) doc = XDocument.Load(s);
			Dictionary<string, byte[]> files;
			using(Stream s = blob == null ? null : assembly.GetManifestResourceStream(blob)) files = SkinBlobFile.Read(s);
			SkinXmlReader.Fill(container, doc, new SkinBlobSource(files), null);
		}
	}
}
