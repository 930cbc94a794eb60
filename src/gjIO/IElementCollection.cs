/*
 * COM interface, matched by its GUID and called through IUnknown, for reading a native
 * collection's count and elements by index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace gjIO;
[Guid("CE4AE76A-E717-4C98-81EA-47371D028EB6")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IElementCollection
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    mjIR.tjI9 GetElement([In] int index);

    [DispId(1610678272)]
    int Length { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
