using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The WIC imaging factory (CLSID_WICImagingFactory); created with new and cast to IWICImagingFactory.</summary>
    [ComImport, Guid("cacaf262-9370-4615-a13b-9f5539da4c0a")]
    public class WicImagingFactory
    {
    }
}
