/*
 * Builds an HTML help page for the focused tree node from element descriptions in an embedded XML
 * resource, and serves a matching embedded PNG through a custom "myprot" URL scheme. HasHelpTopic
 * takes the node's text as the name and its parent's text as the group, finds the row, registers
 * the image if the row asks for one and it exists, then writes the page into the static
 * helpFileText. DynamicBrowser registers a MyProtFactory for "myprot", whose MyProt loads the
 * resource bytes in Start and hands them out through Read.
 */
using System;
using System.Data;
using System.Reflection;
using DevExpress.XtraTreeList;
using System.Runtime.InteropServices;
using System.IO;

namespace SkinEditor {
    class HelpInfo {
        #region Fields & Constructors
        DataSet ds;
        TreeList currentTree;
        DynamicBrowser dBrowser;
        /// <summary>
        /// Shared page text: each HasHelpTopic call that finds a row rewrites it, and it stays as
        /// it was when no row matches.
        /// </summary>
        internal static string helpFileText = string.Empty;
        public HelpInfo(TreeList tl) {
            currentTree = tl;
            ds = new DataSet();
            // The resource must exist in the executing assembly, and the lookups below use only
            // its Elements table.
            ds.ReadXml(Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Help.SkinElements.xml"));
            dBrowser = new DynamicBrowser();
        }
        #endregion
        DataTable ElementsTable { get { return ds.Tables["Elements"]; } }
        /// <summary>
        /// Linear scan that returns the first row whose Group and Name both match exactly and
        /// case-sensitively. A non-string cell never matches, and an empty group, as for a
        /// top-level node, returns null at once.
        /// </summary>
        DataRow GetHelpTopicRow(string group, string name) {
            if (group == string.Empty) return null;
            for (int i = 0; i < ElementsTable.Rows.Count; i++) {
                if (group.Equals(ElementsTable.Rows[i]["Group"]) &&
                    name.Equals(ElementsTable.Rows[i]["Name"])) {
                     return ElementsTable.Rows[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Reading this property has side effects. For a node "Button" under parent "Common", it
        /// looks up Group "Common" and Name "Button", and on a hit rebuilds helpFileText before
        /// returning true. A focused node is required.
        /// </summary>
        public bool HasHelpTopic {
            get {
                string groupName = string.Empty;
                string itemName = currentTree.FocusedNode.GetDisplayText(currentTree.Columns[0]).ToString();
                bool hasImage = false;
                if (currentTree.FocusedNode.ParentNode != null)
                    groupName = currentTree.FocusedNode.ParentNode.GetDisplayText(currentTree.Columns[0]).ToString();
                DataRow helpTopicRow = GetHelpTopicRow(groupName, itemName);
                if (helpTopicRow == null) return false;
                // Only a cell holding the boolean true turns the image lookup on; any other value
                // leaves hasImage false.
                if (true.Equals(helpTopicRow["HasImage"]))
                    hasImage = CreateImage(groupName, itemName);
                // Formatting with "{0}" turns an empty cell into an empty string, which CreateFile
                // then treats as having no note.
                CreateFile(string.Format("{0}", helpTopicRow["Description"]), string.Format("{0}", helpTopicRow["Note"]), hasImage);
                return true;
            }
        }
        void CreateFile(string description, string note, bool hasImage) {
            helpFileText = "<html><head>" +
                "<style type=\"text/css\">" +
                "SPAN.text" +
                "{font-size : 12px;" +
                "font-weight : normal;" +
                "color : Black;" +
                "font-family : Tahoma, Arial, Helvetica, sans-serif;}" +
                "SPAN.note" +
                "{font-size : 11px;" +
                "font-weight : bold;" +
                "color : Black;" +
                "font-family : Tahoma, Arial, Helvetica, sans-serif;}" +
                "SPAN.note-text" +
                "{font-size : 11px;" +
                "font-weight : normal;" +
                "color : Black;" +
                "font-family : Tahoma, Arial, Helvetica, sans-serif;}" +
                "</style></head><body>";
            // The image URL is the same for every topic, and the bytes behind it come from the
            // resource name carried by the registered factory.
            if (hasImage)
                helpFileText += "<img id=\"image1\" src=\"myprot://path/file\"/><br /><br />";
            helpFileText += string.Format("<span class=\"text\">{0}</span><br />", description);
            if (note != string.Empty)
                helpFileText += string.Format("<br /><span class=\"note\">Note:</span>&nbsp;<span class=\"note-text\">{0}</span>", note);
            helpFileText += "</body></html>";
        }
        bool CreateImage(string group, string name) {
            // For group "Common" and name "Button" this yields
            // "SkinEditor.Help.Images.Common.Button.png", and the image is registered only if that
            // resource exists.
            string imageResourceName = string.Format("SkinEditor.Help.Images.{0}.{1}.png", group, name);
            if (typeof(MyProt).Assembly.GetManifestResourceStream(imageResourceName) != null) {
                dBrowser.RegisterImage(imageResourceName);
                return true;
            }
            return false;
        }
    }
    class DynamicBrowser {
        IInternetSession sess;
        Guid guid;
        public DynamicBrowser() {
            BrowserHelper.CoInternetGetSession(0, out sess, 0);
            guid = typeof(MyProt).GUID;
        }
        /// <summary>
        /// Each call registers a new factory for the "myprot" scheme carrying the given resource
        /// name, and nothing here revokes earlier ones.
        /// </summary>
        public void RegisterImage(string name) {
            sess.RegisterNameSpace(new MyProtFactory(name), ref guid, "myprot", 0, null, 0);
        }
    }
    class BrowserHelper {
        [DllImport("urlmon.dll")]
        [return: MarshalAs(UnmanagedType.Error)]
        public static extern int CoInternetGetSession(int mode, out IInternetSession session, int reserved);
    }
    class MyProtFactory : IClassFactory {
        string name = string.Empty;
        public MyProtFactory(string name) {
            this.name = name;
        }

        /// <summary>
        /// Creates a MyProt for the stored resource name when IInternetProtocol or IUnknown is
        /// requested; any other interface yields null and a failure code.
        /// </summary>
        public int CreateInstance(object punkOuter, ref Guid riid, out object obj) {
            Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046"); // IID of IUnknown
            if (riid == typeof(IInternetProtocol).GUID || riid == IID_IUnknown) {
                obj = new MyProt(name);
                return 0;
            } else {
                obj = null;
                return unchecked((int)0x80004002);
            }
        }
        public int LockServer(int fLock) {
            return 0;
        }
    }
    /// <summary>
    /// Protocol handler that answers a myprot request with the full bytes of one embedded resource.
    /// Start does not use the URL or the bind info it receives.
    /// </summary>
    [Guid("B481981D-0198-4f72-92D4-51337979193F")]
    class MyProt : IInternetProtocol {
        byte[] data;
        int pos;
        IInternetProtocolSink protocolSink;
        string name = string.Empty;
        public MyProt(string name) {
            this.name = name;
        }
        string GetFileName() {
            // With no format arguments, the result equals name as long as name holds no braces.
            return string.Format(name);
        }
        public int Start(string szUrl, IInternetProtocolSink protocolSink, IntPtr bindInfo, int grfPI, IntPtr dwReserved) {
            this.protocolSink = protocolSink;
            using (Stream st = typeof(MyProt).Assembly.GetManifestResourceStream(GetFileName())) {
                data = new byte[st.Length];
                st.Read(data, 0, data.Length);
            }
            // Reports the first data together with the full length, since every byte is already in
            // memory.
            protocolSink.ReportData(BSCF.BSCF_FIRSTDATANOTIFICATION, 0, data.Length);
            pos = 0;
            return 0;
        }

        public int Continue(IntPtr protocolData) {
            return 0;
        }

        public int Abort(int hrReason, int dwOptions) {
            return 0;
        }

        public int Terminate(int dwOptions) {
            return 0;
        }

        public int Suspend() {
            return 0;
        }

        public int Resume() {
            return 0;
        }

        /// <summary>
        /// Copies at most bufferSize bytes starting at pos. For a 10000-byte image and a 4096-byte
        /// buffer, the first two reads copy 4096 each and return 0. The third copies 1808, sends
        /// the last notice and ReportResult, and returns 1 to signal the end.
        /// </summary>
        public int Read(IntPtr buffer, int bufferSize, out int numRead) {
            numRead = data.Length - pos;
            if (numRead > bufferSize)
                numRead = bufferSize;
            Marshal.Copy(data, pos, buffer, numRead);
            pos += numRead;
            if (data.Length > pos) {
                if (protocolSink != null) protocolSink.ReportData(BSCF.BSCF_INTERMEDIATEDATANOTIFICATION, pos, data.Length);
                return 0;
            } else {
                if (protocolSink != null) {
                    protocolSink.ReportData(BSCF.BSCF_LASTDATANOTIFICATION, data.Length, data.Length);
                    protocolSink.ReportResult(0, 0, null);
                }
                return 1;
            }
        }

        public int Seek(long moveAmount, int dwOrigin, IntPtr newPosition) {
            throw new Exception("The method or operation is not implemented.");
        }

        public int LockRequest(int dwOptions) {
            return 0;
        }

        public int UnlockRequest() {
            return 0;
        }
    }
}
