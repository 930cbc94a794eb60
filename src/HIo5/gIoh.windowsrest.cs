using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using ElvoRio;

namespace HIo5
{
    /// <summary>
    /// The readable names that the window-function files (WindowFunctions and the like) call for
    /// members gIoh holds under its own names, and the few Windows calls they add.
    /// </summary>
    public abstract partial class gIoh
    {
        [DllImport("user32.dll", EntryPoint = "GetShellWindow")]
        private static extern IntPtr GetShellWindowNative();

        [DllImport("user32.dll", EntryPoint = "GetLayeredWindowAttributes", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetLayeredWindowAttributesNative(IntPtr hwnd, out uint crKey, out byte bAlpha, out uint dwFlags);

        private const uint LWA_ALPHA = 0x00000002;

        /// <summary>The shell's desktop window (GetShellWindow); Zero when there is none or it can't be read.</summary>
        public static IntPtr BIG2()
        {
            try
            {
                return GetShellWindowNative();
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// The window's opacity (0 to 255): the alpha of a layered window that has one, else 255.
        /// isTransparent is set when the opacity is 0. 255 when it can't be read.
        /// </summary>
        public static byte GetWindowAlpha(IntPtr windowHandle, out bool isTransparent)
        {
            try
            {
                byte alpha = 255;
                if ((((long)BFNativeMethods.GetWindowLongWrapper(windowHandle, -20)) & (long)BFPublicEnums.BFWindowStyleEx.WS_EX_LAYERED) != 0
                    && GetLayeredWindowAttributesNative(windowHandle, out uint _, out byte layeredAlpha, out uint flags)
                    && (flags & LWA_ALPHA) != 0)
                {
                    alpha = layeredAlpha;
                }
                isTransparent = alpha == 0;
                return alpha;
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                isTransparent = false;
                return 255;
            }
        }

        /// <summary>The window's class name (DIoZ); "" when it can't be read.</summary>
        public static string Get_WindowClass(IntPtr windowHandle) => DIoZ(windowHandle);

        /// <summary>The window's title (yIo1); useGetWindowText as yIo1 takes it.</summary>
        public static string Get_WindowTitle(zIfU.BFData bfData, IntPtr windowHandle, bool useGetWindowText) => yIo1(bfData, windowHandle, useGetWindowText);

        /// <summary>The window's class name (DIoZ); "" when it can't be read.</summary>
        public static string WindowClassName(IntPtr windowHandle) => DIoZ(windowHandle);

        /// <summary>The window's rectangle on the screen (IIot); Empty when it can't be read.</summary>
        public static Rectangle WindowPosition(IntPtr windowHandle)
        {
            IIot(windowHandle, out Rectangle windowBounds);
            return windowBounds;
        }

        /// <summary>Whether the window is minimized (eIob).</summary>
        public static bool IsWindowMinimized(IntPtr windowHandle) => eIob(windowHandle);

        /// <summary>Whether the window is maximized (kIoz).</summary>
        public static bool IsWindowMaximized(IntPtr windowHandle) => kIoz(windowHandle);

        /// <summary>Sets one of the program's window properties on the window (WIGJ).</summary>
        public static bool SetWindowProp(IntPtr windowHandle, BFPublicEnums.WindowPropEnum property, IntPtr value, bool isInternalCallNoLogWarnings) => WIGJ(windowHandle, property, value, isInternalCallNoLogWarnings);

        /// <summary>The window's description for the log (vIoM).</summary>
        public static string GetWindowDescription(IntPtr windowHandle, BFPublicEnums.BFLogLevelEnum logLevel, bool extended, BFPublicEnums.BFWindowDebugModeEnum debugMode) => vIoM(windowHandle, logLevel, extended, debugMode);

        [DllImport("user32.dll", EntryPoint = "ChildWindowFromPoint")]
        private static extern IntPtr tIGd(IntPtr hWndParent, BFNativeStructs.POINT point);

        /// <summary>
        /// The shell's desktop window. With getTheTrueDesktopWindowIfPossible, the window that
        /// holds the desktop's icon view (SHELLDLL_DefView), as WindowFunctions.GetShellWindowHandle
        /// finds it, else GetShellWindow's window; that search gives one window, so limitTo1Result
        /// holds in any case. Zero when none is found.
        /// </summary>
        public static IntPtr GetShellWindowHandle(bool getTheTrueDesktopWindowIfPossible, bool limitTo1Result)
        {
            if (getTheTrueDesktopWindowIfPossible)
            {
                IntPtr trueDesktop = WindowFunctions.GetShellWindowHandle(false, nameof(GetShellWindowHandle));
                if (trueDesktop != IntPtr.Zero)
                {
                    return trueDesktop;
                }
            }
            return BIG2();
        }

        /// <summary>Collects the windows that EnumChildWindows (or EnumWindows) hands to EnumWindowProc.</summary>
        private sealed class SearchUtility
        {
            public List<nint> windowHandles = new List<nint>();

            /// <summary>Adds the window and goes on with the enumeration.</summary>
            public bool EnumWindowProc(IntPtr hWnd, IntPtr lParam)
            {
                windowHandles.Add(hWnd);
                return true;
            }
        }

        private const uint WM_ENTERSIZEMOVE = 0x0231;
        private const uint WM_EXITSIZEMOVE = 0x0232;

        /// <summary>Whether two DPI awareness contexts stand for the same awareness; false when it can't be asked (logged).</summary>
        public static bool AreDpiAwarenessEqual(IntPtr dpiAwarenessContextA, IntPtr dpiAwarenessContextB)
        {
            try
            {
                return BFNativeMethods.AreDpiAwarenessContextsEqual_WIN10_6017_OrHIGHER(dpiAwarenessContextA, dpiAwarenessContextB);
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                return false;
            }
        }

        /// <summary>
        /// Moves and sizes the window and places it after insertAfter in the z-order (SetWindowPos
        /// from the calling thread, as gIGp does). With the size-move wrapper the window is told
        /// that a move starts and ends around the call. False when the call fails (logged unless
        /// isInternalCallNoLogWarnings).
        /// </summary>
        public static bool sIGq(IntPtr windowHandle, IntPtr insertAfter, int x, int y, int width, int height, BFNativeEnums.SetWindowPosFlags flags, string reason,
            BFPublicEnums.BFSetWindowPosAdjustForBordersEnum adjustForBorders, BFPublicEnums.BFSetWindowPosForceNonContextCallEnum forceNonContextCall,
            BFPublicEnums.BFSetWindowPosUseSizeMoveWrapperEnum useSizeMoveWrapper, bool isInternalCallNoLogWarnings)
        {
            bool wrap = useSizeMoveWrapper == BFPublicEnums.BFSetWindowPosUseSizeMoveWrapperEnum.UseSizeMoveWrapper;
            if (wrap)
            {
                HI46.iI4Y.SendMessage(true, windowHandle, WM_ENTERSIZEMOVE, UIntPtr.Zero, IntPtr.Zero);
            }
            try
            {
                return SetWindowPosLogged(windowHandle, insertAfter, x, y, width, height, flags, reason, isInternalCallNoLogWarnings);
            }
            finally
            {
                if (wrap)
                {
                    HI46.iI4Y.SendMessage(true, windowHandle, WM_EXITSIZEMOVE, UIntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        /// <summary>The window's style (FIb3.VIb5.gIbi).</summary>
        public static BFPublicEnums.BFWindowStyle GetWindowStyleFlags(IntPtr windowHandle) => FIb3.VIb5.gIbi(windowHandle);

        /// <summary>
        /// Whether the window is maximized, and why: Windows reports it zoomed, or (with
        /// checkFillsWorkingArea) it covers its monitor's working area. False when it can't be read.
        /// </summary>
        public static bool mIGl(IntPtr windowHandle, out BFPublicEnums.BFWindowIsMaximizedReasonEnum reason, bool checkFillsWorkingArea)
        {
            try
            {
                if (kIoz(windowHandle))
                {
                    reason = BFPublicEnums.BFWindowIsMaximizedReasonEnum.IsZoomed;
                    return true;
                }
                if (checkFillsWorkingArea && IIot(windowHandle, out Rectangle rect) && rect.Width > 0 && rect.Height > 0
                    && rect.Contains(Screen.FromHandle(windowHandle).WorkingArea))
                {
                    reason = BFPublicEnums.BFWindowIsMaximizedReasonEnum.FillsMonitorWorkingArea;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
            }
            reason = BFPublicEnums.BFWindowIsMaximizedReasonEnum.NotMaximized;
            return false;
        }

        /// <summary>
        /// Whether the user can resize the window (it has a sizing frame), whether it is maximized
        /// and whether it is minimized. False when the window can't be read.
        /// </summary>
        public static bool IsWindowResizable(zIfU.BFData bfData, IntPtr windowHandle, out bool windowResizable, out bool windowIsMaximized, out bool windowIsMinimized)
        {
            windowResizable = false;
            windowIsMaximized = false;
            windowIsMinimized = false;
            try
            {
                if (!BFNativeMethods.IsWindow(windowHandle))
                {
                    return false;
                }
                windowResizable = (GetWindowStyleFlags(windowHandle) & BFPublicEnums.BFWindowStyle.WS_THICKFRAME__SIZEBOX) != 0;
                windowIsMaximized = kIoz(windowHandle);
                windowIsMinimized = eIob(windowHandle);
                return true;
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                return false;
            }
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowPlacementNative(IntPtr hWnd, ref BFNativeStructs.WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetWindowPlacementNative(IntPtr hWnd, ref BFNativeStructs.WINDOWPLACEMENT lpwndpl);

        /// <summary>Whether the window is maximized, and why (mIGl).</summary>
        public static bool IsWindowMaximized(IntPtr windowHandle, out BFPublicEnums.BFWindowIsMaximizedReasonEnum reason, bool checkFillsWorkingArea) => mIGl(windowHandle, out reason, checkFillsWorkingArea);

        /// <summary>Sets one of the program's flag properties on the window (value 1).</summary>
        public static bool SetWindowProp(IntPtr windowHandle, BFPublicEnums.WindowPropEnum property) => WIGJ(windowHandle, property, new IntPtr(1));

        /// <summary>The window's description for the log (vIoM).</summary>
        public static string GetWindowDebugInfo(IntPtr windowHandle, BFPublicEnums.BFLogLevelEnum logLevel, bool extended, BFPublicEnums.BFWindowDebugModeEnum debugMode) => vIoM(windowHandle, logLevel, extended, debugMode);

        /// <summary>
        /// The window's placement (GetWindowPlacement, from the calling thread); false when it
        /// can't be read (logged).
        /// </summary>
        public static bool GetWindowPlacement(IntPtr windowHandle, out BFNativeStructs.WINDOWPLACEMENT placement, BFPublicEnums.BFSetWindowPosForceNonContextCallEnum forceNonContextCall)
        {
            placement = new BFNativeStructs.WINDOWPLACEMENT { length = Marshal.SizeOf(typeof(BFNativeStructs.WINDOWPLACEMENT)) };
            try
            {
                return GetWindowPlacementNative(windowHandle, ref placement);
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the window's placement (SetWindowPlacement, from the calling thread); false when it
        /// fails (logged with the reason).
        /// </summary>
        public static bool SetWindowPlacement(IntPtr windowHandle, BFNativeStructs.WINDOWPLACEMENT placement, BFPublicEnums.BFSetWindowPosForceNonContextCallEnum forceNonContextCall, string reason)
        {
            try
            {
                placement.length = Marshal.SizeOf(typeof(BFNativeStructs.WINDOWPLACEMENT));
                return SetWindowPlacementNative(windowHandle, ref placement);
            }
            catch (Exception ex)
            {
                LogFailure(reason, ex);
                return false;
            }
        }

        /// <summary>The window's visible frame as DWM draws it (GetWindowRectDWM), as a BFRectangle.</summary>
        public static bool GetWindowRectDWM(IntPtr windowHandle, out BFRectangle rectangle, out bool hasDWM)
        {
            bool ok = GetWindowRectDWM(windowHandle, out Rectangle rect, out hasDWM);
            rectangle = new BFRectangle(rect.X, rect.Y, rect.Width, rect.Height);
            return ok;
        }

        /// <summary>The window's class name (DIoZ); "" when it can't be read.</summary>
        public static string CallGetClassName(IntPtr windowHandle) => DIoZ(windowHandle);

        /// <summary>The top window of the window's parent chain (UIoq); fallbackHandle when there is none.</summary>
        public static IntPtr GetParentOfChild(IntPtr windowHandle, IntPtr fallbackHandle) => UIoq(windowHandle, fallbackHandle);

        /// <summary>The desktop's Program Manager window (class Progman); Zero when there is none.</summary>
        public static IntPtr GetProgmanWindowHandle()
        {
            try
            {
                return BFNativeMethods.FindWindow("Progman", IntPtr.Zero);
            }
            catch (Exception ex)
            {
                LogFailure("", ex);
                return IntPtr.Zero;
            }
        }

        /// <summary>The shell window that holds the desktop's icon view (WindowFunctions.GetShellWindowHandle).</summary>
        public static IntPtr GetShellWindowHandle(bool forceUpdate, string reason) => WindowFunctions.GetShellWindowHandle(forceUpdate, reason);

        /// <summary>The window's description for the log (vIoM).</summary>
        public static string GetWindowDebugText(IntPtr windowHandle, BFPublicEnums.BFLogLevelEnum logLevel, bool extended, BFPublicEnums.BFWindowDebugModeEnum debugMode) => vIoM(windowHandle, logLevel, extended, debugMode);

        /// <summary>The window's rectangle on the screen (IIot); false when it can't be read.</summary>
        public static bool GetWindowRectangle(IntPtr windowHandle, out Rectangle rectangle) => IIot(windowHandle, out rectangle);
    }
}
