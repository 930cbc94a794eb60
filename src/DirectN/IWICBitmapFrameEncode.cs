using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A frame being encoded by WIC (wincodec.h); the uncalled slots are placeholders that keep the vtable order.</summary>
    [ComImport, Guid("00000105-a8f2-4877-ba0a-fd2b6645fb94"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICBitmapFrameEncode
    {
        [PreserveSig]
        HRESULT Initialize(IPropertyBag2 pIEncoderOptions);

        [PreserveSig]
        HRESULT SetSize(uint uiWidth, uint uiHeight);

        void _SetResolution();

        [PreserveSig]
        HRESULT SetPixelFormat(ref Guid pPixelFormat);

        void _SetColorContexts();

        void _SetPalette();

        void _SetThumbnail();

        void _WritePixels();

        [PreserveSig]
        HRESULT WriteSource(IWICBitmapSource pIBitmapSource, IntPtr prc);

        [PreserveSig]
        HRESULT Commit();
    }
}
