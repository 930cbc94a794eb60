using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The encoder options of a WIC frame; only handed from CreateNewFrame to Initialize, so no method is declared.</summary>
    [ComImport, Guid("22f55882-280b-11d0-a8a9-00a0c90c2004"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyBag2
    {
    }
}
