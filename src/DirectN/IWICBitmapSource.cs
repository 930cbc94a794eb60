using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A WIC image source (wincodec.h), the base of the decoded frames.</summary>
    [ComImport, Guid("00000120-a8f2-4877-ba0a-fd2b6645fb94"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICBitmapSource
    {
        [PreserveSig]
        HRESULT GetSize(out uint puiWidth, out uint puiHeight);
    }
}
