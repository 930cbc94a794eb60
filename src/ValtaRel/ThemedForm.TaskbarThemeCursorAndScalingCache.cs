/*
 * Groups several per-form UI services: adding a visible form to the Windows taskbar, passing
 * theme, language or DPI changes down to nested controls, hiding the mouse cursor once it stops
 * moving, and keeping a per-control dictionary used for scaling. Cursor hiding pairs the zwd
 * property with a recurring timer. The timer's callback compares the cursor position with the last
 * one seen and restarts a stopwatch when the cursor moves. Both the setter and the callback
 * dispose the timer once BFData.MIBO() reports true. Exceptions in each entry point are logged
 * through wITl.VITc and not rethrown.
 */
using AIkK;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using dITI;
using FS5;
using hIgO;
using nTH;
using STD;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TIpU;
using VInJ;
using WFT;
using Wma;
using zIfU;

namespace ValtaRel
{
 public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
 {
#region Public Theme or Language Switch / DPI Change Interface

		/// <summary>
		/// Returns true only after every check passes: the form must be visible, must not be a wIn7
		/// unless Jpu is set, and must have both s1f and GpD true. The handle from
		/// HandleCACHETHREADSAFE is then passed to CIkB.AddWindowToTaskbar. Any exception is logged
		/// and gives false.
		/// </summary>
		public bool AddToWindowsTaskbarIfNeededUITHREADONLY()
		{
            try
            {
                // invisible form should never get a toolbar button
                if (!Visible)
                {
                    return false;  // <== EARLY EXIT ===
                }

                if (!Jpu && this is wIn7)
                {
                    return false;  // <== EARLY EXIT ===
                }

                if (!s1f)
                {
                    return false; // <== EARLY EXIT ===
                }

                if (!GpD)
                {
                    return false; // <== EARLY EXIT ===
                }

                CIkB.AddWindowToTaskbar(this.HandleCACHETHREADSAFE);

                // A form with no icon gets only the AddWindowToTaskbar call and skips the icon
                // replacement.
                if (Icon != null)
                {
                    Icon = (Icon)Icon.Clone(); // this makes the  form be added to the taskbar - which we want - this forum is being displayed, so we should be visible in taskbar whenever form visible
                }

                return true;
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(AddToWindowsTaskbarIfNeededUITHREADONLY) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }

            return false;
        }

        /// <summary>
        /// Call this when application language changes to apply new language to all controls and any other resources that need changing for new locale
        /// </summary>
        public virtual OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
        {
            // The base version changes nothing and only returns NotFromBaseCall. Vky calls this
            // method on every nested control that implements Jjni.mjn3.
            return OverrideReturnValue.NotFromBaseCall;
        }

		/// <summary>
		/// Passes t1n, together with a caller name used for logging, to BeginInvokeCustomVoid. Only
		/// exceptions thrown while handing it over are caught here.
		/// </summary>
		private void ThemeOrLanguageOrDpiChangedBASE()
        {
            try
            {
                BeginInvokeCustomVoid(nameof(ThemedForm) + "." + nameof(ThemeOrLanguageOrDpiChangedBASE), t1n);
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(ThemeOrLanguageOrDpiChangedBASE) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
		}

        /// <summary>
        /// Walks the control tree depth first. Each control that implements Jjni.mjn3 receives the
        /// form's BFMonitorScale and is invalidated so it repaints. Children are visited whether or
        /// not their parent implements the interface, so a plain Panel holding a themed button
        /// still leads to the button being updated.
        /// </summary>
        private void Vky(Control control)
        {
            if (control == null)
            {
                return;
            }

            var c = control as Jjni.mjn3;
            if (c != null)
            {
                c.ThemeOrLanguageOrDpiChangedUITHREADONLY(BFMonitorScale);
                control.Invalidate();
            }

            foreach (Control child in control.Controls)
            {
                Vky(child);
            }
        }
        /// <summary>
        /// Only delegates to ThemeOrLanguageOrDpiChangedBASE.
        /// </summary>
        private void Pkm()
        {
            ThemeOrLanguageOrDpiChangedBASE();
        }
		#endregion

		#region Mouse Cursor Hiding
		/// <summary>
		/// Switches automatic cursor hiding on or off. The value is kept in hph and is hidden from
		/// designer serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool zwd
		{
			get { return hph; }
			set
			{
				// Once BFData.MIBO() reports true, the timer is disposed and the new value is not
				// stored, so the property keeps its old value.
				if (BFData.MIBO())
				{
					DTu.Dispose(ref VpJ);
					return;
				}

				if (hph == value)
				{
					// state not changing, nothing to do
					return;
				}

				hph = value;

				// Turning the feature off runs the callback once directly. With zwd now false, the
				// callback shows the cursor and disposes the timer, so no separate cleanup path is
				// needed.
				if (!hph)
				{
					TimerMouseCursorHideCallback();
					return;
				}

				// The timer is created only when missing and is reused on later enables. Its
				// interval comes from cSh.OSi(250.0M).
				if (VpJ == null)
				{
					VpJ = new wIp2(vpT, nameof(ThemedForm) + "." + nameof(zwd), true, cSh.OSi(250.0M), BFTimerModeEnum.PauseDuringCallbacks, TimerMouseCursorHideCallback);
				}

				VpJ.Start(true);
			}
		}

        /// <summary>
        /// Each tick decides whether to show, keep or hide the cursor. When OTr.vTQ() returns true,
        /// the tick returns early and leaves the cursor as it is.
        /// </summary>
        private void TimerMouseCursorHideCallback()
        {
            try
            {
                if (BFData.MIBO())
                {
                    DTu.Dispose(ref VpJ);
                    return;
                }

                if (OTr.vTQ())
                {
                    return;
                }

                // Handles both the disable call from the setter and a tick that arrives after zwd
                // was cleared. The cursor is shown and the timer released, so a later enable
                // builds a new timer.
                if (!zwd)
                {
                    nFX.ShowCursor(nameof(ThemedForm) + "." + nameof(TimerMouseCursorHideCallback));
                    DTu.Dispose(ref VpJ);
                    return;
                }

                // Mouse movement reset logic
                BFPoint position = nFX.vFH(true);
                // Any movement since the last tick stores the new position in apO and restarts
                // vp7. It also shows the cursor if it is hidden, so hiding always waits for a
                // fresh still period.
                if (position != apO)
                {
                    apO = position;
                    vp7.StartWithReset();

                    CURSORINFOFlagsEnum flags;
                    if (!nFX.IsCursorVisible(out flags))
                    {
                        nFX.ShowCursor(nameof(ThemedForm) + "." + nameof(TimerMouseCursorHideCallback));
                    }
                    return;
                }

                // Reached only when the position still equals apO. The cursor is hidden while
                // vp7.HI3x(5L) returns false, and this is checked again on every still tick.
                if (!vp7.HI3x(5L))
                {
                    // Hide the cursor
                    nFX.HideCursor(vpT, nameof(ThemedForm) + "." + nameof(TimerMouseCursorHideCallback));
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(TimerMouseCursorHideCallback) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion

        #region Control Scaling Cache
        /// <summary>
        /// Wraps the recursive worker so that an unexpected exception is logged and does not reach
        /// the caller.
        /// </summary>
        public void AddUnscaledControlToControlScalingCache(Control control)
        {
            try
            {
                AddUnscaledControlToControlScalingCacheWorker(control);
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(AddUnscaledControlToControlScalingCache) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Stores a YEyy entry, keyed by the Control instance, for the control and every
        /// descendant. An existing key is logged as a warning and overwritten with a new YEyy
        /// without throwing, so adding the same subtree twice only refreshes its entries.
        /// </summary>
        private void AddUnscaledControlToControlScalingCacheWorker(Control control)
        {
            if (control == null)
            {
                return;
            }

            try
            {
                if (bp3.ContainsKey(control))
                {
                    wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(AddUnscaledControlToControlScalingCacheWorker) + "()###Exception: control AddUnscaledControlToControlScalingCache: Already exists: " + tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.Warn, BFLogLevelEnum.L2_Detailed, true, true);
                    bp3[control] = new YEyy(control);
                }
                else
                {
                    wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(AddUnscaledControlToControlScalingCacheWorker) + "()###Exception: control AddUnscaledControlToControlScalingCache added: " + tme.Ckr(control, BFLogLevelEnum.L2_Detailed), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                    bp3.Add(control, new YEyy(control));
                }

                // Each child call has its own try/catch. A failure inside one child's subtree is
                // logged there, and the loop goes on to the next sibling.
                foreach (Control child in control.Controls)
                {
                    AddUnscaledControlToControlScalingCacheWorker(child);
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(AddUnscaledControlToControlScalingCacheWorker) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

		/// <summary>
		/// Removes only the given control's own entry. Unlike the add path, it does not walk into
		/// children, so their entries stay in bp3 until they are removed one by one or cleared. A
		/// null control or a missing key does nothing.
		/// </summary>
		public void RemoveControlFromControlScalingCache(Control control)
		{
            try
            {
                if (control == null)
                {
                    return; // EXIT EARLY - nothing to remove
                }

                if (bp3.ContainsKey(control))
                {
                    bp3.Remove(control);
                }
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(RemoveControlFromControlScalingCache) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
		}

        public void RemoveAllControlsFromControlScalingCache()
        {
            try
            {
                // Drops every entry at once, no matter which call added it.
                bp3.Clear();
            }
            catch (Exception ex)
            {
                wITl.VITc(nameof(ThemedForm) + "." + Name + "." + nameof(RemoveAllControlsFromControlScalingCache) + "###Exception", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion

        #region ScaleAllControlsIfNeeded

        /// <summary>
        /// Scales the container itself and all its controls
        /// </summary>
        /// <param name="forceScaleEvenIfSameDpiAsLastTime"></param>
        /// <param name="reason"></param>
        public void ScaleAllControlsIfNeededUITHREADONLY(bool forceScaleEvenIfSameDpiAsLastTime, string reason, Control controlToScaleForAddingNewControlsAfterScaling = null)
        {
            // Forwards to the fuller overload with decimal.Zero and an empty RECT as the extra
            // arguments. The optional control defaults to null.
            ScaleAllControlsIfNeededUITHREADONLY(forceScaleEvenIfSameDpiAsLastTime, decimal.Zero, default(RECT), reason, controlToScaleForAddingNewControlsAfterScaling);
        }
        #endregion
    }
}
