using ElvoRio;

namespace SqG;

public partial class pqo
{
    /// <summary>
    /// The splash window: a top-most popup of SplashSize (scaled to its monitor), centred on that
    /// monitor, that listens for the close-all message CloseAllSplashScreensDONOTUSE broadcasts.
    /// </summary>
    public pqo(zIfU.BFData bfData)
        : base(bfData, nameof(pqo), WindowStyleType.Popup, HiddenOffScreenBounds, topMost: true)
    {
        closeAllSplashScreensMessage = BFNativeMethods.RegisterWindowMessage(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -987395296 ^ BnLs.inLf.pn4Q.LnL5));
        SetSizeAndCentreOnMonitor(IIuA(), new BFSize(qIuI(SplashSize.Width), qIuI(SplashSize.Height)));
    }

    /// <summary>Closes the splash from its own window thread (Escape, a double-click, the close-all message).</summary>
    private void CloseWindow()
    {
        CloseWindow(0u, nameof(CloseSplashScreen));
    }
}
