/*
 * Shows a fixed-size layered splash window on a thread of its own and closes it on Escape, on a
 * double click in the non-client area, or when a registered window message arrives.
 * ShowSplashScreen either logs a warning and returns, or queues ShowSplashScreenTHREAD on the
 * thread manager taken from bfData. That thread holds a named global mutex, builds the window,
 * shows it and pumps messages until the window closes. Each window-procedure override logs any
 * exception and still hands the message to the base class.
 */
using System;
using System.Threading;
using ElvoRio;
using SkiaSharp;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFPublicEnums;

namespace SqG;

public partial class pqo : jI0Q.LayeredWindowBase
{
    #region Constructors (1) 

    /// <summary>
    /// Runs once before the type is first used, so SplashSize (650 by 250) is set before any static
    /// method or instance reads it.
    /// </summary>
    static pqo()
    {
        FnLg.znLS.zY7Q();
        SplashSize = new BFSize(650, 250);
    } //Creator

    #endregion Constructors 

    #region Methods (8) 

    // Protected Methods (5) 

    protected override ElvoRio.BFPublicEnums.OverrideReturnValue DisposeWorker()
    {
        // splashResources is released before the base disposal. If that throws, the catch logs the
        // error and still calls the base so the window's own cleanup is not skipped.
        try
        {
            STD.DTu.Dispose(ref splashResources);
            return base.DisposeWorker();
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(0xC11A0FEL), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            return base.DisposeWorker();
        }
    }

    protected override void DrawLayeredWindowWorker(VALLATRO.KYu.rE3p g, string reason)
    {
        try
        {
            // The same padding goes to the image builder and to the inner rectangle, so the drawn
            // border lines up with the central area the image leaves free.
            const int centralDrawAreaPadding = 25;
            using (VALLATRO.KYu libraryCDarting = aIu2.BuildAboutImageBase(IIuA(), aIu2.AIBU(), Size, centralDrawAreaPadding, out SKColor lineColour, out int lineWidth, out int fieldBorderWidth, out BFRectangle _, out BFSize _))
            {
                // The built bitmap is stretched over the whole client rectangle, for example 0,0
                // to 650,250 at the default splash size.
                g.DrawBitmap(libraryCDarting, new BFRectangle(0, 0, Width, Height), null, true, decimal.Zero, VALLATRO.KYu.PE3w.Centre, null, null, decimal.One, false);
                g.DrawRectangle(U6d.d66.b6T(kW4.DWL.tW9(true, false, false, BFColourControlsThemeEnum.Dark)), this, qIuI(1), qIuI(centralDrawAreaPadding));
            }
        }
        catch (Exception e)
        {
            // A drawing failure is only logged, with the caller's reason appended, and is not
            // rethrown to the code that asked for the repaint.
            dITI.wITl.VITc(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1597618649 ^ BnLs.inLf.pn4Q.Nn4J) + reason, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        } //Try
    } //DrawLayeredWindowWorker

    protected override nint WndProcKeyUp(nint hwnd, sIbB.CIbs.WindowsMessage message, VirtualKeysEnum wParamVK, nint lParam, bool allowCallsToDefWindowProc)
    {
        try
        {
            // Only Escape closes the window. Every key, Escape included, is still passed on to the
            // base handler.
            if (wParamVK == VirtualKeysEnum.VK_ESCAPE)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-246794088 ^ -951748332 ^ BnLs.inLf.pn4Q.znWL), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                CloseWindow();
                return base.WndProcKeyUp(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
            }
            return base.WndProcKeyUp(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(0xCF39E08L), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            return base.WndProcKeyUp(hwnd, message, wParamVK, lParam, allowCallsToDefWindowProc);
        }
    }

    /// <summary>
    /// Any double click on the non-client area closes the splash before the base handler runs.
    /// </summary>
    protected override nint WndProcNcLButtonDoubleClick(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFPublicEnums.BFHitTestResultEnum hitTestResult, BFPoint pointScreen, bool allowCallsToDefWindowProc)
    {
        try
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1583455609 ^ BnLs.inLf.pn4Q.hnWd), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            CloseWindow();
            return base.WndProcNcLButtonDoubleClick(hwnd, message, wParamRaw, lParamRaw, hitTestResult, pointScreen, allowCallsToDefWindowProc);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(0x2C8E3CDL), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            return base.WndProcNcLButtonDoubleClick(hwnd, message, wParamRaw, lParamRaw, hitTestResult, pointScreen, allowCallsToDefWindowProc);
        } //Try
    }

    protected override nint WndProcWorker(nint hwnd, sIbB.CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
    {
        try
        {
            // The message id is compared as an unsigned value against the readonly field. A match
            // closes the window and the message still reaches the base.
            if ((uint)message == closeAllSplashScreensMessage)
            {
                CloseWindow();
                return base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
            }

            // When the borderless move or size helper handles the message, its result is returned
            // directly and the base window procedure is skipped.
            if (WndProcProcessBorderlessFormMoveSizeIfNeeded(message, lParam, true, false, out nint r))
            {
                return r;
            }

            return base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(-(1282164108) ^ 880863419), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            return base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
        }
    }

    // Private Methods (1) 

    private void CloseSplashScreen()
    {
        // Private wrapper that calls CloseWindow, the same call the message handlers use.
        CloseWindow();
    }

    // Public Methods (2) 

    public static void CloseAllSplashScreensDONOTUSE()
    {
        try
        {
            // RegisterWindowMessage returns the same id for the same name in every process of the
            // session, so windows that compare against that id can recognise this message. It is
            // sent with zero wParam and lParam.
            HI46.iI4Y.GI4d(ElvoRio.BFNativeMethods.RegisterWindowMessage(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -987395296 ^ BnLs.inLf.pn4Q.LnL5)), UIntPtr.Zero, IntPtr.Zero);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(0x673FDDL), e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }

    public static void ShowSplashScreen(zIfU.BFData bfData, string reason)
    {
        try
        {
            // If this check returns true, no thread is started and the request is logged only as a
            // warning.
            if (tImF.GImg.uImQ.PnDx())
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-767846020 >> 6 ^ -1976354105 ^ BnLs.inLf.pn4Q.cn4i) + reason, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                return;
            }

            dITI.wITl.VITc(InH5.AnHh.KnQX(-683474306 ^ -1272957568 ^ BnLs.inLf.pn4Q.LnLm) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            // The lambda captures bfData and reason. The thread name also ends with reason, so
            // each request can be told apart in the thread manager.
            bfData.EIsh().AddThreadSta(() => ShowSplashScreenTHREAD(bfData, reason), InH5.AnHh.KnQX(-1373617747 ^ -1289121070 ^ BnLs.inLf.pn4Q.HnLV) + reason, BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(~914771354 ^ -140144726 ^ BnLs.inLf.pn4Q.Sn4H) + reason, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        } //Try
    }

    #endregion Methods 

    #region Functions (1) 

    private static void ShowSplashScreenTHREAD(zIfU.BFData bfData, string reason)
    {
        try
        {
            using Mutex singleInstanceMutex =
                JF4.SFL.CreateMutex(InH5.AnHh.KnQX(-1425942415 ^ -381713435 ^ BnLs.inLf.pn4Q.hnWd) + bfData.QIBC(), JF4.SFL.mEi5.Global, out bool _);
            // A null mutex is turned into an exception, which the catch below logs. In that case
            // no window is created.
            if (singleInstanceMutex == null)
            {
                throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 787115499 ^ BnLs.inLf.pn4Q.Wn4R));
            }

            // The mutex lives until this method returns, because of the using declaration above,
            // so it spans the whole message loop.
            dITI.wITl.VITc(InH5.AnHh.KnQX(1253894659 ^ 2076014656 ^ BnLs.inLf.pn4Q.TnW9) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

            using (var h = new pqo(bfData))
            {
                // PumpMessages blocks this thread until the window closes. Leaving the using block
                // then disposes the window.
                h.ShowWindow(true);
                h.PumpMessages();
            }

            dITI.wITl.VITc(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -575895536 ^ BnLs.inLf.pn4Q.HnLV) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
        catch (Exception e)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(724685064 << 1 ^ 1222781429 ^ BnLs.inLf.pn4Q.xnW0) + reason, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }

    #endregion Functions 

    #region Fields (3) 

    /// <summary>
    /// Shared by every instance and assigned once in the static constructor.
    /// </summary>
    private static readonly BFSize SplashSize;
    /// <summary>
    /// Message id checked in WndProcWorker. A match closes the window.
    /// </summary>
    private readonly uint closeAllSplashScreensMessage;
    /// <summary>
    /// Released in DisposeWorker before the base disposal runs.
    /// </summary>
    private TIpU.wIp2 splashResources;

    #endregion Fields 
}
