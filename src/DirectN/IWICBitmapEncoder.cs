/*
 * Declares the WIC encoder calls for writing an image: Initialize with a target stream, then
 * CreateNewFrame, then Commit, each returning its HRESULT.
 */
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A WIC encoder (wincodec.h); the uncalled slots are placeholders that keep the vtable order.</summary>
    [ComImport, Guid("00000103-a8f2-4877-ba0a-fd2b6645fb94"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICBitmapEncoder
    {
        [PreserveSig]
        HRESULT Initialize(IWICStream pIStream, WICBitmapEncoderCacheOption cacheOption);

        void _GetContainerFormat();

        void _GetEncoderInfo();

        void _SetColorContexts();

        void _SetPalette();

        void _SetThumbnail();

        void _SetPreview();

        /// <summary>
        /// The options bag that comes back goes to the new frame's Initialize.
        /// </summary>
        [PreserveSig]
        HRESULT CreateNewFrame(out IWICBitmapFrameEncode ppIFrameEncode, out IPropertyBag2 ppIEncoderOptions);

        /// <summary>
        /// WIC needs the frame committed before the encoder.
        /// </summary>
        [PreserveSig]
        HRESULT Commit();
    }
}
