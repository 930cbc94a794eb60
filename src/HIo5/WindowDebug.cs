/*
 * Decides whether a window is a context menu or similar popup that overlaps a given rectangle, and
 * sets a reason string on every outcome. The main check is a chain of early exits: handle,
 * visibility and size tests come first, then geometry against the monitor that holds the
 * rectangle, a window-property marker, class-name and process filters, monitor-sized windows,
 * known class names, and finally style bits. Any exception is logged and counted as no match. The
 * same partial class also exposes two static handler properties, a topmost test for forms and
 * handles, and overloads that pass a handle to a shared debug-description worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFPublicEnums;

namespace HIo5
{
    public abstract partial class gIoh
    {
        #region "1. IsWindowContextMenuThatOverlapsBounds"
        /// <summary>
        /// Returns true only when one of the positive rules matches: the property marker, one of
        /// four class names, the two class-and-style combinations, or the final style test. Every
        /// return inside the try assigns reason first because it is an out parameter. bfData is
        /// dereferenced without a null test, so a null value ends up in the catch block and the
        /// result is false.
        /// </summary>
        public static bool IsWindowContextMenuThatOverlapsBounds(zIfU.BFData bfData, Rectangle rectBounds, nint windowHandleToCheck, out string reason)
        {
            // Only the fall-through at the end of the try and the catch block assign this
            // variable. Every other outcome returns directly.
            bool result = false;
            Rectangle windowBounds;
            hIgO.fIgK monitorRect;
            hIgO.fIgK monitorWindow;
            BFWindowStyleEx winStyleEx;
            BFWindowStyle winStyle;
            string processMainFileName;
            string className;

            try
            {
                // Validate window handle
                if (windowHandleToCheck == IntPtr.Zero)
                {
                    // A zero handle is rejected before any native query runs, so the later calls
                    // can assume a real handle.
                    reason = InH5.AnHh.KnQX(~1619615880 ^ -1409265651 ^ BnLs.inLf.pn4Q.VnWg);
                    return false;
                }

                // Check if window is visible
                if (!IsWindowVisibleSimple(windowHandleToCheck))
                {
                    reason = InH5.AnHh.KnQX(~-1914128872 ^ 2021185013 ^ BnLs.inLf.pn4Q.RnLG);
                    return false;
                }

                // Check if window bounds are available
                if (!GetWindowRectDWM(windowHandleToCheck, out windowBounds, out _))
                {
                    reason = InH5.AnHh.KnQX(-910786162 ^ -1852478089 ^ BnLs.inLf.pn4Q.Xn4b);
                    return false;
                }

                // The comparisons are strict. A 19x300 window is rejected because its width is
                // below 20, while a 20x20 window passes on to the next test.
                if (windowBounds.Width < 20 || windowBounds.Height < 20)
                {
                    reason = string.Concat(InH5.AnHh.KnQX(282449369 ^ 1682548399 ^ BnLs.inLf.pn4Q.tnLM), wiC.RiD.ToStringBF(windowBounds));
                    return false;
                }

                // The monitor is chosen from rectBounds, not from the window. The null check below
                // shows the lookup can return nothing.
                monitorRect = bfData.NIsy().GetMonitor(rectBounds, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);

                // A window wider than the limit derived from that monitor is rejected. When no
                // monitor was found, the width cap is skipped entirely.
                if (monitorRect != null && windowBounds.Width > zIfU.BFData.YIBH().IUE(monitorRect, 1000, true))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(2031472895 ^ 653830626 ^ BnLs.inLf.pn4Q.FnLq), wiC.RiD.ToStringBF(windowBounds));
                    return false;
                }

                // IntersectsWith needs real overlap, so edges that only touch do not count. A
                // window at X=0 with width 100 and bounds starting at X=100 gives 100 < 100, which
                // is false, so the window is rejected.
                if (!windowBounds.IntersectsWith(rectBounds))
                {
                    reason = InH5.AnHh.KnQX(-1425942415 ^ -1335867488 ^ BnLs.inLf.pn4Q.qnWE);
                    return false;
                }

                // The marker property short-circuits to true before any class or process filter
                // runs. A marked window is accepted even if a later filter would have excluded it.
                if (nIGK(windowHandleToCheck, WindowPropEnum.__BFIsContextMenu__) != IntPtr.Zero)
                {
                    reason = InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -1287781737 ^ BnLs.inLf.pn4Q.Sn4H);
                    return true;
                }

                // Every later class-name rule needs the class name, so failing to read it ends the
                // check with false.
                if (!PIoy(windowHandleToCheck, out className))
                {
                    reason = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1563974737 ^ BnLs.inLf.pn4Q.VnWS);
                    return false;
                }

                if (CalroRelHelperLib.BFFullScreenCheckEnum.fIlK(className))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(50030686 ^ 1561727477 ^ BnLs.inLf.pn4Q.FnLq), className);
                    return false;
                }

                // The window is excluded when its class equals any of these five names, compared
                // ordinally and ignoring case.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, unchecked(new string[]
                    {
                        InH5.AnHh.KnQX(724685064 << 1 ^ 759514943 ^ BnLs.inLf.pn4Q.rnWv),
                        InH5.AnHh.KnQX(-(961298302) ^ -2010456232 ^ BnLs.inLf.pn4Q.Qn4F),
                        InH5.AnHh.KnQX(-385063868 ^ -714687626 ^ BnLs.inLf.pn4Q.SnW4),
                        InH5.AnHh.KnQX(888436872 << 4 ^ 1411902067 ^ BnLs.inLf.pn4Q.qnWE),
                        InH5.AnHh.KnQX(-(853022577) ^ -802535394 ^ BnLs.inLf.pn4Q.HnLV)
                    })))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 2068523226 ^ BnLs.inLf.pn4Q.jn4w), className);
                    return false;
                }

                // The details from this check are appended to the reason, so the caller sees why
                // it failed.
                if (!tIGE(windowHandleToCheck, true, out string checkDetails, true))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(746894496 ^ 1957124833 ^ BnLs.inLf.pn4Q.Xn4b), checkDetails);
                    return false;
                }

                // An empty process file name is treated as a failure rather than a non-matching
                // name.
                processMainFileName = bfData.wIsi().GetProcessMainFileName(windowHandleToCheck, aIRq.lIRa.tEwG.Fastest);

                if (processMainFileName.Length == 0)
                {
                    reason = InH5.AnHh.KnQX(855390465 ^ 2038876494 ^ BnLs.inLf.pn4Q.Bn4X);
                    return false;
                }

                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processMainFileName, new string[] { InH5.AnHh.KnQX(-189008690 ^ -1681583480 ^ BnLs.inLf.pn4Q.anLK) }))
                {
                    reason = InH5.AnHh.KnQX(994190425 << 6 ^ -2002061147 ^ BnLs.inLf.pn4Q.Xn4b);
                    return false;
                }

                // These pairs exclude the window only when the class name and the process ending
                // both match. A match on only one of them passes through.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(1781784353 ^ 1957957908 ^ BnLs.inLf.pn4Q.xnW0) })
                    && qMW.QM4.EndsWithOrdinalIgnoreCase(processMainFileName, new string[] { InH5.AnHh.KnQX(-1409282273 ^ -1660558248 ^ BnLs.inLf.pn4Q.TnW9) }))
                {
                    reason = InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -64879626 ^ BnLs.inLf.pn4Q.TnW9);
                    return false;
                }

                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(693565282 ^ 7040952 ^ BnLs.inLf.pn4Q.Tn48) })
                    && qMW.QM4.EndsWithOrdinalIgnoreCase(processMainFileName, new string[] { InH5.AnHh.KnQX(~2087252623 ^ -1261711936 ^ BnLs.inLf.pn4Q.InWD) }))
                {
                    reason = InH5.AnHh.KnQX(1129887134 ^ 296219701 ^ BnLs.inLf.pn4Q.Wn4R);
                    return false;
                }

                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processMainFileName, new string[] { InH5.AnHh.KnQX(590266369 ^ 1325627816 ^ BnLs.inLf.pn4Q.Pn4q) }))
                {
                    reason = InH5.AnHh.KnQX(-1373617747 ^ -167691770 ^ BnLs.inLf.pn4Q.Xn4b);
                    return false;
                }

                // The window is rejected when its bounds exactly equal either rectangle of its
                // monitor. Because the comparison is exact, a window one pixel smaller is not
                // excluded here.
                monitorWindow = bfData.NIsy().GetMonitor(windowBounds, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);

                if (monitorWindow != null)
                {
                    if (monitorWindow.hIvc.Equals(windowBounds))
                    {
                        reason = InH5.AnHh.KnQX(1208456493 ^ 606712452 ^ BnLs.inLf.pn4Q.Pn4q);
                        return false;
                    }

                    if (monitorWindow.zIvn.Equals(windowBounds))
                    {
                        reason = InH5.AnHh.KnQX(-499308115 ^ -176932672 ^ BnLs.inLf.pn4Q.fn4x);
                        return false;
                    }
                }

                // The same test is repeated with split mode, so a window that exactly fills a
                // split region is also rejected.
                monitorWindow = bfData.NIsy().GetMonitor(windowBounds, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded);

                if (monitorWindow != null)
                {
                    if (monitorWindow.hIvc.Equals(windowBounds))
                    {
                        reason = InH5.AnHh.KnQX(693565282 ^ 401234564 ^ BnLs.inLf.pn4Q.Gn4D);
                        return false;
                    }

                    if (monitorWindow.zIvn.Equals(windowBounds))
                    {
                        reason = InH5.AnHh.KnQX(-1213342038 ^ -1631851065 ^ BnLs.inLf.pn4Q.jn4w);
                        return false;
                    }
                }

                // These class-name matches return true only because every exclusion filter above
                // has already passed.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(1219370206 >> 2 ^ 1246846431 ^ BnLs.inLf.pn4Q.An4B) }))
                {
                    reason = InH5.AnHh.KnQX(724685064 << 1 ^ 2138443315 ^ BnLs.inLf.pn4Q.jn4w);
                    return true;
                }

                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(-745913582 ^ -745148440 ^ BnLs.inLf.pn4Q.VnWS) }))
                {
                    reason = InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 894289398 ^ BnLs.inLf.pn4Q.SnW4);
                    return true;
                }

                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -625394501 ^ BnLs.inLf.pn4Q.Pn4q) }))
                {
                    reason = InH5.AnHh.KnQX(-1231605120 ^ -189981518 ^ BnLs.inLf.pn4Q.hnWd);
                    return true;
                }

                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(-696440947 >> 6 ^ -665749032 ^ BnLs.inLf.pn4Q.bnLO) }))
                {
                    reason = InH5.AnHh.KnQX(27544828 ^ 761893871 ^ BnLs.inLf.pn4Q.knWf);
                    return true;
                }

                // Both style values are read only at this point, because only the checks below
                // need them.
                winStyle = FIb3.VIb5.gIbi(windowHandleToCheck); // Get window style
                winStyleEx = FIb3.VIb5.TIbm(windowHandleToCheck);

                // The style must equal exactly these four flags, so any extra style bit makes this
                // rule fail. The yIo1 result must also be empty.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(~1698837438 ^ -1258379047 ^ BnLs.inLf.pn4Q.bn42) })
                    && winStyle == (BFWindowStyle.WS_CLIPCHILDREN | BFWindowStyle.WS_CLIPSIBLINGS | BFWindowStyle.WS_VISIBLE | BFWindowStyle.WS_POPUP)
                    && yIo1(bfData, windowHandleToCheck, false).Length == 0)
                {
                    reason = InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -627399211 ^ BnLs.inLf.pn4Q.bn42);
                    return true;
                }

                // This rule passes the popup style and the no-activate extended style to helper
                // checks, and again requires an empty yIo1 result.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(className, new string[] { InH5.AnHh.KnQX(2031472895 ^ 37204116 ^ BnLs.inLf.pn4Q.rnWv) })
                    && uiF.Kig.giv(winStyle, BFWindowStyle.WS_POPUP)
                    && uiF.Kig.yir(winStyleEx, BFWindowStyleEx.WS_EX_NOACTIVATE)
                    && yIo1(bfData, windowHandleToCheck, false).Length == 0)
                {
                    reason = InH5.AnHh.KnQX(-1425942415 ^ -263811808 ^ BnLs.inLf.pn4Q.Yn4z);
                    return true;
                }

                // The catch-all rule accepts a window that is topmost or a tool window, but only
                // if it lacks no-activate. For example, TOPMOST with NOACTIVATE fails the first
                // clause, falls through, and returns false with an empty reason.
                if (!winStyleEx.HasFlag(BFWindowStyleEx.WS_EX_NOACTIVATE)
                    && (winStyleEx.HasFlag(BFWindowStyleEx.WS_EX_TOPMOST) || winStyleEx.HasFlag(BFWindowStyleEx.WS_EX_TOOLWINDOW)))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(1481407671 ^ 1157857846 ^ BnLs.inLf.pn4Q.Ln4p), winStyleEx.ToString());
                    return true;
                }

                // An empty reason means no rule matched, as opposed to an explicit rejection.
                reason = "";
                result = false;
            }
            catch (Exception ex)
            {
                // The log entry includes a debug description of the same window, built through
                // vIoM.
                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 686528954 ^ BnLs.inLf.pn4Q.VnWg), vIoM(windowHandleToCheck, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(746894496 ^ 1962831710 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-364667116 >> 3 ^ -1222303340 ^ BnLs.inLf.pn4Q.An4g), 239);
                // The caller gets a reason made of a prefix plus the exception text, and the
                // method returns false instead of throwing.
                reason = string.Concat(InH5.AnHh.KnQX(1447085603 ^ 1294154418 ^ BnLs.inLf.pn4Q.qnWE), Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0));
                result = false;
            }

            return result;
        }
        #endregion

        #region "Handlers"
        /// <summary>
        /// The getter and setter pass straight through to a static field with no validation, so the
        /// value is shared by every caller.
        /// </summary>
        public static mnYA PrimaryHandler { get { return oIGb; } set { oIGb = value; } }

        public static unY9 SecondaryHandler { get { return EIGz; } set { EIGz = value; } }
        #endregion

        #region "2. Window-debug-validity checkers"
        /// <summary>
        /// A null form returns false without logging. A disposed form throws into the catch, which
        /// logs and returns false. A form whose handle is not yet created returns false, which
        /// avoids reading Handle, since reading it would create the handle.
        /// </summary>
        [zcq.Gca]
        public static bool IsWindowTopMost(Form form)
        {
            bool result;

            try
            {
                if (form is null) { return false; }

                if (form.IsDisposed) { throw new Exception(InH5.AnHh.KnQX(~-1843635351 ^ 839833903 ^ BnLs.inLf.pn4Q.FnLq)); }

                result = form.IsHandleCreated ? IsWindowTopMost(form.Handle) : false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1857822558 ^ -1508045250 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(~-1914128872 ^ 154249412 ^ BnLs.inLf.pn4Q.rnWv), 56);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Unlike the null form case, a zero handle is thrown so that the catch block logs it, and
        /// the method then returns false.
        /// </summary>
        [zcq.Gca]
        public static bool IsWindowTopMost(nint windowHandle)
        {
            bool result;

            try
            {
                if (windowHandle == IntPtr.Zero)
                {
                    throw new Exception(InH5.AnHh.KnQX(873860987 ^ 1102947178 ^ BnLs.inLf.pn4Q.RnLJ));
                }

                // The result comes solely from the window's extended-style topmost flag.
                result = FIb3.VIb5.RIbk(windowHandle, BFWindowStyleEx.WS_EX_TOPMOST);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-962612217 ^ -1930376671 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(~-1843635351 ^ 1650776969 ^ BnLs.inLf.pn4Q.Fn4V), 73);
                result = false;
            }

            return result;
        }

        // Wrapper accepting UIntPtr
        [zcq.Gca]
        public static string vIoM(nuint windowHandle, BFLogLevelEnum logLevel = BFLogLevelEnum.L1_Important, bool extended = false, BFWindowDebugModeEnum debugMode = BFWindowDebugModeEnum.Normal)
        {
            // The unsigned handle is converted to a signed one so that both overloads reach the
            // same worker with the same defaults.
            return GetWindowDebugWorker(byZ.eyM.ToIntPtr(windowHandle), logLevel, extended, debugMode);
        }

        // Wrapper passing through IntPtr
        [zcq.Gca]
        public static string vIoM(nint windowHandle, BFLogLevelEnum logLevel = BFLogLevelEnum.L1_Important, bool extended = false, BFWindowDebugModeEnum debugMode = BFWindowDebugModeEnum.Normal)
        {
            return GetWindowDebugWorker(windowHandle, logLevel, extended, debugMode);
        }
        #endregion
    }
}
