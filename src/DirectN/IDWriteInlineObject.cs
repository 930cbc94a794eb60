using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>A DirectWrite inline object (dwrite.h), here the ellipsis trimming sign; none of its slots is called.</summary>
    [ComImport, Guid("8339fde3-106f-47ab-8373-1c6295eb10b3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDWriteInlineObject
    {
    }
}
