/*
 * Keeps a most-recently-used list of file names, with pinned entries, and writes it to an XML file
 * after each change. The constructor reads the file into the static MRUList, creating the file
 * first if needed. The list keeps pinned entries ahead of unpinned ones, with the newest unpinned
 * entry first among those. The edit methods keep that order and then call SaveToMRUFile.
 */
using DevExpress.Utils.Serializing;
using SkinEditor.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkinEditor.Services {
    public class MRUFileInfo {
        System.IO.FileInfo fileInfoCore;
        public System.IO.FileInfo FileInfo {
            get {
                // Built once on first access; it stays null while FileName is empty and is not
                // rebuilt if FileName changes later.
                if (fileInfoCore == null && !string.IsNullOrEmpty(FileName))
                    fileInfoCore = new System.IO.FileInfo(FileName);
                return fileInfoCore;
            }
        }
        [XtraSerializableProperty]
        public string FileName { get; set; }
        [XtraSerializableProperty]
        public bool IsPinned { get; set; }
    }

    public class MRUManagerService : IMRUManagerService {
        static XmlXtraSerializer serializer = new XmlXtraSerializer();
        public static int MaxMRUCount = 9;
        /// <summary>
        /// Static and public, so every instance shares it, and each constructor replaces it with
        /// the file's contents.
        /// </summary>
        public static List<MRUFileInfo> MRUList = new List<MRUFileInfo>();
        class FakeForXMLSave {
            public FakeForXMLSave() {
                MRUList = new List<MRUFileInfo>();
            }
            internal object XtraFindMRUListItem(XtraItemEventArgs e) {
                MRUFileInfo mruInfo = new MRUFileInfo();
                MRUList.Add(mruInfo);
                return mruInfo;
            }
            [XtraSerializableProperty(XtraSerializationVisibility.Collection, false, true, true)]
            public List<MRUFileInfo> MRUList { get; set; }
        }
        public MRUManagerService() {
            bool fileExists = false;
            FileSaveHelper.CreateIfNotExist(FileSaveHelper.MruFileLocation, out fileExists);
            if(!fileExists) {
                serializer.SerializeObject(new FakeForXMLSave() {
                    MRUList = MRUList
                }, FileSaveHelper.MruFileLocation, "SkinEditor");
            }
            FakeForXMLSave fakeForXMLSave = new FakeForXMLSave();
            try {
                serializer.DeserializeObject(fakeForXMLSave, FileSaveHelper.MruFileLocation, "SkinEditor");
            }
            catch {
                // On a read error the file is rewritten from the list as it stood before this
                // load.
                serializer.SerializeObject(new FakeForXMLSave() {
                    MRUList = MRUList
                }, FileSaveHelper.MruFileLocation, "SkinEditor");
            }
            MRUList = fakeForXMLSave.MRUList;
        }

        MRUFileInfo FindInExistList(string fileName) {
            return MRUList.Where(e => e.FileName == fileName).FirstOrDefault();
        }

        /// <summary>
        /// IsPinned is not changed here; the entry is only moved to the border between pinned and
        /// unpinned entries.
        /// </summary>
        public void PinnedChanged(string fileName) {
            MRUFileInfo mruInfo = FindInExistList(fileName);
            if(mruInfo == null)
                return;
            MRUList.Remove(mruInfo);
            // The count is taken after removal: for [P1, P2, U1, X] where X is now pinned, X moves
            // to index 2, giving [P1, P2, X, U1].
            int index = MRUList.Count(q => q.IsPinned);
            MRUList.Insert(index, mruInfo);
            SaveToMRUFile();
        }

        public void AddItem(string fileName) {
            MRUFileInfo mruInfo = FindInExistList(fileName) ?? new MRUFileInfo() {
                FileName = fileName,
                IsPinned = false
            };
            // A pinned entry that already exists keeps its place, and the file is not written.
            if(MRUList.Contains(mruInfo)) {
                if(mruInfo.IsPinned)
                    return;
                MRUList.Remove(mruInfo);
            }

            int index = MRUList.Count(q => q.IsPinned);
            MRUList.Insert(index, mruInfo);

            // Because pinned entries come first, finding any unpinned entry means the last entry
            // is unpinned, and that entry is removed: with 10 entries and MaxMRUCount 9, index 9
            // goes. If every entry scanned is pinned, nothing is removed.
            if(MRUList.Count > MaxMRUCount) {
                int c = MRUList.Count - 1;
                while(c > 0) {
                    if(!MRUList[c].IsPinned) {
                        MRUList.RemoveAt(MRUList.Count - 1);
                        break;
                    }
                    c--;
                }
            }
            SaveToMRUFile();
        }
        public void Remove(string fileName) {
            // Only the first matching entry is removed, and the file is written even when nothing
            // matched.
            for(int i = 0; i < MRUList.Count; i++) {
                if(MRUList[i].FileName == fileName) {
                    MRUList.RemoveAt(i);
                    break;
                }
            }
            SaveToMRUFile();
        }
        public void SaveToMRUFile() {
            serializer.SerializeObject(new FakeForXMLSave() {
                MRUList = MRUList
            }, FileSaveHelper.MruFileLocation, "SkinEditor");
        }
    }
}
