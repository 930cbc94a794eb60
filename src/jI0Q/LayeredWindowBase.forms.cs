namespace jI0Q;

using System.Collections.Generic;

using GarneNix.NativeWindows;

using ElvoRio;

using zIfU;

public abstract partial class LayeredWindowBase
{
    /// <summary>
    /// Creates the layered window: the Win32 style of its window type, always WS_EX_LAYERED (with
    /// the popup extras), its own queued-draw message, no children yet, fully opaque.
    /// </summary>
    protected LayeredWindowBase(BFData application, string name, WindowStyleType windowType, BFRectangle bounds, NativeWindowBase windowParent = null, nint? parentHandle = null, bool topMost = false, bool transparent = false, bool noActivate = false)
        : base(application, false, name, name, bounds, GetWindowStyle(windowType), GetWindowStyleEx(windowType, topMost, transparent, noActivate), BFPublicEnums.BFNativeWindowBaseClassStylesEnum.NULL, windowParent, parentHandle)
    {
        m_childWindows = new List<LayeredWindowBase>();
        m_drawLayeredWindowMessage = gILf.rILN.RegisterWindowMessageWrapper("LayeredWindowBase.DrawLayeredWindow", isFatalOnError: false);
        m_alphaCurrent = byte.MaxValue;
        m_alphaTarget = byte.MaxValue;
    }

    /// <summary>The off-screen bounds a hidden layered window is parked at (HiddenOffScreenBounds), as the window base reads it.</summary>
    public static BFRectangle BIAk => HiddenOffScreenBounds;

    /// <summary>Sets the window's current opacity (AlphaCurrent).</summary>
    public void wI0z(byte alpha) => AlphaCurrent = alpha;

    /// <summary>Removes a child window and closes it (RemoveAndCloseChildWindow).</summary>
    public void LI0h(LayeredWindowBase window) => RemoveAndCloseChildWindow(window);

    /// <summary>Whether the window lies wholly inside its parent's client area (IsFullyInsideParent).</summary>
    public bool CIAU() => IsFullyInsideParent;

    /// <summary>How many child windows there are (GetChildWindowCount).</summary>
    public int MI0L() => GetChildWindowCount();

    /// <summary>The child window at that index (GetChildWindowAt).</summary>
    public LayeredWindowBase JI0M(int index) => GetChildWindowAt(index);

    /// <summary>Adds a child window, shown or not (AddChildWindow).</summary>
    public LayeredWindowBase KI0O(LayeredWindowBase window, bool makeShown = true) => AddChildWindow(window, makeShown);

    /// <summary>Inserts a child window at that index (InsertChildWindow).</summary>
    public void UI0i(int index, LayeredWindowBase window) => InsertChildWindow(index, window);

    /// <summary>The child windows in their order (GetChildWindows), as the window base walks them.</summary>
    public IEnumerable<LayeredWindowBase> NI0u() => GetChildWindows();

    /// <summary>
    /// For a borderless window: answers WM_NCHITTEST (lParam in screen coordinates) so that a
    /// press inside the window resizes it at its 10-pixel edges (when allowResize) or moves it
    /// as the caption would (when allowMove). True when the message was answered; result then
    /// holds the hit-test code (HTCAPTION 2, HTLEFT 10 … HTBOTTOMRIGHT 17).
    /// </summary>
    protected bool WndProcProcessBorderlessFormMoveSizeIfNeeded(sIbB.CIbs.WindowsMessage message, nint lParam, bool allowMove, bool allowResize, out nint result)
    {
        result = IntPtr.Zero;
        if (message != sIbB.CIbs.WindowsMessage.WM_NCHITTEST || (!allowMove && !allowResize))
        {
            return false;
        }
        BFRectangle bounds = GetAbsoluteBounds();
        int x = gILf.rILN.BILe(lParam);
        int y = gILf.rILN.YIL8(lParam);
        if (!bounds.Contains(x, y))
        {
            return false;
        }
        if (allowResize)
        {
            bool left = x <= bounds.Left + 10;
            bool right = x >= bounds.Right - 10;
            int code = 0;
            if (y <= bounds.Top + 10)
            {
                code = left ? 13 : right ? 14 : 12;
            }
            else if (y >= bounds.Bottom - 10)
            {
                code = left ? 16 : right ? 17 : 15;
            }
            else if (left)
            {
                code = 10;
            }
            else if (right)
            {
                code = 11;
            }
            if (code != 0)
            {
                result = new IntPtr(code);
                return true;
            }
        }
        if (allowMove)
        {
            result = new IntPtr(2);
            return true;
        }
        return false;
    }
}
