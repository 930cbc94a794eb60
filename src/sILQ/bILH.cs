using System.Runtime.InteropServices;

namespace sILQ
{
    /// <summary>
    /// Delegate types for functions that native code exports or calls back (a part adds its own in
    /// bILH.&lt;part&gt;.cs).
    /// </summary>
    public static partial class bILH
    {
        /// <summary>
        /// DllGetClassObject of a COM server DLL: the class factory for a class id.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int LE1p(ref Guid rclsid, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);
    }
}
