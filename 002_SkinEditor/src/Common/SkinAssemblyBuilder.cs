using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using DevExpress.Skins;

namespace SkinEditor {
    /// <summary>
    /// What a skin assembly is built from: the assembly name, the namespace and class of the
    /// public type users pass to typeof(...) when registering it, the project name and the version.
    /// An empty namespace falls back to the assembly name, an empty class name to the project name.
    /// </summary>
    public class SkinAssemblyBuilderArgs {
        public const string DefaultVersion = "1.0.0.0";
        public SkinAssemblyBuilderArgs(string assemblyName, string className, string extraNamespace, string projectName)
            : this(assemblyName, className, extraNamespace, projectName, DefaultVersion) {
        }
        public SkinAssemblyBuilderArgs(string assemblyName, string className, string extraNamespace, string projectName, string version) {
            ProjectName = projectName ?? string.Empty;
            AssemblyName = string.IsNullOrEmpty(assemblyName) ? ProjectName : assemblyName;
            ClassName = string.IsNullOrEmpty(className) ? SkinBaseBuilder.ToIdentifier(ProjectName) : className;
            Namespace = string.IsNullOrEmpty(extraNamespace) ? SkinBaseBuilder.ToNamespace(AssemblyName) : extraNamespace;
            Version = string.IsNullOrEmpty(version) ? DefaultVersion : version;
        }
        public string AssemblyName { get; private set; }
        public string ClassName { get; private set; }
        public string Namespace { get; private set; }
        public string ProjectName { get; private set; }
        public string Version { get; private set; }
        public string AsmFileName { get { return AssemblyName + ".dll"; } }
        public string FullClassName { get { return Namespace + "." + ClassName; } }
    }

    /// <summary>
    /// Shared part of the builders: every skin item of a project is written with the blob
    /// serializer (a "&lt;name&gt;.skin.xml" and a "&lt;name&gt;.blob" file per skin) into a
    /// temporary folder, from which the builders take the files.
    /// </summary>
    public abstract class SkinBaseBuilder {
        protected const string SkinXmlExtension = ".skin.xml";
        protected const string BlobExtension = ".blob";
        /// <summary>
        /// The file and resource name of a skin: the skin name with characters a file name cannot
        /// hold replaced by '_'.
        /// </summary>
        public static string GetResourceSkinName(string skinItemName) {
            if(string.IsNullOrEmpty(skinItemName))
                return string.Empty;
            StringBuilder result = new StringBuilder(skinItemName);
            foreach(char c in Path.GetInvalidFileNameChars())
                result.Replace(c, '_');
            return result.Replace('\\', '_').Replace('/', '_').ToString();
        }
        internal static string ToIdentifier(string name) {
            StringBuilder result = new StringBuilder();
            foreach(char c in name ?? string.Empty)
                result.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            if(result.Length == 0 || char.IsDigit(result[0]))
                result.Insert(0, '_');
            return result.ToString();
        }
        internal static string ToNamespace(string name) {
            string[] parts = (name ?? string.Empty).Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if(parts.Length == 0)
                return ToIdentifier(name);
            for(int i = 0; i < parts.Length; i++)
                parts[i] = ToIdentifier(parts[i]);
            return string.Join(".", parts);
        }
        /// <summary>
        /// A skin's exported files; Name is its resource name.
        /// </summary>
        protected class SkinData {
            public string Name;
            public byte[] SkinXml;
            public byte[] Blob;
        }
        /// <summary>
        /// Exports every loaded skin item of the project and reads the files back. Items without a
        /// loaded skin are skipped.
        /// </summary>
        protected List<SkinData> ExportSkins(SkinProject project) {
            List<SkinData> result = new List<SkinData>();
            string tempFolder = Path.Combine(Path.GetTempPath(), "SkinEditorBuild_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempFolder);
            try {
                foreach(SkinItem item in project.Items) {
                    if(item.Container == null)
                        continue;
                    item.OptimizeBeforeSave();
                    new SkinBlobSerializer().ExportAllProducts(tempFolder, item.SkinItemName);
                    string xmlFile = FindFile(tempFolder, item.SkinItemName, SkinXmlExtension);
                    string blobFile = FindFile(tempFolder, item.SkinItemName, BlobExtension);
                    if(xmlFile == null || blobFile == null)
                        continue;
                    result.Add(new SkinData() {
                        Name = GetResourceSkinName(item.SkinItemName),
                        SkinXml = File.ReadAllBytes(xmlFile),
                        Blob = File.ReadAllBytes(blobFile)
                    });
                }
            }
            finally {
                try {
                    Directory.Delete(tempFolder, true);
                }
                catch(IOException) {
                }
                catch(UnauthorizedAccessException) {
                }
            }
            return result;
        }
        /// <summary>
        /// The serializer writes "SkinData\&lt;name in lower case&gt;&lt;extension&gt;"; the file is
        /// looked up by name without regard to case or folder.
        /// </summary>
        static string FindFile(string folder, string skinName, string extension) {
            string fileName = skinName + extension;
            foreach(string file in Directory.GetFiles(folder, "*" + extension, SearchOption.AllDirectories)) {
                if(string.Equals(Path.GetFileName(file), fileName, StringComparison.OrdinalIgnoreCase))
                    return file;
            }
            return null;
        }
    }

    /// <summary>
    /// Builds "&lt;SkinLocation&gt;\&lt;AssemblyName&gt;.dll": a library holding the public class
    /// &lt;Namespace&gt;.&lt;ClassName&gt; and, as embedded resources, the "&lt;Namespace&gt;.&lt;skin&gt;.skin.xml"
    /// and "&lt;Namespace&gt;.&lt;skin&gt;.blob" of every skin of the project, which
    /// SkinManager.RegisterAssembly reads back.
    /// </summary>
    public class SkinAssemblyBuilder : SkinBaseBuilder {
        public SkinAssemblyBuilder(SkinAssemblyBuilderArgs args) {
            Args = args;
        }
        public SkinAssemblyBuilderArgs Args { get; private set; }
        /// <summary>
        /// Returns true when the assembly file was written.
        /// </summary>
        public virtual bool Generate(SkinProject project) {
            if(project == null || Args == null)
                return false;
            List<SkinData> skins = ExportSkins(project);
            if(skins.Count == 0)
                return false;
            string folder = project.SkinLocation;
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, Args.AsmFileName);
            if(File.Exists(fileName))
                File.Delete(fileName);
            Version version;
            AssemblyName assemblyName = new AssemblyName(Args.AssemblyName);
            assemblyName.Version = System.Version.TryParse(Args.Version, out version) ? version : new Version(1, 0, 0, 0);
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, folder);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(Args.AssemblyName, Args.AsmFileName);
            TypeBuilder typeBuilder = moduleBuilder.DefineType(Args.FullClassName, TypeAttributes.Public | TypeAttributes.Class);
            typeBuilder.DefineDefaultConstructor(MethodAttributes.Public);
            typeBuilder.CreateType();
            foreach(SkinData skin in skins) {
                string prefix = Args.Namespace + "." + skin.Name;
                moduleBuilder.DefineManifestResource(prefix + SkinXmlExtension, new MemoryStream(skin.SkinXml), ResourceAttributes.Public);
                moduleBuilder.DefineManifestResource(prefix + BlobExtension, new MemoryStream(skin.Blob), ResourceAttributes.Public);
            }
            assemblyBuilder.Save(Args.AsmFileName);
            return File.Exists(fileName);
        }
    }

    /// <summary>
    /// The skin assembly built from the blob form of the skins (the form every current project
    /// is built with).
    /// </summary>
    public class SkinBlobAssemblyBuilder : SkinAssemblyBuilder {
        public SkinBlobAssemblyBuilder(SkinAssemblyBuilderArgs args) : base(args) {
        }
    }

    /// <summary>
    /// Writes "&lt;folder&gt;\&lt;skin&gt;.skin.xml" and "&lt;folder&gt;\&lt;skin&gt;.blob" for every skin of the
    /// project, to be embedded by hand into an application and loaded with SkinBlobXmlCreator.
    /// </summary>
    public class SkinBlobResourcesBuilder : SkinBaseBuilder {
        readonly string folder;
        public SkinBlobResourcesBuilder(string folder) {
            this.folder = folder;
        }
        public bool Generate(SkinProject project) {
            if(project == null || string.IsNullOrEmpty(folder))
                return false;
            List<SkinData> skins = ExportSkins(project);
            Directory.CreateDirectory(folder);
            foreach(SkinData skin in skins) {
                File.WriteAllBytes(Path.Combine(folder, skin.Name + SkinXmlExtension), skin.SkinXml);
                File.WriteAllBytes(Path.Combine(folder, skin.Name + BlobExtension), skin.Blob);
            }
            return skins.Count > 0;
        }
    }
}
