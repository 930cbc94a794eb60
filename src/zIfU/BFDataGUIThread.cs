/*
 * Handles the tray icon on the UI thread: balloon-tip clicks and closes, single and double mouse
 * clicks, visibility, tooltip text, the icon image and showing a menu by hand. The three click
 * handlers share a debounce held in lI7I. Each drops the event when lI7I.nI3t(DoubleClickTime) is
 * true. Otherwise it calls StartWithReset and then dispatches. A balloon click runs the one-shot
 * action in cIgu.TIgW.oIgR and then clears it. Every method catches exceptions and logs them
 * through dITI.wITl.VITc. The bool methods then return false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneNix.Tray;
using uiF;
using yC6;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
    /// <summary>
    /// Right-button clicks are logged and ignored before the debounce check, so they never restart
    /// it. SIg0 is called before oIgR is read, so the null check sees the state after that call.
    /// </summary>
    private void TrayIconGUIThread_BalloonTipClickedUITHREADONLY(GarneNix.Tray.TrayNotifyIcon notifyIcon, System.Windows.Forms.MouseButtons mouseButtons, System.Nullable<System.Drawing.Point> point)
    {
        try
        {
            if (uiF.Kig.DiQ(mouseButtons,System.Windows.Forms.MouseButtons.Right))
            {
                dITI.wITl.VITc("TrayIcon.BalloonTipClickedHandler: thisreceiverMouseButtonsString=" + mouseButtons.ToString());
                return;//Abort
            }
            // A true result drops the click, and the log records WIid's value at that moment.
            if (lI7I.nI3t(System.Windows.Forms.SystemInformation.DoubleClickTime))
            {
                dITI.wITl.VITc("TrayIcon.BalloonTipClickedHandler: IhGn_thisreceiverMouseClicksSinceDoubleClickTimeIsNotExceededInt=" + lI7I.WIid());
                return;//Abort
            };
            dITI.wITl.VITc("TrayIcon.BalloonTipClickedHandler: thisreceiverMouseButtonsString=" + mouseButtons.ToString());
            cIgu.TIgW.SIg0();
            if(cIgu.TIgW.oIgR==null)
            {
                dITI.wITl.VITc("TrayIcon.BalloonTipClickedHandler: cIgu.TIgW.oIgR==null");
                return;//Abort
            }
            // The debounce is restarted before the action runs, so clicks that arrive while it is
            // running are checked against the new start.
            lI7I.StartWithReset();
            cIgu.TIgW.oIgR();
            // Clearing the action makes it one-shot. A later balloon click with no new action
            // finds null and stops at the check above.
            TrayIconMethodClickResetUITHREADONLY();
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    /// <summary>
    /// Closing the balloon throws away any pending action, so a later balloon cannot run it.
    /// </summary>
    private void TrayIconGUIThread_BalloonTipClosedUITHREADONLY(GarneNix.Tray.TrayNotifyIcon notifyIcon)
    {
        try
        {
            TrayIconMethodClickResetUITHREADONLY();
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    /// <summary>
    /// Unlike the setters below, this does not check pIKF. It does nothing, without logging, when
    /// MIOb is null.
    /// </summary>
    public void TrayIconGUIThread_SetAllowIconDoubleClick(bool allowIconDoubleClick)
    {
        try
        {
            if (MIOb == null) return;
            MIOb.zjZl(allowIconDoubleClick);
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    /// <summary>
    /// If nothing is subscribed to lIOz, the click is dropped after the debounce has already been
    /// restarted.
    /// </summary>
    private void TrayIconGUIThread_MouseClickUITHREADONLY(GarneNix.Tray.TrayNotifyIcon notifyIcon, System.Windows.Forms.MouseButtons mouseButtons, System.Nullable<System.Drawing.Point> point)
    {
        try
        {
            if (lI7I.nI3t(System.Windows.Forms.SystemInformation.DoubleClickTime))
            {
                dITI.wITl.VITc("TrayIcon.MouseClickHandler: IhGn_thisreceiverMouseClicksSinceDoubleClickTimeIsNotExceededInt=" + lI7I.WIid());
                return;//Abort
            };
            dITI.wITl.VITc("TrayIcon.MouseClickHandler: thisreceiverMouseButtonsString=" + mouseButtons.ToString());
            lI7I.StartWithReset();
            lIOz?.Invoke(notifyIcon, mouseButtons, point);
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    /// <summary>
    /// This uses the same lI7I state as the other click handlers, so an accepted event of any kind
    /// affects whether the next one passes the nI3t check.
    /// </summary>
    private void TrayIconGUIThread_MouseDoubleClickUITHREADONLY(GarneNix.Tray.TrayNotifyIcon notifyIcon, System.Windows.Forms.MouseButtons mouseButtons, System.Nullable<System.Drawing.Point> point)
    {
        try
        {
            if (lI7I.nI3t(System.Windows.Forms.SystemInformation.DoubleClickTime))
            {
                dITI.wITl.VITc("TrayIcon.MouseDoubleClickHandler: IhGn_thisreceiverMouseClicksSinceDoubleClickTimeIsNotExceededInt=" + lI7I.WIid());
                return;//Abort
            };
            dITI.wITl.VITc("TrayIcon.MouseDoubleClickHandler: thisreceiverMouseButtonsString=" + mouseButtons.ToString());
            lI7I.StartWithReset();
            yI7l?.Invoke(notifyIcon, mouseButtons, point);
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    public void TrayIconSetVisibleUITHREADONLY(bool isVisible){
        try
        {
			// A false pIKF returns quietly. A null MIOb throws, and the catch logs it.
			if (!pIKF()) return;
			if (MIOb == null) { throw new System.Exception("Not initialised"); };
			MIOb.ajZg(isVisible);
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
    public void TrayIconMethodClickResetUITHREADONLY()
    {
        try
        {
            cIgu.TIgW.oIgR=null;
            return;//Success
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("",ex);
		}
    }
    /// <summary>
    /// An empty suffix makes the tooltip exactly the SIBf() text.
    /// </summary>
    public bool TrayIconSetTextDefaultUITHREADONLY()
    {
        try
        {
            return TrayIconSetTextDefaultAppendCustomUITHREADONLY("");
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
        }
        return false;
    }
    public bool TrayIconSetTextDefaultAppendCustomUITHREADONLY(string text)
    {
        try
        {
			if (!pIKF()) return false;
			if (MIOb == null) { throw new System.Exception("Not initialised"); };
            // Null or whitespace-only text collapses to empty, which gives the SIBf()-only branch.
            if (text == null) text = "";
            text = text.Trim();
            // For example, "  Syncing  " is trimmed to "Syncing" and stored as SIBf(), a newline,
            // then "Syncing".
            if (text.Length!=0) text = SIBf() + Environment.NewLine + text;
            else
            {
                text = SIBf();
            };
            MIOb.FjZU = text;
            return true;//Success
		}
		catch (System.Exception ex)
		{
            // The logged text may already include the SIBf() prefix if the failure happened on
            // assignment.
            dITI.wITl.VITc("NotifyIcon.Text failed to change, text=" + text, ex);
        }
        return false;
    }
    /// <summary>
    /// This sets the tooltip without the SIBf() prefix. Null becomes an empty string.
    /// </summary>
    public bool TrayIconSetTextCustomOnlyDoNotUseUITHREADONLY(string text)
    {
        try
        {
			if (!pIKF()) return false;
			if (MIOb == null) { throw new System.Exception("Not initialised"); };
            if (text == null) text = "";
            text = text.Trim();
            MIOb.FjZU = text;
            return true;//Success
        }
        catch (System.Exception ex)
        {
            dITI.wITl.VITc("NotifyIcon.Text failed to change, text=" + text, ex);
        }
        return false;//Failed
    }
    public bool TrayIconSetIconUITHREADONLY(System.Drawing.Icon icon)
    {
        try
        {
			if (!pIKF()) return false;
            if (MIOb == null) { throw new System.Exception("Not initialised"); };
            if (icon == null) throw new System.Exception("Null iconSelected");
            if (icon.Handle == System.IntPtr.Zero) throw new System.Exception("Zero icon Handle");
            // The primary monitor's BIgo() value is used, or zero when no monitor is returned. For
            // example, 1.25 or a missing monitor (0) re-creates the icon at KUt() pixels square,
            // while 2.0 assigns the given icon unchanged.
            if ((NIsy().GetMonitorForPrimary(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Null, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits)?.BIgo()??decimal.Zero) < 1.5M)
            {
                int iconSize = MUK.DUB.KUt();
                MIOb.Icon = new System.Drawing.Icon(icon, iconSize, iconSize);
             }
            else
            {
                MIOb.Icon = icon;
            };
            return true;//Success
        }
		catch (System.Exception ex)
		{
            dITI.wITl.VITc("", ex);
        }
        return false;//Failed
    }
    public bool TrayIconSetIconDefaultUITHREADONLY()
    {
        System.Drawing.Icon iconSelected = null;
        try
        {
			if (!pIKF()) return false;
			if (MIOb == null) { throw new System.Exception("Not initialised"); };
            // If BIBr is null or has a zero handle, the method throws, logs and returns false. The
            // current icon is left as it was.
            iconSelected = BIBr;
            if (iconSelected == null) throw new System.Exception("Null iconSelected");
            if (iconSelected.Handle == System.IntPtr.Zero) throw new System.Exception("Zero iconSelected Handle");
            MIOb.Icon = iconSelected;
            return true;//Success
		}
		catch (System.Exception ex)
		{
            dITI.wITl.VITc("", ex);
        }
        return false;//Failed
    }
    public void TrayIconShowMenuManuallyForMouseCursorUITHREADONLY(kCY menu, ElvoRio.BFPoint? pointOverride = default, kCY.IEZr positionMode = kCY.IEZr.NextToRectangle, kCY.cEZH animationMode = kCY.cEZH.SlideDown, bool focusAfterShow = true)
    {
        try
        {
			if (!pIKF()) return;
			if (MIOb == null) { throw new System.Exception("Not initialised"); };
            // The menu itself is not null-checked here, so a null menu ends in the catch. The
            // false argument and the default position, animation and focus values are passed
            // through as given.
            menu.ShowContextMenuForMouseCursorUITHREADONLY(false, pointOverride, positionMode, animationMode, focusAfterShow);//show based upon mouse coordinates
        }
		catch (System.Exception ex)
		{
			dITI.wITl.VITc("", ex);
		}
    }
	}
}
