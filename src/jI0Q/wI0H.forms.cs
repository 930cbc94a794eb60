namespace jI0Q;

using System.Collections.Generic;

using dIWx;

using ElvoRio;

using zIfU;

public abstract partial class wI0H
{
    /// <summary>
    /// Creates the layered window: the Win32 style of its window type, always WS_EX_LAYERED (with
    /// the popup extras), its own queued-draw message, no children yet, fully opaque.
    /// </summary>
    protected wI0H(GIf2 application, string name, WindowStyleType windowType, BFRectangle bounds, vIW8 windowParent = null, nint? parentHandle = null, bool topMost = false, bool transparent = false, bool noActivate = false)
        : base(application, false, name, name, bounds, GetWindowStyle(windowType), GetWindowStyleEx(windowType, topMost, transparent, noActivate), BFPublicEnums.BFNativeWindowBaseClassStylesEnum.NULL, windowParent, parentHandle)
    {
        m_childWindows = new List<wI0H>();
        m_drawLayeredWindowMessage = gILf.rILN.RegisterWindowMessageWrapper("LayeredWindowBase.DrawLayeredWindow", isFatalOnError: false);
        m_alphaCurrent = byte.MaxValue;
        m_alphaTarget = byte.MaxValue;
    }

    /// <summary>The off-screen bounds a hidden layered window is parked at (HiddenOffScreenBounds), as the window base reads it.</summary>
    public static BFRectangle BIAk => HiddenOffScreenBounds;

    /// <summary>The child windows in their order (GetChildWindows), as the window base walks them.</summary>
    public IEnumerable<wI0H> NI0u() => GetChildWindows();
}
