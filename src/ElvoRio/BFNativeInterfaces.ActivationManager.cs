using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>The options of IApplicationActivationManager.ActivateApplication (shobjidl.h, ACTIVATEOPTIONS).</summary>
        [Flags]
        public enum ActivateOptions
        {
            None = 0x0,
            DesignMode = 0x1,
            NoErrorUI = 0x2,
            NoSplashScreen = 0x4
        }

        /// <summary>Starts a universal (Store) app by its app user model id (shobjidl.h, IApplicationActivationManager).</summary>
        [ComImport, Guid("2E941141-7F97-4756-BA1D-9DECDE894A3D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IApplicationActivationManager
        {
            [PreserveSig]
            ElvoRio.BFNativeEnums.HResultCodesEnum ActivateApplication([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, [MarshalAs(UnmanagedType.LPWStr)] string arguments, ActivateOptions options, out uint processId);
            [PreserveSig]
            ElvoRio.BFNativeEnums.HResultCodesEnum ActivateForFile([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, IntPtr itemArray, [MarshalAs(UnmanagedType.LPWStr)] string verb, out uint processId);
            [PreserveSig]
            ElvoRio.BFNativeEnums.HResultCodesEnum ActivateForProtocol([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, IntPtr itemArray, out uint processId);
        }

        /// <summary>The ApplicationActivationManager object (CLSID_ApplicationActivationManager).</summary>
        [ComImport, Guid("45BA127D-10A8-46EA-8AB7-56EA9078943C")]
        public class CApplicationActivationManager : IApplicationActivationManager
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [PreserveSig]
            public extern ElvoRio.BFNativeEnums.HResultCodesEnum ActivateApplication([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, [MarshalAs(UnmanagedType.LPWStr)] string arguments, ActivateOptions options, out uint processId);

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [PreserveSig]
            public extern ElvoRio.BFNativeEnums.HResultCodesEnum ActivateForFile([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, IntPtr itemArray, [MarshalAs(UnmanagedType.LPWStr)] string verb, out uint processId);

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [PreserveSig]
            public extern ElvoRio.BFNativeEnums.HResultCodesEnum ActivateForProtocol([MarshalAs(UnmanagedType.LPWStr)] string appUserModelId, IntPtr itemArray, out uint processId);
        }
    }
}
