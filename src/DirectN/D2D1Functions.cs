using System;
using System.Runtime.InteropServices;

namespace DirectN
{
    /// <summary>The exported functions of d2d1.dll.</summary>
    public static class D2D1Functions
    {
        [DllImport("d2d1.dll")]
        private static extern HRESULT D2D1CreateFactory(D2D1_FACTORY_TYPE factoryType, [In] ref Guid riid, IntPtr pFactoryOptions, out IntPtr ppIFactory);

        /// <summary>Creates a Direct2D factory of the interface T (its GUID is the one asked for).</summary>
        public static IComObject<T> D2D1CreateFactory<T>(D2D1_FACTORY_TYPE factoryType = D2D1_FACTORY_TYPE.D2D1_FACTORY_TYPE_SINGLE_THREADED) where T : class
        {
            var iid = typeof(T).GUID;
            D2D1CreateFactory(factoryType, ref iid, IntPtr.Zero, out var unk).ThrowOnError();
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
