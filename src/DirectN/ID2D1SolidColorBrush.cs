using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A Direct2D brush of one colour (d2d1.h); passed to the draw calls as an ID2D1Brush.</summary>
    [ComImport, Guid("2cd906a9-12e2-11dc-9fed-001143a055f9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ID2D1SolidColorBrush : ID2D1Brush
    {
    }
}
