/*
 * Declares the COM interfaces and coclasses this code reaches in the Windows shell: the taskbar
 * button lists, the shell window, browser, view and automation chain, and the app id resolver,
 * plus one helper that uses the resolver. IUnknown-based interfaces are bound by vtable slot, so
 * their members must keep the native order, and a missing or swapped member sends every later call
 * to the wrong method. IDispatch-based ones are called by name at run time, so only the members
 * actually used are declared. The signatures chain: QueryService is typed to hand back an
 * IShellBrowser, whose QueryActiveShellView gives an IShellView, whose GetItemObject gives an
 * object to cast further.
 */
using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>The taskbar's button list (shobjidl.h, ITaskbarList); HrInit comes first.</summary>
        [ComImport, Guid("56FDF342-FD6D-11D0-958A-006097C9A090"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface ITaskbarList
        {
            /// <summary>
            /// HrInit has to succeed before any other method of the list is called.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum HrInit();
            /// <summary>
            /// Each method takes a top-level window handle; PreserveSig hands back the raw HRESULT
            /// instead of throwing, so the caller must check it.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum AddTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum DeleteTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ActivateTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetActiveAlt(IntPtr hwnd);
        }

        /// <summary>
        /// The taskbar's button list with progress, overlay icons and thumbnails (shobjidl.h,
        /// ITaskbarList3). The methods stand in vtable order: ITaskbarList, ITaskbarList2, then its own.
        /// </summary>
        [ComImport, Guid("EA1AFB91-9E28-4B86-90E9-9E9F8A5EEFAF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface ITaskbarList3
        {
            /// <summary>
            /// The five ITaskbarList members are declared again because a ComImport interface does
            /// not take slots from a C# base interface; dropping them would shift every later slot.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum HrInit();
            [PreserveSig] BFNativeEnums.HResultCodesEnum AddTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum DeleteTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ActivateTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetActiveAlt(IntPtr hwnd);
            /// <summary>
            /// ITaskbarList2's only member sits in the slot between the base list and
            /// ITaskbarList3's own members; the bool marshals as a 4-byte BOOL.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);
            /// <summary>
            /// The bar fills ullCompleted out of ullTotal; for example, 30 and 120 show it a
            /// quarter full.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetProgressState(IntPtr hwnd, BFNativeEnums.TaskbarProgressStateEnum tbpFlags);
            [PreserveSig] BFNativeEnums.HResultCodesEnum RegisterTab(IntPtr hwndTab, IntPtr hwndMDI);
            [PreserveSig] BFNativeEnums.HResultCodesEnum UnregisterTab(IntPtr hwndTab);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetTabOrder(IntPtr hwndTab, IntPtr hwndInsertBefore);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetTabActive(IntPtr hwndTab, IntPtr hwndMDI, uint dwReserved);
            /// <summary>
            /// pButtons points to an array of cButtons native button structs that the caller lays
            /// out and owns; no managed layout is declared here.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarAddButtons(IntPtr hwnd, uint cButtons, IntPtr pButtons);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarUpdateButtons(IntPtr hwnd, uint cButtons, IntPtr pButtons);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarSetImageList(IntPtr hwnd, IntPtr himl);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetOverlayIcon(IntPtr hwnd, IntPtr hIcon, [MarshalAs(UnmanagedType.LPWStr)] string pszDescription);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetThumbnailTooltip(IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] string pszTip);
            /// <summary>
            /// The RECT goes by reference, so the native side gets a pointer to the caller's
            /// struct.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetThumbnailClip(IntPtr hwnd, ref BFNativeStructs.RECT prcClip);
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>The service id of the top-level shell browser (shlguid.h, SID_STopLevelBrowser).</summary>
        public static readonly Guid SID_STopLevelBrowser = new Guid("4C96BE40-915C-11CF-99D3-00AA004AE837");

        /// <summary>The shell's list of its open windows, the desktop among them (exdisp.h, IShellWindows); called late-bound.</summary>
        [ComImport, Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IShellWindows
        {
            /// <summary>
            /// pvarLoc and pvarLocRoot travel as VARIANTs, and the window's handle comes back in
            /// pHWND; the result is an IDispatch object to be cast or called late-bound.
            /// </summary>
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object FindWindowSW([MarshalAs(UnmanagedType.Struct)] ref object pvarLoc, [MarshalAs(UnmanagedType.Struct)] ref object pvarLocRoot, int swClass, out int pHWND, int swfwOptions);
        }

        /// <summary>The ShellWindows object (exdisp.h, CLSID_ShellWindows).</summary>
        [ComImport, Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39")]
        public class CShellWindows
        {
        }

        /// <summary>IServiceProvider (servprov.h): hands out a service of an object.</summary>
        [ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IServiceProvider
        {
            /// <summary>
            /// The out parameter is marshaled as IShellBrowser, so riid is expected to carry
            /// IShellBrowser's id; the HRESULT comes back unchanged.
            /// </summary>
            [PreserveSig]
            BFNativeEnums.HResultCodesEnum QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out IShellBrowser ppvObject);
        }

        /// <summary>IShellBrowser (shobjidl.h); the methods stand in vtable order, IOleWindow's first.</summary>
        [ComImport, Guid("000214E2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellBrowser
        {
            /// <summary>
            /// Without PreserveSig, a failing HRESULT from any of these members becomes an
            /// exception; GetWindow and ContextSensitiveHelp fill IOleWindow's two slots.
            /// </summary>
            void GetWindow(out IntPtr phwnd);
            void ContextSensitiveHelp([MarshalAs(UnmanagedType.Bool)] bool fEnterMode);
            void InsertMenusSB(IntPtr hmenuShared, IntPtr lpMenuWidths);
            void SetMenuSB(IntPtr hmenuShared, IntPtr holemenuRes, IntPtr hwndActiveObject);
            void RemoveMenusSB(IntPtr hmenuShared);
            void SetStatusTextSB([MarshalAs(UnmanagedType.LPWStr)] string pszStatusText);
            void EnableModelessSB([MarshalAs(UnmanagedType.Bool)] bool fEnable);
            void TranslateAcceleratorSB(IntPtr pmsg, ushort wID);
            void BrowseObject(IntPtr pidl, uint wFlags);
            void GetViewStateStream(uint grfMode, out IntPtr ppStrm);
            void GetControlWindow(uint id, out IntPtr phwnd);
            void SendControlMsg(uint id, uint uMsg, IntPtr wParam, IntPtr lParam, out IntPtr pret);
            /// <summary>
            /// The native out parameter becomes the return value, so the view comes back directly.
            /// </summary>
            IShellView QueryActiveShellView();
            void OnViewWindowActive(IShellView pshv);
            void SetToolbarItems(IntPtr lpButtons, uint nButtons, uint uFlags);
        }

        /// <summary>IShellView (shobjidl.h); the methods stand in vtable order, IOleWindow's first.</summary>
        [ComImport, Guid("000214E3-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellView
        {
            void GetWindow(out IntPtr phwnd);
            void ContextSensitiveHelp([MarshalAs(UnmanagedType.Bool)] bool fEnterMode);
            /// <summary>
            /// TranslateAccelerator keeps PreserveSig because S_FALSE, meaning the message was not
            /// handled, is a success code that the exception mapping would drop.
            /// </summary>
            [PreserveSig] int TranslateAccelerator(IntPtr pmsg);
            void EnableModeless([MarshalAs(UnmanagedType.Bool)] bool fEnable);
            void UIActivate(uint uState);
            void Refresh();
            void CreateViewWindow(IShellView psvPrevious, IntPtr pfs, IntPtr psb, IntPtr prcView, out IntPtr phWnd);
            void DestroyViewWindow();
            void GetCurrentInfo(IntPtr pfs);
            void AddPropertySheetPages(uint dwReserved, IntPtr pfn, IntPtr lparam);
            void SaveViewState();
            void SelectItem(IntPtr pidlItem, uint uFlags);
            /// <summary>
            /// The object comes back as a plain IUnknown wrapper; the caller casts it to the
            /// interface named by riid.
            /// </summary>
            [return: MarshalAs(UnmanagedType.IUnknown)]
            object GetItemObject(uint uItem, ref Guid riid);
        }

        /// <summary>IDispatch (oaidl.h); here for its interface id.</summary>
        [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDispatch
        {
        }

        /// <summary>The desktop folder view's automation object (shldisp.h, IShellFolderViewDual); called late-bound.</summary>
        [ComImport, Guid("E7A1AF80-4D96-11CF-960C-0080C7F4EE85"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IShellFolderViewDual
        {
            /// <summary>
            /// Read late-bound through IDispatch; the result is another automation object.
            /// </summary>
            object Application { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        }

        /// <summary>The shell's automation object (shldisp.h, IShellDispatch2); called late-bound.</summary>
        [ComImport, Guid("A4C6892C-3BA9-11D2-9DEA-00C04FB16162"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IShellDispatch2
        {
            /// <summary>
            /// The object arguments travel as VARIANTs in a late-bound call.
            /// </summary>
            void ShellExecute([MarshalAs(UnmanagedType.BStr)] string File, object vArgs, object vDir, object vOperation, object vShow);
        }
    }
}

namespace ElvoRio
{
    public static partial class BFNativeInterfaces
    {
        /// <summary>
        /// The shell's app id resolver (Windows 8 and later, IApplicationResolver): the app user
        /// model id the taskbar groups a window or a process under. The methods stand in vtable
        /// order; strings come back allocated with CoTaskMemAlloc.
        /// </summary>
        [ComImport, Guid("DE25675A-72DE-44B4-9373-05170450C140"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IApplicationResolver8
        {
            /// <summary>
            /// These methods return strings as raw pointers, which the caller must free with
            /// Marshal.FreeCoTaskMem, as GetAppIdFromIAppResolver does.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetAppIDForShortcut(IntPtr psi, out IntPtr ppszAppID);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetAppIDForShortcutObject(IntPtr psl, IntPtr psi, out IntPtr ppszAppID);
            /// <summary>
            /// Here the string is marshaled as LPWStr, so the interop layer copies it and frees the
            /// native buffer itself.
            /// </summary>
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetAppIDForWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] out string ppszAppID, out uint pfPinningPrevented, out uint pfExplicitAppID, out uint pfEmbeddedShortcutValid);
            [PreserveSig] BFNativeEnums.HResultCodesEnum GetAppIDForProcess(uint dwProcessID, out IntPtr ppszAppID, out int pfPinningPrevented, out int pfExplicitAppID, out int pfEmbeddedShortcutValid);
        }

        /// <summary>The object that carries the app id resolver (CLSID_StartMenuCacheAndAppResolver).</summary>
        [ComImport, Guid("660B90C8-73A9-4B58-8CAE-355B7F55341B")]
        public class CStartMenuCacheAndAppResolver
        {
        }

        /// <summary>
        /// The app id the shell's resolver gives a window (by its handle) or a process (by its id);
        /// "" when it gives none. Throws when the resolver can't be made or fails.
        /// </summary>
        public static string GetAppIdFromIAppResolver(IntPtr windowHandle, uint processId)
        {
            // Creating the coclass makes the COM object; the cast queries it for
            // IApplicationResolver8 and throws InvalidCastException if the object lacks that
            // interface.
            IApplicationResolver8 resolver = (IApplicationResolver8)new CStartMenuCacheAndAppResolver();
            try
            {
                // A non-zero window handle takes precedence and processId is then ignored; for
                // example, (handle, 42) asks about the window, and (IntPtr.Zero, 42) asks about
                // process 42.
                if (windowHandle != IntPtr.Zero)
                {
                    // The HRESULT goes to RsC along with the method's name; the three flag outputs
                    // are discarded, and a null id becomes "".
                    Melvorix.ExceptionHelper.RsC(resolver.GetAppIDForWindow(windowHandle, out string windowAppId, out uint _, out uint _, out uint _), "GetAppIDForWindow", "");
                    return windowAppId ?? "";
                }
                // Kept as a raw pointer so that the native buffer can be freed after copying.
                IntPtr appId;
                Melvorix.ExceptionHelper.RsC(resolver.GetAppIDForProcess(processId, out appId, out int _, out int _, out int _), "GetAppIDForProcess", "");
                try
                {
                    // A zero pointer yields "" without reading memory; otherwise the UTF-16 text
                    // is copied into a managed string.
                    return appId == IntPtr.Zero ? "" : Marshal.PtrToStringUni(appId) ?? "";
                }
                finally
                {
                    // Runs even if the copy throws; FreeCoTaskMem does nothing for a zero pointer.
                    Marshal.FreeCoTaskMem(appId);
                }
            }
            finally
            {
                // Releases the wrapper's reference now rather than at finalization, on every exit
                // from the try block; the resolver must not be used after this.
                Marshal.ReleaseComObject(resolver);
            }
        }
    }
}
