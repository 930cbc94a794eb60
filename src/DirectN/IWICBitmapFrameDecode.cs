using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A decoded WIC frame (wincodec.h); it is an IWICBitmapSource, whose first slot is GetSize.</summary>
    [ComImport, Guid("3b16811b-6a43-4ec9-a813-3d930c13b940"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWICBitmapFrameDecode : IWICBitmapSource
    {
        [PreserveSig]
        new HRESULT GetSize(out uint puiWidth, out uint puiHeight);
    }
}
