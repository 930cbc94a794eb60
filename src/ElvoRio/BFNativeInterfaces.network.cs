using System.Runtime.InteropServices;
using System.Text;

namespace ElvoRio
{
    /// <summary>
    /// COM interfaces of Windows that the files call (a part adds its own in
    /// BFNativeInterfaces.&lt;part&gt;.cs). Under Mono no object implements them and the callers'
    /// try/catch takes the failure.
    /// </summary>
    public static partial class BFNativeInterfaces
    {
        /// <summary>
        /// Creates the objects of one COM class (unknwn.h).
        /// </summary>
        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IClassFactory
        {
            [PreserveSig]
            BFNativeEnums.HResultCodesEnum CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object? pUnkOuter, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum LockServer([MarshalAs(UnmanagedType.Bool)] bool fLock);
        }

        /// <summary>
        /// An object that loads itself from a file (objidl.h); the members of IPersist come first.
        /// </summary>
        [ComImport, Guid("0000010b-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPersistFile
        {
            [PreserveSig]
            BFNativeEnums.HResultCodesEnum GetClassID(out Guid pClassID);

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum IsDirty();

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, uint dwMode);

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum Save([MarshalAs(UnmanagedType.LPWStr)] string? pszFileName, [MarshalAs(UnmanagedType.Bool)] bool fRemember);

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum SaveCompleted([MarshalAs(UnmanagedType.LPWStr)] string pszFileName);

            [PreserveSig]
            BFNativeEnums.HResultCodesEnum GetCurFile([MarshalAs(UnmanagedType.LPWStr)] out string ppszFileName);
        }

        /// <summary>
        /// Reads the text and properties of a document, chunk by chunk (filter.h).
        /// </summary>
        [ComImport, Guid("89BCB740-6119-101A-BCB7-00DD010655AF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IFilter
        {
            [PreserveSig]
            BFNativeEnums.IFILTER_RETURNCODE Init(BFNativeEnums.IFILTER_INIT grfFlags, uint cAttributes, IntPtr aAttributes, out BFNativeEnums.IFILTER_FLAGS pdwFlags);

            [PreserveSig]
            BFNativeEnums.IFILTER_RETURNCODE GetChunk(out BFNativeStructs.STAT_CHUNK pStat);

            [PreserveSig]
            BFNativeEnums.IFILTER_RETURNCODE GetText(ref uint pcwcBuffer, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder awcBuffer);

            [PreserveSig]
            BFNativeEnums.IFILTER_RETURNCODE GetValue(out IntPtr ppPropValue);

            [PreserveSig]
            BFNativeEnums.IFILTER_RETURNCODE BindRegion(BFNativeStructs.FILTERREGION origPos, ref Guid riid, out IntPtr ppunk);
        }
    }
}
