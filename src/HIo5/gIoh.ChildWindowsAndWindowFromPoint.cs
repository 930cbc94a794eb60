/*
 * Looks up window handles for a window's children and for a screen point. GetChildWindowHandles
 * gives EnumChildWindows a callback on a SearchUtility instance and returns the list that instance
 * holds. GetWindowFromPointWithSearch starts at the shell window and walks up the z-order. Each
 * method that catches an exception logs it through wITl.VITc and returns an empty list or a zero
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using dITI;
using ElvoRio;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;
using static ElvoRio.BFNativeEnums;
using IIL4;
using GarneNix.Arrays;


namespace HIo5
{
    public abstract partial class gIoh
    {

        public static List<nint> GetChildWindowHandles(nint windowHandle)
        {
            try
            {
                var hsSearchData = new SearchUtility();
                // The list is returned as-is after enumeration, so it must exist before
                // EnumChildWindows invokes the callback.
                hsSearchData.windowHandles = new();


                // lParam is zero because the collected state lives on the hsSearchData instance
                // the delegate is bound to.
                BFNativeMethods.EnumChildWindows(windowHandle, new (hsSearchData.EnumWindowProc) , IntPtr.Zero);


                return hsSearchData.windowHandles;

            }
            catch (Exception ex)
            {
                wITl.VITc(exception: ex, logMode: BFLogModeEnum.InfoUnlessExceptionThenFail, logLevel: BFLogLevelEnum.L1_Important, useLogSpacing: true, memberName: "GetChildWindowHandles");
                // Failure also yields an empty list, so callers cannot tell it apart from a window
                // with no children.
                return new List<nint> { };
            }
        }

         
        public static nint WindowFromPoint(int x, int y)
        { 
            return oIG6(new POINT(x, y));
        }

        public static nint WindowFromPoint(BFPoint p)
        {
            return oIG6(new POINT(p));
        }


        public static nint GetWindowFromPointWithSearch(System.Drawing.Point point, bool includeCloakedDwmWindows = true, nint[] ignoreWindowHandles = null)
        {
            try
            {

                nint foundWindowHandle;
                // The result starts as the shell window, so that handle is returned when no window
                // above it matches.
                var windowHandle = foundWindowHandle = GetShellWindowHandle(getTheTrueDesktopWindowIfPossible: true, limitTo1Result: true);

                // GW_HWNDPREV moves to the window above in z-order, so the walk runs from the
                // bottom upward.
                windowHandle = BFNativeMethods.GetWindow(windowHandle, BFNativeEnums.GetWindowEnum.GW_HWNDPREV);

                while (windowHandle != IntPtr.Zero)
                {

                    if (GetWindowRectDWM(windowHandle, out Rectangle rect, out _))
                    {
                        if (rect.Contains(point))
                        {

                            if (ignoreWindowHandles == null || ignoreWindowHandles.Contains(windowHandle) == false)
                            {

                                // Cloaking is only checked when cloaked windows are excluded; a
                                // failed attribute query counts as not cloaked.
                                if (includeCloakedDwmWindows || WindowsAPIProvider.Win32.DWM.DwmMethods.SafeGetWindowAttributeCloaked(windowHandle, "GetWindowFromPointWithSearch", out var isCloaked) == false || (uint)isCloaked == 0)
                                {

                                    // Later matches overwrite this, so the topmost match wins: if
                                    // A and then B (higher) both contain the point, B is returned.
                                    foundWindowHandle = windowHandle;

                                }

                            }
                        }
                    }

                    windowHandle = BFNativeMethods.GetWindow(windowHandle, BFNativeEnums.GetWindowEnum.GW_HWNDPREV);

                }


                return foundWindowHandle;// should return desktop or task manager if all fails...
            }
            catch (Exception ex)
            {
                wITl.VITc(exception: ex, logMode: BFLogModeEnum.InfoUnlessExceptionThenFail, logLevel: BFLogLevelEnum.L1_Important, useLogSpacing: true, memberName: "GetWindowFromPointWithSearch");
                return IntPtr.Zero;
            }
        }

        public static nint ChildWindowFromPoint(nint windowHandle, System.Drawing.Point point)
        {
            return tIGd(windowHandle, new POINT(point));
        }

    }
}
