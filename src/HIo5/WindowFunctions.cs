using System;
using System.Drawing;
using ElvoRio;
using static ElvoRio.BFNativeMethods;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFPublicEnums;
using static HIo5.gIoh;
using DataCatalog = zIfU.BFData;
using Countup = pI31.fI3k;
using ThreadTools = XI11.nI1k;
using LogWriter = DirectNCore.L;
using WindowStyleTools = GarneNix.ExtensionMethods.ExtensionMethods_WindowStyle;
using StringTools = qMW.QM4;

#nullable disable

namespace HIo5
{
    /// <summary>
    /// Class for handling windows calls.
    /// </summary>
    public abstract partial class WindowFunctions
    {
        #region Methods

        /// <summary>
        /// Checks to see if a window is a modal of another window.
        /// </summary>
        /// <param name="windowHandle">Handle of window to check to see if it is a modal of the other window.</param>
        /// <param name="windowHandleOwner">Handle of the window to see if the first window is a modal of.</param>
        /// <param name="reason">OUT A string denoting why the result is what it is</param>
        /// <returns>Status of whether it is a modal or not.</returns>
        [CatchAndLogException]
        public static bool IsWindowModalOfOwnerWindow(IntPtr windowHandle, IntPtr windowHandleOwner, out string reason)
        {
            IntPtr IPWindowOwner = default;
            Size SizeOwnerWindow = default;

            try
            {
                Rectangle RectangleWindowPosition = default;

                // Child windows are rejected first because they cannot be modal, and their owner
                // is never looked up.
                if (WindowStyleTools.HasWindowStyle(windowHandle, BFWindowStyle.WS_CHILD__CHILDWINDOW))
                {
                    reason = "WINDOW IS A CHILD OF ANOTHER WINDOW, A CHILD WINDOW IS NOT A MODAL.";
                    return false;
                }

                IPWindowOwner = GetWindowOwner(windowHandle);
                if (IPWindowOwner == IntPtr.Zero)
                {
                    reason = "REASON #1 - A WINDOW WITH NO OWNER IS NOT A MODAL. IPWindowOwner==IntPtr.Zero.";
                    return false;
                }
                // Passing IntPtr.Zero as the expected owner skips the owner match, so any owned
                // window may qualify.
                if (windowHandleOwner != IntPtr.Zero)
                {
                    if (IPWindowOwner != windowHandleOwner)
                    {
                        reason = "REASON #2 - A WINDOW THAT HAS HAS AN OWNER THAT IS NOT THE WINDOW IS NOT A MODAL. IPWindowOwner != windowHandle";
                        return false;
                    }
                }
                // A disabled owner is the usual sign of a modal, except when the owned window has
                // the standard dialog class #32770, which is reported as not modal here.
                if (!IsWindowEnabled(IPWindowOwner))
                {
                    if (StringTools.StartsWithOrdinalIgnoreCase(WindowClassName(windowHandle), new[] { "#32770" }))
                    {
                        reason = "WINDOW IS NOT ENABLED AND IS A DIALOG BOX";
                        return false;
                    }
                    else
                    {
                        reason = "WINDOW IS NOT ENABLED AND IS NOT A DIALOG BOX";
                        return true;
                    }
                }
                else
                {
                    RectangleWindowPosition = WindowPosition(IPWindowOwner);
                    SizeOwnerWindow = RectangleWindowPosition.Size;
                    // A 1x1 owner with an alpha of 0 counts as a hidden, invisible owner, which
                    // makes this window the modal it is hosting.
                    if (SizeOwnerWindow.Equals(new Size(1, 1)) && GetWindowAlpha(IPWindowOwner, out bool isTransparent) == 0)
                    {
                        reason = "REASONS #4 - A WINDOW WITH AN OWNER THAT IS ENABLED, HAS A POSITION RECTANGLE THAT HAS A SIZE OF 1,1 AND IS TRANSPARENT IS A MODAL.";
                        return true;
                    }

                    reason = "REASONS #3 - A WINDOW WITH AN OWNER THAT IS ENABLED AND IS NOT A TRANSPARENT WINDOW WITH A SIZE OF 1,1 IS NOT A MODAL.";
                    return false;
                }
            }
            catch (Exception exception)
            {
                // Every failure returns false, so a false result alone does not tell "not modal"
                // apart from "check failed"; the reason text does.
                LogWriter.Log("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                reason = nameof(WindowFunctions) + "." + nameof(IsWindowModalOfOwnerWindow) + " failed: " + Melvorix.ExceptionHelper.Es9(exception, false, true, true, 0);
                return false;
            }
        }

        /// <summary>
        /// Attempt to find the window modal window of a window.
        /// NOTE: Correct Modal status is given by IsWindowModalOfOwnerWindow that you should call on a window to veriffy if window when you call it is in fact the modal window.
        /// </summary>
        /// <param name="windowHandle">Handle of window to find window modal window of.</param>
        /// <returns>Window Handle of modal window.</returns>
        [CatchAndLogException]
        public static IntPtr GetModalWindow(IntPtr windowHandle)
        {
            // The search object holds the target handle and the result for the EnumWindows
            // callback; found is cleared before enumeration so a zero result means no match.
            ModalWindowSearch LtSearch = new ModalWindowSearch();
            LtSearch.windowHandle = windowHandle;
            try
            {
                LtSearch.found = IntPtr.Zero;
                EnumWindows(LtSearch.EHENumActiveWindows, IntPtr.Zero);

                //If found is IntPtr.Zero, no window is modal to this one.
                return LtSearch.found;
            }
            catch (Exception exception)
            {
                LogWriter.Log("", exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return IntPtr.Zero;
            }
        }

        #region Shell Window Functions

        /// <summary>
        /// Get the handle (hWnd) of the window representing the shell.
        /// </summary>
        /// <returns></returns>
        [CatchAndLogException]
        public static IntPtr GetShellWindowDefault() => BIG2();

        /// <summary>
        /// Gets the handle of the window that represents the actual shell window. Unlike the GetShellWindowDefault handle, 
        /// shell windows and likely some child windows can drag and resize this window and all of the windows within it.
        /// </summary>
        /// <param name="forceUpdate">Sets whether the DefView window handle is updated by searching for it or if the default shell handle can
        /// be used if it was already found and stored.</param>
        /// <param name="reason">Sets the reason that this handle updating was requested.</param>
        /// <returns>Sets DefView handle that can be used to drag and resize the entire shell desktop.</returns>
        [CatchAndLogException]
        public static IntPtr GetShellWindowHandle(bool forceUpdate, string reason)
        {
            return GetShellWindowHandle(forceUpdate, reason, out _);
        }

        /// <summary>
        /// Gets the handle of the window that represents the actual shell window. Unlike the GetShellWindowDefault handle, 
        /// shell windows and likely some child windows can drag and resize this window and all of the windows within it.
        /// </summary>
        /// <param name="forceUpdate">Sets whether the DefView window handle is updated by searching for it or if the default shell handle can
        /// be used if it was already found and stored.</param>
        /// <param name="reason">Sets the reason that this handle updating was requested.</param>
        /// <param name="windowHandleShellDLLDefView">Sets DefView handle. IntPtr.Zero if the search failed.</param>
        /// <returns>Sets Shell window handle that can be dragged and resized.</returns>
        public static IntPtr GetShellWindowHandle(bool forceUpdate, string reason, out IntPtr windowHandleShellDLLDefView)
        {
            IntPtr IPShellWindowhandle;
            IntPtr IPShellWindowWindow = IntPtr.Zero;
            int IntegerLimit = 0;
            IntPtr returnValue = IntPtr.Zero;

            try
            {
                //Use the stored handles while they are still fresh.
                if (!forceUpdate && SIPI != IntPtr.Zero && cIPj != IntPtr.Zero && mIPl.IsWithinMilliseconds(1500))
                {
                    LogWriter.Log("Using stored shell window handle because: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                    windowHandleShellDLLDefView = cIPj;
                    returnValue = SIPI;
                    return returnValue;
                }

                //Just using this as noise so we know why code is failing...
                LogWriter.Log("Fetching shell window handle because: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                IPShellWindowhandle = BIG2();

                if (IPShellWindowhandle != IntPtr.Zero)
                {
                    windowHandleShellDLLDefView = FindWindowEx(IPShellWindowhandle, IntPtr.Zero, "SHELLDLL_DefView", IntPtr.Zero);
                    if (windowHandleShellDLLDefView != IntPtr.Zero)
                    {
                        // The cache fields and the timer are updated together on every success, so
                        // a later call within 1500 ms returns this exact pair.
                        SIPI = IPShellWindowhandle;
                        cIPj = windowHandleShellDLLDefView;
                        mIPl.StartWithReset();
                        returnValue = IPShellWindowhandle;
                        return returnValue;
                    }
                }

                // Second attempt: when the default shell window is missing or has no
                // SHELLDLL_DefView child, the taskbar window is searched for one instead.
                IPShellWindowhandle = FindWindow("Shell_TrayWnd", IntPtr.Zero);

                if (IPShellWindowhandle != IntPtr.Zero)
                {
                    windowHandleShellDLLDefView = FindWindowEx(IPShellWindowhandle, IntPtr.Zero, "SHELLDLL_DefView", IntPtr.Zero);
                    if (windowHandleShellDLLDefView != IntPtr.Zero)
                    {
                        SIPI = IPShellWindowhandle;
                        cIPj = windowHandleShellDLLDefView;
                        mIPl.StartWithReset();
                        returnValue = IPShellWindowhandle;
                        return returnValue;
                    }
                }

                IPShellWindowWindow = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "CASCADIA_HOSTING_WINDOW_CLASS", IntPtr.Zero);

                // The loop walks sibling top-level windows in z-order starting at the first
                // CASCADIA_HOSTING_WINDOW_CLASS match, and is capped at 99999 steps so a window
                // list that keeps changing cannot make it spin forever. Reaching the cap throws
                // rather than returning a partial result.
                for (IntegerLimit = 1; IntegerLimit <= 99999; IntegerLimit++)
                {
                    if (IntegerLimit >= 99999)
                    {
                        throw new Exception("EVVONEX**APPLICATION** Could not find shell window to use as a parent window for the main process window. Windows searched: " + IntegerLimit.ToString());
                    }

                    if (IPShellWindowWindow == IntPtr.Zero)
                    {
                        break;
                    }

                    // Siblings returned by GW_HWNDNEXT can be of any class, so each one is checked
                    // again before its children are searched.
                    if (WindowClassName(IPShellWindowWindow).Equals("CASCADIA_HOSTING_WINDOW_CLASS", StringComparison.OrdinalIgnoreCase))
                    {
                        // For this host the out parameter holds the Shell_TrayWnd child rather
                        // than a SHELLDLL_DefView window, so callers get a different class of
                        // handle depending on which branch succeeded.
                        windowHandleShellDLLDefView = FindWindowEx(IPShellWindowWindow, IntPtr.Zero, "Shell_TrayWnd", IntPtr.Zero);
                        if (windowHandleShellDLLDefView != IntPtr.Zero)
                        {
                            // The window property marks this host window so it can be recognised
                            // later as the one chosen as the shell desktop.
                            SetWindowProp(IPShellWindowWindow, WindowPropEnum.__DFRealShellDesktop__, new IntPtr(1), true);
                            SIPI = IPShellWindowWindow;
                            cIPj = windowHandleShellDLLDefView;
                            mIPl.StartWithReset();
                            returnValue = IPShellWindowWindow;
                            return returnValue;
                        }
                    }

                    IPShellWindowWindow = GetWindow(IPShellWindowWindow, GetWindowEnum.GW_HWNDNEXT);

                    if (IPShellWindowWindow == IntPtr.Zero)
                    {
                        break;
                    }
                }

                // Every search failed, so an exception is thrown; the catch below turns it into a
                // zero return with both handles cleared.
                throw new Exception("EVVONEX**APPLICATION** Could not find Shell_TrayWnd to use as a parent window for the main process window.");
            }
            catch (Exception exception)
            {
                LogWriter.Log(nameof(GetShellWindowHandle) + " failed: " + reason, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // On any failure the out handle is reset, so callers can treat IntPtr.Zero from
                // either output as "not found".
                windowHandleShellDLLDefView = IntPtr.Zero;
                returnValue = IntPtr.Zero;
            }

            return returnValue;
        }

        #endregion

        /// <summary>
        /// Close window.
        /// </summary>
        /// <param name="bfData">Catalog of data.</param>
        /// <param name="handleWindow">Handle of window.</param>
        /// <param name="reason">Reason for closing window.</param>
        /// <returns>True is successful.</returns>
        /// <remarks></remarks>
        public static bool CloseWindow(DataCatalog bfData, IntPtr handleWindow, string reason)
        {
            bool returnValue;

            try
            {
                LogWriter.Log("Closing window " + reason + " because: " + GetWindowDescription(handleWindow, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // The minimized state has to be read before SC_CLOSE is sent, because the close
                // may change or destroy the window.
                bool BooleanWindowIsMinimized = IsWindowMinimized(handleWindow);

                SystemCommands.Send(handleWindow, WMSysCommandEnum.SC_CLOSE);

                // A minimized window is focused after the close is sent, with a 100 ms pause
                // first, so that the close can finish.
                if (BooleanWindowIsMinimized)
                {
                    ThreadTools.Sleep(100u, false);

                    //Focus on window to be closed
                    FocusWindow(bfData, handleWindow, true, "CLOSING WINDOW FINAL: " + reason, false, false);
                }
                else if (StringTools.EndsWithOrdinalIgnoreCase(bfData.GetProcessTools().GetProcessMainFileName(handleWindow, BFProcessFileNameTypeEnum.__JustFileName__), new[] { "explorer.exe" }))
                {
                    ThreadTools.Sleep(100u, false);

                    FocusWindow(bfData, GetDesktopWindow(), true, "FOCUSING DESKTOP BEFORE CLOSING: " + reason, false, false);

                    FocusWindow(bfData, handleWindow, true, "CLOSING MODAL WINDOWS STRUCTURE FIRST: " + reason, false, false);
                }

                // True only means the close command was sent without an exception; it does not
                // confirm that the window closed.
                returnValue = true;
            }
            catch (Exception exception)
            {
                LogWriter.Log(nameof(CloseWindow) + " " + reason, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Minimize window.
        /// </summary>
        /// <param name="bfData">Catalog of data.</param>
        /// <param name="windowHandle">Handle of window.</param>
        /// <param name="waitForMinimizeToFinish">Boolean value of whether to wait for minimize to be complete before returning.</param>
        /// <param name="reason">Reason for minimizing window.</param>
        /// <returns>True is successful.</returns>
        public static bool MinimizeWindow(DataCatalog bfData, IntPtr windowHandle, bool waitForMinimizeToFinish, string reason)
        {
            int iterate = default;
            Countup stopWatch = default;
            string AdditionalOutput;
            bool returnValue;

            try
            {
                if (windowHandle == IntPtr.Zero)
                {
                    throw new Exception("The window to minimize was not valid. windowHandle=IntPtr.Zero.");
                }

                // A window that currently has a modal is left alone and reported as not minimized.
                if (GetModalWindow(windowHandle) != IntPtr.Zero)
                {
                    LogWriter.Log("Window was not minimized because it has a modal window: " + reason + ". Information on window: " + GetWindowDescription(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                    returnValue = false;
                    return returnValue;
                }

                // Up to 3 attempts, each sending SC_MINIMIZE and then polling for up to 1000 ms in
                // 50 ms steps, so about 3 seconds at most before giving up.
                for (iterate = 0; iterate < 3; iterate++)
                {
                    LogWriter.Log($"Minimizing window because: {reason}. Attempt: {iterate.ToString()}. Information on window: {GetWindowDescription(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                    SystemCommands.Send(windowHandle, WMSysCommandEnum.SC_MINIMIZE);

                    // Without waiting, the first send counts as success and no state check is
                    // made.
                    if (!waitForMinimizeToFinish)
                    {
                        returnValue = true;
                        return returnValue;
                    }

                    // A hung window stops the attempts at once, since its state would never change
                    // while polling.
                    if (IsWindowHung(bfData, windowHandle, out AdditionalOutput))
                    {
                        LogWriter.Log("Window next minimized was hung. Hung status was: " + reason + ".  Information on window: " + GetWindowDescription(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                        returnValue = false;
                        return returnValue;
                    }

                    stopWatch = new Countup(true, "");

                    while (stopWatch.IsWithinMilliseconds(1000))
                    {
                        if (IsWindowMinimized(windowHandle))
                        {
                            returnValue = true;
                            return returnValue;
                        }

                        ThreadTools.Sleep(50u, false);
                    }
                }

                // Reached only when all 3 attempts timed out; the catch logs it and returns false.
                throw new Exception("Failed while minimizing. Information on window: " + GetWindowDescription(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal));
            }
            catch (Exception exception)
            {
                LogWriter.Log(nameof(MinimizeWindow) + " " + reason, exception, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                returnValue = false;
            }

            return returnValue;
        }

        #endregion
    }
}
