using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>Which display modes IDXGIOutput.GetDisplayModeList lists besides the progressive, unscaled ones (DXGI_ENUM_MODES_*).</summary>
    [Flags]
    public enum DXGI_ENUM_MODES : uint
    {
        DXGI_ENUM_MODES_INTERLACED = 1,
        DXGI_ENUM_MODES_SCALING = 2
    }

    /// <summary>How a display mode draws its lines.</summary>
    public enum DXGI_MODE_SCANLINE_ORDER : uint
    {
        DXGI_MODE_SCANLINE_ORDER_UNSPECIFIED = 0,
        DXGI_MODE_SCANLINE_ORDER_PROGRESSIVE = 1,
        DXGI_MODE_SCANLINE_ORDER_UPPER_FIELD_FIRST = 2,
        DXGI_MODE_SCANLINE_ORDER_LOWER_FIELD_FIRST = 3
    }

    /// <summary>How a display mode is scaled to the monitor.</summary>
    public enum DXGI_MODE_SCALING : uint
    {
        DXGI_MODE_SCALING_UNSPECIFIED = 0,
        DXGI_MODE_SCALING_CENTERED = 1,
        DXGI_MODE_SCALING_STRETCHED = 2
    }

    /// <summary>The rotation of an output.</summary>
    public enum DXGI_MODE_ROTATION : uint
    {
        DXGI_MODE_ROTATION_UNSPECIFIED = 0,
        DXGI_MODE_ROTATION_IDENTITY = 1,
        DXGI_MODE_ROTATION_ROTATE90 = 2,
        DXGI_MODE_ROTATION_ROTATE180 = 3,
        DXGI_MODE_ROTATION_ROTATE270 = 4
    }

    /// <summary>A refresh rate in hertz as numerator over denominator.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DXGI_RATIONAL
    {
        public uint Numerator;
        public uint Denominator;
    }

    /// <summary>A display mode: size, refresh rate, pixel format, line order and scaling.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DXGI_MODE_DESC
    {
        public uint Width;
        public uint Height;
        public DXGI_RATIONAL RefreshRate;
        public DXGI_FORMAT Format;
        public DXGI_MODE_SCANLINE_ORDER ScanlineOrdering;
        public DXGI_MODE_SCALING Scaling;
    }

    /// <summary>A rectangle by its edges (RECT).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>An output (a monitor on an adapter): its GDI device name and its place on the desktop.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DXGI_OUTPUT_DESC
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;
        public tagRECT DesktopCoordinates;
        [MarshalAs(UnmanagedType.Bool)]
        public bool AttachedToDesktop;
        public DXGI_MODE_ROTATION Rotation;
        public IntPtr Monitor;
    }

    /// <summary>The DXGI factory (dxgi.h), declared up to EnumAdapters1: IDXGIObject, IDXGIFactory, then IDXGIFactory1's first method.</summary>
    [ComImport, Guid("770aae78-f26f-4dba-a829-253c83d1b387"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXGIFactory1
    {
        [PreserveSig] int SetPrivateData(ref Guid name, uint dataSize, IntPtr data);
        [PreserveSig] int SetPrivateDataInterface(ref Guid name, IntPtr unknown);
        [PreserveSig] int GetPrivateData(ref Guid name, ref uint dataSize, IntPtr data);
        [PreserveSig] int GetParent(ref Guid riid, out IntPtr parent);
        [PreserveSig] int EnumAdapters(uint adapter, out IntPtr adapterOut);
        [PreserveSig] int MakeWindowAssociation(IntPtr windowHandle, uint flags);
        [PreserveSig] int GetWindowAssociation(out IntPtr windowHandle);
        [PreserveSig] int CreateSwapChain(IntPtr device, IntPtr desc, out IntPtr swapChain);
        [PreserveSig] int CreateSoftwareAdapter(IntPtr module, out IntPtr adapterOut);
        [PreserveSig] int EnumAdapters1(uint adapter, out IntPtr adapterOut);
    }

    /// <summary>A DXGI adapter (a video card), declared up to EnumOutputs: IDXGIObject, then IDXGIAdapter's first method.</summary>
    [ComImport, Guid("29038f61-3839-4626-91fd-086879011a05"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXGIAdapter1
    {
        [PreserveSig] int SetPrivateData(ref Guid name, uint dataSize, IntPtr data);
        [PreserveSig] int SetPrivateDataInterface(ref Guid name, IntPtr unknown);
        [PreserveSig] int GetPrivateData(ref Guid name, ref uint dataSize, IntPtr data);
        [PreserveSig] int GetParent(ref Guid riid, out IntPtr parent);
        [PreserveSig] int EnumOutputs(uint output, out IntPtr outputOut);
    }

    /// <summary>A DXGI output (a monitor), declared up to GetDisplayModeList: IDXGIObject, then IDXGIOutput's first two methods.</summary>
    [ComImport, Guid("ae02eedb-c735-4690-8d52-5a8dc20213aa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXGIOutput
    {
        [PreserveSig] int SetPrivateData(ref Guid name, uint dataSize, IntPtr data);
        [PreserveSig] int SetPrivateDataInterface(ref Guid name, IntPtr unknown);
        [PreserveSig] int GetPrivateData(ref Guid name, ref uint dataSize, IntPtr data);
        [PreserveSig] int GetParent(ref Guid riid, out IntPtr parent);
        [PreserveSig] int GetDesc(out DXGI_OUTPUT_DESC desc);
        [PreserveSig] int GetDisplayModeList(DXGI_FORMAT format, DXGI_ENUM_MODES flags, ref uint numModes, [Out] DXGI_MODE_DESC[] desc);
    }

    /// <summary>A COM object that is released when disposed.</summary>
    public sealed class ComObject<T> : IComObject<T> where T : class
    {
        public ComObject(T obj)
        {
            Object = obj;
        }

        public T Object { get; private set; }

        public void Dispose()
        {
            T obj = Object;
            Object = null;
            if (obj != null && Marshal.IsComObject(obj))
                Marshal.ReleaseComObject(obj);
        }
    }

    /// <summary>dxgi.dll's factory function.</summary>
    public static class DXGIFunctions
    {
        [DllImport("dxgi.dll")]
        private static extern int CreateDXGIFactory1([In] ref Guid riid, out IntPtr factory);

        /// <summary>A DXGI 1.1 factory as the interface T (IDXGIFactory1); throws when dxgi.dll can't make it.</summary>
        public static ComObject<T> CreateDXGIFactory1<T>() where T : class
        {
            Guid riid = typeof(T).GUID;
            Marshal.ThrowExceptionForHR(CreateDXGIFactory1(ref riid, out IntPtr factory));
            return new ComObject<T>((T)DXGIExtensions.TakeObject(factory));
        }
    }

    /// <summary>The DXGI calls as the display mode list takes them: adapters and outputs as lists, descriptions as values.</summary>
    public static class DXGIExtensions
    {
        /// <summary>What EnumAdapters1 and EnumOutputs return past the last item.</summary>
        private const int DXGI_ERROR_NOT_FOUND = unchecked((int)0x887A0002);

        internal static object TakeObject(IntPtr unknown)
        {
            try
            {
                return Marshal.GetObjectForIUnknown(unknown);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        /// <summary>The factory's adapters, in the factory's order.</summary>
        public static IEnumerable<ComObject<T>> EnumAdapters1<T>(this IDXGIFactory1 factory) where T : class
        {
            for (uint index = 0; ; index++)
            {
                int hr = factory.EnumAdapters1(index, out IntPtr adapter);
                if (hr == DXGI_ERROR_NOT_FOUND)
                    yield break;
                Marshal.ThrowExceptionForHR(hr);
                yield return new ComObject<T>((T)TakeObject(adapter));
            }
        }

        /// <summary>The adapter's outputs, in the adapter's order.</summary>
        public static IEnumerable<ComObject<T>> EnumOutputs<T>(this IDXGIAdapter1 adapter) where T : class
        {
            for (uint index = 0; ; index++)
            {
                int hr = adapter.EnumOutputs(index, out IntPtr output);
                if (hr == DXGI_ERROR_NOT_FOUND)
                    yield break;
                Marshal.ThrowExceptionForHR(hr);
                yield return new ComObject<T>((T)TakeObject(output));
            }
        }

        /// <summary>The output's description; throws when it can't be read.</summary>
        public static DXGI_OUTPUT_DESC GetDesc(this IDXGIOutput output)
        {
            Marshal.ThrowExceptionForHR(output.GetDesc(out DXGI_OUTPUT_DESC desc));
            return desc;
        }

        /// <summary>The output's display modes in that pixel format (none when the format has none); throws when they can't be read.</summary>
        public static DXGI_MODE_DESC[] GetDisplayModeList(this ComObject<IDXGIOutput> output, DXGI_FORMAT format, DXGI_ENUM_MODES flags)
        {
            uint count = 0;
            Marshal.ThrowExceptionForHR(output.Object.GetDisplayModeList(format, flags, ref count, null));
            if (count == 0)
                return new DXGI_MODE_DESC[0];
            DXGI_MODE_DESC[] modes = new DXGI_MODE_DESC[count];
            Marshal.ThrowExceptionForHR(output.Object.GetDisplayModeList(format, flags, ref count, modes));
            if (count < modes.Length)
                Array.Resize(ref modes, (int)count);
            return modes;
        }
    }
}
