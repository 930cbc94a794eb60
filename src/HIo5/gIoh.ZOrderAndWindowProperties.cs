/*
 * Moves one top-level window directly behind or above another in the Z-order, and offers thin
 * accessors for named window properties. Both placement methods first put the target into the same
 * topmost or non-topmost band as the reference window. They then walk the Z-order from the
 * reference, downward with GW_HWNDNEXT for behind and upward with GW_HWNDPREV for above. The walk
 * stops at the target, at the end of the list, or at a window that passes bIG0, shares the band
 * and for which lIG1 succeeds. The property helpers key every property by string, and
 * WindowPropEnum values are turned into strings through their member names.
 */
using System;
using System.Drawing;
using Melvorix;
using qMW;
using zIfU;
using static ElvoRio.BFPublicEnums;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeMethods;

namespace HIo5
{
    public abstract partial class gIoh
    {
        /// <summary>
        /// Returns false when the target is not visible or when anything throws; each exception is
        /// logged at L1 and swallowed. Every flag set passed below includes SWP_NOSIZE, SWP_NOMOVE
        /// and SWP_NOACTIVATE, so the calls are asked to change neither size, position nor
        /// activation, only Z-order.
        /// </summary>
        public static bool PlaceWindowBehindOtherWindow(BFData bfData, nint windowHandleToSet, nint windowHandleToBeBehind, string reason, bool isInternalCallNoLogWarnings = false)
        {
            try
            {
                if (IsWindowVisibleSimple(windowHandleToSet))
                {
                    // The band is matched first because Win32 keeps every topmost window above
                    // every non-topmost one. A non-topmost reference with a topmost target leads
                    // to JIGi, and a topmost reference with a non-topmost target leads to sIGk.
                    // When both already share a band, nothing changes here.
                    if (!IsWindowTopMost(windowHandleToBeBehind))
                    {
                        if (IsWindowTopMost(windowHandleToSet))
                        {
                            JIGi(windowHandleToSet, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1396648412 ^ BnLs.inLf.pn4Q.YnLz) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, isInternalCallNoLogWarnings);
                        }
                    }
                    else if (!IsWindowTopMost(windowHandleToSet))
                    {
                        sIGk(bfData, windowHandleToSet, InH5.AnHh.KnQX(2047571219 ^ 1297578077 ^ BnLs.inLf.pn4Q.InWD) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                    }

                    // Read after the band change so that candidates are compared with the target's
                    // actual band, even if that change did not take effect.
                    bool isWindowTopMostNow = IsWindowTopMost(windowHandleToSet);
                    // The walk starts at the reference itself, not at the window below it. A
                    // reference equal to the target returns true at once, and an acceptable
                    // reference can itself be handed to lIG1.
                    nint windowHandleChecking = windowHandleToBeBehind;
                    int debugInfinityLoopCounter5678 = 0;
                    while (true)
                    {
                        debugInfinityLoopCounter5678++;
                        // Caps the walk at 10000 steps in case the window chain loops or is
                        // unexpectedly long; the exception is caught below, so the method returns
                        // false.
                        if (debugInfinityLoopCounter5678 >= 10000) throw new Exception(InH5.AnHh.KnQX(-185926398 ^ -1947192645 ^ BnLs.inLf.pn4Q.xn4y) + debugInfinityLoopCounter5678);

                        // Zero means the walk passed the bottom of the Z-order without meeting the
                        // target or a usable window, so EIGM decides the result.
                        if (windowHandleChecking == IntPtr.Zero)
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1777501322 ^ BnLs.inLf.pn4Q.RnLJ) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                            return EIGM(windowHandleToSet, InH5.AnHh.KnQX(-1409282273 ^ -249369851 ^ BnLs.inLf.pn4Q.Vn44) + reason, isInternalCallNoLogWarnings);
                        }

                        // Meeting the target while moving down means it already lies below the
                        // reference, so no move is made.
                        if (windowHandleChecking == windowHandleToSet)
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1736042842 ^ BnLs.inLf.pn4Q.rnWv) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                            return true;
                        }

                        // A candidate is used only when bIG0 accepts it, its topmost state equals
                        // the target's, and lIG1 reports success. If lIG1 returns false, the walk
                        // simply continues to the next lower window.
                        if (bIG0(bfData, windowHandleChecking) && isWindowTopMostNow == IsWindowTopMost(windowHandleChecking) && lIG1(windowHandleToSet, windowHandleChecking, InH5.AnHh.KnQX(693565282 ^ 874104257 ^ BnLs.inLf.pn4Q.Ln4p) + reason, isInternalCallNoLogWarnings))
                        {
                            dITI.wITl.VITc(InH5.AnHh.KnQX(~1619615880 ^ -1580637289 ^ BnLs.inLf.pn4Q.Gn4D) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal) + InH5.AnHh.KnQX(1901625209 >> 3 ^ 723157744 ^ BnLs.inLf.pn4Q.YnLz) + vIoM(windowHandleChecking, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                            return true;
                        }

                        // GW_HWNDNEXT gives the window just below in Z-order, or zero past the
                        // bottom.
                        windowHandleChecking = GetWindow(windowHandleChecking, GetWindowEnum.GW_HWNDNEXT);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1902551000 + 1715495205 ^ -2123232460 ^ BnLs.inLf.pn4Q.RnLJ) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return false;
            }
        }

        /// <summary>
        /// Mirrors the behind variant but searches upward. It also reports through method a text
        /// naming the path taken, and assigns method on every return path, the catch included.
        /// </summary>
        public static bool PlaceWindowAboveOtherWindow
        (BFData bfData, nint windowHandleToSet, nint windowHandleToBeAbove, string reason, out string method, bool isInternalCallNoLogWarnings = false)
        {
            try
            {
                if (!IsWindowVisibleSimple(windowHandleToSet))
                {
                    method = InH5.AnHh.KnQX(2039977383 ^ 261298902 ^ BnLs.inLf.pn4Q.Rn47);
                    return false;
                }

                // Shortcut taken when the reference is the foreground window and both sample
                // points just outside the target's bottom corners land on the reference. In that
                // case sIGk's result is returned with no walk.
                if (GetForegroundWindow(false) == windowHandleToBeAbove && AreBottomCornersOverWindow(windowHandleToSet, windowHandleToBeAbove))
                {
                    method = InH5.AnHh.KnQX(-961298302 ^ -256361026 ^ BnLs.inLf.pn4Q.znWL);
                    return sIGk(bfData, windowHandleToSet, InH5.AnHh.KnQX(1163787770 << 6 ^ 470106217 ^ BnLs.inLf.pn4Q.Bn4X) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                }

                // Same shortcut when the target is already topmost; the corner test still has to
                // pass.
                if (IsWindowTopMost(windowHandleToSet) && AreBottomCornersOverWindow(windowHandleToSet, windowHandleToBeAbove))
                {
                    method = InH5.AnHh.KnQX(1585541603 ^ 240350182 ^ BnLs.inLf.pn4Q.UnWX);
                    return sIGk(bfData, windowHandleToSet, InH5.AnHh.KnQX(-189008690 ^ -1449585522 ^ BnLs.inLf.pn4Q.Vn44) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                }

                // Band matching is mirrored: a topmost reference pulls a non-topmost target up
                // through sIGk, and a non-topmost reference sends a topmost target to JIGi.
                if (IsWindowTopMost(windowHandleToBeAbove))
                {
                    if (!IsWindowTopMost(windowHandleToSet))
                    {
                        sIGk(bfData, windowHandleToSet, InH5.AnHh.KnQX(-1409282273 ^ -1673805839 ^ BnLs.inLf.pn4Q.Un4d) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                    }
                }
                else if (IsWindowTopMost(windowHandleToSet))
                {
                    JIGi(windowHandleToSet, InH5.AnHh.KnQX(-1635128217 ^ -34705727 ^ BnLs.inLf.pn4Q.LnLm) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, isInternalCallNoLogWarnings);
                }

                // Unlike the behind variant, the band recorded is the reference's. The walk first
                // steps above the reference instead of testing the reference itself.
                bool isWindowTopMostNow = IsWindowTopMost(windowHandleToBeAbove);
                nint windowHandleChecking = windowHandleToBeAbove;
                int debugInfinityLoopCounter2468 = 0;
                while (true)
                {
                    debugInfinityLoopCounter2468++;
                    if (debugInfinityLoopCounter2468 >= 10000) throw new Exception(InH5.AnHh.KnQX(-1093591618 ^ -925527859 ^ BnLs.inLf.pn4Q.Rn47) + debugInfinityLoopCounter2468);

                    // GW_HWNDPREV gives the window just above, so the first candidate is the
                    // nearest window over the reference.
                    windowHandleChecking = GetWindow(windowHandleChecking, GetWindowEnum.GW_HWNDPREV);

                    // Zero means the top of the Z-order was reached without a match. sIGk handles
                    // a topmost reference and DIGZ a non-topmost one, and method names which of
                    // the two ran.
                    if (windowHandleChecking == IntPtr.Zero)
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(921100232 ^ 1858466363 ^ BnLs.inLf.pn4Q.Xn4b) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);

                        if (isWindowTopMostNow)
                        {
                            method = InH5.AnHh.KnQX(-653108458 ^ -1947344975 ^ BnLs.inLf.pn4Q.Wn4R);
                            return sIGk(bfData, windowHandleToSet, InH5.AnHh.KnQX(994190425 << 6 ^ -142516240 ^ BnLs.inLf.pn4Q.bnLO) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                        }

                        method = InH5.AnHh.KnQX(1208456493 ^ 1219347011 ^ BnLs.inLf.pn4Q.anLi);
                        return DIGZ(bfData, windowHandleToSet, InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1239074521 ^ BnLs.inLf.pn4Q.Qn4F) + reason, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOOWNERZORDER, SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOACTIVATE, isInternalCallNoLogWarnings);
                    }

                    // Meeting the target while moving up means it already lies above the
                    // reference, so the result is true with no move.
                    if (windowHandleChecking == windowHandleToSet)
                    {
                        method = InH5.AnHh.KnQX(~-966571984 ^ 1143470782 ^ BnLs.inLf.pn4Q.Wn4G);
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868 ^ -2039329062 ^ BnLs.inLf.pn4Q.anLK) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                        return true;
                    }

                    // Same acceptance test as the downward walk, but the band compared is the
                    // reference's. The method text also carries the chosen window's description at
                    // L1 detail.
                    if (bIG0(bfData, windowHandleChecking) && isWindowTopMostNow == IsWindowTopMost(windowHandleChecking) && lIG1(windowHandleToSet, windowHandleChecking, InH5.AnHh.KnQX(-853022577 ^ -246845189 ^ BnLs.inLf.pn4Q.SnW4) + reason, isInternalCallNoLogWarnings))
                    {
                        method = InH5.AnHh.KnQX(1447085603 ^ 251559049 ^ BnLs.inLf.pn4Q.XnLw) + vIoM(windowHandleChecking, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal);
                        dITI.wITl.VITc(InH5.AnHh.KnQX(-1902551000 + 1715495205 ^ -1683495719 ^ BnLs.inLf.pn4Q.anLK) + vIoM(windowHandleToSet, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal) + InH5.AnHh.KnQX(181262066 >> 3 ^ 575489638 ^ BnLs.inLf.pn4Q.Pn46) + vIoM(windowHandleChecking, BFLogLevelEnum.L2_Detailed, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed, true, true);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1213342038 ^ -1224667598 ^ BnLs.inLf.pn4Q.anLi) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // Appends the exception text to method so the caller sees why the placement
                // failed.
                method = InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -345991967 ^ BnLs.inLf.pn4Q.enWF) + ex.Es9(false, true, true, 0);
                return false;
            }
        }

        /// <summary>
        /// Returns true only if IIot yields the window's rectangle and both sample points resolve
        /// to otherWindowHandle. The points sit one pixel left of the left edge and one pixel right
        /// of the right edge, on the Bottom row. For Left 100, Right 500 and Bottom 300, the points
        /// are (99, 300) and (501, 300). If the rectangle cannot be read, the result is false.
        /// </summary>
        private static bool AreBottomCornersOverWindow(nint windowHandle, nint otherWindowHandle)
        {
            if (!IIot(windowHandle, out Rectangle rect))
            {
                return false;
            }

            nint hitTestFirst = vIGn(rect.Left - 1, rect.Bottom);

            nint hitTestSecond = vIGn(rect.Right + 1, rect.Bottom);

            // Both hits are passed through UIoq before being compared with otherWindowHandle. The
            // second call receives hitTestSecond as its second argument.
            if (UIoq(hitTestFirst, hitTestFirst) != otherWindowHandle)
            {
                return false;
            }

            // Reached only when the first point already matched, so both points must agree for a
            // true result.
            return UIoq(hitTestSecond, hitTestSecond) == otherWindowHandle;
        }

        /// <summary>
        /// Filter for candidate windows in both Z-order walks. It rejects windows with an empty
        /// class name, one excluded class, seven excluded class prefixes (ordinal,
        /// case-insensitive), windows for which tIGE returns false, and windows for which
        /// ArV.jrq.Bro returns true. Every other class is accepted, except that one special class
        /// needs the further process-name and owner checks.
        /// </summary>
        public static bool bIG0(BFData bfData, nint windowHandle)
        {
            string windowClassName = DIoZ(windowHandle);

            // An empty name from DIoZ is rejected before any other test runs.
            if (windowClassName.Length == 0)
            {
                return false;
            }

            if (windowClassName.EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(1381925561 ^ 146018399 ^ BnLs.inLf.pn4Q.enWF)))
            {
                return false;
            }

            if (windowClassName.StartsWithOrdinalIgnoreCase
            (
                InH5.AnHh.KnQX(59060572 ^ 53206772 ^ BnLs.inLf.pn4Q.anLi),
                InH5.AnHh.KnQX(1647785640 << 5 ^ 1755674258 ^ BnLs.inLf.pn4Q.bn42),
                InH5.AnHh.KnQX(1994056723 - 1561301255 ^ 1261753423 ^ BnLs.inLf.pn4Q.Wn4R),
                InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -379700947 ^ BnLs.inLf.pn4Q.bnLO),
                InH5.AnHh.KnQX(2047571219 ^ 687141420 ^ BnLs.inLf.pn4Q.Wn4R),
                InH5.AnHh.KnQX(-1093591618 ^ -1897226144 ^ BnLs.inLf.pn4Q.Un4d),
                InH5.AnHh.KnQX(-1231605120 ^ -1730899792 ^ BnLs.inLf.pn4Q.bn42)
            ))
            {
                return false;
            }

            if (!tIGE(windowHandle, true, out _, true))
            {
                return false;
            }

            if (ArV.jrq.Bro(windowHandle, DIoZ(windowHandle), true, default))
            {
                return false;
            }

            // Any class except this special one is accepted at this point; only this class goes on
            // to the process and owner tests.
            if (!DIoZ(windowHandle).EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(-962612217 ^ -875362335 ^ BnLs.inLf.pn4Q.Nn4J)))
            {
                return true;
            }

            // For the special class, a process file name that ends with neither suffix is enough
            // for acceptance.
            if (!bfData.wIsi().GetProcessMainFileName(windowHandle, default).EndsWithOrdinalIgnoreCase
            (
                InH5.AnHh.KnQX(-1107516937 ^ -930887191 ^ BnLs.inLf.pn4Q.cn4i),
                InH5.AnHh.KnQX(1717301895 >> 3 ^ 111419496 ^ BnLs.inLf.pn4Q.RnLG)
            ))
            {
                return true;
            }

            // When the process name does match a suffix, only an unowned window is accepted.
            if (GetWindowOwner(windowHandle) != IntPtr.Zero)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Reads a window property by its string name through eIGA; JIGs and yIGB both build on
        /// this.
        /// </summary>
        public static nint JIGf(nint windowHandleResultM, string PropValueM)
        {
            return eIGA(windowHandleResultM, PropValueM);
        }

        /// <summary>
        /// In an unchecked context the explicit cast from long to int keeps only the low 32 bits,
        /// so values beyond the int range do not round-trip.
        /// </summary>
        public static int JIGs(nint windowHandleResultM, string PropValueM)
            => (int)yIGB(windowHandleResultM, PropValueM);

        /// <summary>
        /// Widening nint to long loses nothing in either 32-bit or 64-bit processes.
        /// </summary>
        public static long yIGB(nint windowHandleResultM, string PropValueM)
        {
            var result = JIGf(windowHandleResultM, PropValueM);
            return (long)result;
        }

        /// <summary>
        /// The enum member name from ToString becomes the property key, so renaming a
        /// WindowPropEnum member changes which property is read. An undefined enum value would
        /// produce its number as the key.
        /// </summary>
        public static nint nIGK(nint windowHandleResultM, WindowPropEnum PropM)
        {
            return eIGA(windowHandleResultM, PropM.ToString());
        }

        /// <summary>
        /// Narrows NIG7's long to int with the same loss of high bits as JIGs.
        /// </summary>
        public static int rIGO(nint windowHandleResultM, WindowPropEnum PropM)
            => (int)NIG7(windowHandleResultM, PropM);

        public static long NIG7(nint windowHandleResultM, WindowPropEnum PropM)
        {
            var result = eIGA(windowHandleResultM, PropM.ToString());
            return (long)result;
        }

        /// <summary>
        /// Writes by enum name through SetWindowPropertyFromUnknownProperty. Here
        /// isInternalCallNoLogWarnings defaults to true, whereas the placement methods default it
        /// to false.
        /// </summary>
        public static bool WIGJ(nint windowHandleResultM, WindowPropEnum prop, nint propValue, bool isInternalCallNoLogWarnings = true)
        {
            return SetWindowPropertyFromUnknownProperty(windowHandleResultM, prop.ToString(), propValue, isInternalCallNoLogWarnings);
        }
    }
}
