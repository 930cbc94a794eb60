/*
 * Rescales a themed form and its child controls to the DPI of a chosen monitor, running only on
 * the UI thread. The main method first checks a series of guards, then picks a monitor and applies
 * its scaled default font. It then scales either one given subtree or the whole form, and finally
 * pushes the monitor down to every scale-aware control. Two fields act as shared locks: P1v marks
 * a scaling pass in progress, and cpZ times that pass. The finally block resets both, so later
 * calls are not blocked after a failure.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using BFClientTools.BFNativeStructs;
using static ElvoRio.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using dITI;
using ValtaRel;
using MUK;
using static tImF.GImg;
using TIeT;
using UTv.xTF;
using Wma;
using WmB;
using zIfU;

namespace ValtaRel
{
    /// <summary>
    /// Note that this file may continue in partial class files.
    /// </summary>
    public partial class ThemedForm : Form
    {
        /// <summary>
        /// The forceFormRect argument is used only when both its width and height are positive. The
        /// forceScaleValue argument is used only when it is above zero and the rectangle matched no
        /// monitor.
        /// </summary>
        private void ScaleAllControlsIfNeededUITHREADONLY(bool forceScaleEvenIfSameDpiAsLastTime, decimal forceScaleValue, RECT forceFormRect, string reason, Control controlToScaleForAddingNewControlsAfterScaling = null)
        {
            if (BFData.MIBO())
                return;
            if (DUB.FUG.Value)
                return;

            pI31.fI3k perfCounter = new pI31.fI3k(true, "");

            // A running cpZ means another pass has not reset it yet. This guard logs and drops the
            // call instead of retrying, but only when nI3t(500L) also holds.
            if (cpZ.IsRunning && cpZ.nI3t(500L))
            {
                dITI.wITl.VITc($"[ThemedForm.ScaleAllControlsIfNeeded] {Name}: still busy scaling {Name}, so skipping (reason = {reason}) after stopwatch time {cpZ.WIid()}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            if (HandleCACHETHREADSAFE == IntPtr.Zero)
            {
                dITI.wITl.VITc($"[ThemedForm.ScaleAllControlsIfNeeded] {Name}: Skipping because the handle of {Name} is not created (reason = {reason}).", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            // This handles re-entry while a pass is still marked active. A retry is scheduled
            // through AIeX with FS5.cSh.OSi(50M), and the retry passes only the first four
            // arguments.
            if (P1v)
            {
                dITI.wITl.VITc($"[ThemedForm.ScaleAllControlsIfNeeded] {Name}: {Name} is already scaling, so trying again later (reason = {reason}).", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                AIeX.Start(vpT, FS5.cSh.OSi(50M), "ThemedForm.ScaleAllControlsIfNeededUITHREADONLY.Retry", new KEiY(() => ScaleAllControlsIfNeededUITHREADONLY(forceScaleEvenIfSameDpiAsLastTime, forceScaleValue, forceFormRect, reason)));
                return;
            }

            if (KImH.PnDx())
            {
                dITI.wITl.VITc("[ThemedForm.ScaleAllControlsIfNeeded] " + Name + ": Skipping because scaling is currently suspended.", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            if (BFControlScaleMode != ControlScaleModeEnum.Auto)
            {
                dITI.wITl.VITc("[ThemedForm.ScaleAllControlsIfNeeded] " + Name + ": Skipping because of the control scale mode.", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            // Every exit from this point runs the finally block, which clears P1v and cpZ.
            // Exceptions are logged and swallowed rather than rethrown.
            try
            {
                CheckHandlesUITHREADONLY(true, "ThemedForm.ScaleAllControlsIfNeeded>" + reason);
                P1v = true;

                // The monitor is cleared first so each fallback below can test for null. With
                // forceFormRect at 0x0 and forceScaleValue at 1.5, the first lookup is skipped.
                // The second then takes the first monitor, in device-ID order, whose BIgo() equals
                // 1.5.
                BFMonitorScale = null;
                if (forceFormRect.Width > 0 && forceFormRect.Height > 0)
                    this.BFMonitorScale = vpT.NIsy().GetMonitor(forceFormRect, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);

                if (BFMonitorScale == null && forceScaleValue > 0M)
                {
                    hIgO.fIgK[] monitors = vpT.NIsy().GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors);
                    foreach (hIgO.fIgK monitor in monitors)
                    {
                        if (monitor.BIgo() == forceScaleValue)
                        {
                            dITI.wITl.VITc("[ThemedForm.ScaleAllControlsIfNeeded] " + Name + ": Using the monitor with the forced scale " + tme.XmG(monitor), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                            this.BFMonitorScale = monitor;
                            break;
                        }
                    }
                }

                // This is the last fallback: the monitor under the current Bounds, with the
                // primary monitor used when nothing matches. After it, BFMonitorScale is expected
                // to be set.
                if (BFMonitorScale == null)
                    this.BFMonitorScale = vpT.NIsy().GetMonitor(this.Bounds, false, BFMonitorNoMatchModeEnum.Primary, BFGetMonitorsSplitsModeEnum.NoSplits);

                dITI.wITl.VITc($"[ThemedForm.ScaleAllControlsIfNeeded2] {Name}: Scaling {Name} (reason = {reason}, BEFORE = {tme.vkT(Bounds)}) to {tme.XmG(BFMonitorScale)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // BpM records the applied scale, or 0 when no monitor was found.
                BpM = BFMonitorScale?.BIgo() ?? 0M;
                cpZ.StartWithReset();

                // Only the passed control's subtree is scaled here; the form's own AutoScroll and
                // size are left alone. Because the finally block sets D1S to true, every call
                // after the first one that reaches the try can take this path.
                if (D1S && controlToScaleForAddingNewControlsAfterScaling != null)
                {
                    zms.SetControlDefaultFontScaledWithFontModeUITHREADONLY(BFMonitorScale, controlToScaleForAddingNewControlsAfterScaling, zms.LEyF.Regular, false, "ThemedForm.ScaleAllControlsIfNeeded " + Name + " [BeforeScalingControls].");
                    var newControls = new List<Control>();
                    ScaleAllControlsIfNeededPRIVATE(BFMonitorScale, Name, D1S, controlToScaleForAddingNewControlsAfterScaling, forceFormRect.ToRectangle(), newControls, this.bp3, reason);
                    newControls.Clear();
                    zms.SetControlDefaultFontScaledWithFontModeUITHREADONLY(BFMonitorScale, controlToScaleForAddingNewControlsAfterScaling, zms.LEyF.Regular, false, "ThemedForm.ScaleAllControlsIfNeeded " + Name + " [AfterScalingControls].");
                }
                else
                {
                    // The default font is set both before and after the recursive pass, so the
                    // subtree ends with the font scaled for the chosen monitor.
                    using (new eI3Z.vI3M(this, true))
                    {
                        zms.SetControlDefaultFontScaledWithFontModeUITHREADONLY(BFMonitorScale, this, zms.LEyF.Regular, false, "ThemedForm.ScaleAllControlsIfNeeded " + Name + " [BeforeScalingControls3].");

                        // AutoScroll is switched off before scaling and resizing, as the resize
                        // method's name requires. It is turned back on only for the
                        // MostExceptTitleBar mode.
                        this.AutoScroll = false;
                        var newControls = new List<Control>();
                        ScaleAllControlsIfNeededPRIVATE(BFMonitorScale, Name, D1S, this, forceFormRect.ToRectangle(), newControls, this.bp3, reason);
                        newControls.Clear();

                        zms.SetControlDefaultFontScaledWithFontModeUITHREADONLY(BFMonitorScale, this, zms.LEyF.Regular, false, "ThemedForm.ScaleAllControlsIfNeeded " + Name + " [AfterScalingControls3].");
                    }
                    ResizeWindowToControlDimensionsIfNeededNEEDSAUTOSCROLLDISABLED(false, false, "ThemedForm.ScaleAllControlsIfNeededPRIVATE2");

                    if (YpH == jEyi.MostExceptTitleBar)
                    {
                        // The 4x4 margin is converted to the monitor's scale and assigned both
                        // before and after AutoScroll is enabled. The scroll position is then
                        // reset to the top-left.
                        AutoScrollMargin = BFData.YIBH().EUT(BFMonitorScale, new Size(4, 4), true);
                        AutoScroll = true;
                        AutoScrollMargin = BFData.YIBH().EUT(BFMonitorScale, new Size(4, 4), true);
                        AutoScrollPosition = new Point(0, 0);
                    }
                }

                // The vpE callback runs after the layout pass and before scale-aware controls are
                // refreshed.
                vpE?.Invoke();
                ApplyMonitorScaleToScaledControls(BFMonitorScale, this);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("[ThemedForm.ScaleAllControlsIfNeeded6] " + Name + " -- EXCEPTION", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                dITI.wITl.VITc($"[ThemedForm.ScaleAllControlsIfNeeded5] {Name}: Done scaling {Name} (reason = {reason}) in stopwatch time {perfCounter.WIid()} -- (AFTER = {tme.vkT(Bounds)}).", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                //Make sure we unlock this all back to normal even if we fail to do some reason!!
                D1S = true;
                P1v = false;
                cpZ.StopWithReset();
            }
        }

        /// <summary>
        /// Walks the tree depth-first. Every control of type Jjni.mjn3 gets the monitor, is told of
        /// the DPI change, and is invalidated so it repaints. Children are visited whether or not
        /// their parent matched, and a null control ends that branch.
        /// </summary>
        private static void ApplyMonitorScaleToScaledControls(hIgO.fIgK monitorScale, Control control)
        {
            if (control == null)
                return;

            if (control is Jjni.mjn3 scaledControl)
            {
                scaledControl.BFMonitorScale = monitorScale;
                scaledControl.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
                control.Invalidate();
            }

            foreach (Control child in control.Controls)
                ApplyMonitorScaleToScaledControls(monitorScale, child);
        }

        /// <summary>
        /// Each limit is replaced with a value scaled by EUT only when at least one of its
        /// dimensions is positive. A 0x0 size in sizes leaves the control's existing limit
        /// unchanged.
        /// </summary>
        private static void ApplyScaledMinimumAndMaximumSizes(hIgO.fIgK monitorScale, Control control, YEyy sizes)
        {
            if (sizes.dEyx.Width > 0 || sizes.dEyx.Height > 0)
                control.MaximumSize = BFData.YIBH().EUT(monitorScale, sizes.dEyx, true);

            if (sizes.JEy8.Width > 0 || sizes.JEy8.Height > 0)
            {
                //Also fix min cause it probably changed too...
                control.MinimumSize = BFData.YIBH().EUT(monitorScale, sizes.JEy8, true);
            }
        }
    }
}
