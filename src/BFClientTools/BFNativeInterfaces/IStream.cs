using System;
using System.Runtime.InteropServices;
using BFClientTools.BFNativeEnums;

namespace BFClientTools.BFNativeInterfaces
{
    /// <summary>
    /// The COM stream interface (objidl.h) with each method returning its HRESULT as int, in
    /// vtable order, so a managed class can hand a stream to native code.
    /// </summary>
    [ComImport, Guid("0000000c-0000-0000-c000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStream
    {
        [PreserveSig]
        int Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, IntPtr pcbRead);

        [PreserveSig]
        int Write([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, int cb, IntPtr pcbWritten);

        [PreserveSig]
        int Seek(long dlibMove, IStreamSeekOriginEnum dwOrigin, IntPtr plibNewPosition);

        [PreserveSig]
        int SetSize(long libNewSize);

        [PreserveSig]
        int CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten);

        [PreserveSig]
        int Commit(int grfCommitFlags);

        [PreserveSig]
        int Revert();

        [PreserveSig]
        int LockRegion(long libOffset, long cb, int dwLockType);

        [PreserveSig]
        int UnlockRegion(long libOffset, long cb, int dwLockType);

        [PreserveSig]
        int Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag);

        [PreserveSig]
        int Clone([MarshalAs(UnmanagedType.Interface)] out object ppstm);
    }
}
