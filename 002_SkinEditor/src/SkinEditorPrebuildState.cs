/*
 * Checks whether a skin folder can be saved and turns the result into a message for the user.
 * SkinEditorPrebuildUtil.GetState walks the folder and fills a SkinPrebuildState with an entry for
 * each directory where the current user lacks Modify rights and each file that cannot be opened
 * for read and write. On Vista or later, RestartManagerGateway asks the Windows Restart Manager
 * which processes hold each locked file. SkinEditorPrebuildState gathers one such state per skin,
 * and GetMessage reports fatal errors first, then access errors, then the names of the locking
 * processes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace SkinEditor {
	/// <summary>
	/// Aggregates the prebuild states of several skins; callers Add states first, then query
	/// HasErrors and GetMessage.
	/// </summary>
	public class SkinEditorPrebuildState {
		/// <summary>
		/// Used both for fatal states and as the fallback when no locking process names are
		/// available.
		/// </summary>
		static string FatalErrorMsg = "Unable to save changes. Some of the skin files are used by external processes";
		private List<SkinPrebuildState> prebuildStateList;
		public SkinEditorPrebuildState() {
			prebuildStateList = new List<SkinPrebuildState>();
		}
		public ReadOnlyCollection<SkinPrebuildState> GetPrebuildStateList() {
			return new ReadOnlyCollection<SkinPrebuildState>(prebuildStateList);
		}
		public void Add(SkinPrebuildState prebuildState) {
			prebuildStateList.Add(prebuildState);
		}
		/// <summary>
		/// True as soon as any collected state reports errors; an empty collection yields false.
		/// </summary>
		public bool HasErrors() {
			foreach(var item in prebuildStateList) {
				if(item.HasErrors) return true;
			}
			return false;
		}
		/// <summary>
		/// Checks run in priority order: any fatal state wins over any access error, which wins
		/// over the process list, so a single fatal state hides every other problem.
		/// </summary>
		public string GetMessage(string rootPath) {
			if(HasFatalErrors()) return FatalErrorMsg;
			if(HasAccessErrors()) {
				return string.Format("'Modify' (or higher) access rights for the '{0}' folder and its subfolders are required to save the skin. Please contact your system administrator.", rootPath);
			}
			List<string> processList = GetProcessList();
			// Process names are only gathered on Vista or later, so on older systems, or when no
			// names were found, the generic fatal text is returned.
			if(!DevExpress.Utils.Drawing.Helpers.NativeVista.IsVista || processList.Count == 0) return FatalErrorMsg;
			var builder = new System.Text.StringBuilder();
			builder.Append("Unable to save changes. Some of the skin files are used by the following processes: ");
			// For processes "a" and "b" this appends "a, b", with no separator after the last
			// name.
			for(int i = 0; i < processList.Count; i++) {
				builder.Append(processList[i]);
				if(i < processList.Count - 1) {
					builder.Append(", ");
				}
			}
			return builder.ToString();
		}
		/// <summary>
		/// Concatenates each skin's list in order without removing duplicates, so a process that
		/// locks files in two skins is listed twice.
		/// </summary>
		protected List<string> GetProcessList() {
			var result = new List<string>();
			foreach(var item in prebuildStateList) {
				result.AddRange(item.GetProcessList());
			}
			return result;
		}
		protected bool HasFatalErrors() {
			return CheckState(skinState => skinState.FatalError);
		}
		protected bool HasAccessErrors() {
			return CheckState(skinState => skinState.HasAccessErrors());
		}
		/// <summary>
		/// Stops at the first state for which the handler returns true; an empty list gives false.
		/// </summary>
		protected bool CheckState(Func<SkinPrebuildState, bool> handler) {
			foreach(var item in prebuildStateList) {
				if(handler(item)) return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Holds the file system errors found in one skin folder; an entry is added for each directory
	/// or file that failed a check.
	/// </summary>
	public class SkinPrebuildState {
		List<FileSystemEntryPrebuildErrorBase> elements;	
		public SkinPrebuildState() {
			elements = new List<FileSystemEntryPrebuildErrorBase>();
		}
		public void Add(FileSystemEntryPrebuildErrorBase entity) {
			Elements.Add(entity);
		}
		public void AddRange(System.Collections.Generic.IEnumerable<FileSystemEntryPrebuildErrorBase> list) {
			foreach(var item in list) {
				Add(item);
			}
		}
		/// <summary>
		/// Any recorded entry counts as an error; the subclasses override this to ignore or force
		/// the result.
		/// </summary>
		public virtual bool HasErrors {
			get { return Elements.Count > 0; }
		}
		public virtual bool FatalError {
			get { return false; }
		}
		public ReadOnlyCollection<FileSystemEntryPrebuildErrorBase> GetLockedEntities() {
			return new ReadOnlyCollection<FileSystemEntryPrebuildErrorBase>(Elements);
		}
		/// <summary>
		/// Only FilePrebuildError entries contribute process names, and entries whose process list
		/// is null are skipped.
		/// </summary>
		public ReadOnlyCollection<string> GetProcessList() {
			var result = new List<string>();
			foreach(var item in Elements) {
				FilePrebuildError fileState = item as FilePrebuildError;
				if(fileState == null) continue;
				var processList = fileState.GetProcessList();
				if(processList != null) {
					result.AddRange(processList);
				}
			}
			return new ReadOnlyCollection<string>(result);
		}
		public bool HasAccessErrors() {
			// True when at least one entry reports an access error.
			return Elements.Exists(item => item.AccessError);
		}
		protected List<FileSystemEntryPrebuildErrorBase> Elements {
			get {
				return elements;
			}
		}
	}
	/// <summary>
	/// Returned for a folder that does not exist, so a skin not yet written to disk never blocks
	/// saving.
	/// </summary>
	public class ValidSkinProjectPrebuildState : SkinPrebuildState {
		public ValidSkinProjectPrebuildState() {			
		}
		public override bool HasErrors {
			get {
				return false;
			}
		}
	}
	/// <summary>
	/// Replaces the normal state when the folder scan throws; it reports both errors and a fatal
	/// error while holding no entries, so GetMessage returns the fatal text for it.
	/// </summary>
	public class FatalSkinProjectPrebuildState : SkinPrebuildState {
		Exception exception;
		public FatalSkinProjectPrebuildState(Exception exception) {
			this.exception = exception;
		}
		public override bool HasErrors {
			get {
				return true;
			}
		}
		public override bool FatalError {
			get {
				return true;
			}
		}
	}
	class SkinEditorPrebuildUtil {
		const uint GENERIC_READ = 0x80000000;
		const uint GENERIC_WRITE = 0x40000000;
		const uint FILE_SHARE_WRITE = 0x2;
		const uint OPEN_EXISTING = 3;
		const uint FILE_ATTRIBUTE_NORMAL = 0x80;
		/// <summary>
		/// SetLastError keeps the Win32 error code available after a failed open.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		private static extern IntPtr CreateFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]string filename,
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]uint access,
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]uint share,
	IntPtr securityAttributes,
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]uint creationDisposition,
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]uint flagsAndAttributes,
	IntPtr templateFile);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr hHandle);
		static IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
		public static SkinPrebuildState GetState(string baseDir, string folder) {
			string path = System.IO.Path.Combine(baseDir, folder);
			return GetState(path);
		}
		/// <summary>
		/// A missing directory counts as valid; otherwise directory access is checked first, then
		/// every file.
		/// </summary>
		public static SkinPrebuildState GetState(string path) {
			if(!System.IO.Directory.Exists(path)) return new ValidSkinProjectPrebuildState();
			SkinPrebuildState prebuildProcessor = new SkinPrebuildState();
			try {
				prebuildProcessor.AddRange(CheckDirs(path));
				prebuildProcessor.AddRange(CheckFiles(path));
			}
			catch(Exception err) {
				// Any exception during the scan discards the entries gathered so far in favour of
				// the fatal state.
				prebuildProcessor = new FatalSkinProjectPrebuildState(err);
			}
			return prebuildProcessor;
		}
		static System.Collections.Generic.List<FileSystemEntryPrebuildErrorBase> CheckDirs(string dir) {
			var list = new System.Collections.Generic.List<FileSystemEntryPrebuildErrorBase>();
			// The root is checked on its own because GetDirectories with AllDirectories returns
			// only subfolders.
			if(!DirectoryHasPermission(dir, System.Security.AccessControl.FileSystemRights.Modify))
				list.Add(new DirectoryAccessPrebuildError(dir));
			foreach(var directory in System.IO.Directory.GetDirectories(dir, "*", System.IO.SearchOption.AllDirectories)) {
				if(!DirectoryHasPermission(directory, System.Security.AccessControl.FileSystemRights.Modify))
					list.Add(new DirectoryAccessPrebuildError(directory));
			}
			return list;
		}
		/// <summary>
		/// Returns true on the first Allow rule for the current user or one of the user's groups
		/// that grants every requested right.
		/// </summary>
		static bool DirectoryHasPermission(string dir, System.Security.AccessControl.FileSystemRights rights) {
			bool isInRoleWithAccess = false;
			try {
				var windowsIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
				var directoryInfo = System.IO.Directory.GetAccessControl(dir);
				var accessRules = directoryInfo.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
				foreach(System.Security.AccessControl.FileSystemAccessRule rule in accessRules) {
					if(windowsIdentity.User.Equals(rule.IdentityReference) || windowsIdentity.Groups.Contains(rule.IdentityReference)) {
						// Every bit of the requested rights must be present: a FullControl rule
						// contains all the Modify bits and passes, while a Read-only rule does
						// not.
						if((((int)rule.FileSystemRights) & ((int)rights)) == (int)rights) {
							if(rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow) {
								return true;
							}
						}
					}
				}
			} catch { }
			return isInRoleWithAccess;
		}
		static System.Collections.Generic.List<FilePrebuildError> CheckFiles(string dir) {
			var list = new System.Collections.Generic.List<FilePrebuildError>();
			var filePaths = System.IO.Directory.GetFiles(dir, "*", System.IO.SearchOption.AllDirectories);
			foreach(var filePath in filePaths) {
				var fileState = CheckFile(filePath);
				if(fileState != null) list.Add(fileState);
			}
			return list;
		}
		/// <summary>
		/// Returns null when the file opens normally; otherwise the error records only the file
		/// name, not its full path.
		/// </summary>
		static FilePrebuildError CheckFile(string filePath) {
			if(AllowFileAccess(filePath)) return null;
			var fileState = new FilePrebuildError(System.IO.Path.GetFileName(filePath));
			// The process lookup depends on the Restart Manager, so it runs only on Vista or
			// later.
			if(DevExpress.Utils.Drawing.Helpers.NativeVista.IsVista) {
				var processList = RestartManagerGateway.GetOwnerProcessList(filePath);
				if(processList != null && processList.Count > 0) {
					processList.ForEach(process => fileState.AddProcess(process.ProcessName));
				}
			}
			return fileState;
		}
		/// <summary>
		/// Opens the file and closes it again immediately; a failed open for any reason, whether a
		/// sharing conflict or missing rights, means the file cannot be saved.
		/// </summary>
		static bool AllowFileAccess(string dirPath) {
			IntPtr handle = INVALID_HANDLE_VALUE;
			try {
				// Asks for read and write access while sharing only writes, so any handle another
				// process already holds that conflicts with this request makes the open fail.
				handle = CreateFile(dirPath, GENERIC_READ|GENERIC_WRITE, FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
				return handle != INVALID_HANDLE_VALUE;
			} finally {
				// The handle is closed in finally, so the check leaves no handle open even if the
				// return path throws.
				if(handle != INVALID_HANDLE_VALUE) CloseHandle(handle);
			}
		}
	}
	/// <summary>
	/// Wraps the Windows Restart Manager API to find the processes that hold a given file open.
	/// </summary>
	class RestartManagerGateway {
		const int RmRebootReasonNone = 0;
		const int CCH_RM_MAX_APP_NAME = 255;
		const int CCH_RM_MAX_SVC_NAME = 63;	   
		private enum RM_APP_TYPE {
			RmUnknownApp = 0,
			RmMainWindow = 1,
			RmOtherWindow = 0x2,
			RmService = 0x3,
			RmExplorer = 0x4,
			RmConsole = 0x5,
			RmCritical = 0x3e8
		}
		/// <summary>
		/// Sequential Unicode layout matching the native structure; each name buffer is one
		/// character longer than its maximum length to leave room for the terminator.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		struct RM_PROCESS_INFO {
			public RM_UNIQUE_PROCESS Process;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = CCH_RM_MAX_APP_NAME + 1)]
			public string strAppName;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = CCH_RM_MAX_SVC_NAME + 1)]
			public string strServiceShortName;
			public RM_APP_TYPE ApplicationType;
			public uint AppStatus;
			public uint TSSessionId;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
			public bool bRestartable;
		}
		[System.Runtime.InteropServices.DllImport("rstrtmgr.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		static extern int RmRegisterResources(uint handle, uint files, string[] filenames, uint nApplications, [System.Runtime.InteropServices.In] RM_UNIQUE_PROCESS[] rgApplications, uint services, string[] serviceNames);
		[System.Runtime.InteropServices.DllImport("rstrtmgr.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern int RmStartSession(out uint handle, int flags, string sessionKey);
		[System.Runtime.InteropServices.DllImport("rstrtmgr.dll")]
		static extern int RmEndSession(uint handle);
		[System.Runtime.InteropServices.DllImport("rstrtmgr.dll")]
		static extern int RmGetList(uint handle, out uint procInfoNeeded, ref uint procInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] RM_PROCESS_INFO[] affectedApps, ref uint rebootReasons);
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		private struct RM_UNIQUE_PROCESS {
			public int dwProcessId;
			public System.Runtime.InteropServices.ComTypes.FILETIME ProcessStartTime;
		}
		/// <summary>
		/// Returns null if the session cannot be started, the file cannot be registered or the
		/// second query fails, and also when the first query returns any code other than 234.
		/// </summary>
		public static System.Collections.Generic.List<Process> GetOwnerProcessList(string filePath) {
			uint handle;
			// Each call starts its own session under a fresh random key.
			string key = Guid.NewGuid().ToString();
			if(RmStartSession(out handle, 0, key) != 0) return null;
			System.Collections.Generic.List<Process> result = null;
			try {
				string[] resources = { filePath };
				if(RmRegisterResources(handle, (uint)resources.Length, resources, 0, null, 0, null) != 0) return null;
				uint pnProcInfoNeeded = 0;
				uint pnProcInfo = 0;
				uint lpdwRebootReasons = RmRebootReasonNone;
				// The first call passes no array and a capacity of zero, so that the required
				// count comes back in pnProcInfoNeeded.
				var errorCode = RmGetList(handle, out pnProcInfoNeeded, ref pnProcInfo, null, ref lpdwRebootReasons);
				if(errorCode == 234) {
					// The array is sized from the reported count and the capacity set to match
					// before asking again; if the count changed between the two calls, the second
					// call fails and null is returned.
					RM_PROCESS_INFO[] processInfo = new RM_PROCESS_INFO[pnProcInfoNeeded];
					pnProcInfo = pnProcInfoNeeded;
					if(RmGetList(handle, out pnProcInfoNeeded, ref pnProcInfo, processInfo, ref lpdwRebootReasons) != 0) return null;
					result = new System.Collections.Generic.List<Process>((int)pnProcInfo);
					for(int i = 0; i < pnProcInfo; i++) {
						// A process can exit before it is looked up; such ids are logged and
						// skipped, so the list may be shorter than pnProcInfo.
						try {
							result.Add(Process.GetProcessById(processInfo[i].Process.dwProcessId));
						}
						catch(Exception err) {
							Debug.Print(err.ToString());
						}
					}
				}
			} finally {
				// Ending the session in finally also covers the early returns inside the try
				// block.
				RmEndSession(handle);
			}
			return result;
		}
	}
}
