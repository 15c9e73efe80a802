// Stand-in declarations of the Windows URL moniker library's (urlmon) COM interfaces, which no file of the program declares,
// written from this program's calls (001_SkinEditor/src/HelpInfo.cs); compiled into the program.
using System;
using System.Runtime.InteropServices;

namespace SkinEditor {
    // COM interfaces of the Windows URL moniker library (urlmon) that the "myprot" help picture
    // handler (HelpInfo.cs) implements and calls. Only the methods up to the last one used are
    // declared, in their vtable order.

    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IClassFactory {
        [PreserveSig]
        int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object punkOuter, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object obj);
        [PreserveSig]
        int LockServer(int fLock);
    }

    [ComImport, Guid("79EAC9E7-BAF9-11CE-8C82-00AA004BA90B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IInternetSession {
        [PreserveSig]
        int RegisterNameSpace(IClassFactory classFactory, ref Guid rclsid, [MarshalAs(UnmanagedType.LPWStr)] string pwzProtocol, int cPatterns,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] ppwzPatterns, int dwReserved);
    }

    [Flags]
    enum BSCF {
        BSCF_FIRSTDATANOTIFICATION = 0x01,
        BSCF_INTERMEDIATEDATANOTIFICATION = 0x02,
        BSCF_LASTDATANOTIFICATION = 0x04
    }

    [ComImport, Guid("79EAC9E5-BAF9-11CE-8C82-00AA004BA90B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IInternetProtocolSink {
        void Switch(IntPtr pProtocolData);
        void ReportProgress(int ulStatusCode, [MarshalAs(UnmanagedType.LPWStr)] string szStatusText);
        void ReportData(BSCF grfBSCF, int ulProgress, int ulProgressMax);
        void ReportResult(int hrResult, int dwError, [MarshalAs(UnmanagedType.LPWStr)] string szResult);
    }

    [ComVisible(true), Guid("79EAC9E4-BAF9-11CE-8C82-00AA004BA90B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IInternetProtocol {
        // IInternetProtocolRoot
        [PreserveSig]
        int Start([MarshalAs(UnmanagedType.LPWStr)] string szUrl, IInternetProtocolSink protocolSink, IntPtr bindInfo, int grfPI, IntPtr dwReserved);
        [PreserveSig]
        int Continue(IntPtr protocolData);
        [PreserveSig]
        int Abort(int hrReason, int dwOptions);
        [PreserveSig]
        int Terminate(int dwOptions);
        [PreserveSig]
        int Suspend();
        [PreserveSig]
        int Resume();
        // IInternetProtocol
        [PreserveSig]
        int Read(IntPtr buffer, int bufferSize, out int numRead);
        [PreserveSig]
        int Seek(long moveAmount, int dwOrigin, IntPtr newPosition);
        [PreserveSig]
        int LockRequest(int dwOptions);
        [PreserveSig]
        int UnlockRequest();
    }
}
