using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>
    /// The WIC factory interface (wincodec.h). The methods stand in their vtable order; the slots
    /// that no file calls are placeholders that keep the order.
    /// </summary>
    [ComImport, Guid("ec5ec8a9-c395-4314-9c77-54d7a935ff70"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICImagingFactory
    {
        void _CreateDecoderFromFilename();

        [PreserveSig]
        HRESULT CreateDecoderFromStream(IWICStream pIStream, IntPtr pguidVendor, WICDecodeOptions metadataOptions, out IWICBitmapDecoder ppIDecoder);

        void _CreateDecoderFromFileHandle();

        void _CreateComponentInfo();

        void _CreateDecoder();

        [PreserveSig]
        HRESULT CreateEncoder([MarshalAs(UnmanagedType.LPStruct)] Guid guidContainerFormat, IntPtr pguidVendor, out IWICBitmapEncoder ppIEncoder);

        void _CreatePalette();

        void _CreateFormatConverter();

        void _CreateBitmapScaler();

        void _CreateBitmapClipper();

        void _CreateBitmapFlipRotator();

        [PreserveSig]
        HRESULT CreateStream(out IWICStream ppIWICStream);
    }
}
