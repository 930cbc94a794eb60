/*
 * Scans every top-level window and keeps those judged to cover one monitor or the whole span of
 * monitors, each tagged with a reason value. The constructor gets monitor data through the
 * supplied delegate and computes the bounding box of all monitors. When the delegate throws, it
 * falls back to a static copy from the last successful fetch, which is shared by all instances
 * under a lock. It then runs EnumWindows with TestWindow as the callback. TestWindow calls
 * CheckWindow, which walks an ordered chain of exclusions and size tests and records matches
 * through AddFullScreenWindow into SIli. TestWindow then sets or clears a window property to match
 * the verdict.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using qMW;
using uiF;
using UIiP;
using ElvoRio;
using BFClientTools.BFPublicEnums;

namespace CalroRelHelperLib
{
    public class BFFullScreenCheckEnum
    {
        /// <summary>
        /// Supplies the current monitor list; if it throws, the constructor reuses lastMonitors
        /// instead.
        /// </summary>
        public delegate hIgO.fIgK[] GetMonitorsHandler();
        /// <summary>
        /// Optional extra rule run for windows that reach the style checks; a true result rejects
        /// the window as not full screen.
        /// </summary>
        public delegate bool CheckCompatibilityRulesHandler(BFFullScreenCheckEnum bfFullScreenCheckEnum, IntPtr windowHandle, string processPath, string windowClass, Rectangle monitorsFull);

        /// <summary>
        /// Compares windowName against the fixed list ordinally, ignoring case, and returns true on
        /// any match.
        /// </summary>
        public static bool fIlK(string windowName) => qMW.QM4.EqualsOrdinalIgnoreCase(windowName, new[]
        {
            "Windows Input Experience",
            "",
            "Task Switching",
            "Task View",
            "ApplicationFrameWindow",
            "Program Manager",
            "XamlExplorerHostIslandWindow",
            "Xaml_WindowedPopupClass",
            "GBAccelWindowClass",
            "valvedesktopwindow",
            "Base Window Class"
        });

        /// <summary>
        /// Guards lastMonitors, which is static and so shared by every instance on any thread.
        /// </summary>
        private static readonly UIiP.GIiG monitorsLock;
        /// <summary>
        /// Monitor list from the last successful fetch; it is null until a fetch succeeds, and it
        /// serves as the fallback when getMonitors throws.
        /// </summary>
        private static hIgO.fIgK[] lastMonitors;

        private readonly zIfU.BFData app;
        private readonly CheckCompatibilityRulesHandler checkCompatibilityRules;

        private readonly hIgO.fIgK[] monitors;

        /// <summary>
        /// True only when the constructor got through monitor retrieval and enumeration without an
        /// exception escaping; when false, SIli and MonitorsFull may be empty or partial.
        /// </summary>
        public readonly bool Success;
        /// <summary>
        /// Windows found full screen, in enumeration order; one window can appear several times,
        /// because the "tkwindowclass" case adds one entry per monitor.
        /// </summary>
        internal readonly List<wIlW.WindowLastInfoHelper> SIli;
        public Rectangle MonitorsFull;
        private readonly nint desktopWindow;

        static BFFullScreenCheckEnum()
        {
            monitorsLock = new UIiP.GIiG(nameof(BFFullScreenCheckEnum), null, false, true);
            lastMonitors = null;
        }

        public BFFullScreenCheckEnum(zIfU.BFData app, GetMonitorsHandler getMonitors, CheckCompatibilityRulesHandler methodCheckCompatibilityRules)
        {
            // These are set before the try so that an early failure still leaves an empty list and
            // an Empty rectangle.
            SIli = new List<wIlW.WindowLastInfoHelper>();
            MonitorsFull = Rectangle.Empty;
            desktopWindow = IntPtr.Zero;
            try
            {
                this.app = app;

                try
                {
                    monitors = getMonitors();
                    using (monitorsLock.Lock(nameof(BFFullScreenCheckEnum), null))
                    {
                        lastMonitors = monitors;
                    }
                }
                catch (Exception ex)
                {
                    // With no earlier success there is nothing to fall back on, so the exception
                    // reaches the outer catch and Success ends up false.
                    if (lastMonitors == null)
                    {
                        throw new Exception("Failed to retrieve monitor data.");
                    }
                    dITI.wITl.VITc("Failed to retrieve monitor data, using the previous monitor data.", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    using (monitorsLock.Lock(nameof(BFFullScreenCheckEnum), null))
                    {
                        monitors = lastMonitors;
                    }
                }

                // getMonitors can also return null without throwing, and that too ends
                // construction with Success false.
                if (monitors == null)
                {
                    throw new Exception("Failed to retrieve monitor data.");
                }

                checkCompatibilityRules = methodCheckCompatibilityRules;
                // Cached so that CheckWindow can exclude the desktop window itself.
                desktopWindow = BFNativeMethods.GetDesktopWindow();
                // Computed before enumeration because CheckWindow reads MonitorsFull for the
                // override case and the all-monitors test.
                MonitorsFull = GetMonitorsFullRect();

                SYTETOR.WFj.Add("Checking windows for full screen.");
                // EnumWindows calls TestWindow synchronously for each top-level window, so
                // SIli is complete when the constructor returns.
                BFNativeMethods.EnumWindows(TestWindow, IntPtr.Zero);

                Success = true;
            }
            catch (Exception e)
            {
                // Any failure during setup or enumeration is logged here rather than thrown to the
                // caller.
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                Success = false;
            }
        }

        /// <summary>
        /// Called by EnumWindows once per window; it always returns true, so one window that throws
        /// does not stop the enumeration.
        /// </summary>
        private bool TestWindow(IntPtr hWnd, nint lParam)
        {
            try
            {
                bool isFullscreen;

                CheckWindow(hWnd, out isFullscreen, out var processPath, out var windowClass);

                if (isFullscreen)
                {
                    // Full-screen windows get the property set to 1; for other windows the
                    // property is removed only when nIGK reports it nonzero, so windows without it
                    // are left alone.
                    HIo5.gIoh.WIGJ(hWnd, WindowPropEnum.__DFIgnoreGetMsgProcessingInHooks__, new IntPtr(1), true);
                }
                else if (HIo5.gIoh.nIGK(hWnd, WindowPropEnum.__DFIgnoreGetMsgProcessingInHooks__) != IntPtr.Zero)
                {
                    HIo5.gIoh.GIGh(hWnd, WindowPropEnum.__DFIgnoreGetMsgProcessingInHooks__);
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }

            return true;
        }

#pragma warning disable CS0612 // Type or member is obsolete
        /// <summary>
        /// Each step either decides and returns or falls through to the next, so the order of the
        /// checks decides which reason is recorded; isFullScreen starts true but every return path
        /// assigns it.
        /// </summary>
        private void CheckWindow(IntPtr windowHandle, out bool isFullScreen, out string processPath, out string windowClass)
        {
            isFullScreen = true;
            windowClass = "";
            processPath = "";
            if (windowHandle == IntPtr.Zero)
            {
                isFullScreen = false;
                return;
            }
            // Skips the desktop window, any window for which eIob returns true, and windows that
            // are not visible.
            if (windowHandle == desktopWindow || HIo5.gIoh.eIob(windowHandle) || !HIo5.gIoh.IsWindowVisible(windowHandle, "", out _, true))
            {
                isFullScreen = false;
                return;
            }
            // An empty path means no process file name was found for the window, and such windows
            // are never recorded.
            processPath = app.wIsi().GetProcessMainFileName(windowHandle);
            if (processPath.Length == 0)
            {
                isFullScreen = false;
                return;
            }
            windowClass = HIo5.gIoh.DIoZ(windowHandle);
            if (HIo5.gIoh.IsCommonWindowThatShouldAlwaysBeIgnored(app, windowHandle, true, processPath, windowClass, false, false, out _))
            {
                isFullScreen = false;
                return;
            }
            // A nonzero override property forces a full-screen entry before any style or size
            // test. The recorded rectangle is the monitor matching IIot's rectangle, or
            // MonitorsFull when no monitor matches or IIot fails.
            if (HIo5.gIoh.rIGO(windowHandle, WindowPropEnum.__BFTreatAsFullScreenWindow__) != 0)
            {
                if (HIo5.gIoh.IIot(windowHandle, out Rectangle treatedWindowRect))
                {
                    hIgO.fIgK treatedMonitor = app.NIsy().GetMonitor(treatedWindowRect, rectMatchBoundsExact: false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);
                    if (treatedMonitor != null)
                    {
                        AddFullScreenWindow(windowHandle, windowClass, treatedMonitor.zIvn, false, BFFullScreenReasonEnum.CalroRelOverride);
                    }
                    else
                    {
                        AddFullScreenWindow(windowHandle, windowClass, MonitorsFull, false, BFFullScreenReasonEnum.CalroRelOverride);
                    }
                }
                else
                {
                    AddFullScreenWindow(windowHandle, windowClass, MonitorsFull, false, BFFullScreenReasonEnum.CalroRelOverride);
                }
                isFullScreen = true;
                return;
            }
            // Windows of this class are recorded once per monitor, with no size test at all.
            if (monitors != null && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "tkwindowclass" }))
            {
                foreach (hIgO.fIgK monitor in monitors)
                {
                    AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, false, BFFullScreenReasonEnum.FillsOneMonitorUniversalAppFull3);
                }
                isFullScreen = true;
                return;
            }
            // This second ignore check runs with checkUniversalWindowForRealHandle true, after the override
            // and "tkwindowclass" cases have been given a chance to apply.
            if (HIo5.gIoh.IsCommonWindowThatShouldAlwaysBeIgnored(app, windowHandle, true, processPath, windowClass, false, true, out _))
            {
                isFullScreen = false;
                return;
            }
            // Windows of the processes named in the next checks are never full screen. They are
            // matched by file-name suffix, ignoring case.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "NVIDIA Share.exe" }))
            {
                isFullScreen = false;
                return;
            }
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "textinputhost.exe" }))
            {
                isFullScreen = false;
                return;
            }
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "anydesk.exe" }))
            {
                isFullScreen = false;
                return;
            }
            // This process is excluded only when YIbM reports the dialog-frame and border style
            // flags for the window.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "ssa.exe" }) && FIb3.VIb5.YIbM(windowHandle, BFWindowStyle.WS_DLGFRAME | BFWindowStyle.WS_BORDER))
            {
                isFullScreen = false;
                return;
            }
            // CoreWindow-class windows are excluded only for the two browser process names listed;
            // the same class in other processes continues on.
            if (qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, new[] { "Windows.UI.Core.CoreWindow" }) && qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "microsoftedge.exe" }))
            {
                isFullScreen = false;
                return;
            }
            if (qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, new[] { "Windows.UI.Core.CoreWindow" }) && qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "microsoftedge_proxy.exe" }))
            {
                isFullScreen = false;
                return;
            }
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "magnificationwindowclass" }) && qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { "dwm.exe" }))
            {
                isFullScreen = false;
                return;
            }

            // Windows accepted by Bro take a separate path decided by hit-testing and fit to a
            // monitor, and they never reach the compatibility rule or the style checks below.
            if (ArV.jrq.Bro(windowHandle, windowClass, false))
            {
                if (HIo5.gIoh.nIGK(windowHandle, WindowPropEnum.__DFStartScreenPos__) != IntPtr.Zero)
                {
                    isFullScreen = false;
                    return;
                }
                if (!HIo5.gIoh.IIot(windowHandle, out Rectangle rect))
                {
                    isFullScreen = false;
                    return;
                }
                // Example: for a rectangle at (0,0) sized 1920x1080 the probe point is (960,540);
                // for the MediaPlayerCenterWindow class it moves to Top+50, giving (960,50).
                BFPoint centerPoint = new BFPoint(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "MediaPlayerCenterWindow" }))
                {
                    centerPoint = new BFPoint(rect.Left + rect.Width / 2, rect.Top + 50);
                }
                // The window found at the probe point, or the one UIoq returns for it, must be
                // this window; otherwise another window covers the probe point and this one is
                // rejected.
                IntPtr windowAtCenter = HIo5.gIoh.jIGc(centerPoint);
                if (windowAtCenter == IntPtr.Zero)
                {
                    isFullScreen = false;
                    return;
                }
                if (windowAtCenter == BFNativeMethods.GetDesktopWindow())
                {
                    isFullScreen = false;
                    return;
                }
                IntPtr atwWindow = HIo5.gIoh.UIoq(windowAtCenter, windowAtCenter);
                // Recomputed with the plain center formula, so monitor selection below uses the
                // true center even when the probe point was moved.
                Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                if (windowAtCenter != windowHandle && atwWindow != windowHandle)
                {
                    isFullScreen = false;
                    return;
                }
                if (monitors == null)
                {
                    throw new Exception("Failed to retrieve TFS monitors data.");
                }
                // Three passes, strictest first: exact rectangle equality, then RectFillsMonitor,
                // then width at least 0.58 of the monitor width. On a 1920-wide monitor the
                // threshold is 1113.6 in decimal, so a width of 1114 passes and 1113 fails.
                foreach (hIgO.fIgK monitor in monitors)
                {
                    if (monitor.zIvn.Contains(center) && rect == monitor.zIvn)
                    {
                        AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, false, BFFullScreenReasonEnum.FillsOneMonitorUniversalAppFull1);
                        isFullScreen = true;
                        return;
                    }
                }
                foreach (hIgO.fIgK monitor in monitors)
                {
                    if (monitor.zIvn.Contains(center) && RectFillsMonitor(rect, monitor.zIvn, windowClass))
                    {
                        AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, false, BFFullScreenReasonEnum.FillsOneMonitorUniversalAppFull2);
                        isFullScreen = true;
                        return;
                    }
                }
                foreach (hIgO.fIgK monitor in monitors)
                {
                    if (monitor.zIvn.Contains(center) && (decimal)rect.Width >= (decimal)monitor.zIvn.Width * 0.58m)
                    {
                        AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, false, BFFullScreenReasonEnum.FillsOneMonitorUniversalAppSnapMedium);
                        isFullScreen = true;
                        return;
                    }
                }
                isFullScreen = false;
                return;
            }

            // The optional rule can veto any window still undecided here, before styles or sizes
            // are examined.
            CheckCompatibilityRulesHandler rules = checkCompatibilityRules;
            if (rules != null && rules(this, windowHandle, processPath, windowClass, MonitorsFull))
            {
                isFullScreen = false;
                return;
            }

            // Style gates depend on the class. One named class is rejected only if it has a
            // border, and console windows must be maximized. "LoadingScreen" and
            // "Chrome_WidgetWin_0" skip the gates. All other classes are rejected for a border,
            // dialog frame, sizing frame or WS_EX_TRANSPARENT.
            BFWindowStyle windowStyle = FIb3.VIb5.gIbi(windowHandle);
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "MozillaWindowClass" }))
            {
                if (uiF.Kig.giv(windowStyle, BFWindowStyle.WS_BORDER))
                {
                    isFullScreen = false;
                    return;
                }
            }
            else if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "ConsoleWindowClass" }))
            {
                if (!uiF.Kig.giv(windowStyle, BFWindowStyle.WS_MAXIMIZE))
                {
                    isFullScreen = false;
                    return;
                }
            }
            else if (!qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "LoadingScreen" }) && !qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "Chrome_WidgetWin_0" }))
            {
                if (uiF.Kig.giv(windowStyle, BFWindowStyle.WS_BORDER) ||
                    uiF.Kig.giv(windowStyle, BFWindowStyle.WS_DLGFRAME) ||
                    uiF.Kig.giv(windowStyle, BFWindowStyle.WS_THICKFRAME__SIZEBOX) ||
                    FIb3.VIb5.RIbk(windowHandle, BFWindowStyleEx.WS_EX_TRANSPARENT))
                {
                    isFullScreen = false;
                    return;
                }
            }

            if (!HIo5.gIoh.IIot(windowHandle, out Rectangle windowRect))
            {
                isFullScreen = false;
                return;
            }
            // Rectangles with no area can't fill a monitor, and they would otherwise reach the
            // size comparisons.
            if (windowRect.Height <= 0 || windowRect.Width <= 0)
            {
                isFullScreen = false;
                return;
            }
            // The span of all monitors is tested first, so a window covering every monitor gets
            // one FillsAllMonitors entry rather than a per-monitor entry. These later adds pass
            // checkProcess true.
            if (MonitorsFull != Rectangle.Empty && RectFillsMonitor(windowRect, MonitorsFull, windowClass))
            {
                AddFullScreenWindow(windowHandle, windowClass, MonitorsFull, true, BFFullScreenReasonEnum.FillsAllMonitors);
                isFullScreen = true;
                return;
            }
            if (monitors == null)
            {
                throw new Exception("Failed to retrieve TFS monitors data.");
            }
            foreach (hIgO.fIgK monitor in monitors)
            {
                if (RectFillsMonitor(windowRect, monitor.zIvn, windowClass))
                {
                    AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, true, BFFullScreenReasonEnum.FillsOneMonitorWindow);
                    isFullScreen = true;
                    return;
                }
            }
            // Last resort: the window rectangle gives the position and the client rectangle gives
            // the size, which catches windows whose frame lies outside the monitor while the
            // client area matches it exactly.
            if (!HIo5.gIoh.vIoG(windowHandle, out Rectangle clientRect))
            {
                isFullScreen = false;
                return;
            }
            if (clientRect.Height <= 0 || clientRect.Width <= 0)
            {
                isFullScreen = false;
                return;
            }
            if (monitors == null)
            {
                isFullScreen = false;
                return;
            }
            foreach (hIgO.fIgK monitor in monitors)
            {
                if (RectMatchesMonitor(windowRect, clientRect, monitor.zIvn, windowClass))
                {
                    AddFullScreenWindow(windowHandle, windowClass, monitor.zIvn, true, BFFullScreenReasonEnum.FillsOneMonitorClient);
                    isFullScreen = true;
                    return;
                }
            }
            isFullScreen = false;
        }
#pragma warning restore CS0612 // Type or member is obsolete

        /// <summary>
        /// Public, so a compatibility rule holding this instance can also record windows. With
        /// checkProcess true, windows whose process main file name equals CIc2()'s result are
        /// silently skipped.
        /// </summary>
        public void AddFullScreenWindow(IntPtr windowHandle, string windowClass, Rectangle rect, bool checkProcess, BFFullScreenReasonEnum reason)
        {
            if (checkProcess)
            {
                string text = app.wIsi().GetProcessMainFileName(windowHandle);
                if (text.Length > 0 && qMW.QM4.EqualsOrdinalIgnoreCase(text, new[] { bIcc.lIcn.CIc2() }))
                {
                    return;
                }
            }
            SIli.Add(new wIlW.WindowLastInfoHelper(windowHandle, windowClass, rect, reason));
        }

        /// <summary>
        /// Uses the same rectangle for both position and size.
        /// </summary>
        private bool RectFillsMonitor(Rectangle rect, Rectangle monitorRect, string windowClass)
        {
            return RectMatchesMonitor(rect, rect, monitorRect, windowClass);
        }

        /// <summary>
        /// The point at position plus half the size must lie inside the monitor bounds widened by 1
        /// pixel. The size must then equal the monitor's, be 2 larger in both dimensions, or, for
        /// one named class, match in width and be 1 shorter. Example: monitor (0,0,1920,1080) and
        /// window (-1,-1,1922,1082) give center (960,540), and 1922 = 1920+2, so true.
        /// </summary>
        private bool RectMatchesMonitor(Rectangle positionRect, Rectangle sizeRect, Rectangle monitorRect, string windowClass)
        {
            if (positionRect.Top + sizeRect.Height / 2 < monitorRect.Top - 1 ||
                positionRect.Top + sizeRect.Height / 2 > monitorRect.Bottom + 1 ||
                positionRect.Left + sizeRect.Width / 2 < monitorRect.Left - 1 ||
                positionRect.Left + sizeRect.Width / 2 > monitorRect.Right + 1)
            {
                return false;
            }
            if (sizeRect.Width == monitorRect.Width && sizeRect.Height == monitorRect.Height)
            {
                return true;
            }
            if (sizeRect.Width == monitorRect.Width + 2 && sizeRect.Height == monitorRect.Height + 2)
            {
                return true;
            }
            if (!qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { "PowerPntFrame" }))
            {
                return false;
            }
            if (sizeRect.Width != monitorRect.Width)
            {
                return false;
            }
            return sizeRect.Height == monitorRect.Height - 1;
        }

        /// <summary>
        /// The box starts at the default (0,0), so it always includes the origin. Monitors
        /// (0,0,1920,1080) and (1920,0,1280,1024) give (0,0,3200,1080). An empty array yields a
        /// zero rectangle, which equals Rectangle.Empty, so the all-monitors test in CheckWindow is
        /// then skipped.
        /// </summary>
        private Rectangle GetMonitorsFullRect()
        {
            if (monitors == null)
            {
                throw new Exception("Failed to retrieve TFS monitors data.");
            }
            Point topLeft = default(Point);
            Point bottomRight = default(Point);
            foreach (hIgO.fIgK monitor in monitors)
            {
                if (monitor.zIvn.Top < topLeft.Y)
                {
                    topLeft.Y = monitor.zIvn.Top;
                }
                if (monitor.zIvn.Left < topLeft.X)
                {
                    topLeft.X = monitor.zIvn.Left;
                }
                if (monitor.zIvn.Top + monitor.zIvn.Height > bottomRight.Y)
                {
                    bottomRight.Y = monitor.zIvn.Top + monitor.zIvn.Height;
                }
                if (monitor.zIvn.Left + monitor.zIvn.Width > bottomRight.X)
                {
                    bottomRight.X = monitor.zIvn.Left + monitor.zIvn.Width;
                }
            }
            return new Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
        }
    }
}
