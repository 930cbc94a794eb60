using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A WIC decoder (wincodec.h); the slots before GetFrame are placeholders that keep the vtable order.</summary>
    [ComImport, Guid("9edde9e7-8dee-47ea-99df-e6faf2ed44bf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICBitmapDecoder
    {
        void _QueryCapability();

        void _Initialize();

        void _GetContainerFormat();

        void _GetDecoderInfo();

        void _CopyPalette();

        void _GetMetadataQueryReader();

        void _GetPreview();

        void _GetColorContexts();

        void _GetThumbnail();

        void _GetFrameCount();

        [PreserveSig]
        HRESULT GetFrame(uint index, out IWICBitmapFrameDecode ppIBitmapFrame);
    }
}
