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
            [PreserveSig] BFNativeEnums.HResultCodesEnum HrInit();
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
            [PreserveSig] BFNativeEnums.HResultCodesEnum HrInit();
            [PreserveSig] BFNativeEnums.HResultCodesEnum AddTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum DeleteTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ActivateTab(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetActiveAlt(IntPtr hwnd);
            [PreserveSig] BFNativeEnums.HResultCodesEnum MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetProgressState(IntPtr hwnd, BFNativeEnums.TaskbarProgressStateEnum tbpFlags);
            [PreserveSig] BFNativeEnums.HResultCodesEnum RegisterTab(IntPtr hwndTab, IntPtr hwndMDI);
            [PreserveSig] BFNativeEnums.HResultCodesEnum UnregisterTab(IntPtr hwndTab);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetTabOrder(IntPtr hwndTab, IntPtr hwndInsertBefore);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetTabActive(IntPtr hwndTab, IntPtr hwndMDI, uint dwReserved);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarAddButtons(IntPtr hwnd, uint cButtons, IntPtr pButtons);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarUpdateButtons(IntPtr hwnd, uint cButtons, IntPtr pButtons);
            [PreserveSig] BFNativeEnums.HResultCodesEnum ThumbBarSetImageList(IntPtr hwnd, IntPtr himl);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetOverlayIcon(IntPtr hwnd, IntPtr hIcon, [MarshalAs(UnmanagedType.LPWStr)] string pszDescription);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetThumbnailTooltip(IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] string pszTip);
            [PreserveSig] BFNativeEnums.HResultCodesEnum SetThumbnailClip(IntPtr hwnd, ref BFNativeStructs.RECT prcClip);
        }
    }
}
