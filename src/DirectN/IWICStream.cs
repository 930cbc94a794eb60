using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>
    /// A WIC stream (wincodec.h): an IStream whose content is set by one of the Initialize
    /// methods. The IStream slots come first, as placeholders.
    /// </summary>
    [ComImport, Guid("135ff860-22b7-4ddf-b0f6-218f4f299a43"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICStream
    {
        void _Read();

        void _Write();

        void _Seek();

        void _SetSize();

        void _CopyTo();

        void _Commit();

        void _Revert();

        void _LockRegion();

        void _UnlockRegion();

        void _Stat();

        void _Clone();

        [PreserveSig]
        HRESULT InitializeFromIStream(BFClientTools.BFNativeInterfaces.IStream pIStream);

        void _InitializeFromFilename();

        [PreserveSig]
        HRESULT InitializeFromMemory([MarshalAs(UnmanagedType.LPArray)] byte[] pbBuffer, int cbBufferSize);
    }
}
