namespace jI0Q;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ElvoRio;
using dITI;
using GarneNix.NativeWindows;
using FnLg;
using FS5;
using VALLATRO;
using G9H;
using GI5n;
using hIgO;
using HI46;
using I5A;
using InH5;
using JIJw;
using Jr1;
using o5T;
using oIjj;
using pI31;
using qMW;
using SkiaSharp;
using TIeT;
using UTv;
using XI11;
using zcq;
using zKD;
using static ElvoRio.BFPublicEnums;
using static BnLs.inLf;
using static sIbB.CIbs;

/// <summary>
/// The base class of all windows (popup forms, normal non-resizable forms, and fully resizable forms)
/// </summary>
public abstract partial class LayeredWindowBase : NativeWindowBase
{
    #region Public Subclasses

    /// <summary>
    /// Forms style
    /// </summary>
    public enum WindowStyleType
    {
        /// <summary>
        /// No border forms, non-interactive. Ideal for popups that should remain unaffected by mouse actions.
        /// </summary>
        Popup = 0,

        /// <summary>
        /// CHILD forms
        /// </summary>
        ChildControl = 1,

        /// <summary>
        /// Normal overlapped forms that are not resizable.
        /// </summary>
        NormalWindowFixedSize = 2,

        /// <summary>
        /// Normal overlapped forms that are resizable.
        /// </summary>
        NormalWindowSizable = 3

    }

    /// <summary>
    /// A class that sets a flag on the child windows until it is disposed, so that UI code doesn't think a child window that is about to be removed is visible
    /// and thus needs to have the overall parent window re-drawn
    /// </summary>
    public class LEwC : IDisposable
    {

        /// <summary>
        /// One flag per child, in the order they were marked. These are only released when Dispose
        /// runs.
        /// </summary>
        private readonly List<NativeWindowBase.xEwL> m_closingFlags;

        /// <summary>
        /// Marks all child windows of the given window as about to be closed
        /// </summary>
        /// <param name="window">The window whose children are marked.</param>
        /// <param name="reverseOrder">Mark the children from the last to the first</param>
        public LEwC(LayeredWindowBase window, bool reverseOrder = false)
        {
            m_closingFlags = [];
            if (reverseOrder)
            {
                // Reversed order matters when scrolling up, so children are flagged from the
                // bottom of the list first.
                foreach (var childWindow in window.GetChildWindowsReversed())
                {
                    // Each child hands back a flag object that stays set until it is disposed. All
                    // of them are kept so Dispose can reset every one.
                    m_closingFlags.Add(childWindow.JIuE());
                }
            }
            else
            {
                foreach (var childWindow in window.GetChildWindows())
                {
                    m_closingFlags.Add(childWindow.JIuE());
                }
            }
        }

        /// <summary>
        /// Set all forms about to be closed back to normal
        /// </summary>
        public void Dispose()
        {
            // Dispose must be called, for example through a using block. Otherwise the children
            // stay marked as closing.
            foreach (var closingFlag in m_closingFlags)
            {
                closingFlag.Dispose();
            }
        }

    }

    #endregion

    #region Public Static Fields

    /// <summary>
    /// Define a rectangle that will be used to move layered windows off-screen so they are hidden without resetting their individual value of transparency
    /// </summary>
    public static readonly BFRectangle HiddenOffScreenBounds = new BFRectangle(-10000, -10000, 100, 100);

    #endregion

    #region Private Fields

    private readonly List<LayeredWindowBase> m_childWindows;

    /// <summary>
    /// Flag that is checked at start of DrawLayeredWindow() to stop multiple draws at the same time.
    /// </summary>
    private bool m_isDrawing;

    /// <summary>
    /// Log each applied draw of the layered window
    /// </summary>
    protected bool m_logDrawCalls;

    private bool m_isAnimating;

    private Guid m_animationId;

    private BFRectangle m_boundsTarget;

    private byte m_alphaTarget;

    /// <summary>
    /// A custom message queued to do a DrawLayeredWindow() after the control thread has a chance to finish layout management
    /// </summary>
    private readonly uint m_drawLayeredWindowMessage;

    private int m_scrollOffsetY;

    private bool m_redrawOnMouseEvents;

    /// <summary>
    /// For speed only - stores the latest value of the alpha
    /// </summary>
    private byte m_alphaCurrent;

    /// <summary>
    /// The alpha last applied to the layered window
    /// </summary>
    private byte m_alphaLastDrawn;

    private bool m_isLayeredBitmapSet;

    private bool m_isScrollableChild;

    private KYu m_layeredGraphics;

    private Bitmap m_layeredBitmap;

    private BFRectangle m_lastDrawnBounds;

    /// <summary>
    /// Distance to the left edge of the parent, or negative for none.
    /// </summary>
    private int m_anchorLeft;

    /// <summary>
    /// Distance to the right edge of the parent, or negative for none.
    /// </summary>
    private int m_anchorRight;

    /// <summary>
    /// Distance to the top edge of the parent, or negative for none.
    /// </summary>
    private int m_anchorTop;

    /// <summary>
    /// Distance to the bottom edge of the parent, or negative for none.
    /// </summary>
    private int m_anchorBottom;

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the count of child windows owned by this object.
    /// </summary>
    /// <returns>The count of child windows.</returns>
    [Gca]
    public int GetChildWindowCount()
    {
        return m_childWindows.Count;
    }

    /// <summary>
    /// Gets the count of child windows owned by this object. Further filters by window type.
    /// </summary>
    /// <typeparam name="TWindow">The type of <see cref="LayeredWindowBase"/></typeparam>
    [Gca]
    public int MI04<TWindow>() where TWindow : LayeredWindowBase
    {
        var count = 0;
        foreach (var childWindow in m_childWindows)
        {
            if (childWindow is TWindow)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns child windows owned by this object.
    /// </summary>
    /// <returns>List of child windows.</returns>
    [Gca]
    public IEnumerable<LayeredWindowBase> GetChildWindows()
    {
        for (var index = 0; index < m_childWindows.Count; index++)
        {
            yield return m_childWindows[index];
        }
    }

    /// <summary>
    /// Returns child windows owned by this object. Further filters by window type.
    /// </summary>
    /// <returns>List of child windows.</returns>
    [Gca]
    public IEnumerable<TWindow> BI0D<TWindow>() where TWindow : LayeredWindowBase
    {
        for (var index = 0; index < m_childWindows.Count; index++)
        {
            if (m_childWindows[index] is TWindow childWindow)
            {
                yield return childWindow;
            }
        }
    }

    /// <summary>
    /// Returns child windows in reverse order owned by this object.
    /// </summary>
    /// <returns>List of child windows in reverse order.</returns>
    [Gca]
    public IEnumerable<LayeredWindowBase> GetChildWindowsReversed()
    {
        for (var index = m_childWindows.Count - 1; index >= 0; index--)
        {
            yield return m_childWindows[index];
        }
    }

    /// <summary>
    /// Returns child windows owned by this object. Further filters by window type. In reverse order.
    /// </summary>
    /// <returns>List of child windows in reverse order.</returns>
    [Gca]
    public IEnumerable<TWindow> YI0A<TWindow>() where TWindow : LayeredWindowBase
    {
        for (var index = m_childWindows.Count - 1; index >= 0; index--)
        {
            if (m_childWindows[index] is TWindow childWindow)
            {
                yield return childWindow;
            }
        }
    }

    /// <summary>
    /// Gets the first child window
    /// </summary>
    /// <returns>The first child window, or null if there are none</returns>
    [Gca]
    public LayeredWindowBase GetFirstChildWindow()
    {
        if (m_childWindows.Count == 0)
        {
            return null;
        }
        return m_childWindows[0];
    }

    /// <summary>
    /// Gets the first child window of the given type that passes the optional check
    /// </summary>
    /// <typeparam name="TWindow"></typeparam>
    /// <param name="methodGetWindowTypedCheck"></param>
    /// <returns></returns>
    [Gca]
    public TWindow QI0N<TWindow>(FEwA<TWindow> methodGetWindowTypedCheck = null) where TWindow : LayeredWindowBase
    {
        if (m_childWindows.Count == 0)
        {
            return default;
        }
        foreach (var childWindow in m_childWindows)
        {
            if (childWindow is TWindow typedWindow)
            {
                if (methodGetWindowTypedCheck == null || methodGetWindowTypedCheck(typedWindow))
                {
                    return typedWindow;
                }
            }
        }
        return default;
    }

    /// <summary>
    /// Gets the last window in the list of child windows
    /// </summary>
    /// <returns>The last window in the list of child windows</returns>
    [Gca]
    public LayeredWindowBase GetLastChildWindow()
    {
        if (m_childWindows.Count == 0)
        {
            return null;
        }
        return m_childWindows[m_childWindows.Count - 1];
    }

    /// <summary>
    /// Gets the last child window of the given type that passes the optional check
    /// </summary>
    /// <typeparam name="TWindow"></typeparam>
    /// <param name="methodGetWindowTypedCheck"></param>
    /// <returns></returns>
    [Gca]
    public TWindow oI0B<TWindow>(FEwA<TWindow> methodGetWindowTypedCheck = null) where TWindow : LayeredWindowBase
    {
        if (m_childWindows.Count == 0)
        {
            return default;
        }
        foreach (var childWindow in R50.M3m(m_childWindows, R50.HEZG.Backward))
        {
            if (childWindow is TWindow typedWindow)
            {
                if (methodGetWindowTypedCheck == null || methodGetWindowTypedCheck(typedWindow))
                {
                    return typedWindow;
                }
            }
        }
        return default;
    }

    /// <summary>
    /// Adds the specified window to the end of the child window list.
    /// </summary>
    /// <param name="window">The window to add.</param>
    /// <param name="makeShown">If adding to the list, show it at the same time?</param>
    /// <returns>The window that was added.</returns>
    public LayeredWindowBase AddChildWindow(LayeredWindowBase window, bool makeShown = true)
    {
        // Duplicates are not checked. The same window can be added twice and would then be shown
        // and drawn twice.
        m_childWindows.Add(window);
        if (makeShown)
        {
            // Shown without activation, so adding a child does not take focus.
            window.ShowWindow(false);
        }
        return window;
    }

    /// <summary>
    /// Hides all child windows.
    /// </summary>
    public void HideAllChildWindows()
    {
        foreach (var childWindow in m_childWindows)
        {
            childWindow.HideWindow(false);
        }
    }

    /// <summary>
    /// Shows all child windows.
    /// </summary>
    public void ShowAllChildWindows()
    {
        foreach (var childWindow in m_childWindows)
        {
            childWindow.ShowWindow(false);
        }
    }

    /// <summary>
    /// Removes and closes all owned child windows from list.
    /// </summary>
    public void RemoveAndCloseAllChildWindows()
    {
        foreach (var childWindow in m_childWindows)
        {
            // Each child gets up to 5000 ms to close. The list is cleared only after all of them
            // were asked.
            childWindow.CloseWindow(5000u, AnHh.KnQX(888436872 << 4 ^ 2014934660 ^ pn4Q.InWD));
        }
        m_childWindows.Clear();
    }

    /// <summary>
    /// Closes a window and removes it from the child window list if it is owned by this window.
    /// </summary>
    /// <param name="window">The window to remove.</param>
    public void RemoveAndCloseChildWindow(LayeredWindowBase window)
    {
        // The window is closed even when it is not a child of this window.
        window.CloseWindow(5000u, AnHh.KnQX(~2087252623 ^ -1261833356 ^ pn4Q.InWD));
        if (m_childWindows.Contains(window))
        {
            m_childWindows.Remove(window);
        }
    }

    /// <summary>
    /// Removes and closes a child window at the specified index.
    /// </summary>
    /// <param name="index">The index of the window to remove.</param>
    public void RemoveAndCloseChildWindowAt(int index)
    {
        // An index out of range is ignored without closing anything.
        if (index >= 0 && index < GetChildWindowCount())
        {
            m_childWindows[index].CloseWindow(5000u, AnHh.KnQX(693565282 ^ 1898844760 ^ pn4Q.An4B));
            m_childWindows.RemoveAt(index);
        }
    }

    /// <summary>
    /// Removes from ownership without closing any child windows.
    /// </summary>
    public void RemoveAllChildWindowsWithoutClosing()
    {
        // The windows stay open and are no longer managed, drawn or closed by this parent.
        m_childWindows.Clear();
    }

    /// <summary>
    /// Removes from ownership without closing the given child window.
    /// </summary>
    /// <param name="window">The window to remove.</param>
    public void RemoveChildWindowWithoutClosing(LayeredWindowBase window)
    {
        if (m_childWindows.Contains(window))
        {
            m_childWindows.Remove(window);
        }
    }

    /// <summary>
    /// Insert window into child window list at specified index.
    /// </summary>
    public void InsertChildWindow(int index, LayeredWindowBase window)
    {
        m_childWindows.Insert(index, window);
    }

    /// <summary>
    /// Gets the child window at the specified index.
    /// </summary>
    /// <param name="index">The index of the window to get.</param>
    /// <returns>The window object at the specified index</returns>
    [Gca]
    public LayeredWindowBase GetChildWindowAt(int index)
    {
        if (index < 0 || index >= GetChildWindowCount())
        {
            // Unlike the other index methods, an index out of range throws here.
            throw new Exception(AnHh.KnQX(590266369 ^ 1477057676 ^ pn4Q.rnWv) + t5X.e52(index, null));
        }
        return m_childWindows[index];
    }

    /// <summary>
    /// Gets the index of the given child window.
    /// </summary>
    /// <param name="window">Child window to get index for.</param>
    /// <returns>The index of the given child window.</returns>
    [Gca]
    public int GetChildWindowIndex(LayeredWindowBase window)
    {
        return m_childWindows.IndexOf(window);
    }

    /// <summary>
    /// Gets the previous child window
    /// </summary>
    /// <param name="window">The child window to start from.</param>
    [Gca]
    public LayeredWindowBase GetPreviousChildWindow(LayeredWindowBase window)
    {
        if (window == null)
        {
            return null;
        }
        // An unknown window gives IndexOf -1, so the index becomes -2 and null is returned.
        var index = m_childWindows.IndexOf(window) - 1;
        if (index < 0)
        {
            return null;
        }
        return GetChildWindowAt(index);
    }

    /// <summary>
    /// Gets the next child window
    /// </summary>
    /// <param name="window">The child window to start from.</param>
    [Gca]
    public LayeredWindowBase GetNextChildWindow(LayeredWindowBase window)
    {
        if (window == null)
        {
            return null;
        }
        // An unknown window gives IndexOf -1, so the index becomes 0 and the first child is
        // returned.
        var index = m_childWindows.IndexOf(window) + 1;
        if (index > GetChildWindowCount() - 1)
        {
            return null;
        }
        return GetChildWindowAt(index);
    }

    /// <summary>
    /// Checks if the window is the first child window.
    /// </summary>
    /// <param name="window">Child window to check.</param>
    /// <returns>Checked window state.</returns>
    [Gca]
    public bool IsFirstChildWindow(LayeredWindowBase window)
    {
        return m_childWindows.IndexOf(window) == 0;
    }

    /// <summary>
    /// Checks if the window is the last child window.
    /// </summary>
    /// <param name="window">Child window to check.</param>
    /// <returns>Checked window state.</returns>
    [Gca]
    public bool IsLastChildWindow(LayeredWindowBase window)
    {
        // On an empty list, an unknown window gives -1 == -1, which returns true.
        return m_childWindows.IndexOf(window) == GetChildWindowCount() - 1;
    }

    /// <summary>
    /// Gets if the given child window is contained.
    /// </summary>
    /// <param name="window">Child window to check.</param>
    /// <returns>Checked window state.</returns>
    [Gca]
    public bool ContainsChildWindow(LayeredWindowBase window)
    {
        return m_childWindows.Contains(window);
    }

    /// <summary>
    /// Swaps two children in the order of appearance.
    /// </summary>
    /// <param name="index1">Child window 1 index.</param>
    /// <param name="index2">Child window 2 index.</param>
    public void SwapChildWindows(int index1, int index2)
    {
        R50.P3L(m_childWindows, index1, index2);
    }

    /// <summary>
    /// Move window in the child window list to the specified index.
    /// </summary>
    /// <param name="window">The window to move.</param>
    /// <param name="index">The new index.</param>
    public void MoveChildWindowToIndex(LayeredWindowBase window, int index)
    {
        R50.h3R(m_childWindows, window, index);
    }

    /// <summary>
    /// Sorts child windows.
    /// </summary>
    public void SortChildWindows()
    {
        // Uses the default comparer of the child type. Without an IComparable implementation, Sort
        // throws.
        m_childWindows.Sort();
    }

    /// <summary>
    /// Marks all child windows as closing until the returned object is disposed.
    /// </summary>
    [Gca]
    public LEwC CI0q(bool reverseOrder = false)
    {
        return new LEwC(this, reverseOrder);
    }

    /// <summary>
    /// Gets the window at the specified point.
    /// </summary>
    /// <returns>The window object at the specified point, or null if one wasn't found.</returns>
    [Gca]
    public LayeredWindowBase GetChildWindowAtPoint(int x, int y, bool skipNotVisible = true)
    {
        foreach (var childWindow in m_childWindows)
        {
            var bounds = childWindow.Bounds;
            // Unlike the mouse variant, this uses Bounds directly and does not skip zero-sized
            // windows.
            if (bounds.Contains(x, y) && (!skipNotVisible || childWindow.IsVisible))
            {
                return childWindow;
            }
        }
        return null;
    }

    /// <summary>
    /// A more powerful version of GetChildWindowAtPoint() that can skip over invalid windows
    /// </summary>
    /// <remarks>
    /// This was added to deal with situations where the top-most child window of a main window was a full screen-width, but a zero height
    /// window - this caused mouse moves to not check beneath it because it was the top most window. So
    /// we need to skip any windows with a zero width or a zero height just for the mouse checking
    /// </remarks>
    [Gca]
    public LayeredWindowBase GetChildWindowAtPointForMouse(int x, int y, bool skipNotVisible = true)
    {
        // Children are checked in list order, so the first match wins. Earlier entries act as the
        // top for hit testing.
        foreach (var childWindow in m_childWindows)
        {
            //Skip non visible
            if (skipNotVisible && !childWindow.IsVisible)
            {
                continue;
            }

            //Check any dimension is zero, and skip it
            if (childWindow.Width <= 0 || childWindow.Height <= 0)
            {
                continue;
            }

            //Check bounds contain
            var bounds = childWindow.OICU();
            if (bounds.Contains(x, y))
            {
                return childWindow;
            }
        }
        return null;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Redraw the layered window after each mouse message
    /// </summary>
    public bool RedrawOnMouseEvents
    {
        get => m_redrawOnMouseEvents;
        set => m_redrawOnMouseEvents = value;
    }

    /// <summary>
    /// The current alpha of the window
    /// </summary>
    public byte AlphaCurrent
    {
        get => m_alphaCurrent;
        set => m_alphaCurrent = value;
    }

    /// <summary>
    /// Gets if the window has a parent window
    /// </summary>
    public bool HasParentWindow => bIuk() != null;

    /// <summary>
    /// Gets if the bitmap was applied to the layered window at least once
    /// </summary>
    public bool IsLayeredBitmapSet
    {
        get => m_isLayeredBitmapSet;
        private set => m_isLayeredBitmapSet = value;
    }

    /// <summary>
    /// Gets or sets if the window moves when the parent scrolls its children
    /// </summary>
    public bool IsScrollableChild
    {
        get => m_isScrollableChild;
        set => m_isScrollableChild = value;
    }

    /// <summary>
    /// Gets if the window lies fully inside its parent window
    /// </summary>
    public bool IsFullyInsideParent => bIuk() != null && Bounds.IntersectsWithPercent(new BFRectangle(0, 0, bIuk().Width, bIuk().Height)) == decimal.One;

    /// <summary>
    /// Gets if the window lies completely outside its parent window
    /// </summary>
    public bool IsOutsideParent => bIuk() != null && !new BFRectangle(0, 0, bIuk().Width, bIuk().Height).IntersectsWith(Bounds);

    #endregion

    #region Internal Properties

    /// <summary>
    /// The alpha last applied to the layered window
    /// </summary>
    private byte AlphaLastDrawn
    {
        get => m_alphaLastDrawn;
        set => m_alphaLastDrawn = value;
    }

    /// <summary>
    /// Internal graphics object for this instance control
    /// </summary>
    private KYu LayeredGraphics
    {
        get => m_layeredGraphics;
        set => m_layeredGraphics = value;
    }

    /// <summary>
    /// Internal bitmap object for this instance control
    /// </summary>
    private Bitmap LayeredBitmap
    {
        get => m_layeredBitmap;
        set => m_layeredBitmap = value;
    }

    /// <summary>
    /// Copy of the window bounds from the last DrawLayeredWindow() call
    /// </summary>
    private BFRectangle LastDrawnBounds
    {
        get => m_lastDrawnBounds;
        set => m_lastDrawnBounds = value;
    }

    /// <summary>
    /// Distance to the left edge of the parent, or negative for none.
    /// </summary>
    public int AnchorLeft
    {
        get => m_anchorLeft;
        set => m_anchorLeft = value;
    }

    /// <summary>
    /// The scaled version of the left anchor.
    /// </summary>
    public int AnchorLeftScaled => qIuI(AnchorLeft, true);

    /// <summary>
    /// Distance to the right edge of the parent, or negative for none.
    /// </summary>
    public int AnchorRight
    {
        get => m_anchorRight;
        set => m_anchorRight = value;
    }

    /// <summary>
    /// The scaled version of the right anchor.
    /// </summary>
    public int AnchorRightScaled => qIuI(AnchorRight, true);

    /// <summary>
    /// Distance to the top edge of the parent, or negative for none.
    /// </summary>
    public int AnchorTop
    {
        get => m_anchorTop;
        set => m_anchorTop = value;
    }

    /// <summary>
    /// The scaled version of the top anchor.
    /// </summary>
    public int AnchorTopScaled => qIuI(AnchorTop, true);

    /// <summary>
    /// Distance to the bottom edge of the parent, or negative for none.
    /// </summary>
    public int AnchorBottom
    {
        get => m_anchorBottom;
        set => m_anchorBottom = value;
    }

    /// <summary>
    /// The scaled version of the bottom anchor.
    /// </summary>
    public int AnchorBottomScaled => qIuI(AnchorBottom, true);

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Draws the content of the window into the layered window graphics
    /// </summary>
    protected abstract void DrawLayeredWindowWorker(KYu.rE3p g, string reason);

    /// <summary>
    /// Called from DrawLayeredWindow() after the content is drawn
    /// </summary>
    /// <param name="g">The graphics that were drawn to.</param>
    /// <param name="reason">The reason of the draw.</param>
    /// <param name="bitmapChanged">True if the layered window has to be updated.</param>
    protected virtual void OnDrawLayeredWindowDone(KYu.rE3p g, string reason, out bool bitmapChanged) => bitmapChanged = true;

    /// <summary>
    /// Gets the Win32 window style for the given window type
    /// </summary>
    /// <exception cref="Exception"></exception>
    private static BFWindowStyle GetWindowStyle(WindowStyleType windowType) => windowType switch
    {
        WindowStyleType.NormalWindowSizable => BFWindowStyle.NULL__WS_OVERLAPPED__TILED |
                                                      BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP | BFWindowStyle.WS_MINIMIZEBOX__GROUP |
                                                      BFWindowStyle.WS_THICKFRAME__SIZEBOX |
                                                      BFWindowStyle.WS_SYSMENU | BFWindowStyle.WS_DLGFRAME | BFWindowStyle.WS_BORDER,
        WindowStyleType.NormalWindowFixedSize => BFWindowStyle.NULL__WS_OVERLAPPED__TILED |
                                                      BFWindowStyle.WS_SYSMENU | BFWindowStyle.WS_DLGFRAME | BFWindowStyle.WS_BORDER,
        WindowStyleType.Popup => BFWindowStyle.NULL__WS_OVERLAPPED__TILED | BFWindowStyle.WS_POPUP,
        WindowStyleType.ChildControl => BFWindowStyle.NULL__WS_OVERLAPPED__TILED | BFWindowStyle.WS_CHILD__CHILDWINDOW, //for child controls (of forms)
        _ => throw new Exception(AnHh.KnQX(-1491047622 ^ -1711789267 ^ pn4Q.Sn4H) + windowType.ToString()),
    };

    /// <summary>
    /// Gets the Win32 extended window style for the given window type
    /// </summary>
    /// <remarks>Only popups get the extra styles</remarks>
    private static BFWindowStyleEx GetWindowStyleEx(WindowStyleType windowType, bool topMost, bool transparent, bool noActivate)
    {
        // Every style is layered, because UpdateLayeredWindow only works on layered windows.
        var style = BFWindowStyleEx.WS_EX_LAYERED;

        if (windowType == WindowStyleType.Popup)
        {
            //Make it not show on the taskbar by using a tool window style
            style |= BFWindowStyleEx.WS_EX_TOOLWINDOW;

            if (topMost)
            {
                style |= BFWindowStyleEx.WS_EX_TOPMOST;
            }

            // A transparent popup lets mouse input pass through to whatever is underneath.
            if (transparent)
            {
                style |= BFWindowStyleEx.WS_EX_TRANSPARENT;
            }

            if (noActivate)
            {
                style |= BFWindowStyleEx.WS_EX_NOACTIVATE;
            }
        }

        return style;
    }

    #endregion

    #region Public Callbacks

    /// <summary>
    /// Shows the specified window.
    /// </summary>
    /// <returns>
    /// True, unless windows fails the show operation.
    /// </returns>
    public virtual bool ShowWindow(bool allowActivate)
    {
        try
        {
            // Without a native handle there is nothing to draw or show.
            if (fIuq() == IntPtr.Zero)
            {
                return false;
            }

            // A child of a hidden parent is not drawn now, only shown. Top-level windows always
            // draw first.
            var parentVisible = true;
            if (bIuk() is LayeredWindowBase parent)
            {
                parentVisible = parent.IsVisible;
            }

            if (parentVisible)
            {
                // Drawn before ShowWindow with the visibility check off, because the window is not
                // yet visible. This way it appears with its content instead of an empty frame.
                DrawLayeredWindow(AnHh.KnQX(263086578 ^ 120228069 ^ pn4Q.NnL8), true, false);
            }

            return ElvoRio.BFNativeMethods.ShowWindow(fIuq(), allowActivate ? BFNativeEnums.ShowWindowEnum.SW_SHOW : BFNativeEnums.ShowWindowEnum.SW_SHOWNOACTIVATE);
        }
        catch (Exception ex)
        {
            NIWo(ex);
            return false;
        }
        finally
        {
            // Runs after a successful show, a failure and an early return alike.
            if (SIDj())
            {
                aIDE(true);
            }
        }
    }

    /// <summary>
    /// Queue a message that draws the layered window later on the window thread
    /// </summary>
    public void DrawLayeredWindowQueueDelayedWithPostMessage()
    {
        try
        {
            // Posted rather than sent, so the draw runs after the window thread has finished its
            // current layout work. A zero wParam means children are not redrawn when the message
            // is handled.
            iI4Y.PostMessage(true, fIuq(), m_drawLayeredWindowMessage, UIntPtr.Zero, IntPtr.Zero);
        }
        catch (Exception ex)
        {
            NIWo(ex);
        }
    }

    /// <summary>
    /// Draws the layered window later through a timer
    /// </summary>
    public void DrawLayeredWindowQueueDelayedWithTimerDelay(string reason)
    {
        try
        {
            // Runs the draw later through a timer. The reason is carried into the log text and the
            // draw reason for tracing.
            AIeX.Start(aIu2, cSh.JS3(), AnHh.KnQX(-1844291292 ^ -818787860 ^ pn4Q.Vn44) + reason, () => DrawLayeredWindow(AnHh.KnQX(-1909027890 >> 1 ^ -250460009 ^ pn4Q.znWL) + reason));
        }
        catch (Exception ex)
        {
            NIWo(ex);
        }
    }

    /// <param name="reason">An extra string only for debugging so you know why the draw is taking place</param>
    /// <param name="drawAllChildWindows">Call this with true to re-draw all visible children</param>
    /// <param name="checkIfVisibleAndSkipIfHidden">Skip the draw if the window is not visible</param>
    /// <param name="checkIfChildWindowIsClipped">Skip the draw if the window lies outside its parent</param>
    /// <param name="checkIfCurrentlyInBuffereedMoveSize">Skip the draw during a move or size and draw after it instead</param>
    /// <param name="recursiveCallCount">Internals should call this as zero</param>
    public void DrawLayeredWindow(string reason, bool drawAllChildWindows = false, bool checkIfVisibleAndSkipIfHidden = true, bool checkIfChildWindowIsClipped = true, bool checkIfCurrentlyInBuffereedMoveSize = true, int recursiveCallCount = 0)
    {
        try
        {
            if (NIuB())
            {
                return;
            }

            //Ignore it if this method called twice whilst drawing already
            if (m_isDrawing)
            {
                return;
            }

            if (checkIfVisibleAndSkipIfHidden && !IsVisible)
            {
                return;
            }

            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            if (checkIfChildWindowIsClipped && IsOutsideParent)
            {
                return;
            }

            //Skip if currently in a move or size and draw after it
            if (checkIfCurrentlyInBuffereedMoveSize && hIDW())
            {
                MIDC(true);
                return;
            }

            // Drawing touches the native window and its surfaces, so it must run on the window
            // thread. Other threads, such as the animation thread, post a message that calls back
            // into this method.
            if (!IsOnWindowThread)
            {
                DrawLayeredWindowQueueDelayedWithPostMessage();
                return;
            }

            // Captured before drawing so the finally block can detect a resize that happened
            // mid-draw.
            var sizeAtStart = Size;

            try
            {
                m_isDrawing = true;

                var resized = false;
                // Rebuild both surfaces when the window size no longer matches them, or before the
                // first draw when there is no bitmap yet. The layered window can only take a
                // bitmap of its own size.
                if (LayeredGraphics.Width != Width || LayeredGraphics.Height != Height || LayeredBitmap == null || LayeredBitmap.Width != Width || LayeredBitmap.Height != Height)
                {
                    resized = true;
                    LayeredGraphics.Dispose();
                    // Each side is at least 1 pixel, so a surface is never created with a zero
                    // size. The Width/Height check above already returns on zero, so this only
                    // guards against a size change in between.
                    LayeredGraphics = KYu.FromNewBlankImage(Math.Max(1, Width), Math.Max(1, Height), true);
                    LayeredBitmap?.Dispose();
                    // Premultiplied ARGB matches the AlphaFormat of 1 set in
                    // SetLayeredWindowBitmap. The blend expects colour channels already multiplied
                    // by their alpha.
                    LayeredBitmap = new Bitmap(LayeredGraphics.Width, LayeredGraphics.Height, PixelFormat.Format32bppPArgb);
                }

                bool bitmapChanged;
                using (var g = LayeredGraphics.zYN(null))
                {
                    // Clear to fully transparent first. Pixels the worker does not paint then stay
                    // see-through instead of keeping the previous frame.
                    g.Clear(new SKColor(0, 0, 0, 0)); //clear the whole region
                    DrawLayeredWindowWorker(g, reason);
                    OnDrawLayeredWindowDone(g, reason, out bitmapChanged);
                }

                // Recorded even when the bitmap is not pushed below, so it always reflects the
                // last rendered layout.
                LastDrawnBounds = Bounds;

                // Push to the desktop only when something visible changed: new content, a new
                // surface size, a different window alpha, or the very first draw. Otherwise the
                // costly UpdateLayeredWindow call is skipped.
                if (bitmapChanged || resized || AlphaLastDrawn != AlphaCurrent || !IsLayeredBitmapSet)
                {
                    SetLayeredWindowBitmap(AlphaCurrent);
                    IsLayeredBitmapSet = true;

                    if (m_logDrawCalls)
                    {
                        wITl.VITc(AnHh.KnQX(556414773 ^ 1314320175 ^ pn4Q.anLK) + WICk + AnHh.KnQX(1641767670 ^ 993145106 ^ pn4Q.enWF) + SKu.LKC(AlphaCurrent, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L2_Detailed);
                    }
                }

                // Children are drawn after the parent and in list order. Clipped children are
                // skipped only when the caller asked for the clip check. Children are always drawn
                // with drawAllChildWindows false, so only one level is redrawn here.
                if (drawAllChildWindows)
                {
                    foreach (var childWindow in m_childWindows)
                    {
                        if (checkIfChildWindowIsClipped && childWindow.IsOutsideParent)
                        {
                            continue;
                        }

                        childWindow.DrawLayeredWindow(reason, false, checkIfVisibleAndSkipIfHidden);
                    }
                }
            }
            finally
            {
                // Cleared in finally so an exception in the worker cannot leave the window
                // permanently refusing to draw.
                m_isDrawing = false;

                // Do it again in case we got resized before we finished drawing
                if (Size != sizeAtStart)
                {
                    //Prevent endless recursion
                    if (recursiveCallCount < 5)
                    {
                        // The size changed while drawing, so the pushed bitmap may not fit. Redraw
                        // up to 5 times (recursiveCallCount 0 to 4). After that the failure is
                        // only logged, so a window that keeps resizing cannot recurse without end.
                        DrawLayeredWindow(reason + AnHh.KnQX(~-2047566632 ^ 1395966445 ^ pn4Q.Tn48), false, checkIfVisibleAndSkipIfHidden, recursiveCallCount: recursiveCallCount + 1);
                    }
                    else
                    {
                        wITl.VITc(AnHh.KnQX(263086578 ^ 120228105 ^ pn4Q.NnL8) + WICk + AnHh.KnQX(2072922194 ^ 396479263 ^ pn4Q.Pn4q), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <summary>
    /// Blend this window onto the desktop. Called by DrawLayeredWindow()
    /// </summary>
    /// <param name="alpha">The alpha of the whole window</param>
    /// <returns>True on success</returns>
    public bool SetLayeredWindowBitmap(byte alpha)
    {
        try
        {
            if (fIuq() == IntPtr.Zero)
            {
                throw new Exception(AnHh.KnQX(724685064 << 1 ^ 239226955 ^ pn4Q.Xn4b));
            }

            // Each of these checks throws into the catch below. That turns a missing handle or
            // surface into a false return instead of a native call with bad arguments.
            if (LayeredGraphics.BYZ())
            {
                throw new Exception(AnHh.KnQX(-910786162 ^ -1848745628 ^ pn4Q.An4B));
            }

            if (LayeredBitmap == null)
            {
                throw new Exception(AnHh.KnQX(-1909027890 >> 1 ^ -468890711 ^ pn4Q.Pn46));
            }

            // The size of the layered window should match the size of the bitmap
            if (LayeredGraphics.Width != Width || LayeredGraphics.Height != Height)
            {
                wITl.VITc(AnHh.KnQX(181262066 >> 3 ^ 534530075 ^ pn4Q.xnW0) + Size.ToString() + AnHh.KnQX(-1436410827 ^ -784115688 ^ pn4Q.rnWv) + LayeredGraphics.Size.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
            }

            if (LayeredBitmap.Width != Width || LayeredBitmap.Height != Height)
            {
                wITl.VITc(AnHh.KnQX(-93504250 ^ -1575625590 ^ pn4Q.An4B) + Size.ToString() + AnHh.KnQX(~1698837438 ^ -1791158704 ^ pn4Q.Fn4V) + LayeredBitmap.Size.ToString(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
            }

            // Copy the rendered content into the GDI bitmap that is selected into the screen DC
            // below.
            LayeredGraphics.ToGdiBitmapTHROWS(LayeredBitmap);

            using var screenDc = new CIJ1(AnHh.KnQX(68304398 ^ -2136947291 ^ -1548202811 ^ pn4Q.bnLO), IntPtr.Zero, true);
            using var gdiBitmap = new KI5E(AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -617802837 ^ pn4Q.FnLq), true, LayeredBitmap, Color.FromArgb(0));

            ElvoRio.BFNativeMethods.SelectObject(screenDc.VIJe, gdiBitmap.CI5c);

            // Position and size are taken from Bounds in screen coordinates. UpdateLayeredWindow
            // moves and resizes the window in the same call it uses to set the pixels.
            var pointDestination = new ElvoRio.BFNativeStructs.POINT(Bounds.Left, Bounds.Top); // point in screen co-ordinates
            var sizeDestination = new ElvoRio.BFNativeStructs.SIZE(Bounds.Width, Bounds.Height);
            var pointSource = new ElvoRio.BFNativeStructs.POINT(0, 0);
            var blend = default(ElvoRio.BFNativeStructs.BLENDFUNCTION);
            blend.BlendOp = 0;
            blend.BlendFlags = 0;
            // Constant alpha for the whole window, applied on top of the per-pixel alpha. 255
            // shows the content as drawn and 0 makes it invisible.
            blend.SourceConstantAlpha = alpha;
            // 1 tells the blend that the source carries per-pixel alpha, premultiplied as in
            // Format32bppPArgb.
            blend.AlphaFormat = 1;
            // Stored before the native call, so a failing call still counts as drawn with this
            // alpha.
            AlphaLastDrawn = alpha;

            return ElvoRio.BFNativeMethods.UpdateLayeredWindow(fIuq(), IntPtr.Zero, ref pointDestination, ref sizeDestination, screenDc.VIJe, ref pointSource, 0, ref blend, ElvoRio.BFNativeEnums.UpdateLayeredWindowFlagsEnum.ULW_ALPHA);
        }
        catch (Exception ex)
        {
            NIWo(ex);
            return false;
        }
    }

    /// <param name="durationMs">Zero or less to set the values without animation</param>
    public void SetWindowValuesAnimated(BFRectangle boundsTarget, byte alphaTarget, int durationMs, UTv.xTF.KEiY methodDoneSuccess = null)
    {
        try
        {
            // Nothing to do when both targets are already reached. The done callback is not
            // invoked in this case.
            if (Bounds == boundsTarget && AlphaCurrent == alphaTarget)
            {
                return;
            }

            wITl.VITc(AnHh.KnQX(-189008690 ^ -1172252678 ^ pn4Q.Qn4F) + WICk + AnHh.KnQX(-1373617747 ^ -1184302442 ^ pn4Q.fn4x) + boundsTarget.ToString() + AnHh.KnQX(-1141904921 ^ -728548309 ^ pn4Q.anLK) + SKu.LKC(alphaTarget, null) + AnHh.KnQX(679816319 << 6 ^ 390209438 ^ pn4Q.znWL) + t5X.e52(durationMs, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            // A duration of zero or less applies the values at once and calls the callback on the
            // caller's thread.
            if (durationMs <= 0)
            {
                m_animationId = IIjI.sIjE(null);
                m_boundsTarget = boundsTarget;
                m_alphaTarget = alphaTarget;
                Bounds = boundsTarget;
                AlphaCurrent = alphaTarget;
                DrawLayeredWindow(AnHh.KnQX(-1436410827 ^ -1726553511 ^ pn4Q.VnWg));
                methodDoneSuccess?.Invoke();
                return;
            }

            //Already animating to the same values
            if (m_isAnimating && m_boundsTarget == boundsTarget && m_alphaTarget == alphaTarget)
            {
                wITl.VITc(AnHh.KnQX(-645596526 ^ -437740264 ^ pn4Q.SnW4) + WICk + AnHh.KnQX(-1364189781 ^ -1255632961 ^ 457578542 ^ pn4Q.FnWl), null, BFLogModeEnum.Warn, BFLogLevelEnum.L2_Detailed);
                return;
            }

            // A new ID makes any running animation thread exit at its next loop check. A new
            // thread is then started for the new targets.
            m_animationId = IIjI.sIjE(null);
            m_boundsTarget = boundsTarget;
            m_alphaTarget = alphaTarget;

            // The animation runs on a pooled thread. Its DrawLayeredWindow calls are posted back
            // to the window thread by the thread check there.
            aIu2.EIsh().AddThreadPooled(() => SetWindowValuesAnimatedTHREAD(boundsTarget, alphaTarget, durationMs, methodDoneSuccess), AnHh.KnQX(-539085880 ^ -394213886 ^ pn4Q.InWD) + WICk);
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <summary>
    /// Runs the animation of bounds and alpha until it is done, replaced by a newer animation or the window is hidden
    /// </summary>
    private void SetWindowValuesAnimatedTHREAD(BFRectangle boundsTarget, byte alphaTarget, int durationMs, UTv.xTF.KEiY methodDoneSuccess)
    {
        try
        {
            // Set on the animation thread, not in the caller. A call arriving before the thread
            // starts therefore sees false and starts a second animation. The ID check makes the
            // older one exit.
            m_isAnimating = true;

            // The ID is captured once. A change of m_animationId means a newer call has taken
            // over.
            var animationId = m_animationId;
            var boundsStart = Bounds;
            var alphaStart = AlphaCurrent;

            wITl.VITc(AnHh.KnQX(-683474306 ^ -870273313 ^ pn4Q.qnWE) + WICk + AnHh.KnQX(873860987 ^ 1815598046 ^ pn4Q.Xn4b) + boundsStart.ToString() + AnHh.KnQX(1771785018 ^ 996556639 ^ pn4Q.Wn4R) + SKu.LKC(alphaStart, null) + AnHh.KnQX(1178697754 ^ 1870540120 ^ pn4Q.Tn48) + boundsTarget.ToString() + AnHh.KnQX(unchecked(459886330 + -286999969) ^ 2085124860 ^ pn4Q.Rn47) + SKu.LKC(alphaTarget, null) + AnHh.KnQX(-706711971 ^ -1916685546 ^ pn4Q.Xn4b) + t5X.e52(durationMs, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            var stopwatch = new fI3k(true, "");

            //If not visible don't animate it
            while (IsVisible)
            {
                //A newer animation was started
                if (animationId != m_animationId)
                {
                    wITl.VITc(AnHh.KnQX(1126882936 ^ 1060865868 ^ 325946762 ^ pn4Q.anLK) + WICk + AnHh.KnQX(-848854757 ^ -704368956 ^ pn4Q.qnWE), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                    return;
                }

                //The targets changed, so restart from the current values
                if (boundsTarget != m_boundsTarget || alphaTarget != m_alphaTarget)
                {
                    boundsStart = Bounds;
                    alphaStart = AlphaCurrent;
                    boundsTarget = m_boundsTarget;
                    alphaTarget = m_alphaTarget;
                    stopwatch.StartWithReset();
                }

                var elapsedMs = stopwatch.UIil();
                // The alpha tween decides isDone. The bounds tween uses the same elapsed time and
                // duration, so both finish together.
                AlphaCurrent = Hrk.GetTweenValueByte(alphaStart, alphaTarget, (decimal)elapsedMs, (decimal)durationMs, out var isDone);

                // Skip the draw when the bounds are fixed and the alpha has not changed since the
                // last push. This saves redraws during pure waits.
                if (boundsStart != boundsTarget || AlphaCurrent != AlphaLastDrawn)
                {
                    Bounds = Hrk.GetTweenValueRectangle(boundsStart, boundsTarget, (decimal)elapsedMs, (decimal)durationMs, out _);
                    DrawLayeredWindow(AnHh.KnQX(-1436410827 ^ -1890488394 ^ pn4Q.YnLz));
                }

                if (isDone)
                {
                    // Checked again because the window may have been hidden, or a newer animation
                    // started, during the last step.
                    if (!IsVisible || animationId != m_animationId)
                    {
                        return;
                    }

                    // Snap to the exact targets so rounding in the tween cannot leave the window a
                    // pixel or an alpha step off.
                    AlphaCurrent = alphaTarget;
                    Bounds = boundsTarget;
                    DrawLayeredWindow(AnHh.KnQX(-745913582 ^ -37023534 ^ pn4Q.bn42));
                    methodDoneSuccess?.Invoke();
                    return;
                }

                // About 5 ms between frames, plus the draw time.
                nI1k.Sleep(5u, true);
            }
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
        finally
        {
            // Cleared on every exit path, including replacement by a newer animation.
            m_isAnimating = false;
        }
    }

    /// <summary>
    /// Sets the size of the window and centres it on the given monitor
    /// </summary>
    public void SetSizeAndCentreOnMonitor(fIgK monitor, BFSize size)
    {
        try
        {
            // Centres within the monitor rectangle. Example: monitor X 1920, width 1920 and size
            // width 800 give X = 1920 + 960 - 400 = 2480. Integer division can shift the result by
            // one pixel for odd sizes.
            Bounds = new BFRectangle(monitor.zIvn.X + monitor.zIvn.Width / 2 - size.Width / 2, monitor.zIvn.Y + monitor.zIvn.Height / 2 - size.Height / 2, size.Width, size.Height);
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <summary>
    /// Brings the window to the top of the Z order.
    /// </summary>
    /// <returns>
    /// True on success
    /// </returns>
    public bool BringWindowToTop()
    {
        try
        {
            return ElvoRio.BFNativeMethods.BringWindowToTop(fIuq());
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
            return false;
        }
    }

    /// <summary>
    /// Scales and repositions the child windows by their anchors
    /// </summary>
    public void ScaleChildWindowsForDpi(decimal scaleValueForMultiply)
    {
        try
        {
            foreach (var childWindow in m_childWindows)
            {
                var bounds = childWindow.Bounds;

                //Horizontal
                if (childWindow.AnchorLeft >= 0 && childWindow.AnchorRight >= 0)
                {
                    bounds.Width = Width - childWindow.AnchorLeftScaled - childWindow.AnchorRightScaled;
                    bounds.X = childWindow.AnchorLeftScaled;
                }
                else if (childWindow.AnchorLeft >= 0)
                {
                    // The decimal product is truncated toward zero by the int cast, so 101 × 1.5 =
                    // 151.5 becomes 151.
                    bounds.Width = (int)((decimal)bounds.Width * scaleValueForMultiply);
                    bounds.X = childWindow.AnchorLeftScaled;
                }
                else if (childWindow.AnchorRight >= 0)
                {
                    bounds.Width = (int)((decimal)bounds.Width * scaleValueForMultiply);
                    bounds.X = Width - childWindow.AnchorRightScaled - bounds.Width;
                }

                //Vertical
                if (childWindow.AnchorTop >= 0 && childWindow.AnchorBottom >= 0)
                {
                    bounds.Height = Height - childWindow.AnchorTopScaled - childWindow.AnchorBottomScaled;
                    bounds.Y = childWindow.AnchorTopScaled;
                }
                else if (childWindow.AnchorTop >= 0)
                {
                    bounds.Height = (int)((decimal)bounds.Height * scaleValueForMultiply);
                    bounds.Y = childWindow.AnchorTopScaled;
                }
                else if (childWindow.AnchorBottom >= 0)
                {
                    bounds.Height = (int)((decimal)bounds.Height * scaleValueForMultiply);
                    bounds.Y = Height - childWindow.AnchorBottomScaled - bounds.Height;
                }

                childWindow.Bounds = bounds;
            }
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <summary>
    /// Resets the scroll offset
    /// </summary>
    public void ResetScrollOffsetValuesDONOTUSE()
    {
        try
        {
            m_scrollOffsetY = 0;
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <param name="absoluteOffsetY">The new absolute scroll offset</param>
    /// <param name="fixedGapSizeScaled">Empty room kept at the bottom of the scroll</param>
    public void ScrollChildWindowsAbsolute(int absoluteOffsetY, int fixedGapSizeScaled)
    {
        try
        {
            // The stored offset is the negated absolute offset, so the delta is minus the new
            // offset minus the stored one. For example, going from offset 0 to absolute offset 300
            // gives a delta of -300, which moves the content up by 300.
            var deltaOffsetY = -absoluteOffsetY - m_scrollOffsetY;
            ScrollChildWindowsDelta(deltaOffsetY, fixedGapSizeScaled);
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <param name="deltaOffsetY">Offset to scroll the scrollable child windows by</param>
    /// <param name="fixedGapSizeScaled">Empty room kept at the bottom of the scroll</param>
    public void ScrollChildWindowsDelta(int deltaOffsetY, int fixedGapSizeScaled)
    {
        try
        {
            // A zero delta needs no layout and no redraw.
            if (deltaOffsetY == 0)
            {
                return;
            }

            // First, find the bottom of the scrollable content
            var contentBottom = 0;
            foreach (var childWindow in m_childWindows)
            {
                if (!childWindow.IsScrollableChild)
                {
                    continue;
                }

                var bounds = childWindow.Bounds;
                if (bounds.Bottom - m_scrollOffsetY <= contentBottom)
                {
                    continue;
                }

                contentBottom = bounds.Bottom - m_scrollOffsetY;
            }

            if (contentBottom <= 0)
            {
                return;
            }

            // Most negative offset allowed. With Height 400 and content bottom 1000, minOffset is
            // -600, which puts the last content row exactly at the window bottom.
            var minOffset = Height - contentBottom;
            m_scrollOffsetY += deltaOffsetY;

            // Clamp going down, leaving fixedGapSizeScaled of empty room. Example: minOffset -600,
            // gap 20, offset 0 and delta -700 give offset -700. The delta is then reduced by 80 to
            // -620 and the offset becomes -620.
            if (m_scrollOffsetY < minOffset - fixedGapSizeScaled)
            {
                deltaOffsetY += minOffset - m_scrollOffsetY - fixedGapSizeScaled;
                m_scrollOffsetY = minOffset - fixedGapSizeScaled;
            }

            // Clamp going up so content never moves below its unscrolled position. Example: offset
            // -100 and delta +150 give 50. The delta is cut to +100 and the offset becomes 0.
            if (m_scrollOffsetY > 0)
            {
                deltaOffsetY -= m_scrollOffsetY;
                m_scrollOffsetY = 0;
            }

            // Both clamps together can cancel the move completely, for example when already at an
            // end.
            if (deltaOffsetY == 0)
            {
                return;
            }

            // Children are flagged as closing while they move, so a move does not make the UI
            // think the parent needs a redraw per child. Scrolling down (negative delta) flags
            // them in reverse order.
            using var closingScope = CI0q(deltaOffsetY < 0);
            foreach (var childWindow in GetChildWindows())
            {
                if (!childWindow.IsScrollableChild)
                {
                    continue;
                }

                // Checked before the move so that only children entering the visible area are
                // drawn. Those that were already visible keep their pixels, because
                // UpdateLayeredWindow positions the window.
                var wasOutsideParent = childWindow.IsOutsideParent;
                childWindow.Location = new BFPoint(childWindow.Location.X, childWindow.Location.Y + deltaOffsetY);

                // Draw windows that just scrolled into view
                if (!childWindow.IsOutsideParent && wasOutsideParent)
                {
                    // The clip check is turned off because it was just done here. The buffered
                    // move/size check is also turned off so the child appears immediately.
                    childWindow.DrawLayeredWindow(AnHh.KnQX(-1387356864 ^ -615773652 ^ pn4Q.KnWT), false, true, false, false);
                }
            }
            // One parent redraw after all children have moved, not one per child.
            DrawLayeredWindow(AnHh.KnQX(-910786162 ^ -358578916 ^ pn4Q.Pn46), false, true, true, true);
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
        }
    }

    /// <exception cref="Exception"></exception>
    protected override BFPublicEnums.OverrideReturnValue DisposeWorker()
    {
        try
        {
            // Surfaces are released before the children are closed. Each child gets up to 5000 ms
            // to close.
            LayeredGraphics.Dispose();
            LayeredBitmap?.Dispose();
            LayeredBitmap = null;
            RemoveAndCloseAllChildWindows();
            return base.DisposeWorker();
        }
        catch (Exception ex)
        {
            wITl.VITc("", ex);
            return base.DisposeWorker();
        }
    }

    /// <summary>
    /// Mouse move message handler.
    /// </summary>
    protected override BFPublicEnums.OverrideReturnValue WndProcMouseMove(nint hwnd, WindowsMessage message, nuint wParam, nint lParam, BFPoint pointClient, bool isEntering)
    {
        try
        {
            return base.WndProcMouseMove(hwnd, message, wParam, lParam, pointClient, isEntering);
        }
        finally
        {
            // Redraw in finally so it also runs when the base handler throws. This holds for every
            // mouse handler below.
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-1136824777 ^ -717598301 ^ pn4Q.lnWs));
            }
        }
    }

    /// <summary>
    /// WM_MOUSELEAVE message handler.
    /// </summary>
    protected override BFPublicEnums.OverrideReturnValue WndProcMouseLeave()
    {
        try
        {
            return base.WndProcMouseLeave();
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(1982361036 ^ 1010841360 ^ pn4Q.An4g));
            }
        }
    }

    /// <summary>
    /// Left button down message handler.
    /// </summary>
    protected override nint WndProcLButtonDown(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcLButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(2072922194 ^ 1946958895 ^ pn4Q.Fn4V));
            }
        }
    }

    /// <summary>
    /// Left button up message handler.
    /// </summary>
    protected override nint WndProcLButtonUp(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcLButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-997252079 << 5 ^ -459397136 ^ pn4Q.cn4i));
            }
        }
    }

    /// <summary>
    /// Middle button down message handler.
    /// </summary>
    protected override nint WndProcMButtonDown(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcMButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-910786162 ^ -122594657 ^ pn4Q.TnW9));
            }
        }
    }

    /// <summary>
    /// Middle button up message handler.
    /// </summary>
    protected override nint WndProcMButtonUp(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcMButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-68323407 ^ 994582850 ^ -406192228 ^ pn4Q.wn4j));
            }
        }
    }

    /// <summary>
    /// Right button down message handler.
    /// </summary>
    protected override nint WndProcRButtonDown(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcRButtonDown(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-252404653 ^ -671211285 ^ pn4Q.bnLO));
            }
        }
    }

    /// <summary>
    /// Right button up message handler.
    /// </summary>
    protected override nint WndProcRButtonUp(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcRButtonUp(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-230338834 ^ -716180930 ^ pn4Q.bnLO));
            }
        }
    }

    /// <summary>
    /// Left button doubleclick message handler.
    /// </summary>
    protected override nint WndProcLButtonDoubleClick(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcLButtonDoubleClick(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-364667116 >> 3 ^ -1222175878 ^ pn4Q.An4g));
            }
        }
    }

    /// <summary>
    /// Middle button doubleclick message handler.
    /// </summary>
    protected override nint WndProcMButtonDoubleClick(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcMButtonDoubleClick(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-1903482288 ^ -1338628082 ^ pn4Q.Gn4D));
            }
        }
    }

    /// <summary>
    /// Right button doubleclick message handler.
    /// </summary>
    protected override nint WndProcRButtonDoubleClick(nint hwnd, WindowsMessage message, nuint wParamRaw, nint lParamRaw, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, BFPoint pointClient, bool allowCallsToDefWindowProc)
    {
        try
        {
            return base.WndProcRButtonDoubleClick(hwnd, message, wParamRaw, lParamRaw, keyFlags, pointClient, allowCallsToDefWindowProc);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(1771785018 ^ 1590016692 ^ pn4Q.InWD));
            }
        }
    }

    /// <summary>
    /// Mousewheel message handler.
    /// </summary>
    protected override BFPublicEnums.OverrideReturnValue WndProcMouseWheel(int wheelDelta, BFNativeEnums.WindowMessageVirtualKeyFlagsEnum virtualKeys, int mouseScreenX, int mouseScreenY, nuint wParamRaw, nint lParamRaw)
    {
        try
        {
            return base.WndProcMouseWheel(wheelDelta, virtualKeys, mouseScreenX, mouseScreenY, wParamRaw, lParamRaw);
        }
        finally
        {
            if (RedrawOnMouseEvents)
            {
                DrawLayeredWindow(AnHh.KnQX(-2009593143 ^ 29971554 ^ -1219813829 ^ pn4Q.Gn4D));
            }
        }
    }

    /// <summary>
    /// Handles the queued draw message and setting changes.
    /// </summary>
    protected override nint WndProcWorker(nint hwnd, WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
    {
        // Own draw message. A non-zero wParam also redraws all children. The message is still
        // passed to the base class below.
        if ((uint)message == m_drawLayeredWindowMessage)
        {
            // Redraw after UI updates have been performed on the already drawn form layout
            DrawLayeredWindow(AnHh.KnQX(-68323407 ^ 994582850 ^ -1342620442 ^ pn4Q.sn4E), wParam != UIntPtr.Zero);
        }
        else if (message == WindowsMessage.WM_SETTINGCHANGE_DONOTUSE)
        {
            try
            {
                // Only setting changes that name a section in lParam are inspected. A zero lParam
                // is ignored.
                if (lParam != IntPtr.Zero)
                {
                    if (QM4.EqualsOrdinalIgnoreCase(L9r.ToString(Marshal.PtrToStringUni(lParam)), new string[] { AnHh.KnQX(1178697754 ^ 809857236 ^ pn4Q.KnWT) }))
                    {
                        wITl.VITc(AnHh.KnQX(-910786162 ^ -1078716654 ^ pn4Q.KnWT), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important);
                        ThemeOrLanguageOrDpiChangedBASE();
                    }
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex);
            }
        }
        return base.WndProcWorker(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
    }

    #endregion

    static LayeredWindowBase()
    {
        znLS.zY7Q();
    }

    /// <summary>
    /// Checks if a typed child window should be returned
    /// </summary>
    /// <typeparam name="TWindow"></typeparam>
    /// <param name="childWindow"></param>
    /// <returns></returns>
    public delegate bool FEwA<TWindow>(TWindow childWindow) where TWindow : LayeredWindowBase;
}
