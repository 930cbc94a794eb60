namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>
        /// A shell item (shobjidl_core.h, IShellItem). The methods stand in vtable order, up to the
        /// last one called.
        /// </summary>
        [ComImport, Guid("43826d1e-e718-42ee-bc55-a1e261c37bfe"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellItem
        {
            [PreserveSig] BFNativeEnums.HResultCodesEnum BindToHandler(IntPtr pbc, ref Guid bhid, ref Guid riid, out IntPtr ppv);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetParent(out IShellItem ppsi);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetDisplayName(BFNativeEnums.IShellItemDisplayNameEnum sigdnName, [MarshalAs(UnmanagedType.LPWStr)] out string? ppszName);
        }

        /// <summary>
        /// A list of shell items (shobjidl_core.h, IShellItemArray). The methods stand in vtable
        /// order, up to the last one called.
        /// </summary>
        [ComImport, Guid("b63ea76d-1f85-456f-a19c-48159efa858b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellItemArray
        {
            [PreserveSig] BFNativeEnums.HResultCodesEnum BindToHandler(IntPtr pbc, ref Guid bhid, ref Guid riid, out IntPtr ppvOut);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetPropertyStore(int flags, ref Guid riid, out IntPtr ppv);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetPropertyDescriptionList(IntPtr keyType, ref Guid riid, out IntPtr ppv);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetAttributes(int attribFlags, uint sfgaoMask, out uint psfgaoAttribs);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetCount(out uint pdwNumItems);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetItemAt(uint dwIndex, out IShellItem? ppsi);
        }

        /// <summary>
        /// A shell library (shobjidl_core.h, IShellLibrary): a library file and the folders it
        /// holds. The methods stand in vtable order, up to the last one called.
        /// </summary>
        [ComImport, Guid("11a66efa-382e-451a-9234-1e0e12ef3085"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellLibrary
        {
            [PreserveSig] BFNativeEnums.HResultCodesEnum LoadLibraryFromItem(IShellItem psiLibrary, uint grfMode);
            [PreserveSig] BFNativeEnums.HResultCodesEnum LoadLibraryFromKnownFolder(ref Guid kfidLibrary, uint grfMode);
            [PreserveSig] BFNativeEnums.HResultCodesEnum AddFolder(IShellItem psiLocation);
            [PreserveSig] BFNativeEnums.HResultCodesEnum RemoveFolder(IShellItem psiLocation);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetFolders(uint lff, ref Guid riid, out IShellItemArray ppv);
        }
    }
}
