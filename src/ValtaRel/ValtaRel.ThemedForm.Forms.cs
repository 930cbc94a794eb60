using System;
using System.Drawing;
using System.Windows.Forms;
using zIfU;

namespace ValtaRel
{
    /// <summary>
    /// The specification for using 'BFForm' with Basement Framework systems.<br />Has support for Mk. 7.
    /// </summary>
    public partial class ThemedForm : Form, Jjni.mjn3, Ujnm.tjny, VjnZ.YjnM, Ljn1.Yjnk
    {
        /// <summary>
        /// Sizes the window so its client area just holds every visible control that is not docked
        /// Top or Fill, plus the frame thickness and the height of a Bottom-docked control. It
        /// always runs a second pass on itself (see the finally block), because the first resize
        /// can change frame or layout metrics that the second pass then picks up.
        /// </summary>
        private void ResizeWindowToControlDimensionsIfNeededNEEDSAUTOSCROLLDISABLED(bool checkIsScalingDone, bool isRecursiveCall, string reason)
        {
            DateTime? guidTime = null;
            // The Guid taken here marks this call as the owner of the in-progress flag ap5. Only
            // the call that set ap5 may clear it again.
            Guid savedGuid = oIjj.IIjI.sIjE(guidTime);
            try
            {
                // Each of the following guards returns early without touching ap5. Because of
                // that, the finally block leaves a flag owned by another call alone.
                if (YpH == jEyi.Unset)
                {
                    return;
                }

                if (checkIsScalingDone && !D1S)
                {
                    return;
                }

                // A non-empty ap5 means a resize is already running, for example one re-entered
                // through layout or resize events. Returning here stops one resize from nesting
                // inside another.
                if (ap5 != Guid.Empty)
                {
                    return;
                }

                if (vpT == null)
                {
                    return;
                }

                if (MUK.DUB.FUG.Value)
                {
                    return;
                }

                if (HIo5.gIoh.eIob(HandleCACHETHREADSAFE))
                {
                    return;
                }

                // The flag is claimed only after every guard has passed. From here until the
                // finally block, re-entrant calls return at the check above.
                ap5 = savedGuid;

                int bottomDockedHeight = 0;
                Size clientSize = Size.Empty;
                // Only direct children are scanned, and the walk keeps the largest Right and
                // Bottom seen. For example, controls ending at (300,120) and (180,260) give a
                // client size of 300x260.
                foreach (Control control in Controls)
                {
                    if (!control.Visible || control.Dock == DockStyle.Top || control.Dock == DockStyle.Fill)
                    {
                        continue;
                    }

                    // A Bottom-docked control does not add to the width. Its height is added after
                    // the loop, below the content. If more than one control is docked Bottom, the
                    // last one visited sets the value; the heights are not summed.
                    if (control.Dock == DockStyle.Bottom)
                    {
                        bottomDockedHeight = control.Height;
                        continue;
                    }

                    Rectangle bounds = control.Bounds;
                    if (bounds.Right > clientSize.Width)
                    {
                        clientSize.Width = bounds.Right;
                    }

                    if (bounds.Bottom > clientSize.Height)
                    {
                        clientSize.Height = bounds.Bottom;
                    }
                }
                // When no control counts, for example all are hidden or docked Top or Fill, the
                // current client size is kept. The window then keeps its content size and is only
                // re-clamped to the monitor.
                if (clientSize == Size.Empty)
                {
                    clientSize = ClientSize;
                    bottomDockedHeight = 0;
                    if (YpH != jEyi.Hidden && !S1w() && FormBorderStyle != FormBorderStyle.None)
                    {
                        int slack = zIfU.BFData.YIBH().IUE(BFMonitorScale, 8, true);
                        clientSize.Width -= slack;
                        clientSize.Height -= slack;
                    }
                }

                // Both the outer and the inner size come from the window handle. Their difference
                // is the frame thickness. Failing to read either one throws, and the catch below
                // logs the throw instead of letting it propagate.
                if (!HIo5.gIoh.IIot(HandleCACHETHREADSAFE, out Size outerSize))
                {
                    throw new Exception(InH5.AnHh.KnQX(2047571219 ^ 635596472 ^ BnLs.inLf.pn4Q.FnLq));
                }

                if (!HIo5.gIoh.vIoG(HandleCACHETHREADSAFE, out Size innerSize))
                {
                    throw new Exception(InH5.AnHh.KnQX(-307839273 ^ -620881181 ^ BnLs.inLf.pn4Q.InWD));
                }

                Size newLayoutSize = clientSize;
                // Adds the frame thickness on each axis. For example, outer 816x639 and inner
                // 800x600 turn a 300x260 client into a 316x299 window, before any Bottom-docked
                // height is added.
                newLayoutSize.Width = newLayoutSize.Width + (outerSize.Width - innerSize.Width);
                newLayoutSize.Height = newLayoutSize.Height + (outerSize.Height - innerSize.Height);
                newLayoutSize.Height = newLayoutSize.Height + bottomDockedHeight;
                SetWindowSizeSmartNEEDSAUTOSCROLLDISABLED(this, newLayoutSize, reason);
            }
            catch (Exception ex) { dITI.wITl.VITc(InH5.AnHh.KnQX(-696440947 >> 6 ^ -432178653 ^ BnLs.inLf.pn4Q.cnWU) + this.Name + InH5.AnHh.KnQX(1114268477 << 6 ^ -1793337445 ^ BnLs.inLf.pn4Q.Fn4V) + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-655652143 << 5 ^ 598687965 ^ BnLs.inLf.pn4Q.Sn4H), InH5.AnHh.KnQX(-70070245 ^ -28171012 ^ BnLs.inLf.pn4Q.LnL5), 587); }
            finally
            {
                // Clears the flag only if this call set it, so an early return never releases a
                // resize that another call is running.
                if (ap5 == savedGuid)
                {
                    ap5 = Guid.Empty;
                }

                // The second pass is marked as recursive, so this runs exactly two passes and
                // never more.
                if (!isRecursiveCall)
                {
                    ResizeWindowToControlDimensionsIfNeededNEEDSAUTOSCROLLDISABLED(checkIsScalingDone, true, reason + InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1336105737 ^ BnLs.inLf.pn4Q.UnLk));
                }
            }
        }

        /// <summary>
        /// Turns the wanted window size into final bounds. It clamps the size to the monitor area
        /// hIvc minus a scaled margin, leaves room for a scrollbar on the axis that was not
        /// clamped, and moves the window back when more than 30% of it sits off an edge.
        /// </summary>
        private static void SetWindowSizeSmartNEEDSAUTOSCROLLDISABLED(ThemedForm form, Size sizeNew, string reason)
        {
            if (form == null)
            {
                throw new Exception(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1576975077 ^ BnLs.inLf.pn4Q.FnWl));
            }

            if (form.BFMonitorScale == null)
            {
                throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -359951624 ^ BnLs.inLf.pn4Q.Vn44));
            }

            // Adds scaled slack to both axes only for bordered windows that are not Hidden and
            // where S1w() is false.
            if (form.YpH != jEyi.Hidden && !form.S1w() && form.FormBorderStyle != FormBorderStyle.None)
            {
                sizeNew.Height = sizeNew.Height + zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true);
                sizeNew.Width += zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true);
            }

            // The widthClamped and heightClamped flags record which axis was cut, because the
            // scrollbar allowance below depends on it.
            bool widthClamped = false;
            if (sizeNew.Width > form.BFMonitorScale.hIvc.Width - zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true))
            {
                widthClamped = true;
                sizeNew.Width = form.BFMonitorScale.hIvc.Width - zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true);
            }

            bool heightClamped = false;
            if (sizeNew.Height > form.BFMonitorScale.hIvc.Height - zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true))
            {
                heightClamped = true;
                sizeNew.Height = form.BFMonitorScale.hIvc.Height - zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true);
            }

            hIgO.fIgK monitor = form.vpT.NIsy().GetMonitorForPrimary(ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Null, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits);
            if (monitor == null)
            {
                monitor = form.BFMonitorScale;
            }

            // Uses the larger of the scaled 16-unit scrollbar size on the primary monitor and on
            // the form's own monitor. This way the allowance is not too small when the two
            // monitors use different scaling.
            int scrollBarSize = zIfU.BFData.YIBH().IUE(monitor, 16, true);
            if (zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 16, true) > scrollBarSize)
            {
                scrollBarSize = zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 16, true);
            }

            // If only the width was cut, a horizontal scrollbar will appear, so height is added
            // for it. The same logic applies the other way round. When both axes are clamped, or
            // neither is, nothing is added.
            if (widthClamped && !heightClamped)
            {
                sizeNew.Height += scrollBarSize;
            }

            if (!widthClamped && heightClamped)
            {
                sizeNew.Width += scrollBarSize;
            }

            // The scrollbar allowance can push the size past the monitor again, so both axes are
            // clamped a second time. After this, the size never exceeds hIvc minus the margin on
            // either axis.
            int edgeMargin = zIfU.BFData.YIBH().IUE(form.BFMonitorScale, 8, true);

            if (sizeNew.Width > form.BFMonitorScale.hIvc.Width - edgeMargin)
            {
                sizeNew.Width = form.BFMonitorScale.hIvc.Width - edgeMargin;
            }

            if (sizeNew.Height > form.BFMonitorScale.hIvc.Height - edgeMargin)
            {
                sizeNew.Height = form.BFMonitorScale.hIvc.Height - edgeMargin;
            }

            // When the size is unchanged, the method logs and returns without moving the window.
            // The off-screen correction below is then skipped, even if the window sits off screen.
            if (form.Size == sizeNew)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -2014352412 ^ BnLs.inLf.pn4Q.YnLz) + form.Name + InH5.AnHh.KnQX(725043382 << 2 ^ -235180722 ^ BnLs.inLf.pn4Q.Vn44) + reason + InH5.AnHh.KnQX(-706711971 ^ -863666728 ^ BnLs.inLf.pn4Q.cnWU) + Wma.tme.JkE(sizeNew), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(994190425 << 6 ^ -208059174 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-1387356864 ^ -1563577465 ^ BnLs.inLf.pn4Q.Fn4V), 652);

                if (form.YpH == jEyi.DoNothingDisableFontScaling)
                {
                    // The AutoScrollMargin for the DoNothingDisableFontScaling mode is set only on
                    // this unchanged-size path.
                    form.AutoScrollMargin = zIfU.BFData.YIBH().EUT(form.BFMonitorScale, new Size(4, 4), true);
                }

                return;
            }

            // The candidate keeps the current Location. Only the size changes, plus any shift made
            // by the edge checks.
            Rectangle showRectCandidate = new Rectangle(form.Location, sizeNew);

            // The window may hang off the left edge by up to 30% of its width. For example, with a
            // width of 500 and hIvc.Left at 0, X is moved to -150 only if X is less than -150. The
            // checks are made in decimal and the result truncated to int.
            if ((decimal)showRectCandidate.Left + ((decimal)showRectCandidate.Width * 0.3M) < form.BFMonitorScale.hIvc.Left)
            {
                showRectCandidate.X = form.BFMonitorScale.hIvc.Left - (int)((decimal)showRectCandidate.Width * 0.3M);

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1031070423 ^ -1998558325 ^ BnLs.inLf.pn4Q.An4g) + form.Name + InH5.AnHh.KnQX(-653108458 ^ -268201805 ^ BnLs.inLf.pn4Q.jn4w), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1038437996 ^ -1232953040 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-1382551077 ^ -1684498723 ^ BnLs.inLf.pn4Q.znWL), 666);
            }

            // The right edge check happens after the left one. If both fire, which can happen when
            // the width is much larger than the area, the right-hand position wins.
            if ((decimal)showRectCandidate.Right - ((decimal)showRectCandidate.Width * 0.3M) > form.BFMonitorScale.hIvc.Right)
            {
                showRectCandidate.X = form.BFMonitorScale.hIvc.Right - showRectCandidate.Width + (int)((decimal)showRectCandidate.Width * 0.3M);

                dITI.wITl.VITc(InH5.AnHh.KnQX(-1231605120 ^ -263509335 ^ BnLs.inLf.pn4Q.Yn4U) + form.Name + InH5.AnHh.KnQX(-1031070423 ^ -444074087 ^ BnLs.inLf.pn4Q.bnLO), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1226702517 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(~-966571984 ^ 1689963889 ^ BnLs.inLf.pn4Q.Vn44), 672);
            }

            // The same 30% rule applies vertically, with the bottom check running last and winning
            // over the top.
            if ((decimal)showRectCandidate.Top + ((decimal)showRectCandidate.Height * 0.3M) < form.BFMonitorScale.hIvc.Top)
            {
                showRectCandidate.Y = form.BFMonitorScale.hIvc.Top - (int)((decimal)showRectCandidate.Height * 0.3M);

                dITI.wITl.VITc(InH5.AnHh.KnQX(1585541603 ^ 554542367 ^ BnLs.inLf.pn4Q.UnLk) + form.Name + InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -438795958 ^ BnLs.inLf.pn4Q.Pn4q), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1031070423 ^ -63944577 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(-653108458 ^ -1234638372 ^ BnLs.inLf.pn4Q.anLK), 678);
            }

            if ((decimal)showRectCandidate.Bottom - ((decimal)showRectCandidate.Height * 0.3M) > form.BFMonitorScale.hIvc.Bottom)
            {
                showRectCandidate.Y = form.BFMonitorScale.hIvc.Bottom - showRectCandidate.Height + (int)((decimal)showRectCandidate.Height * 0.3M);

                dITI.wITl.VITc(InH5.AnHh.KnQX(213156674 ^ 53860471 ^ BnLs.inLf.pn4Q.Fn4V) + form.Name + InH5.AnHh.KnQX(-680101930 << 1 ^ -2111482087 ^ BnLs.inLf.pn4Q.knWf), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1249952090 ^ 207526295 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(181262066 >> 3 ^ 790531326 ^ BnLs.inLf.pn4Q.bn42), 684);
            }

            dITI.wITl.VITc(InH5.AnHh.KnQX(-848854757 ^ -1194578010 ^ BnLs.inLf.pn4Q.RnLJ) + form.Name + InH5.AnHh.KnQX(520396443 >> 3 ^ 245923929 ^ BnLs.inLf.pn4Q.Nn4J) + reason + InH5.AnHh.KnQX(-603801112 ^ -82997754 ^ BnLs.inLf.pn4Q.bnLO) + Wma.tme.vkT(form.Bounds) + InH5.AnHh.KnQX(~-830590478 ^ 1668998404 ^ BnLs.inLf.pn4Q.Wn4R) + Wma.tme.vkT(showRectCandidate), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1619263388 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(263086578 ^ 966854388 ^ BnLs.inLf.pn4Q.znWL), 688);

            // One Bounds assignment applies the size and the position together.
            form.Bounds = showRectCandidate;
        }
        
        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetForm">The form object to base the new BFForm on.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Fkw(UTv.xTF.KEiY defaultKeyboardShortcuts, ThemedForm targetForm, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            // The single-shortcut overloads wrap their argument in a one-element array. This array
            // is never null, even when the argument itself is null.
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.TargetForm, targetForm, null, Point.Empty, Rectangle.Empty, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetForm">The form object to base the new BFForm on.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Tkp(UTv.xTF.KEiY[] defaultKeyboardShortcuts, ThemedForm targetForm, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(defaultKeyboardShortcuts, DEyz.TargetForm, targetForm, null, Point.Empty, Rectangle.Empty, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetMonitor">An optional parameter specifying the target monitor for the new BFForm to appear on. If this parameter exists, any parameter specifying the target form will be ignored.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Kke(UTv.xTF.KEiY defaultKeyboardShortcuts, hIgO.fIgK targetMonitor, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.TargetMonitor, null, targetMonitor, Point.Empty, Rectangle.Empty, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetScreenPoint">The screen-Point to have the top left of the new BFForm on.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void ika(UTv.xTF.KEiY defaultKeyboardShortcuts, Point targetScreenPoint, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.TargetPoint, null, null, targetScreenPoint, Rectangle.Empty, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void ckq(UTv.xTF.KEiY defaultKeyboardShortcuts, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            // Passes the point from WFT.nFX.vFH(false) as the target point, using the same
            // point-placement mode as ika.
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.TargetPoint, null, null, WFT.nFX.vFH(false).ToSystemDrawingPoint(), Rectangle.Empty, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetScreenRectangle">The screen-Rectangle for the new BFForm to fit into. If space cannot be found for the new BFForm inside the Rectangle, the normal algorithm is used to determine positioning.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void wkV(UTv.xTF.KEiY defaultKeyboardShortcuts, Rectangle targetScreenRectangle, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.TargetRectangle, null, null, Point.Empty, targetScreenRectangle, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="targetScreenRectangle">The screen-Rectangle for the new BFForm to fit into. If space cannot be found for the new BFForm inside the Rectangle, the normal algorithm is used to determine positioning.</param>
        /// <param name="formName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Dkt(UTv.xTF.KEiY[] defaultKeyboardShortcuts, Rectangle targetScreenRectangle, string formName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(defaultKeyboardShortcuts, DEyz.TargetRectangle, null, null, Point.Empty, targetScreenRectangle, formName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it uses the target monitor's position, factors in the scaling elements, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="windowsName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Wk8(UTv.xTF.KEiY defaultKeyboardShortcuts, string windowsName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.RestoreWindowPosition, null, null, Point.Empty, Rectangle.Empty, windowsName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it uses the target monitor's position, factors in the scaling elements, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="windowsName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void dkx(UTv.xTF.KEiY defaultKeyboardShortcuts, string windowsName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            // This differs from Wk8 only in passing true as the ninth argument.
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.RestoreWindowPosition, null, null, Point.Empty, Rectangle.Empty, windowsName, windowIcon, true, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it calculates the size of the BFForm after assignment of the Form Startup Screen, and then resizes and repositions the form to be within the confined Rectangle of the monitor. It determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="windowsName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void qko(UTv.xTF.KEiY defaultKeyboardShortcuts, string windowsName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.FormBoundsAfterSetFormStartupScreen, null, null, Point.Empty, Rectangle.Empty, windowsName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it calculates the size of the BFForm after assignment of the Form Startup Screen, and then resizes and repositions the form to be within the confined Rectangle of the monitor. It determines the screen to put the screen onto, and does so.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="windowsName">The name of the new BFForm.</param>
        /// <param name="windowIcon">An optional parameter specifying a custom icon the new BFForm may use instead of the default framework icon.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void FkG(UTv.xTF.KEiY[] defaultKeyboardShortcuts, string windowsName = "", Icon windowIcon = null, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(defaultKeyboardShortcuts, DEyz.FormBoundsAfterSetFormStartupScreen, null, null, Point.Empty, Rectangle.Empty, windowsName, windowIcon, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it does nothing and disables default font scaling. Recommended to load forms with resizable dimensions and SizeGripStyle.Hide, as this makes them safe to do so!
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void rkP(UTv.xTF.KEiY defaultKeyboardShortcuts, Size? loadFormSize = null)
        {
            // These modes pass an empty name and no icon.
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.DoNothingDisableFontScaling, null, null, Point.Empty, Rectangle.Empty, "", null, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it does nothing. This function is the only function for a BFForm that does nothing.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        /// <param name="loadFormSize">An optional parameter specifying the __size__ of the new BFForm during its loading process.</param>
        protected void Xkb(UTv.xTF.KEiY defaultKeyboardShortcuts, Size? loadFormSize = null)
        {
            SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.DoNothing, null, null, Point.Empty, Rectangle.Empty, "", null, false, loadFormSize);
        }

        /// <summary>
        /// The new Default setup function - it makes the window None window style and hides it very far offscreen, releasing it from its current monitor.
        /// </summary>
        /// <param name="defaultKeyboardShortcuts">The keyboard shortcuts to add outside forms defined for the new BFForm.</param>
        protected void wkz(UTv.xTF.KEiY defaultKeyboardShortcuts)
        {
            // A null shortcut is passed as a null array instead of an array holding one null.
            // Hidden mode always passes Size.Empty as the load size.
            if (defaultKeyboardShortcuts != null)
            {
                SetupFormPRIVATE(new UTv.xTF.KEiY[] { defaultKeyboardShortcuts }, DEyz.Hidden, null, null, Point.Empty, Rectangle.Empty, "", null, false, Size.Empty);
            }
            else
            {
                SetupFormPRIVATE(null, DEyz.Hidden, null, null, Point.Empty, Rectangle.Empty, "", null, false, Size.Empty);
            }
        }
    }
}
