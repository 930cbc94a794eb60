using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A Direct2D brush (d2d1.h); passed to the draw calls, none of its own slots is called here.</summary>
    [ComImport, Guid("2cd906a8-12e2-11dc-9fed-001143a055f9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ID2D1Brush
    {
    }
}
