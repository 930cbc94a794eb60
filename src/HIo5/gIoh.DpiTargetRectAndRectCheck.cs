/*
 * Works out the rectangle to request for a window so that it ends up at a wanted rectangle when
 * the window's DPI awareness context differs from the calling thread's, and polls whether a window
 * has reached a target rectangle. GetWindowTargetRectAdjustedForDPI returns the input unchanged
 * when a gate check fails or both awareness contexts match. Otherwise it starts a thread and
 * shares a LambdaDataObjectExpression with it, then waits, 25 ms at a time, through stages capped
 * at 5000 ms each: helper window assigned, helper ready, rectangle result ready.
 * IsWindowAtCorrectRect loops over IsWindowAtCorrectRectWORKER, calling a caller-supplied move
 * delegate at intervals until success or timeout.
 */
using System;
using System.Drawing;

namespace HIo5
{
    public abstract partial class gIoh
    {
        #region GetWindowTargetRectAdjustedForDPI()

        /// <summary>
        /// The SetWindowPos() function and SetWindowRectJustified() methods use SWP_NOSENDCHANGING which does not respect Maximum and Minimum window sizes and might resize the window in bad ways
        /// This function returns the target rect for which then after using one of our SetWindow..() functions will have the final rect that you want, after any OS SWP_NOSENDCHANGING adjustments
        /// </summary>
        [zcq.Gca]
        public static bool GetWindowTargetRectAdjustedForDPI(zIfU.BFData bfData, IntPtr windowHandle, Rectangle rectIn, out Rectangle rectOut, out long elapsedMS)
        {
            // lambdaData is created before the try so the catch can still return rectIn as the
            // fallback rectOut; the same instance is handed to the helper thread, so both threads
            // work on its fields.
            LambdaDataObjectExpression lambdaData = new LambdaDataObjectExpression { bfData = bfData, rectIn = rectIn };
            try
            {
                // Each logging call in this method runs only when this condition holds, so the
                // result does not depend on it.
                if (tImF.GImg.OImW.PnDx())
                {
                    dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(-1213342038 ^ -275899137 ^ BnLs.inLf.pn4Q.Xn4b), wiC.RiD.ToStringBF(lambdaData.rectIn), InH5.AnHh.KnQX(-767846020 >> 6 ^ -2141979710 ^ BnLs.inLf.pn4Q.xn4y), vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-683474306 ^ -636527236 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(1163787770 << 6 ^ 1244693343 ^ BnLs.inLf.pn4Q.Ln4p), 1965);
                }

                // When this check fails, no DPI translation is attempted: the input rectangle goes
                // straight back, with elapsedMS 0 and a true result.
                if (!oIRR.hIR9.GIRk())
                {
                    rectOut = lambdaData.rectIn;
                    if (tImF.GImg.OImW.PnDx())
                    {
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1141904921 ^ -1759372216 ^ BnLs.inLf.pn4Q.knWf)}{wiC.RiD.ToStringBF(lambdaData.rectIn)}{InH5.AnHh.KnQX(~1022739090 ^ -38458821 ^ BnLs.inLf.pn4Q.Gn4D)}{wiC.RiD.ToStringBF(rectOut)}{InH5.AnHh.KnQX(-1141904921 ^ -1268153380 ^ BnLs.inLf.pn4Q.Fn4V)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 249397358 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1685116881 ^ BnLs.inLf.pn4Q.Wn4G), 1972);
                    }
                    elapsedMS = 0;
                    return true;
                }

                // timeTotal measures every stage below; its reading becomes elapsedMS on both
                // successful exits.
                pI31.fI3k timeTotal = new pI31.fI3k(true, "");

                // A zero context is treated as failure; the throw lands in the catch, which
                // returns false with rectOut = rectIn and elapsedMS = -1.
                lambdaData.dpiAwarenessContextTargetWindow = ElvoRio.BFNativeMethods.GetWindowDpiAwarenessContext_WIN10_6017_OrHIGHER(windowHandle);
                if (lambdaData.dpiAwarenessContextTargetWindow == IntPtr.Zero)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1387356864 ^ -1039020029 ^ BnLs.inLf.pn4Q.sn4E));
                }

                IntPtr dpiAwarenessContextThread = ElvoRio.BFNativeMethods.GetThreadDpiAwarenessContext_WIN10_6017_OrHIGHER();
                if (dpiAwarenessContextThread == IntPtr.Zero)
                {
                    throw new Exception(InH5.AnHh.KnQX(-1187095866 ^ -862796375 ^ BnLs.inLf.pn4Q.RnLJ));
                }

                // Matching contexts mean the window interprets coordinates the same way this
                // thread does, so rectIn is already the target and no helper thread is needed.
                if (AreDpiAwarenessEqual(lambdaData.dpiAwarenessContextTargetWindow, dpiAwarenessContextThread))
                {
                    rectOut = lambdaData.rectIn;
                    if (tImF.GImg.OImW.PnDx())
                    {
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1176472409 ^ -1969841661 ^ BnLs.inLf.pn4Q.VnWg)}{timeTotal.WIid()}{InH5.AnHh.KnQX(1717301895 >> 3 ^ 1468796445 ^ BnLs.inLf.pn4Q.Yn4z)}{wiC.RiD.ToStringBF(lambdaData.rectIn)}{InH5.AnHh.KnQX(1647785640 << 5 ^ 629258502 ^ BnLs.inLf.pn4Q.LnLm)}{wiC.RiD.ToStringBF(rectOut)}{InH5.AnHh.KnQX(724685064 << 1 ^ 1455295324 ^ BnLs.inLf.pn4Q.FnWl)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1491047622 ^ -120766567 ^ BnLs.inLf.pn4Q.FnLq), InH5.AnHh.KnQX(1208456493 ^ 1628584684 ^ BnLs.inLf.pn4Q.jn4w), 1992);
                    }
                    elapsedMS = timeTotal.UIil();
                    return true;
                }

                // Set to null so the wait loop below can end only after the started thread assigns
                // a helper window here.
                lambdaData.dpiWindow = null;
                // AllowDuplicates lets concurrent calls each start their own thread; they do not
                // collide because each call has its own lambdaData.
                lambdaData.bfData.EIsh().AddThreadSta(new UTv.xTF.KEiY(lambdaData.aup), InH5.AnHh.KnQX(746894496 ^ 2009193627 ^ BnLs.inLf.pn4Q.Yn4z), ElvoRio.BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);

                pI31.fI3k timeWindowCreated = new pI31.fI3k(true, "");
                // Polls every 25 ms; after 5000 ms (about 200 polls) without an assigned helper
                // window, the throw sends control to the catch.
                while (lambdaData.dpiWindow == null)
                {
                    XI11.nI1k.Sleep(25u, false);
                    if (timeWindowCreated.WI3p(5000L))
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1187095866 ^ -1038264991 ^ BnLs.inLf.pn4Q.WnLy));
                    }
                }

                pI31.fI3k timeWindowReady = new pI31.fI3k(true, "");
                // Second stage: the helper exists but is not used until its fI0g flag turns true,
                // under the same 25 ms poll and 5000 ms limit.
                while (!lambdaData.dpiWindow.fI0g)
                {
                    XI11.nI1k.Sleep(25u, false);
                    if (timeWindowReady.WI3p(5000L))
                    {
                        throw new Exception(InH5.AnHh.KnQX(-1231605120 ^ -299276142 ^ BnLs.inLf.pn4Q.XnLw));
                    }
                }

                // Applies rectIn unchanged (flags NULL, no border adjustment, no size/move
                // wrapper) to the helper window's handle from fIuq, so the helper receives the
                // requested rectangle in its own DPI context.
                sIGq(lambdaData.dpiWindow.fIuq(), IntPtr.Zero, lambdaData.rectIn.X, lambdaData.rectIn.Y, lambdaData.rectIn.Width, lambdaData.rectIn.Height, ElvoRio.BFNativeEnums.SetWindowPosFlags.NULL, InH5.AnHh.KnQX(1988732321 << 6 ^ -330256114 ^ BnLs.inLf.pn4Q.TnWW), ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ElvoRio.BFPublicEnums.BFSetWindowPosUseSizeMoveWrapperEnum.DoNotUseSizeMoveWrapper, false);

                // Sends a registered message to the helper with a 5000 ms limit; messageResult is
                // not read, and completion is detected only through the VI0F flag polled next.
                HI46.iI4Y.SendMessageWithTimeout(false, lambdaData.dpiWindow.fIuq(), ElvoRio.BFNativeMethods.RegisterWindowMessage(InH5.AnHh.KnQX(746894496 ^ 1393327094 ^ BnLs.inLf.pn4Q.UnLk)), UIntPtr.Zero, IntPtr.Zero, FS5.cSh.OSi(5000m), out IntPtr messageResult);

                pI31.fI3k timeRectChanged = new pI31.fI3k(true, "");
                // Third stage: waits for VI0F before reading oI0S, so the rectangle read below
                // belongs to this request.
                while (!lambdaData.dpiWindow.VI0F)
                {
                    XI11.nI1k.Sleep(25u, false);
                    if (timeRectChanged.WI3p(5000L))
                    {
                        throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -2105860616 ^ BnLs.inLf.pn4Q.HnLV));
                    }
                }

                // The helper's rectangle is the answer; a width or height of zero or less is
                // treated as no result, e.g. a reported 0 x 0 rectangle gives back rectIn
                // unchanged.
                rectOut = lambdaData.dpiWindow.oI0S.ToSystemDrawingRectangle();
                if (rectOut.Width <= 0 || rectOut.Height <= 0)
                {
                    rectOut = lambdaData.rectIn;
                }

                if (tImF.GImg.OImW.PnDx())
                {
                    // Equal and changed results are logged separately; both cases return true.
                    if (rectOut == lambdaData.rectIn)
                    {
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1436410827 ^ -784016790 ^ BnLs.inLf.pn4Q.rnWv)}{timeTotal.WIid()}{InH5.AnHh.KnQX(~2087252623 ^ -150249606 ^ BnLs.inLf.pn4Q.tnLM)}{wiC.RiD.ToStringBF(lambdaData.rectIn)}{InH5.AnHh.KnQX(~2087252623 ^ -1074170576 ^ BnLs.inLf.pn4Q.SnW4)}{wiC.RiD.ToStringBF(rectOut)}{InH5.AnHh.KnQX(-476038363 ^ -474054385 ^ BnLs.inLf.pn4Q.VnWS)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(27544828 ^ 449183409 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -106792070 ^ BnLs.inLf.pn4Q.qnWE), 2052);
                    }
                    else
                    {
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(681608544 >> 1 ^ 610999730 ^ BnLs.inLf.pn4Q.Un4d)}{timeTotal.WIid()}{InH5.AnHh.KnQX(1481407671 ^ 2069392515 ^ BnLs.inLf.pn4Q.Pn46)}{wiC.RiD.ToStringBF(lambdaData.rectIn)}{InH5.AnHh.KnQX(1253894659 ^ 1842501570 ^ BnLs.inLf.pn4Q.wn4j)}{wiC.RiD.ToStringBF(rectOut)}{InH5.AnHh.KnQX(-1373617747 ^ -1553128757 ^ BnLs.inLf.pn4Q.Nn4J)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-962612217 ^ -363707922 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(-603801112 ^ -746207497 ^ BnLs.inLf.pn4Q.Fn4V), 2054);
                    }
                }

                elapsedMS = timeTotal.UIil();
                return true;
            }
            catch (Exception exUnknown)
            {
                // Any failure in the stages above ends here: it is logged with the exception, and
                // callers get rectIn as rectOut, elapsedMS -1 and false, so a false return still
                // leaves a usable rectangle.
                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(1219370206 >> 2 ^ 1425307798 ^ BnLs.inLf.pn4Q.Yn4U), vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)), exUnknown, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(679816319 << 6 ^ 103132559 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-1425942415 ^ -1135913552 ^ BnLs.inLf.pn4Q.fn4x), 2062);
                rectOut = lambdaData.rectIn;

                elapsedMS = -1;
                return false;
            }
        }
        #endregion

        #region IsWindowAtCorrectRect()

        /// <summary>
        /// Repeatedly checks whether the window matches rectTarget within deltaPX, calling
        /// methodRetryWindowMove each time intervalForRetryWindowMove passes. It returns true on
        /// the first match; a vanished window or passing retryTimeout throws into the catch, which
        /// fills reasonOut and returns false. Example: a 1 s timeout with a 250 ms interval calls
        /// the delegate about three or four times.
        /// </summary>
        [zcq.Gca]
        public static bool IsWindowAtCorrectRect(
            zIfU.BFData bfData,
            IntPtr windowHandle,
            Rectangle rectTarget,
            int deltaPX,
            FS5.cSh retryTimeout,
            FS5.cSh intervalForRetryWindowMove,
            UTv.xTF.KEiY methodRetryWindowMove,
            string reasonIn,
            out Rectangle rectCurrent,
            out string reasonOut)
        {
            // The out rectangle must be assigned before anything can throw; it stays Empty if the
            // window is already gone on the first pass.
            rectCurrent = Rectangle.Empty;
            // Measures the whole retry period against retryTimeout and is never reset; its reading
            // appears in every log and in the timeout message.
            pI31.fI3k timerRetryTimeout = new pI31.fI3k(true, "");

            try
            {
                // Counts every pass, the successful one included, so a window already in place
                // reports 1.
                int numTimesWindowNotMoveWorks = 0;
                // Measures only the time since the last move attempt; it is reset after each
                // interval so moves are spaced out.
                var timerWaitForRectOkay = new pI31.fI3k(true, "");

                while (true)
                {
                    // Checked on every pass, so a window destroyed mid-wait ends the loop at once
                    // instead of polling until retryTimeout.
                    if (!ElvoRio.BFNativeMethods.IsWindow(windowHandle))
                    {
                        throw new Exception(InH5.AnHh.KnQX(746894496 ^ 305897924 ^ BnLs.inLf.pn4Q.Gn4D));
                    }

                    numTimesWindowNotMoveWorks += 1;

                    #region Check if Window Now at targetRect, if so return true
                    // The worker sets rectCurrent and reasonOut on every call, so the logs below
                    // show the latest check.
                    if (IsWindowAtCorrectRectWORKER(bfData, windowHandle, rectTarget, deltaPX, out rectCurrent, out reasonOut)
                        )
                    {
                        dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1160861851 << 1 ^ 247171895 ^ BnLs.inLf.pn4Q.rnWv)}{reasonIn}{InH5.AnHh.KnQX(-745913582 ^ -619924367 ^ BnLs.inLf.pn4Q.NnL8)}{o5T.t5X.e52(numTimesWindowNotMoveWorks, null)}{InH5.AnHh.KnQX(-1160861851 << 1 ^ 1967249092 ^ BnLs.inLf.pn4Q.FnWl)}{timerRetryTimeout.WIid()}{InH5.AnHh.KnQX(1988732321 << 6 ^ -319793656 ^ BnLs.inLf.pn4Q.Qn4F)}{wiC.RiD.ToStringBF(rectCurrent)}{InH5.AnHh.KnQX(-745913582 ^ -1659667088 ^ BnLs.inLf.pn4Q.Qn4F)}{wiC.RiD.ToStringBF(rectTarget)}{InH5.AnHh.KnQX(-189008690 ^ -304514527 ^ BnLs.inLf.pn4Q.cnWU)}{wiC.RiD.ToStringBF(rectCurrent)}{InH5.AnHh.KnQX(-696440947 >> 6 ^ -2072315543 ^ BnLs.inLf.pn4Q.WnLy)}{reasonOut}{InH5.AnHh.KnQX(724685064 << 1 ^ 1934880967 ^ BnLs.inLf.pn4Q.YnLz)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-476038363 ^ -1735983602 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(-70070245 ^ -1549268779 ^ BnLs.inLf.pn4Q.An4B), 2092);
                        return true;
                    }
                    #endregion

                    // A failed pass is logged as a detailed warning, not as an error; an
                    // error-level entry is written only by the catch.
                    dITI.wITl.VITc($"{InH5.AnHh.KnQX(263086578 ^ 417646829 ^ BnLs.inLf.pn4Q.fn4x)}{reasonIn}{InH5.AnHh.KnQX(679816319 << 6 ^ 226944671 ^ BnLs.inLf.pn4Q.knWf)}{o5T.t5X.e52(numTimesWindowNotMoveWorks, null)}{InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 455789374 ^ BnLs.inLf.pn4Q.UnWX)}{timerRetryTimeout.WIid()}{InH5.AnHh.KnQX(746894496 ^ 687879655 ^ BnLs.inLf.pn4Q.LnL5)}{wiC.RiD.ToStringBF(rectCurrent)}{InH5.AnHh.KnQX(1585541603 ^ 2006252144 ^ BnLs.inLf.pn4Q.jn4w)}{wiC.RiD.ToStringBF(rectTarget)}{InH5.AnHh.KnQX(-910786162 ^ -1121267300 ^ BnLs.inLf.pn4Q.tnLM)}{wiC.RiD.ToStringBF(rectCurrent)}{InH5.AnHh.KnQX(1253894659 ^ 407080220 ^ BnLs.inLf.pn4Q.Wn4R)}{reasonOut}{InH5.AnHh.KnQX(590266369 ^ 2064400110 ^ BnLs.inLf.pn4Q.Xn4b)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(-364667116 >> 3 ^ -1957948783 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(1249952090 ^ 396552764 ^ BnLs.inLf.pn4Q.Vn44), 2096);
                    XI11.nI1k.Sleep(25u, false);

                    #region Try moving the window now
                    // The delegate may be null; the interval timer is still reset, so a null
                    // delegate just means checking continues without moves.
                    if (timerWaitForRectOkay.MI3w(intervalForRetryWindowMove)
                        )
                    {
                        if (methodRetryWindowMove != null)
                        {
                            methodRetryWindowMove();
                        }
                        timerWaitForRectOkay.StartWithReset();
                    }
                    #endregion

                    // Tested after the sleep and any move attempt, so the final pass can still
                    // call the delegate before the timeout throw.
                    if (timerRetryTimeout.MI3w(retryTimeout))
                    {
                        throw new Exception($"{InH5.AnHh.KnQX(-767846020 >> 6 ^ -1877568548 ^ BnLs.inLf.pn4Q.sn4E)}{reasonIn}{InH5.AnHh.KnQX(-1107516937 ^ -1215094947 ^ BnLs.inLf.pn4Q.RnLG)}{o5T.t5X.e52(numTimesWindowNotMoveWorks, null)}{InH5.AnHh.KnQX(1771785018 ^ 654472556 ^ BnLs.inLf.pn4Q.Qn4F)}{timerRetryTimeout.WIid()}");
                    }
                }
            }
            catch (Exception exTimer)
            {
                dITI.wITl.VITc($"{InH5.AnHh.KnQX(-1954357114 ^ -1191936056 ^ BnLs.inLf.pn4Q.VnWg)}{timerRetryTimeout.WIid()}{InH5.AnHh.KnQX(1381925561 ^ 406167723 ^ BnLs.inLf.pn4Q.An4g)}{wiC.RiD.ToStringBF(rectTarget)}{InH5.AnHh.KnQX(873860987 ^ 1268640393 ^ BnLs.inLf.pn4Q.UnLk)}{vIoM(windowHandle, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, ElvoRio.BFPublicEnums.BFWindowDebugModeEnum.Normal)}", exTimer, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-962612217 ^ -1641944045 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(-1409282273 ^ -642939512 ^ BnLs.inLf.pn4Q.RnLJ), 2112);
                // reasonOut is overwritten here with a prefix plus the exception text, replacing
                // whatever the last worker call set.
                reasonOut = string.Concat(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 708168054 ^ BnLs.inLf.pn4Q.Pn46), Melvorix.ExceptionHelper.Es9(exTimer, false, true, true, 0));
            }

            return false;
        }
        #endregion

        sealed partial class LambdaDataObjectExpression
        {
            /// <summary>
            /// Gives the helper thread access to the same BFData whose thread manager started it.
            /// </summary>
            public zIfU.BFData bfData;
            /// <summary>
            /// The wanted rectangle; also the fallback result on every path that ends without a
            /// helper result.
            /// </summary>
            public Rectangle rectIn;
            /// <summary>
            /// The target window's awareness context, kept here so the helper thread can read it
            /// from the shared object.
            /// </summary>
            public IntPtr dpiAwarenessContextTargetWindow;
            /// <summary>
            /// Written by the helper thread and read by the polling loops on the calling thread;
            /// its fI0g, VI0F and oI0S members mark the three wait stages and carry the result.
            /// </summary>
            public BFC.HCU3 dpiWindow;
        }
    }
}
