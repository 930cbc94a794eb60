/*
 * Balloon notifications are shown on an existing tray icon by modifying it through
 * Shell_NotifyIcon. Both public entry points lead into a worker that moves the call onto the GUI
 * thread. A second method then runs on that thread. It checks a registry setting that can suppress
 * notifications and skips a repeat of the last nonzero notification mode. It picks a click action
 * and fills a NOTIFYICONDATAW with the title, the message and a 64-pixel balloon icon. Class-wide
 * static state is shared across calls: the last mode shown, the current click delegate, and a
 * table of icon handles with timers. On each call, at most one handle older than 60 seconds is
 * destroyed. A tray icon that was hidden is shown for the balloon and hidden again 10 seconds
 * later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using static ElvoRio.BFPublicEnums;
using ElvoRio.DynamicSettings_Managed.TIMENN.Controls;
using Utilities;
using HelperExtensionMethods = ElvoRio.DynamicSettings_Managed.HelperExtensionMethods;
using ElapsedTimer = pI31.fI3k;
using TimeoutHelper = FS5.cSh;
using FormatHelper = o5T.t5X;
using SizeHelper = YMn.vME;
using BFSettingBool = YIyE.jIyj;
using ImageAnchor = tImq.FIma.FEer;

namespace ElvoRio.Notifications;

/// <summary>
/// Abstract and made only of static members, so all of its state lives for the life of the process.
/// </summary>
public abstract class BFTrayIcon
{
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
#region TRAYICONS
    private static readonly Dictionary<nint, ElapsedTimer> IconsUsedSinceAppLaunched = new Dictionary<nint, ElapsedTimer>(); //Don't need a concurrent dictionary, because nothing multi threaded happens here anyways.

    /// <summary>
    /// Starts at 0, so the first nonzero mode is always shown. For example, the modes 3, 3, 5, 3
    /// give: shown, suppressed, shown, shown.
    /// </summary>
    private static int LastNotificationModeShown = 0;
    /// <summary>
    /// Replaced only when a notification passes the mode and suppression checks; a suppressed
    /// notification leaves the previous click action in place.
    /// </summary>
    internal static UTv.xTF.KEiY OnClickDelegate = null;

    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    /// <summary>
    /// Shows a balloon notification in the tray, using the application icon.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="methodClicked"></param>
    public static void ShowNotification(GUIInformationTransfer bfData, string message, int notificationMode, UTv.xTF.KEiY methodClicked)
    {
        // A newly built CustomSizeIconObject is passed instead of null; if it reports no icon, the
        // worker falls back to the application icon.
        ShowNotificationWORKER(bfData, new CustomSizeIconObject(), message, notificationMode, methodClicked);
    }

    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    /// <summary>
    /// The override allows you to provide your own imagery.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="methodClicked"></param>
    public static void ShowNotificationWithIcon(GUIInformationTransfer bfData, CustomSizeIconObject iconCustom64, string message, int notificationMode, UTv.xTF.KEiY methodClicked)
    {
        // The icon is used only if it reports HasIcon and is at least 64 pixels wide. Otherwise
        // the application icon is used instead.
        ShowNotificationWORKER(bfData, iconCustom64, message, notificationMode, methodClicked);
    }

    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    /// <summary>
    /// Resets the last notification mode so that the next notification is shown.
    /// </summary>
    public static void ResetNotificationMode()
    {
        // After a reset, the next nonzero mode is shown even if it equals the mode shown just
        // before; mode 0 does not depend on this value.
        LastNotificationModeShown = 0;
    }

    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    /// <summary>
    /// notificationMode 0 always shows; any other mode is not shown again while it is the last mode shown.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="notificationMode"></param>
    /// <param name="methodClicked"></param>
    private static void ShowNotificationWORKER(GUIInformationTransfer bfData, CustomSizeIconObject iconCustom64CANBENULL, string message, int notificationMode, UTv.xTF.KEiY methodClicked)
    {
        try
        {
            // Throwing here lands in the catch below, so a missing GUI-thread invoker results in a
            // log entry and no notification.
            if (bfData.FormInvokeGUIThread is null)
                throw new Exception("Got null");

            // On the GUI thread the work runs inline. Keeping every call on that one thread is
            // what lets the static dictionary and fields go without locking.
            if (!bfData.FormInvokeGUIThread.IsInvokeRequired())
            {
                ShowNotificationWORKERUITHREADONLY(bfData, iconCustom64CANBENULL, message, notificationMode, methodClicked);
                return;
            }

            // From any other thread, the same work is marshalled through InvokeCustom with the
            // default timeout from TimeoutHelper.
            bfData.FormInvokeGUIThread.InvokeCustom(nameof(ShowNotificationWORKERUITHREADONLY), "SafeFormInvoker", TimeoutHelper.Default(), false, () =>
            {
                ShowNotificationWORKERUITHREADONLY(bfData, iconCustom64CANBENULL, message, notificationMode, methodClicked);
            });
        }
        catch (Exception ex)
        {
            ErrorLogging.LogMessageToFile("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }

    private static void ShowNotificationWORKERUITHREADONLY(GUIInformationTransfer bfData, CustomSizeIconObject iconCustom64CANBENULL, string messageFullLength, int notificationMode, UTv.xTF.KEiY methodClicked)
    {
        try
        {
            // Trimming happens before logging and truncation, so leading and trailing whitespace
            // never uses up part of the 255-character limit.
            messageFullLength = StringExtensions.ToString(messageFullLength).Trim();

            // The setting is read from the registry on every call with no caching, so changing it
            // takes effect on the next notification. Returning here happens before the mode is
            // recorded, so a suppressed notification does not count as the last mode shown.
            if (new BFSettingBool(BFSettingModeEnum.Registry_RealTime, null, "", "SuppressTrayNotifications", false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
            {
                ErrorLogging.LogMessageToFile("Notification suppressed by setting: " + messageFullLength, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            bool shouldShow;

            // Any nonzero mode is compared against the previous call's mode. For example, with 5
            // recorded, a new 5 gives false and a 7 gives true.
            if (notificationMode is not 0)
                shouldShow = notificationMode != LastNotificationModeShown;
            else //Mode 0 is always shown.
                shouldShow = true;

            ErrorLogging.LogMessageToFile($"Notification: {messageFullLength} show: {FormatHelper.ToYesNo(shouldShow)} mode: {FormatHelper.ToText(notificationMode, null)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

            // The mode is recorded whether or not the notification is shown, and before anything
            // can fail. A notification that later throws still blocks an immediate repeat of its
            // mode.
            LastNotificationModeShown = notificationMode;

            if (!shouldShow)
                return;

            OnClickDelegate = methodClicked;

            // Without a caller-supplied action, the notify-icon click handler is preferred over
            // the fallback handler; either one is wrapped to be invoked as a left click with null
            // arguments. If neither exists, a warning is logged and the notification is still
            // shown.
            if (OnClickDelegate is null)
            {
                if (bfData.NotifyIconClickHandler is not null)
                    OnClickDelegate = () => bfData.NotifyIconClickHandler.Invoke(null, MouseButtons.Left, null);
                else if (bfData.FallbackClickHandler is not null)
                    OnClickDelegate = () => bfData.FallbackClickHandler.Invoke(null, MouseButtons.Left, null);
                else
                    ErrorLogging.LogMessageToFile("No click handler is available for the notification.", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
            }

            //Releases at most one expired icon per call, because the key collection cannot change while it is enumerated.
            foreach (nint iconHandle in IconsUsedSinceAppLaunched.Keys)
            {
                // Each handle was added with its own ElapsedTimer, so an icon becomes eligible for
                // release 60 seconds after it was first tracked.
                if (!IconsUsedSinceAppLaunched[iconHandle].HasElapsedSeconds(60L))
                    continue;

                ErrorLogging.LogMessageToFile("Releasing notification icon: " + IconsUsedSinceAppLaunched[iconHandle].Describe(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The native handle is destroyed before the entry is removed, so a handle leaves
                // the table only after it has been released.
                BFNativeMethods.DestroyIcon(iconHandle);
                IconsUsedSinceAppLaunched.Remove(iconHandle);
                break;
            }

            // By this point the mode and the click delegate have already been updated, so a
            // missing host still changes that state even though nothing is shown.
            if (bfData.TrayIconHost is null || bfData.TrayIconHost.MessageWindow is null)
                throw new Exception("Tray icon host is missing.");

            bool hideTrayIconAfterwards = false;

            // The tray icon is shown only for the notification, and the flag records that it must
            // be hidden again afterwards; an icon that was already visible is left visible.
            if (!bfData.TrayIconHost.IsVisible())
            {
                hideTrayIconAfterwards = true;
                bfData.TrayIconHost.SetVisible(true);
            }

            NOTIFYICONDATAW nicon = new NOTIFYICONDATAW();

            // cbSize must hold the marshalled size of the structure so that the shell knows which
            // layout of NOTIFYICONDATAW it has been given.
            nicon.cbSize = (uint)Marshal.SizeOf(nicon);

            // NIF_GUID makes the shell identify the icon by guidItem, and NIF_INFO makes it read
            // the balloon title, text and info flags.
            nicon.uFlags = NotifyIconDataFlagsUINT.NIF_INFO | NotifyIconDataFlagsUINT.NIF_GUID;

            nicon.hWnd = bfData.TrayIconHost.MessageWindow.Handle;

            nicon.guidItem = new GUID(bfData.TrayIconHost.IconGuid);

            // NIIF_USER tells the shell to use hBalloonIcon, and NIIF_LARGE_ICON asks for the
            // large version, which is why custom icons under 64 pixels are rejected.
            nicon.dwInfoFlags = NotifyIconDataInfoFlags.NIIF_USER | NotifyIconDataInfoFlags.NIIF_LARGE_ICON;
            nicon.szInfoTitle = bfData.GetNotificationTitle().TruncateLongEnd(63); //[ShellNotifyIcon balloon tip titles are limited to 63 characters.]

            nicon.szInfo = messageFullLength.TruncateLongEnd(255); //[ShellNotifyIcon balloon tip messages are limited to 255 characters.]

            if (iconCustom64CANBENULL is not null && iconCustom64CANBENULL.HasIcon())
            {
                // A custom icon that is too narrow, for example 48 pixels, is logged as a failure
                // and leaves hBalloonIcon at zero, so the application icon is used instead.
                if (iconCustom64CANBENULL.Width < 64)
                    ErrorLogging.LogMessageToFile("Notification icon is too small: " + SizeHelper.ToText(iconCustom64CANBENULL.Size), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                else
                    nicon.hBalloonIcon = iconCustom64CANBENULL.Bitmap.GetHicon();
            }

            // Zero here means one of three things: no custom icon was supplied, the custom icon
            // was too small, or GetHicon returned no handle. The application icon is then rendered
            // at 64 pixels.
            if (nicon.hBalloonIcon == IntPtr.Zero)
            {
                //Fall back to the application icon.
                if (bfData.GetApplicationIcon() is null)
                    ErrorLogging.LogMessageToFile("No application icon is available for the notification.", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                else
                    nicon.hBalloonIcon = bfData.GetApplicationIcon().RenderIcon(64, out Size _, false, BFImageColourModeEnum.Normal, BFSvgColourModeEnum.NULL, null, ImageAnchor.BottomRight, BFSvgColourModeEnum.NULL).Bitmap.GetHicon();
            }

            // Each handle created by GetHicon is tracked so that a later call can destroy it. The
            // ContainsKey check stops a repeated handle value from making Add throw.
            if (nicon.hBalloonIcon != IntPtr.Zero && !IconsUsedSinceAppLaunched.ContainsKey(nicon.hBalloonIcon))
                IconsUsedSinceAppLaunched.Add(nicon.hBalloonIcon, new ElapsedTimer(true, ""));

            // NIM_MODIFY changes the existing icon named by the GUID rather than adding a new one.
            // A failure throws with the last Win32 error text, and the handle stays tracked for
            // later release.
            if (!BFNativeMethods.Shell_NotifyIcon(ShellNotifyIconMessage.NIM_MODIFY, ref nicon))
                throw new Exception("Shell_NotifyIcon failed: " + Win32ErrorHelper.GetLastErrorMessage());

            // The icon is hidden 10 seconds later only if this call made it visible.
            if (hideTrayIconAfterwards)
                DelayedAction.Start(bfData, TimeoutHelper.FromSeconds(10m), "HideNotificationTrayIcon", () => bfData.TrayIconHost.SetVisible(false));
        }
        catch (Exception ex_)
        {
            // The message in the log is the trimmed text unless the exception came from the
            // trimming itself.
            ErrorLogging.LogMessageToFile("Failed to show notification: " + messageFullLength, ex_, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }

#endregion
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
    //#################################################################################
}
