using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The exported functions of dwrite.dll.</summary>
    public static class DWriteFunctions
    {
        [DllImport("dwrite.dll")]
        private static extern HRESULT DWriteCreateFactory(DWRITE_FACTORY_TYPE factoryType, [In] ref Guid iid, out IntPtr factory);

        /// <summary>Creates a DirectWrite factory of the interface T (its GUID is the one asked for).</summary>
        public static IComObject<T> DWriteCreateFactory<T>(DWRITE_FACTORY_TYPE factoryType = DWRITE_FACTORY_TYPE.DWRITE_FACTORY_TYPE_SHARED) where T : class
        {
            var iid = typeof(T).GUID;
            DWriteCreateFactory(factoryType, ref iid, out var unk).ThrowOnError();
            try
            {
                return new ComObject<T>((T)Marshal.GetObjectForIUnknown(unk));
            }
            finally
            {
                Marshal.Release(unk);
            }
        }
    }
}
