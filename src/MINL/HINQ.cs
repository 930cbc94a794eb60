/*
 * Finds a top-level window that belongs to the process with the given id. It runs EnumWindows over
 * and over, with looser rules each time, until a window matches or the timeout loop ends. The
 * constructor sets the _require flags and then calls EnumWindows. WindowEnum is the callback and
 * runs synchronously inside each call, so the flags set just before a call decide the rules for
 * that pass. A match is left in Wow64MainWindowFoundHwnd, which stays IntPtr.Zero if no window
 * qualified.
 */
using System;
using BFClientTools.BFPublicEnums;
using FS5;
using pI31;
using zIfU;
using static aIRq.lIRa;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFPublicEnums.BFWindowStyle;
using static FIb3.VIb5;
using static HIo5.gIoh;
using static uiF.Kig;
using static XI11.nI1k;

namespace MINL
{
internal class HINQ
{
    internal static HINQ Instance;


    private readonly bool _requireForeground;
    private readonly bool _requireMinimizeBox;
    private readonly bool _requireMaximizeBox;
    private readonly bool _requireVisible;
    private readonly bool _requireNoOwner;
    private readonly uint _wowGetProcessId;
    internal IntPtr Wow64MainWindowFoundHwnd = IntPtr.Zero;

    internal HINQ(uint wowGetProcessId, cSh timeout)
    {
        _requireForeground = true;
        _requireMinimizeBox = true;
        _requireMaximizeBox = true;
        _requireVisible = true;
        _requireNoOwner = true;

        _wowGetProcessId = wowGetProcessId;

        var delayClass = new fI3k(true, "");
        while (delayClass.DI3V(timeout))
        {
            // Each round starts strict again, because the passes of the previous round cleared
            // these flags.
            _requireForeground = true;
            _requireMinimizeBox = true;
            _requireMaximizeBox = true;
            _requireVisible = true;
            _requireNoOwner = true;

            EnumWindows(WindowEnum, IntPtr.Zero);
            if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                return;

            // Relaxations add up: each later pass keeps the rules already dropped, in the order
            // foreground, minimize box, maximize box, visibility, then owner.
            _requireForeground = false;
            EnumWindows(WindowEnum, IntPtr.Zero);
            if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                return;

            _requireMinimizeBox = false;
            EnumWindows(WindowEnum, IntPtr.Zero);
            if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                return;

            _requireMaximizeBox = false;
            EnumWindows(WindowEnum, IntPtr.Zero);
            if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                return;

            // Visibility is dropped only when WI3p(500L) returns true; otherwise the owner pass
            // below still requires a visible window.
            if (delayClass.WI3p(500L))
            {
                _requireVisible = false;
                EnumWindows(WindowEnum, IntPtr.Zero);
                if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                    return;
            }

            _requireNoOwner = false;
            EnumWindows(WindowEnum, IntPtr.Zero);
            if (Wow64MainWindowFoundHwnd != IntPtr.Zero)
                return;

            // Waits before starting the next strict round.
            Sleep(100, false);
        }
    }

    /// <summary>
    /// Callback for EnumWindows. Returning true moves on to the next window; returning false stops
    /// the enumeration once the match is stored.
    /// </summary>
    private bool WindowEnum(IntPtr hWnd, IntPtr lParam)
    {
        if (_requireVisible)
        {
            if (!IsWindowVisible(hWnd, "", out _, true))
                return true;
        }
        else if (!eIob(hWnd) && !kIoz(hWnd))
        {
            // With visibility not required, a window for which neither eIob nor kIoz holds must
            // report an IIot size above 500 in both directions: 800 by 400 is skipped.
            if (!IIot(hWnd, out Size minimumWindowSize))
                return true;

            if (minimumWindowSize.Width <= 500 || minimumWindowSize.Height <= 500)
                return true;
        }

        // Windows of any other process are skipped in every pass.
        if (GetProcessIdByWindowHandle(BFData.TIsX, hWnd, "", out _, true, default) != _wowGetProcessId)
            return true;

        if (_requireForeground && GetForegroundWindow(true) != hWnd)
            return true;

        var windowStyle = gIbi(hWnd);

        if (_requireMinimizeBox && !giv(windowStyle, WS_MINIMIZEBOX__GROUP))
            return true;

        if (_requireMaximizeBox && !giv(windowStyle, WS_MAXIMIZEBOX__TABSTOP))
            return true;

        if (_requireNoOwner && GetWindowOwner(hWnd) != IntPtr.Zero)
            return true;

        if (!IIot(hWnd, out Rectangle rect))
            return true;

        // Every pass rejects windows of 10 or less on a side: 10 by 300 fails, 11 by 11 passes.
        if (rect.Width <= 10 || rect.Height <= 10)
            return true;

        Wow64MainWindowFoundHwnd = hWnd;
        return false;
    }


    internal static bool IsEmpty()
    {
        return Instance == null;
    }

    internal static HINQ GetInstance()
    {
        return Instance;
    }
}
}
