/*
 * Runs a hidden form's message loop as a listener for Windows session, shell, display and setting
 * notifications, and passes them on to StatusDispatcher, FullScreenManager and the cached SID
 * values. OnHandleCreated registers for session notifications, audio and network callbacks and the
 * SHELLHOOK message once the window handle exists, and Dispose unregisters the session
 * notifications and the audio callback. WndProc sends each incoming message to its handler.
 * TimerUpdate2sCallback polls for an Explorer restart and for lock-state changes, and WndProc also
 * calls it straight after a session change so the new lock state is published at once.
 * TimerUpdate60sCallback runs the slower periodic checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Forms.Design;
using ElvoRio;
using MUK;
using vek;
using static ElvoRio.BFPublicEnums;
using NAudio.Wave;

namespace XtK
{
    public class SyncingHelperMessageWindow : ExtendedForm
    {
        System.Windows.Forms.Timer timer2s;
        System.Windows.Forms.Timer timer60s;
        /// <summary>
        /// Last lock state published by TimerUpdate2sCallback. Events are raised only when the
        /// current state differs from it. It starts false, so a desktop already locked at the first
        /// poll raises the locked event.
        /// </summary>
        bool wasScreenLocked = false;
        /// <summary>
        /// Handle that was registered for session notifications. Zero means Dispose has nothing to
        /// unregister.
        /// </summary>
        IntPtr myHandle = IntPtr.Zero;
        /// <summary>
        /// Stays null until OnHandleCreated builds it. Until then WndProc's null-conditional check
        /// yields false, and messages fall through to the other branches.
        /// </summary>
        SpecialWin32Message? _windowsShellHookMessage;
        private System.ComponentModel.IContainer components;

        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);

                try
                {
                    // The events-thread call is tried only when IsGUIThread(false) reports a GUI
                    // thread. Its delegate only writes a log entry. The inner try keeps a failure
                    // here from skipping the session and callback registration below.
                    if (BFNativeMethods.IsGUIThread(false))
                    {
                        Microsoft.Win32.SystemEvents.InvokeOnEventsThread(new MethodInvoker(() =>
                        {
                            int invokeResult = 0;
                            LogIfImportant("InvokeOnEventsThread reached the events thread. Result:" + invokeResult);
                        }));
                    }
                }
                catch (Exception ie)
                {
                    LogIfImportant("Failed handling InvokeOnEventsThread", ie);
                }

                // Keeping the handle lets Dispose unregister the same handle that was registered
                // here.
                myHandle = HandleCACHETHREADSAFE;

                //Setup message windows for current session
                if (!(BFNativeMethods.WTSRegisterSessionNotification(myHandle, BFNativeEnums.WTSRegisterSessionNotificationFlags.NOTIFY_FOR_THIS_SESSION)))
                {
                    LogIfVeryImportant("Failed registering session notifications for handle " + Convert.StringFormatNullSafe(myHandle));
                }

                // These UI-thread-only registrations run here because OnHandleCreated runs on the
                // thread that owns this window.
                StatusDispatcher.RegisterAudioNotificationCallbackUITHREADONLY();
                StatusDispatcher.RegisterNetworkNotificationCallbackUITHREADONLY();

                // Built only after the handle exists, because it is given this window's handle.
                // WndProc offers every message to it first.
                _windowsShellHookMessage = new SpecialWin32Message("SHELLHOOK", HandleCACHETHREADSAFE, WndProc_ShellHook, 0, false);
            }
            catch (Exception thiserr)
            {
                LogIfImportant("", thiserr);
                base.OnHandleCreated(e);
            }
        }

        private void TimerUpdate2sCallback()
        {
            try
            {
                //Find restarted explorer process for FullScreenManager
                if (StatusDispatcher.windowsExplorerProcessId > 0)
                {
                    // The Explorer check runs only once a process id is already known (> 0). For
                    // example, a stored id of 1200 and a taskbar id of 4512 count as a restart. A
                    // taskbar id of 0 is ignored.
                    uint taskbarProcessId = TaskBarMonitor.GetWindowsTaskbarProcessId(StatusDispatcher);
                    if ((taskbarProcessId > 0) && (taskbarProcessId != StatusDispatcher.windowsExplorerProcessId))
                    {
                        LogIfImportant("Windows Explorer restarted. Previous process id:" + StatusDispatcher.windowsExplorerProcessId + " New process id:" + taskbarProcessId);
                        // The stored id is updated before the event is triggered, so handlers that
                        // read windowsExplorerProcessId already see the new process.
                        StatusDispatcher.windowsExplorerProcessId = taskbarProcessId;
                        StatusDispatcher.TriggerWindowsExplorerRestartedEvent(StatusDispatcher.windowsExplorerProcessId);
                    }
                }

                // A changed lock state is stored first and then raises exactly one event: locked
                // or unlocked. An unchanged state raises nothing, so repeated calls from WndProc
                // and the timer do not duplicate events.
                if (wasScreenLocked != PInvoke.IsDesktopLocked())
                {
                    wasScreenLocked = PInvoke.IsDesktopLocked();
                    LogIfImportant("Desktop Locked State changed. Real Status:" + Convert.BoolToEnglish(wasScreenLocked));
                    if (wasScreenLocked) //desktop is locked, inform anyone watching or waiting for it
                    {
                        StatusDispatcher.RaiseDesktopLockedEvent();
                    }
                    else
                    {
                        StatusDispatcher.RaiseDesktopUnlockedEvent();
                    }
                }
            }
            catch (Exception hlogerr)
            {
                LogIfImportant("", hlogerr);
            }
        }

        private void TimerUpdate60sCallback()
        {
            try
            {
              
                // Both periodic checks share one try. An exception is logged and goes no further
                // than this callback.
                FalseDesktopLockedDetector.RunIfNeeded(StatusDispatcher);

                StatusDispatcher.TrayIconShowFreeLicenseReminderIfNeededUITHREADONLY();
               
            }
            catch (Exception hlogerr)
            {
                LogIfImportant("", hlogerr);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Session notifications are unregistered only if a handle was stored. Zeroing it
                // afterwards makes a second Dispose skip this step.
                if (myHandle != IntPtr.Zero)
                {
                    //Clear Desktop session messages for this window
                    if (!BFNativeMethods.WTSUnRegisterSessionNotification(myHandle))
                    {
                        LogIfVeryImportant("Failed unRegistering session notifications for " + Convert.StringFormatNullSafe(myHandle));
                    }
                }
                myHandle = IntPtr.Zero;

                // The null-conditional calls allow for timers that were never created.
                timer2s?.Dispose();
                timer60s?.Dispose();
                StatusDispatcher.UnRegisterAudioNotificationCallbackUITHREADONLY();
                StatusDispatcher.DisposeMonitors();
                // The designer container is released only on an explicit dispose. The native
                // unregistration and the dispatcher cleanup above run on both paths.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception hlogerr)
            {
                LogIfImportant("", hlogerr);
            }
        }

        /// <summary>
        /// The Load handler wired in InitializeComponent does nothing.
        /// </summary>
        private void SyncingHelperMessageWindow_Load(object sender, EventArgs e)
        {
            return;
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SyncingHelperMessageWindow
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Load += this.SyncingHelperMessageWindow_Load;
            this.Name = "SyncingHelperMessageWindow";
            this.Text = "Message";
            this.ResumeLayout(false);
        }

        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            try
            {
                LogIfImportant("SystemEvents_TimeChanged", false);
                // The culture caches are cleared on a scheduled action 100 ms after the time
                // change, not inside the event handler. ClearCachedData drops cached culture and
                // time-zone data, so later formatting picks up the new system settings.
                TheTimers.TimersScheduledActions.CallActionOnceOnTimeout(StatusDispatcher, TimeSpan.FromMilliseconds(100), "TimerOneTEventTimeChanged", () =>
                {
                    CultureInfo.CurrentCulture.ClearCachedData();
                    CultureInfo.CurrentUICulture.ClearCachedData();
                });
            }
            catch (Exception hlogerr)
            {
                LogIfImportant("", hlogerr);
            }
        }

        private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            try
            {
                // The preference change is only logged, and the event arguments are not read.
                LogIfImportant("SystemEvents_UserPreferenceChanged", false);
            }
            catch (Exception hlogerr)
            {
                LogIfImportant("", hlogerr);
            }
        }



        private void WndProc_ShellHook(BFNativeEnums.HShellActions shellAction, IntPtr lParamRaw)
        {
            try
            {
                // Only the full-screen start and end actions are acted on. lParamRaw is passed on
                // as the affected window, and every other shell action is ignored.
                if (shellAction == BFNativeEnums.HShellActions.HSHELL_WINDOWFULLSCREENSTART_UNDOC)
                {
                    FullScreenManager.AddFullScreenWindowHandleFromShellHook(StatusDispatcher, lParamRaw);
                }
                if (shellAction == BFNativeEnums.HShellActions.HSHELL_WINDOWFULLSCREENEND_UNDOC)
                {
                    FullScreenManager.RemoveFullScreenWindowHandleFromShellHook(lParamRaw);
                }
            }
            catch(Exception e)
            {
                // Exceptions are logged here so that a shell-hook failure never reaches WndProc.
                LogIfImportant("", e);
            }
            return;
        }


        protected override void WndProc(ref Message m)
        {
            try
            {
                // A SHELLHOOK message handled here is consumed, and base.WndProc is not called for
                // it.
                if (_windowsShellHookMessage?.TryHandleWndProc(ref m)??false)
                {
                    //Just handle SHELLHOOK
                }
                else if (m.Msg == BFNativeConstants.WM_WTSSESSION_CHANGE)
                {
                    //https://learn.microsoft.com/en-us/windows/win32/termserv/wm-wtssession-change
                    var sessionChangeStatus = (BFNativeEnums.WTSSessionChangeStatus)m.WParam.ToInt64();
                    LogIfImportant("WM_WTSSESSION_CHANGE:" + sessionChangeStatus.ToString() + " lParam:" + Convert.StringFormatNullSafe(m.LParam));
                    // Connect, logon and unlock mark the desktop unlocked, while lock, logoff and
                    // disconnect mark it locked. Each then calls TimerUpdate2sCallback so the
                    // matching event is raised without waiting for the next poll. Other status
                    // codes are only logged.
                    if ((sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_REMOTE_CONNECT) ||
                        (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_CONSOLE_CONNECT) ||
                        (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_SESSION_LOGON) ||
                        (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_SESSION_UNLOCK))
                    {
                        PInvoke.IsDesktopLockedStateSet(false, "WndProc:WM_WTSSESSION_CHANGE:" + sessionChangeStatus.ToString());
                        TimerUpdate2sCallback();
                    }

                    else if ((sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_SESSION_LOCK) ||
                            (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_SESSION_LOGOFF) ||
                            (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_CONSOLE_DISCONNECT) ||
                            (sessionChangeStatus == BFNativeEnums.WTSSessionChangeStatus.WTS_REMOTE_DISCONNECT))
                    {
                        PInvoke.IsDesktopLockedStateSet(true, "WndProc:WM_WTSSESSION_CHANGE:" + sessionChangeStatus.ToString());
                        TimerUpdate2sCallback();
                    }
                    // Every session-change message reaches default handling, whichever status it
                    // carries.
                    base.WndProc(ref m);
                }
                else if (m.Msg == BFNativeConstants.WM_DISPLAYCHANGE)
                {
                    // While the UI thread is blocking, the display change is dropped: Result is
                    // set to zero, and neither the refresh nor base.WndProc runs.
                    if (IsThreadCurrentlyBlockingUITHREADONLY)
                    {
                        LogIfImportant("THREAD BLOCKING - Canceled packet MESSAGE:" + nameof(BFNativeConstants.WM_DISPLAYCHANGE));
                        m.Result = IntPtr.Zero;
                    }
                    else
                    {
                        WndProcWmDisplayChangeUITHREADONLY();
                        base.WndProc(ref m);
                    }
                }
                else if (m.Msg == BFNativeConstants.WM_SETTINGCHANGE)
                {
                    //https://learn.microsoft.com/en-us/windows/win32/winmsg/wm-settingchange

                    if (IsThreadCurrentlyBlockingUITHREADONLY)
                    {
                        LogIfImportant("THREAD BLOCKING - Canceled packet MESSAGE:" + nameof(BFNativeConstants.WM_SETTINGCHANGE));
                        m.Result = IntPtr.Zero;
                    }
                    else
                    {
                        LogIfImportant(nameof(BFNativeConstants.WM_SETTINGCHANGE) + " received");
                        try
                        {
                            // LParam may be zero, and then no string is read. A "Policy" value,
                            // compared ordinally and ignoring case, clears the cached user and SID
                            // values so they are read again.
                            if (m.LParam != IntPtr.Zero)
                            {
                                string managementClass = Marshal.PtrToStringUni(m.LParam);
                                if (CTStringUtilities.EqualsInvariantCultureOrdinalIgnoreCase(managementClass, "Policy"))
                                {
                                    LogIfImportant(nameof(BFNativeConstants.WM_SETTINGCHANGE) + " policy changed, resetting cached user values");
                                    SIDs.LoggedInSidFromCurrentProcessCACHED.ClearCurrentCachedValue();
                                    SIDs.LoggedInSidFromCurrentThreadCACHED.ClearCurrentCachedValue();
                                    SIDs.LoggedInWindowsNTAccountFromCurrentThreadCACHED.ClearCurrentCachedValue();
                                    SIDs.IsAzureAccountLoggedInWithMultipleSessionsCACHED.ClearCurrentCachedValue();
                                }
                            }
                        }
                        catch (Exception thiserr)
                        {
                            // This inner catch keeps a failed cache reset from stopping the
                            // settings event and default handling below.
                            LogIfImportant("Failed resetting cached values in " + Name + " on setting change", thiserr);
                        }
                        // WParam carries the system-parameter action, and it is cast to the enum
                        // and passed along with the event.
                        StatusDispatcher.RaiseSettingsChangedEventUITHREADONLY((BFNativeEnums.SystemParametersInfoActionEnum)m.WParam.ToInt64(), "WM_SETTINGCHANGE");
                        base.WndProc(ref m);
                    }
                }

                else
                {
                    base.WndProc(ref m); // Pass along all unhandled messages
                }
            }
            catch (Exception e)
            {
                // After an exception the message is still given to default handling.
                LogIfImportant("", e);
                base.WndProc(ref m);
            }
        }


        /// <summary>
        /// Any of the three early exits (screens locked, screens off, or the UI thread still
        /// working) leaves the monitors untouched and raises no event.
        /// </summary>
        public void WndProcWmDisplayChangeUITHREADONLY()
        {
            try
            {
                if (ScreenLockMonitor.WasScreensLocked())
                {
                    LogIfImportant("SCREENS LOCKED - Only returning refreshed Display Settings once.");
                    return;
                }
                if (ScreenLockMonitor.AreScreensTurnedOff())
                {
                    LogIfImportant("SCREENS OFF - Skipped refreshing Display Settings.");
                    return;
                }
                if (SCS.UIThreadStatus.WasThreadStillWorkingUITHREADONLY())
                {
                    LogIfImportant("Display change skipped. A multithreaded call gave back the DisplaySettings faster than the owning UIThread");
                    return;
                }

                LogIfImportant("Refreshing Display Settings on " + nameof(BFNativeConstants.WM_DISPLAYCHANGE));
                // Monitors are refreshed before the changed event is raised, so listeners read the
                // updated monitor list.
                StatusDispatcher.ForceUpdateMonitorsUITHREADONLY(nameof(BFNativeConstants.WM_DISPLAYCHANGE));

                StatusDispatcher.RaiseMonitorsChangedEventUITHREADONLY(nameof(BFNativeConstants.WM_DISPLAYCHANGE));

            }
            catch (Exception thiserr)
            {
                LogIfImportant("", thiserr);
            }
        }

        override public OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(IMonitorScale? monitorScale)
        {
            // Adds no behaviour of its own and returns the base result unchanged.
            return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
        }

        private void MTvsnActuallyHandleInput(object sender, EventArgs e)
        {
            // Both this handler and attemptGetScriptAsync_Completed clear the dispatcher's watcher
            // reference by setting it to null.
            StatusDispatcher.WatchFileSystemWatcher = null;
        }

        private void attemptGetScriptAsync_Completed(object sender, EventArgs e)
        {
            StatusDispatcher.WatchFileSystemWatcher = null;
        }
    }
}
