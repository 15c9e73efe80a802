// Stand-in for the DevExpress control library (DevExpress.Data.Utils), written from this program's calls.
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace DevExpress.Data.Utils {
	/// <summary>Starts a process; a file or program that cannot be started gives null instead of an exception.</summary>
	public static partial class SafeProcess {
		public static Process Start(string fileName) { return Start(fileName, null, null); }
		public static Process Start(string fileName, string arguments) { return Start(fileName, arguments, null); }
		public static Process Start(string fileName, string arguments, Action<ProcessStartInfo> configure) {
			if(string.IsNullOrEmpty(fileName)) return null;
			var info = new ProcessStartInfo(fileName) { UseShellExecute = true };
			if(!string.IsNullOrEmpty(arguments)) info.Arguments = arguments;
			configure?.Invoke(info);
			return Start(info);
		}
		public static Process Start(ProcessStartInfo startInfo) {
			try {
				return Process.Start(startInfo);
			} catch(Win32Exception) {
				// Mono on Linux opens no folder or document itself: the desktop's opener is asked instead.
				if(!startInfo.UseShellExecute || Environment.OSVersion.Platform != PlatformID.Unix || !(System.IO.Directory.Exists(startInfo.FileName) || System.IO.File.Exists(startInfo.FileName))) return null;
				try { return Process.Start("xdg-open", "\"" + startInfo.FileName + "\""); } catch(Win32Exception) { return null; }
			} catch(InvalidOperationException) {
				return null;
			} catch(System.IO.FileNotFoundException) {
				return null;
			}
		}
	}
}
