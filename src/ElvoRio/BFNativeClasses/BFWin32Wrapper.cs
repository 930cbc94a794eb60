/*
 * Brings a window out of the minimized or maximized state and reports the outcome as a bool
 * instead of throwing. The single method reads the window's starting state, sends a system restore
 * command, and can poll for about half a second to confirm a change. If polling sees no change, it
 * falls back to rewriting the window placement with a normal show command. Each outcome is logged
 * with the caller's reason and the elapsed time, and any exception, including those the method
 * raises itself, becomes a false return.
 */
using System;
using static ElvoRio.BFPublicEnums;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFNativeEnums;
using static HIo5.gIoh;

namespace ElvoRio.BFNativeClasses
{
    public abstract partial class BFWin32Wrapper
    {
        /// <summary>
        /// Returns true when the skip hook says so, when no restore is needed, when the command is
        /// sent without waiting, or when a state change is seen; otherwise false. The reason string
        /// only feeds log text and exception messages.
        /// </summary>
        public static bool RestoreWindow(nint windowHandle, bool waitForRestoreToFinish, string reason, bool forceRestoreEvenIfDetectedAsNotNeeded = false)
        {
            // Started on entry, so every log line shows the total time spent, including the
            // fallback stage.
            BFStopwatch watch = new BFStopwatch(true, "");
            try
            {
                // A zero handle throws here, the catch below logs it, and the caller gets false.
                if (windowHandle == IntPtr.Zero)
                {
                    throw new Exception("(Ignored due to client disconnected from server) Could not restore window, handle is invalid (shutting down?) in BFWin32Wrapper.RestoreWindow (" + reason + ")");
                }

                BFDebug.BFLog.Log($"Restoring window (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // SkipRestoreCheck is an optional hook. When it is unset, the null-conditional
                // call and ?? false let the restore go ahead. When it returns true, success is
                // reported without touching the window.
                if (SkipRestoreCheck?.Invoke(windowHandle) ?? false)
                {
                    BFDebug.BFLog.Log($"Restore of window skipped (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }

                BFDebug.BFLog.Log($"Checking window state before restoring (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // The starting states are captured once. Every later check compares the current
                // state against them to decide which change counts as a successful restore.
                bool wasMaximized = IsWindowMaximized(windowHandle, out _, true);
                bool wasMinimized = IsWindowMinimized(windowHandle);

                // Without the force flag, a window that is neither minimized nor maximized returns
                // true at once. With the flag, SC_RESTORE is still sent, and a forced restore of a
                // normal window is confirmed once it is neither minimized nor maximized.
                if (!forceRestoreEvenIfDetectedAsNotNeeded && !wasMinimized && !wasMaximized)
                {
                    BFDebug.BFLog.Log($"Window is neither minimized nor maximized, no restore needed (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }

                // This is reached only on paths that go on to send SC_RESTORE, and it runs before
                // the command whether or not a wait follows.
                SetWindowProp(windowHandle, WindowPropEnum.__DFForceMaximizeShift__);

                BFDebug.BFLog.Log($"Sending SC_RESTORE (reason: {reason}), elapsed: {watch.GetElapsedText()}, waitForRestoreToFinish: {BFFormatting.BFBoolFormatter.Format(waitForRestoreToFinish)}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                HIo5.SystemCommands.Send(windowHandle, WMSysCommandEnum.SC_RESTORE);

                // Without waiting, true means only that the command was issued, not that the
                // window changed state.
                if (!waitForRestoreToFinish)
                {
                    BFDebug.BFLog.Log($"waitForRestoreToFinish not set, not waiting for restore (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }

                // A separate stopwatch keeps the 500 ms poll budget independent of earlier work.
                // With 25 ms sleeps, that allows about 20 checks, plus the time each check takes.
                BFStopwatch restoreWatch = new BFStopwatch(true, "");
                while (restoreWatch.IsWithin(500L))
                {
                    // This can only pass for a forced restore of a window that started neither
                    // minimized nor maximized. Such a window counts as restored on the first poll
                    // if it is still normal.
                    if (!wasMinimized && !wasMaximized && !IsWindowMinimized(windowHandle) && !IsWindowMaximized(windowHandle, out _, false))
                    {
                        BFDebug.BFLog.Log($"RestoreWindow appears to be successful (handle is neither minimized nor maximized) (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                        return true;
                    }
                    // Success is judged against the starting state only. For example, a window
                    // that was minimized and comes back maximized passes this check.
                    if (wasMinimized && !IsWindowMinimized(windowHandle))
                    {
                        BFDebug.BFLog.Log($"RestoreWindow appears to be successful (handle is no longer minimized) (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                        return true;
                    }

                    // A window that was maximized passes once it is no longer maximized, even if
                    // it became minimized instead.
                    if (wasMaximized && !IsWindowMaximized(windowHandle, out _, false))
                    {
                        BFDebug.BFLog.Log($"RestoreWindow appears to be successful (handle is NOT currently maximized) (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                        return true;
                    }

                    XI11.nI1k.Sleep(25u, false);
                }

                // Logged as a failure because reaching this point means SC_RESTORE showed no
                // effect within the poll budget.
                BFDebug.BFLog.Log($"Window did not restore in time, switching to SetWindowPlacement (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);

                // The current placement is read first, so changing only showCmd keeps the other
                // placement fields as they were. A read failure throws, and the caller gets false.
                if (!GetWindowPlacement(windowHandle, out WINDOWPLACEMENT windowPlacement, BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED))
                {
                    throw new Exception("Unable to GetWindowPlacement in BFWin32Wrapper.RestoreWindow, elapsed: " + watch.GetElapsedText());
                }

                windowPlacement.showCmd = ShowWindowEnum.SW_SHOWNORMAL;

                // A failed SetWindowPlacement is only logged. The method still waits and checks,
                // because the window state may have changed anyway.
                if (!SetWindowPlacement(windowHandle, windowPlacement, BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, "BFWin32Wrapper.RestoreWindow"))
                {
                    BFDebug.BFLog.Log($"!BFNativeFunctions.SetWindowPlacement (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                }

                // A single fixed 100 ms pause, followed by one check with no polling.
                XI11.nI1k.Sleep(100u, false);

                // There is no normal-window branch after the fallback. A forced restore that
                // started with both flags false cannot pass either check, so it reaches the throw
                // below.
                if (wasMinimized && !IsWindowMinimized(windowHandle))
                {
                    BFDebug.BFLog.Log($"SetWindowPlacement restored the window (handle is no longer minimized) (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }

                if (wasMaximized && !IsWindowMaximized(windowHandle, out _, false))
                {
                    BFDebug.BFLog.Log($"SetWindowPlacement restored the window (handle is NOT currently maximized) (reason: {reason}), elapsed: {watch.GetElapsedText()}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return true;
                }

                // The message records the starting and current states plus the maximized reason.
                // It is caught below, so the caller sees only false.
                throw new Exception($"Could not restore window (reason: {reason}), elapsed: {watch.GetElapsedText()}, wasMinimized: {BFFormatting.BFBoolFormatter.Format(wasMinimized)}, isMinimized: {BFFormatting.BFBoolFormatter.Format(IsWindowMinimized(windowHandle))}, wasMaximized: {BFFormatting.BFBoolFormatter.Format(wasMaximized)}, isMaximized: {IsWindowMaximized(windowHandle, out BFWindowIsMaximizedReasonEnum isMaximizedReason, true)} ({isMaximizedReason}), window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}");
            }
            catch (Exception ex)
            {
                // Every failure path ends here. The exception goes to the log, and the bool return
                // carries no detail about which step failed.
                BFDebug.BFLog.Log($"BFWindowRenamer Exception #54831 (reason: {reason}, elapsed: {watch.GetElapsedText()}, waitForRestoreToFinish: {BFFormatting.BFBoolFormatter.Format(waitForRestoreToFinish)}, reason: {reason}, window: {GetWindowDebugInfo(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)})", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                return false;
            }
        }
    }
}
