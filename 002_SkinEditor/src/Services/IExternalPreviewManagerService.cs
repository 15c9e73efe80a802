/*
 * Loads and saves the list of external preview files as XML at a fixed location, using the
 * DevExpress XtraSerializer. The static constructor runs once: it makes sure the file exists,
 * writes an empty list if it had to create it, then reads the list back. ExternalPreviewList
 * exposes the loaded list. SaveToFile replaces the list and writes it out again.
 */
using DevExpress.Utils.Serializing;
using SkinEditor.Common;
using System.Collections.Generic;

namespace SkinEditor.Services {
    public class ExternalPreviewFileInfo {
        [XtraSerializableProperty]
        public string FullFilePath { get; set; }
        [XtraSerializableProperty]
        public string PreviewName { get; set; }
    }
    public class ExternalPreviewManagerService : IExternalPreviewManagerService {
        /// <summary>
        /// Wrapper with one serializable collection property, so the list can be written and read
        /// as the content of an object.
        /// </summary>
        class FakeForXMLSave {
            public FakeForXMLSave() {
                ExternalPreviewList = new List<ExternalPreviewFileInfo>();
            }
            /// <summary>
            /// Called by the serializer during reading to create each collection item; the new item
            /// is added to the list before its properties are filled in.
            /// </summary>
            internal object XtraFindExternalPreviewListItem(XtraItemEventArgs e) {
                ExternalPreviewFileInfo externalInfo = new ExternalPreviewFileInfo();
                ExternalPreviewList.Add(externalInfo);
                return externalInfo;
            }
            [XtraSerializableProperty(XtraSerializationVisibility.Collection, false, true, true)]
            public List<ExternalPreviewFileInfo> ExternalPreviewList { get; set; }
        }
        static XmlXtraSerializer serializer = new XmlXtraSerializer();
        static List<ExternalPreviewFileInfo> externalPreviewListCore = new List<ExternalPreviewFileInfo>();
        /// <summary>
        /// Every instance shares this static list, which is loaded once per application run.
        /// </summary>
        static ExternalPreviewManagerService() {
            bool fileExists = false;
            FileSaveHelper.CreateIfNotExist(FileSaveHelper.ExternalPreviewFileLocation,out fileExists);
            if(!fileExists) {
                serializer.SerializeObject(new FakeForXMLSave() {
                    ExternalPreviewList = externalPreviewListCore
                }, FileSaveHelper.ExternalPreviewFileLocation, "SkinEditor");
            }
            FakeForXMLSave fakeForXMLSave = new FakeForXMLSave();
            // If reading fails, the file is overwritten with the list as it stood before loading
            // (empty at this point).
            try {
                serializer.DeserializeObject(fakeForXMLSave, FileSaveHelper.ExternalPreviewFileLocation, "SkinEditor");
            }
            catch {
                serializer.SerializeObject(new FakeForXMLSave() {
                    ExternalPreviewList = externalPreviewListCore
                }, FileSaveHelper.ExternalPreviewFileLocation, "SkinEditor");
            }
            // After a failed read this still takes whatever items were created before the error.
            externalPreviewListCore = fakeForXMLSave.ExternalPreviewList;
        }
        public List<ExternalPreviewFileInfo> ExternalPreviewList { get { return externalPreviewListCore; } }
        public void SaveToFile(System.Collections.Generic.IList<ExternalPreviewFileInfo> list) {
            // The incoming list is copied, so later changes to the caller's list do not affect the
            // stored one.
            externalPreviewListCore = new List<ExternalPreviewFileInfo>(list);
            serializer.SerializeObject(new FakeForXMLSave() {
                ExternalPreviewList = externalPreviewListCore
            }, FileSaveHelper.ExternalPreviewFileLocation, "SkinEditor");
        }
    }
}
