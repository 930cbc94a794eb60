/*
 * Creates and runs one native Win32 window on the thread that constructs it: the constructor
 * registers a window class unique to the instance, creates the window and points the class at
 * WndProc, which feeds every message into WndProcHandlerDONOTUSE. That handler dispatches to
 * virtual per-message hooks that subclasses override. Position and size live in the storedBounds
 * cache: setters write the cache and then call gIoh.gIGp unless a LayoutSuspension is active, and
 * WM_WINDOWPOSCHANGED writes back what the system applied and raises the change callbacks. Other
 * threads run code on the window thread by placing a delegate in pendingInvokes under a numeric
 * key sent as wParam of a registered message. Closing through CloseWindow, WM_CLOSE, WM_DESTROY or
 * IDisposable ends in DisposeWorkerPRIVATE, which destroys the window, unregisters its class and
 * ends any loop started by PumpMessages.
 */
using FnLg;
using FI9Y;
using FS5;
using HIo5;
using hIgO;
using iI9g;
using jI0Q;
using sIbB;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTv.xTF;
using XI11;
using zIfU;

namespace GarneNix.NativeWindows
{
    public partial class NativeWindowBase : IDisposable
    {
        /// <summary>
        /// Signature of MessageHook subscribers. A subscriber that sets the out value to anything
        /// other than zero makes WndProcHandlerDONOTUSE return that value at once, skipping the
        /// switch and default processing. Leaving it at zero lets processing continue, so zero
        /// cannot be used as a final answer through this path.
        /// </summary>
        public delegate void WndProcHook(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, out nint overrideReturnValueStopProcessingReturnRightAway);

        /// <summary>
        /// Token returned by SuspendLayout. While it sits in the owner's layoutSuspension field,
        /// the Bounds, Size, Width, Height, Location, X and Y setters update only the cached
        /// bounds. Disposing it clears the field and pushes the cached bounds to the native window
        /// in one gIoh.gIGp call.
        /// </summary>
        public class LayoutSuspension : IDisposable
        {
            private readonly NativeWindowBase owner;

            /// <summary>
            /// Size of the owner when the suspension began, or Empty when there is no owner.
            /// </summary>
            private ElvoRio.BFSize initialSize;

            /// <summary>
            /// Called by SuspendLayout. A null window is tolerated: the initial size stays Empty
            /// and Dispose then does nothing.
            /// </summary>
            internal LayoutSuspension(NativeWindowBase window)
            {
                znLS.zY7Q();
                initialSize = ElvoRio.BFSize.Empty;
                owner = window;
                // The null-conditional covers a null owner, and the field was already set to Empty
                // above, so it stays Empty in that case.
                initialSize = owner?.Size ?? ElvoRio.BFSize.Empty;
            }

            public void Dispose()
            {
                if (owner != null)
                {
                    // Clearing the field first makes IsLayoutSuspended false again, so later
                    // setters go straight to the native window and the next SuspendLayout builds a
                    // new token instead of returning this one.
                    owner.layoutSuspension = null;
                    // Applies position and size together from the cached bounds with the same
                    // flags the setters use, so redraw is suppressed unless RedrawOnMove is set.
                    // Disposing the token a second time sends the same bounds again.
                    HIo5.gIoh.gIGp(owner.GetHandle(), owner.GetStoredBounds().X, owner.GetStoredBounds().Y, owner.GetStoredBounds().Width, owner.GetStoredBounds().Height, owner.GetSetWindowPosFlags(), "LayoutSuspension.Dispose", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                }
            }
        }

        /// <summary>
        /// Raised for each message that reaches the hook stage, after WndProcMessageReceived left
        /// its out value at zero; see WndProcHook for how the out value stops processing. With
        /// several subscribers, the out value seen afterwards is the one set by the last subscriber
        /// invoked.
        /// </summary>
        public event WndProcHook MessageHook;

        /// <summary>
        /// Raised from DisposeWorkerPRIVATE after DisposeWorker and before the window is hidden or
        /// destroyed, so the handle is still valid inside handlers. The disposed flag guards it, so
        /// it fires at most once.
        /// </summary>
        public event KEiY Disposed;

        /// <summary>
        /// Raised from the finally block of HideWindow, so it fires on every call: when the handle
        /// is zero, when the window was already hidden, when hiding failed, and before the hide
        /// happens when hiding is queued to the window thread.
        /// </summary>
        public event KEiY Hidden;

        /// <summary>
        /// Registered message posted once near the end of construction. When WndProcHandlerDONOTUSE
        /// sees it, it starts RefreshAfterDpiUpdate, so OnDpiChangedAsync runs only after the
        /// window exists and its thread is pumping.
        /// </summary>
        private readonly uint initialUpdateMessageId;

        /// <summary>
        /// Shared by every window in the process. A WM_MOUSEMOVE whose cursor position equals the
        /// last position seen by any window is dropped before hover tracking, which filters
        /// repeated moves at an unchanged spot.
        /// </summary>
        private static ElvoRio.BFPoint lastMousePosition;

        /// <summary>
        /// Context given to the constructor. It may be null, in which case App falls back to the
        /// shared context.
        /// </summary>
        private readonly BFData appContext;

        /// <summary>
        /// Formatted into the class name and into every log line, so each window registers a class
        /// of its own and its log entries can be told apart.
        /// </summary>
        private readonly Guid instanceId;

        /// <summary>
        /// Created the first time the window becomes hovered and reused after that. While running
        /// it calls TimerIsMouseOverCallback, which forces a leave once the cursor is outside the
        /// window. DisposeWorkerPRIVATE disposes it.
        /// </summary>
        private TIpU.wIp2 mouseOverTimer;

        /// <summary>
        /// Backing field of IsMouseHovered. It becomes true on the first WM_MOUSEMOVE this window
        /// handles itself, and false only through ForceMouseLeaveDONOTUSE.
        /// </summary>
        private bool isMouseHovered;

        /// <summary>
        /// The three button flags change only on this window's own down and up messages and in
        /// ForceMouseLeaveDONOTUSE, which clears all three at once. A press that is redirected to a
        /// child sets the child's flag, not this one.
        /// </summary>
        private bool isLeftButtonDown;

        private bool isRightButtonDown;

        private bool isMiddleButtonDown;

        /// <summary>
        /// Monitor matched to the absolute bounds without splits. ScaleValue and ScaleSize scale
        /// against it, and it seeds dpiScale the first time it is found.
        /// </summary>
        private fIgK monitor;

        /// <summary>
        /// Same lookup with splits allowed. It is stored and copied to layered children but does
        /// not feed the scaling helpers.
        /// </summary>
        private fIgK monitorWithSplits;

        private bool isDisposed;

        private object tag;

        /// <summary>
        /// Defaults to true. When false, WM_MOUSEWHEEL is handled by this window even if a layered
        /// child lies under the cursor; client button and move messages are redirected regardless.
        /// </summary>
        private bool redirectMouseWheelToChildren;

        /// <summary>
        /// When false, WM_CLOSE is logged and swallowed. CloseWindow called on the window thread
        /// still closes the window because it tears down directly and never sends WM_CLOSE.
        /// </summary>
        public bool AllowClose;

        /// <summary>
        /// Managed parent. It supplies the default native parent handle in the constructor and
        /// selects the absolute-bounds query for child windows. It also gives hover exclusivity
        /// among layered siblings and makes WM_DPICHANGED skip the resize.
        /// </summary>
        private NativeWindowBase parentWindow;

        /// <summary>
        /// Defaults to true. When false, WM_DPICHANGED leaves the bounds and dpiScale untouched and
        /// only runs the theme and DPI refresh.
        /// </summary>
        private bool handleDpiChanges;

        /// <summary>
        /// Checked in WM_NCHITTEST. Points inside the window that no resize band claims answer with
        /// hit-test value 2.
        /// </summary>
        public bool IsDraggable;

        /// <summary>
        /// Checked in WM_NCHITTEST. It gives a 10-pixel band along each edge and corner its own
        /// hit-test value; the band width is not DPI-scaled.
        /// </summary>
        public bool IsResizable;

        /// <summary>
        /// When drag and resize both leave the point unclaimed, WM_NCHITTEST returns 1 instead of
        /// going on to WndProcWorker.
        /// </summary>
        public bool HitTestAsClient;

        /// <summary>
        /// Name plus the suffix, joined by " __ ". It appears in every log line and in the
        /// wrong-thread warning.
        /// </summary>
        protected readonly string windowName;

        /// <summary>
        /// Copied from the constructor argument. It keeps the hover timer from ever being created.
        /// </summary>
        private readonly bool isMessageOnlyWindow;

        /// <summary>
        /// Name plus "__" plus the formatted instance id. Because it is unique per instance,
        /// RegisterClassExW does not collide with another window and UnregisterClassW removes only
        /// this window's class.
        /// </summary>
        public readonly string ClassName;

        /// <summary>
        /// Kept in a field so the delegate stays reachable while the window exists. The native
        /// class stores only the function pointer from Marshal.GetFunctionPointerForDelegate, and
        /// that pointer does not keep the delegate alive.
        /// </summary>
        private readonly sILQ.bILH.vE1e wndProcDelegate;

        /// <summary>
        /// The two invoke message ids are registered with isFatalOnError false. The handler
        /// compares a message against them only when they are non-zero.
        /// </summary>
        private readonly uint invokeNoWaitMessageId;

        private readonly uint invokeWithWaitMessageId;

        /// <summary>
        /// Non-null while a LayoutSuspension is active. SuspendLayout returns the existing token
        /// instead of nesting, so the first Dispose ends the suspension for every holder.
        /// </summary>
        protected LayoutSuspension layoutSuspension;

        /// <summary>
        /// Context of the loop run by PumpMessages. Its presence blocks a second loop, and
        /// DisposeWorkerPRIVATE calls ExitThread on it so Application.Run returns.
        /// </summary>
        private ApplicationContext messageLoop;

        /// <summary>
        /// Native handle. It is zero before creation and after teardown, and almost every member
        /// returns early or gives an empty result while it is zero.
        /// </summary>
        private nint handle;

        /// <summary>
        /// Native id of the thread that ran the constructor. IsOnWindowThread compares against it
        /// to choose between a direct call and marshalling through a message.
        /// </summary>
        private uint threadId;

        private string threadName;

        /// <summary>
        /// The scaled radius and size of the last SetWindowRgn call.
        /// MakeWindowCornersRoundedIfNeededDONOTUSE skips work while both are unchanged.
        /// </summary>
        private ElvoRio.BFSize lastRoundedSize;

        private int lastCornerRadius;

        /// <summary>
        /// Unscaled radius. It goes through ScaleValue before the region is built.
        /// </summary>
        private int cornerRadius;

        private bool hideCursor;

        /// <summary>
        /// Chooses the flags from GetSetWindowPosFlags. When false, SWP_NOREDRAW is added to every
        /// position change made by the setters and by LayoutSuspension.Dispose.
        /// </summary>
        private bool redrawOnMove;

        /// <summary>
        /// True from WM_ENTERSIZEMOVE to WM_EXITSIZEMOVE, that is, during an interactive move or
        /// resize.
        /// </summary>
        private bool isInSizeMove;

        /// <summary>
        /// Current scale factor. It is zero until it is seeded from the monitor's BIgo value, and
        /// after that only WM_DPICHANGED replaces it. WM_DPICHANGED refuses to act while it is zero
        /// because it divides by it.
        /// </summary>
        private decimal dpiScale;

        private bool cursorLocked;

        /// <summary>
        /// Cached bounds that the getters return. Setters write it before the native call, and
        /// WM_WINDOWPOSCHANGED overwrites it with the size and position the system reports.
        /// </summary>
        private ElvoRio.BFRectangle storedBounds;

        /// <summary>
        /// Bounds at the end of the previous WM_WINDOWPOSCHANGED. Comparing it with storedBounds
        /// decides which change callbacks fire. It starts Empty, so the first such message reports
        /// every part as changed unless the window was created with empty bounds.
        /// </summary>
        private ElvoRio.BFRectangle previousBounds;

        /// <summary>
        /// Minimum and maximum are kept unscaled. A zero axis is not enforced by the setters, and
        /// WM_GETMINMAXINFO applies the scaled values.
        /// </summary>
        private ElvoRio.BFSize minimumSize;

        private ElvoRio.BFSize maximumSize;

        /// <summary>
        /// Last key handed out. Only NextInvokeKey changes it, and it does so under the
        /// pendingInvokes lock.
        /// </summary>
        private uint invokeCounter;

        /// <summary>
        /// Delegates waiting to run on the window thread. Each is keyed by the wParam value of its
        /// invoke message and carries a caller description used in failure logs. The sender adds an
        /// entry before the message goes out and removes it when sending fails; the window thread
        /// removes it when it runs the delegate.
        /// </summary>
        private readonly ConcurrentDictionary<uint, (KEiY, string)> pendingInvokes;

        /// <summary>
        /// Override point run on the window thread by ApplyThemeOrLanguageOrDpiChange after the
        /// monitors are recomputed, with the current no-split monitor. For a LayeredWindowBase it
        /// is also called on each child with the parent's monitor. Callers ignore the return value.
        /// </summary>
        public virtual ElvoRio.BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
        {
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Falls back to the shared BFData.TIsX context and throws only when neither context exists.
        /// </summary>
        public BFData App
        {
            get
            {
                if (appContext != null)
                {
                    return appContext;
                }
                if (BFData.TIsX != null)
                {
                    return BFData.TIsX;
                }
                throw new Exception("Cannot use App since the application context is null for window " + windowName + ".");
            }
        }

        public Guid GetInstanceId()
        {
            return instanceId;
        }

        public bool IsMouseHovered
        {
            get
            {
                return isMouseHovered;
            }
            private set
            {
                // Setting the value from another thread only logs a warning; the value is still
                // stored.
                LogIfNotOnCreationThread();
                isMouseHovered = value;
                // Only becoming hovered starts the timer. Clearing the flag leaves stopping the
                // timer to the caller, as ForceMouseLeaveDONOTUSE does.
                if (!isMouseHovered || isMessageOnlyWindow)
                {
                    return;
                }
                if (mouseOverTimer == null)
                {
                    // Built once, on the first hover; its interval comes from FS5.cSh.JS3() and
                    // its callback is TimerIsMouseOverCallback.
                    mouseOverTimer = new TIpU.wIp2(App, "NativeWindowBase.MouseOverTimer", threadIsLongRunning: false, FS5.cSh.JS3(), ElvoRio.BFPublicEnums.BFTimerModeEnum.PauseDuringCallbacks, TimerIsMouseOverCallback);
                }
                // Started on every hover entry. WM_MOUSEMOVE calls Start(true) again on each
                // handled move.
                mouseOverTimer?.Start(true);
            }
        }

        public bool IsAnyButtonDown()
        {
            // Reports only the flags set by messages this window handled itself.
            if (IsLeftButtonDown())
            {
                return true;
            }
            if (IsRightButtonDown())
            {
                return true;
            }
            return IsMiddleButtonDown();
        }

        public bool IsLeftButtonDown()
        {
            return isLeftButtonDown;
        }

        private void SetLeftButtonDown(bool value)
        {
            isLeftButtonDown = value;
        }

        public bool IsRightButtonDown()
        {
            return isRightButtonDown;
        }

        private void SetRightButtonDown(bool value)
        {
            isRightButtonDown = value;
        }

        public bool IsMiddleButtonDown()
        {
            return isMiddleButtonDown;
        }

        private void SetMiddleButtonDown(bool value)
        {
            isMiddleButtonDown = value;
        }

        public fIgK GetMonitor()
        {
            return monitor;
        }

        public void SetMonitor(fIgK value)
        {
            monitor = value;
        }

        public fIgK GetMonitorWithSplits()
        {
            return monitorWithSplits;
        }

        public void SetMonitorWithSplits(fIgK value)
        {
            monitorWithSplits = value;
        }

        public bool IsDisposed()
        {
            return isDisposed;
        }

        private void SetDisposed(bool value)
        {
            isDisposed = value;
        }

        public object GetTag()
        {
            return tag;
        }

        public void SetTag(object value)
        {
            tag = value;
        }

        public int GetTagLength()
        {
            return G9H.L9r.A9B(GetTag());
        }

        public string TagText => G9H.L9r.ToString(GetTag());

        public bool GetRedirectMouseWheelToChildren()
        {
            return redirectMouseWheelToChildren;
        }

        public void SetRedirectMouseWheelToChildren(bool value)
        {
            redirectMouseWheelToChildren = value;
        }

        public NativeWindowBase GetParentWindow()
        {
            return parentWindow;
        }

        public void SetParentWindow(NativeWindowBase value)
        {
            parentWindow = value;
        }

        public bool GetHandleDpiChanges()
        {
            return handleDpiChanges;
        }

        public void SetHandleDpiChanges(bool value)
        {
            handleDpiChanges = value;
        }

        public nint GetHandle()
        {
            return handle;
        }

        private void SetHandle(nint value)
        {
            handle = value;
        }

        private uint GetThreadId()
        {
            return threadId;
        }

        private void SetThreadId(uint value)
        {
            threadId = value;
        }

        public string ThreadName
        {
            get
            {
                return threadName;
            }
            private set
            {
                threadName = value;
            }
        }

        public int GetCornerRadius()
        {
            return cornerRadius;
        }

        public void SetCornerRadius(int value)
        {
            cornerRadius = value;
            // forceSet lets a radius of 0 replace an earlier rounded region. The region is still
            // rebuilt only when the scaled radius or the size differs from the last one applied.
            MakeWindowCornersRoundedIfNeededDONOTUSE(forceSet: true);
        }

        public bool GetHideCursor()
        {
            return hideCursor;
        }

        public void SetHideCursor(bool value)
        {
            hideCursor = value;
            // Takes effect on the cursor at once. While the cursor is hidden, the WM_SETCURSOR
            // case clears it again each time the system asks. Showing it again loads system cursor
            // 32512 rather than any cursor passed to the constructor.
            if (!hideCursor)
            {
                ElvoRio.BFNativeMethods.SetCursor(ElvoRio.BFNativeMethods.LoadCursor(IntPtr.Zero, 32512));
            }
            else
            {
                ElvoRio.BFNativeMethods.SetCursor(IntPtr.Zero);
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Reads and writes the live native enabled state with no handle check, so nothing
                // is cached.
                return ElvoRio.BFNativeMethods.IsWindowEnabled(GetHandle());
            }
            set
            {
                ElvoRio.BFNativeMethods.EnableWindow(GetHandle(), value);
            }
        }

        public bool GetRedrawOnMove()
        {
            return redrawOnMove;
        }

        public void SetRedrawOnMove(bool value)
        {
            redrawOnMove = value;
        }

        public bool GetIsInSizeMove()
        {
            return isInSizeMove;
        }

        public void SetIsInSizeMove(bool value)
        {
            isInSizeMove = value;
        }

        private decimal GetDpiScale()
        {
            return dpiScale;
        }

        private void SetDpiScale(decimal value)
        {
            dpiScale = value;
        }

        /// <summary>
        /// Must run on the thread that will pump this window's messages: that thread's id and name
        /// are recorded here and checked later by IsOnWindowThread and LogIfNotOnCreationThread.
        /// Any failure after the field defaults is logged and rethrown wrapped in a new exception.
        /// </summary>
        public NativeWindowBase(BFData application, bool messageOnly, string name, string title, ElvoRio.BFRectangle windowBounds, ElvoRio.BFPublicEnums.BFWindowStyle style = ElvoRio.BFPublicEnums.BFWindowStyle.NULL__WS_OVERLAPPED__TILED, ElvoRio.BFPublicEnums.BFWindowStyleEx exStyle = ElvoRio.BFPublicEnums.BFWindowStyleEx.NULL__WS_EX_LEFT__LTRREADING__RIGHTSCROLLBAR, ElvoRio.BFPublicEnums.BFNativeWindowBaseClassStylesEnum classStyle = ElvoRio.BFPublicEnums.BFNativeWindowBaseClassStylesEnum.NULL, NativeWindowBase windowParent = null, IntPtr? parentHandle = null, ElvoRio.BFPublicEnums.BFShowMouseCursorEnum showMouseCursor = ElvoRio.BFPublicEnums.BFShowMouseCursorEnum.ShowMouseCursor, IntPtr? cursor = null, bool enableDoubleClicks = false, string nameSuffix = "")
        {
            znLS.zY7Q();
            instanceId = oIjj.IIjI.sIjE(null);
            redirectMouseWheelToChildren = true;
            AllowClose = true;
            handleDpiChanges = true;
            windowName = "";
            ClassName = "";
            handle = IntPtr.Zero;
            threadName = "";
            lastRoundedSize = ElvoRio.BFSize.Empty;
            storedBounds = ElvoRio.BFRectangle.Empty;
            previousBounds = ElvoRio.BFRectangle.Empty;
            minimumSize = ElvoRio.BFSize.Empty;
            maximumSize = ElvoRio.BFSize.Empty;
            invokeCounter = 1u;
            pendingInvokes = new ConcurrentDictionary<uint, (KEiY, string)>();
            try
            {
                // Stored before the early return, so App resolves the context even for a window
                // that is never created.
                appContext = application;
                // When this flag is true the constructor stops here. No class is registered and
                // the handle stays zero, so most members then act as they do for a closed window.
                if (MUK.DUB.FUG.Value)
                {
                    return;
                }
                isMessageOnlyWindow = messageOnly;
                SetParentWindow(windowParent);
                SetThreadId((uint)nI1k.GetCurrentThreadID());
                ThreadName = nI1k.GetCurrentThreadName();
                // Registered before the window exists, and failure is fatal here, unlike for the
                // two invoke ids registered later.
                initialUpdateMessageId = gILf.rILN.RegisterWindowMessageWrapper("NativeWindowBase.InitialUpdate", isFatalOnError: true);
                if (enableDoubleClicks)
                {
                    // Double-click messages reach the WM_xBUTTONDBLCLK cases only when the class
                    // has CS_DBLCLKS, which this flag adds.
                    classStyle |= ElvoRio.BFPublicEnums.BFNativeWindowBaseClassStylesEnum.CS_DBLCLKS;
                }
                // Adds the window to the shared BFData.PIKG collection under a named lock;
                // DisposeWorkerPRIVATE removes it again.
                using (BFData.hIKo.Lock("NativeWindowBase.Windows." + name, null))
                {
                    BFData.PIKG.Add(this);
                }
                wndProcDelegate = WndProc;
                windowName = name + " __ " + nameSuffix;
                // The instance id makes the class name unique, so creating many windows with the
                // same name never fails on duplicate class registration.
                ClassName = name + "__" + ehG.zho.Ghz(GetInstanceId());
                LogInfo(".ctor on thread " + ThreadName, ElvoRio.BFPublicEnums.BFLogModeEnum.Info, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                ElvoRio.BFNativeStructs.WNDCLASSEXW x = default(ElvoRio.BFNativeStructs.WNDCLASSEXW);
                // cbSize must hold the structure's size or RegisterClassExW rejects the structure.
                x.cbSize = (uint)Marshal.SizeOf(x);
                x.style = classStyle;
                x.lpfnWndProc = Marshal.GetFunctionPointerForDelegate(wndProcDelegate);
                x.cbClsExtra = 0;
                x.cbWndExtra = 0;
                x.hInstance = IntPtr.Zero;
                // nI9c windows get no class icon. Other windows use the product icon's handle, or
                // none when that icon is null.
                if (this is nI9c)
                {
                    x.hIcon = IntPtr.Zero;
                }
                else
                {
                    x.hIcon = application.ProductIcon256?.Handle ?? IntPtr.Zero;
                }
                // An explicit non-zero cursor wins. Otherwise a window that is not message-only
                // and shows the cursor gets system cursor 32512, and every other window gets no
                // class cursor.
                if (cursor.HasValue && cursor != IntPtr.Zero)
                {
                    x.hCursor = cursor ?? IntPtr.Zero;
                }
                else
                {
                    x.hCursor = IntPtr.Zero;
                    if (!messageOnly && showMouseCursor == ElvoRio.BFPublicEnums.BFShowMouseCursorEnum.ShowMouseCursor)
                    {
                        x.hCursor = ElvoRio.BFNativeMethods.LoadCursor(IntPtr.Zero, 32512);
                    }
                }
                x.hbrBackground = IntPtr.Zero;
                x.lpszMenuName = IntPtr.Zero;
                x.lpszClassName = ClassName;
                x.hIconSm = IntPtr.Zero;
                ushort num = ElvoRio.BFNativeMethods.RegisterClassExW(ref x);
                // RegisterClassExW returns zero on failure, so the constructor stops before any
                // window is created.
                if (num == 0)
                {
                    throw new Exception("RegisterClass failed for [" + ClassName + "]: " + Melvorix.ExceptionHelper.AsA());
                }
                // Without an explicit parent handle, the managed parent's handle is used, or zero
                // for a top-level window.
                if (!parentHandle.HasValue)
                {
                    parentHandle = GetParentWindow()?.GetHandle() ?? IntPtr.Zero;
                }
                IntPtr moduleHandle = ElvoRio.BFNativeMethods.GetModuleHandle(null);
                // The window is created without a title and at the requested rectangle; for a
                // child window the rectangle is read in the parent's client coordinates.
                SetHandle(ElvoRio.BFNativeMethods.CreateWindowExW((uint)exStyle, ClassName, IntPtr.Zero, (uint)style, windowBounds.X, windowBounds.Y, windowBounds.Width, windowBounds.Height, parentHandle.Value, IntPtr.Zero, moduleHandle, IntPtr.Zero));
                if (GetHandle() == IntPtr.Zero)
                {
                    throw new Exception($"CreateWindowEx failed to create handle. Class = [{Melvorix.ExceptionHelper.AsA()}], lpClassName = [{ClassName}] (ClassID from RegisterClassEx() = [{fmI.Wml.bmE(num, "", true, null)}]), dwStyle = [{style.ToString()}], dwExStyle = [{exStyle.ToString()}], hWndParent = [{Wma.tme.Skl(parentHandle.Value)}], hInstance = [{Wma.tme.Skl(moduleHandle)}].");
                }
                if (!string.IsNullOrWhiteSpace(title))
                {
                    // A null, empty or whitespace title leaves the window untitled.
                    SetWindowText(title);
                }
                // The cache starts from the requested rectangle rather than from what the system
                // created. Any later WM_WINDOWPOSCHANGED corrects it.
                SetStoredBounds(windowBounds);
                // Must follow SetStoredBounds, because the monitor lookup reads GetAbsoluteBounds,
                // and for a top-level window that returns the cached bounds.
                SetMonitorsForScalingBasedOnBounds();
                // Registered after the window exists. A failure is not fatal, and a zero id never
                // matches in the handler because it checks for a non-zero id first.
                invokeNoWaitMessageId = gILf.rILN.RegisterWindowMessageWrapper("NativeWindowBase.InvokeNoWait", isFatalOnError: false);
                invokeWithWaitMessageId = gILf.rILN.RegisterWindowMessageWrapper("NativeWindowBase.InvokeWithWait", isFatalOnError: false);
                // Message-only windows stop here. They get no cursor hiding, no theme, no
                // initial-update message, no corner region and no theme or DPI subscription.
                if (messageOnly)
                {
                    return;
                }
                if (showMouseCursor == ElvoRio.BFPublicEnums.BFShowMouseCursorEnum.HideMouseCursor)
                {
                    SetHideCursor(true);
                }
                // HasFlag with a combined value is true only when both WS_DLGFRAME and WS_BORDER
                // are set.
                if (style.HasFlag(ElvoRio.BFPublicEnums.BFWindowStyle.WS_DLGFRAME | ElvoRio.BFPublicEnums.BFWindowStyle.WS_BORDER))
                {
                    bul.BFColourControlsTools.SetWindowThemeIfNeeded(this);
                }
                // Posted rather than sent, so the initial update runs only once the creating
                // thread pumps messages, after construction has returned.
                HI46.iI4Y.PostMessage(false, GetHandle(), initialUpdateMessageId, UIntPtr.Zero, IntPtr.Zero);
                // With the default radius of 0 and forceSet false, this call returns without
                // setting a region.
                MakeWindowCornersRoundedIfNeededDONOTUSE(forceSet: false);
                // Subscribes to the application-wide change event. DisposeWorkerPRIVATE removes
                // the same handler, so the subscription lasts as long as the window.
                App.fIKC += ThemeOrLanguageOrDpiChangedBASE;
            }
            catch (Exception ex)
            {
                // ToString reads the handle and names set so far, so the log shows how far
                // construction got.
                LogFailureWithContext(ToString(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                throw new Exception("Window class constructor failed for " + ToString(), ex);
            }
        }

        protected void LogFailure(Exception exception, ElvoRio.BFPublicEnums.BFLogModeEnum logMode = ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel = ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // All three logging helpers forward the caller information captured by the attributes,
            // so the log names the member that failed rather than the helper.
            dITI.wITl.VITc("Everything failed on '" + windowName + "' from CLASS " + ehG.zho.Ghz(GetInstanceId()), exception, logMode, logLevel, showAlertOnFail: true, trimDuplicateEntries: true, callerMemberName, callerFilePath, callerLineNumber);
        }

        protected void LogFailureWithContext(string message, Exception exception, ElvoRio.BFPublicEnums.BFLogModeEnum logMode = ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel = ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            dITI.wITl.VITc($"{message} [{windowName}] from CLASS [{ehG.zho.Ghz(GetInstanceId())}]", exception, logMode, logLevel, showAlertOnFail: true, trimDuplicateEntries: true, callerMemberName, callerFilePath, callerLineNumber);
        }

        protected void LogInfo(string message, ElvoRio.BFPublicEnums.BFLogModeEnum logMode = ElvoRio.BFPublicEnums.BFLogModeEnum.Info, ElvoRio.BFPublicEnums.BFLogLevelEnum logLevel = ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            dITI.wITl.VITc($"{message} [{windowName}] from CLASS [{ehG.zho.Ghz(GetInstanceId())}]", null, logMode, logLevel, showAlertOnFail: true, trimDuplicateEntries: true, callerMemberName, callerFilePath, callerLineNumber);
        }

        public bool IsMouseOverWindow()
        {
            // A hidden window never counts as being under the mouse.
            if (!IsVisible)
            {
                return false;
            }
            ElvoRio.BFRectangle absoluteBounds = GetAbsoluteBounds();
            // Compares the cursor position from WFT.nFX.vFH with the absolute bounds, so the check
            // also works for child windows.
            return absoluteBounds.Contains(WFT.nFX.vFH(true));
        }

        public bool IsMouseNearWindow(int margin)
        {
            if (!IsVisible)
            {
                return false;
            }
            // The margin is unscaled, and ScaleValue converts it before it is added to every side.
            // Example: bounds (100,100,200,50) with a margin that scales to 10 become
            // (90,90,220,70).
            var b = GetAbsoluteBounds();
            b.X -= ScaleValue(margin);
            b.Y -= ScaleValue(margin);
            b.Width += ScaleValue(margin) * 2;
            b.Height += ScaleValue(margin) * 2;
            return b.Contains(WFT.nFX.vFH(true));
        }

        public ElvoRio.BFPoint GetMousePositionInWindow()
        {
            // X and Y come from the cached bounds, which are screen coordinates for a top-level
            // window. Example: cursor at (500,300) and window at (400,250) give (100,50).
            ElvoRio.BFPoint result = WFT.nFX.vFH(true);
            result.X -= X;
            result.Y -= Y;
            return result;
        }

        /// <summary>
        /// Compares the current native thread id with the creating thread's id. Every choice in
        /// this class between calling directly and marshalling depends on this check.
        /// </summary>
        public bool IsOnWindowThread => nI1k.GetCurrentThreadID() == GetThreadId();

        /// <summary>
        /// True when the managed thread is in WaitSleepJoin. It is false when BFData.MIBO() is true
        /// or when an exception is thrown. WndProcHandlerDONOTUSE uses it to drop paint-type
        /// messages that arrive while the window thread sits inside a wait.
        /// </summary>
        public bool IsThreadCurrentlyBlocking
        {
            get
            {
                try
                {
                    LogIfNotOnCreationThread();
                    if (BFData.MIBO())
                    {
                        return false;
                    }
                    return System.Threading.Thread.CurrentThread.ThreadState == System.Threading.ThreadState.WaitSleepJoin;
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }
        }

        /// <summary>
        /// The Obsolete error flag makes direct calls through NativeWindowBase fail to compile.
        /// Calls through the IDisposable interface still reach this method and run the full
        /// teardown with callCloseWindow true.
        /// </summary>
        [Obsolete("WARNING: Do NOT call this method directly, it must be called on the same thread as it was created. Call CloseWindow instead.", true)]
        public void Dispose()
        {
            DisposeWorkerPRIVATE(callCloseWindow: true, isFromWmDestroyMessage: false);
        }

        /// <summary>
        /// Override point for subclass cleanup. It runs once, after the hover timer is disposed and
        /// before the Disposed event, while the handle is still valid.
        /// </summary>
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue DisposeWorker()
        {
            LogIfNotOnCreationThread();
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Shared teardown for CloseWindow, WM_CLOSE, WM_DESTROY and Dispose. callCloseWindow hides
        /// the window and calls HI46.iI4Y.fI4p with message 16 before destroying it.
        /// isFromWmDestroyMessage skips DestroyWindow because the system is already destroying the
        /// window.
        /// </summary>
        private void DisposeWorkerPRIVATE(bool callCloseWindow, bool isFromWmDestroyMessage)
        {
            try
            {
                LogIfNotOnCreationThread();
                // Unsubscribed first, before any of the checks below, so even a repeated call
                // removes the handler.
                App.fIKC -= ThemeOrLanguageOrDpiChangedBASE;
                using (BFData.hIKo.Lock("NativeWindowBase.Windows." + ClassName, null))
                {
                    if (BFData.PIKG.Contains(this))
                    {
                        BFData.PIKG.Remove(this);
                    }
                }
                // A zero handle means the window was never created or has already been torn down.
                // It is marked disposed and nothing native is touched.
                if (GetHandle() == IntPtr.Zero)
                {
                    SetDisposed(true);
                    LogInfo("HANDLE &WND WAS NULL ALREADY during destroy, so was never created, or its handle was somehow copied by a 3rd party or otherwise deleted early");
                    return;
                }
                // Reached when an earlier teardown set the disposed flag but threw before clearing
                // the handle.
                if (IsDisposed())
                {
                    LogInfo("Window was already disposed.");
                    return;
                }
                // Set before any callbacks, so messages that arrive during the rest of teardown
                // take the early IsDisposed path in the handler. That includes the WM_DESTROY
                // produced by DestroyWindow, which goes straight to default processing.
                SetDisposed(true);
                LogInfo("Destroying WND now...");
                // Hover tracking stops before subclass cleanup runs.
                STD.DTu.Dispose(ref mouseOverTimer);
                DisposeWorker();
                Disposed?.Invoke();
                // Only the IDisposable path passes true; CloseWindow and the message cases pass
                // false.
                if (callCloseWindow)
                {
                    HideWindow(false);
                    HI46.iI4Y.fI4p(false, GetHandle(), 16u, UIntPtr.Zero, IntPtr.Zero, FS5.cSh.QSM(5m));
                }
                // WM_DESTROY means destruction is already under way, so DestroyWindow is not
                // called a second time.
                if (!isFromWmDestroyMessage)
                {
                    ElvoRio.BFNativeMethods.DestroyWindow(GetHandle());
                }
                SetHandle(IntPtr.Zero);
                // The result of UnregisterClassW goes to ExceptionHelper.Hs0 together with a
                // failure message naming the class.
                Melvorix.ExceptionHelper.Hs0(ElvoRio.BFNativeMethods.UnregisterClassW(ClassName, ElvoRio.BFNativeMethods.GetModuleHandle(null)), "UnregisterClass failed for [" + ClassName + "]", "");
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
            finally
            {
                try
                {
                    // Runs on every path, including the early returns, so any loop started by
                    // PumpMessages is asked to exit whenever teardown is attempted.
                    messageLoop?.ExitThread();
                }
                catch (Exception a2)
                {
                    LogFailureWithContext("MessageLoop.ExitThread", a2, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        /// <summary>
        /// Hides the window first, then chooses by thread. On the window thread it tears down
        /// directly. From another thread it either waits up to waitForCloseMs through
        /// HI46.iI4Y.fI4p with message 16, or, for 0, posts WM_CLOSE and returns at once. Every
        /// path returns NotFromBaseCall, and reason is only logged.
        /// </summary>
        public virtual ElvoRio.BFPublicEnums.OverrideReturnValue CloseWindow(uint waitForCloseMs, string reason)
        {
            ElvoRio.BFPublicEnums.OverrideReturnValue result = default(ElvoRio.BFPublicEnums.OverrideReturnValue);
            try
            {
                if (GetHandle() == IntPtr.Zero)
                {
                    return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
                }
                LogInfo("CloseWindow called for " + reason, ElvoRio.BFPublicEnums.BFLogModeEnum.Info, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                // From another thread HideWindow queues the hide without waiting, so the window
                // may still be visible when this line returns.
                HideWindow(false);
                // A window that is disposed but still has a handle only logs a warning;
                // DisposeWorkerPRIVATE explains how that state arises.
                if (IsDisposed())
                {
                    LogInfo("CloseWindow called for " + reason, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    result = ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
                }
                else if (GetHandle() == IntPtr.Zero)
                {
                    result = ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
                }
                else if (IsOnWindowThread)
                {
                    DisposeWorkerPRIVATE(callCloseWindow: false, isFromWmDestroyMessage: false);
                    result = ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
                }
                else
                {
                    // A wait of 0 posts WM_CLOSE, which the window turns down when AllowClose is
                    // false.
                    if (waitForCloseMs > 0)
                    {
                        HI46.iI4Y.fI4p(false, GetHandle(), 16u, UIntPtr.Zero, IntPtr.Zero, FS5.cSh.OSi((decimal)waitForCloseMs));
                    }
                    else
                    {
                        HI46.iI4Y.PostMessage(false, GetHandle(), CIbs.WindowsMessage.WM_CLOSE, UIntPtr.Zero, IntPtr.Zero);
                    }
                    result = ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                result = ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
            }
            return result;
        }

        /// <summary>
        /// Blocks the calling thread, which must be the creating thread, inside Application.Run
        /// until DisposeWorkerPRIVATE calls ExitThread on the stored context. Calling it for a
        /// closed window, or while a loop is recorded, throws inside the try, so the error is only
        /// logged.
        /// </summary>
        public void PumpMessages()
        {
            try
            {
                LogIfNotOnCreationThread();
                if (GetHandle() == IntPtr.Zero)
                {
                    throw new Exception("Cannot run window message loop for closed window.");
                }
                if (messageLoop != null)
                {
                    throw new Exception("Message loop already running, CANNOT start two instances of message loop on same window!");
                }
                nI1k.CheckThreadApartmentForUI(windowName);
                LogInfo("PumpMessages() unblocked");
                messageLoop = new ApplicationContext();
                // The using disposes the context when Application.Run returns.
                using (ApplicationContext applicationContext = messageLoop)
                {
                    Application.Run(applicationContext);
                }
                LogInfo("Received exit message.");
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        public bool IsLayoutSuspended()
        {
            return layoutSuspension != null;
        }

        public bool GetCursorLocked()
        {
            return cursorLocked;
        }

        public void SetCursorLocked(bool value)
        {
            cursorLocked = value;
        }

        /// <summary>
        /// Flags shared by every setter and by LayoutSuspension.Dispose: never change the Z-order
        /// and never activate the window. SWP_NOREDRAW is added unless RedrawOnMove is true, and
        /// the partial setters add SWP_NOMOVE or SWP_NOSIZE on top.
        /// </summary>
        private ElvoRio.BFNativeEnums.SetWindowPosFlags GetSetWindowPosFlags()
        {
            if (GetRedrawOnMove())
            {
                return ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOZORDER | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER;
            }
            return ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOZORDER | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOREDRAW | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOACTIVATE | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOOWNERZORDER;
        }

        private ElvoRio.BFRectangle GetStoredBounds()
        {
            return storedBounds;
        }

        private void SetStoredBounds(ElvoRio.BFRectangle value)
        {
            storedBounds = value;
        }

        private ElvoRio.BFRectangle GetPreviousBounds()
        {
            return previousBounds;
        }

        private void SetPreviousBounds(ElvoRio.BFRectangle value)
        {
            previousBounds = value;
        }

        /// <summary>
        /// The getter returns the cache, not a live query, so it can lag behind moves made by other
        /// code until WM_WINDOWPOSCHANGED is handled. GetActualSize asks the system instead.
        /// </summary>
        public ElvoRio.BFRectangle Bounds
        {
            get
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero)
                    {
                        return ElvoRio.BFRectangle.Empty;
                    }
                    return GetStoredBounds();
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return ElvoRio.BFRectangle.Empty;
                }
            }
            set
            {
                try
                {
                    // Equal bounds are ignored, so assigning the current value never reaches the
                    // system. A zero handle discards the value without caching it.
                    if (GetHandle() == IntPtr.Zero || Bounds == value)
                    {
                        return;
                    }
                    // Cached before the native call, so a suspended layout still remembers the
                    // target. Any WM_WINDOWPOSCHANGED that follows writes back what the system
                    // actually applied.
                    SetStoredBounds(value);
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), value.X, value.Y, value.Width, value.Height, GetSetWindowPosFlags(), "NativeWindowBase.set_Bounds", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public ElvoRio.BFSize Size
        {
            get
            {
                return Bounds.Size;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Bounds.Size == value)
                    {
                        return;
                    }
                    // Keeps the cached location. SWP_NOMOVE in the call below makes the system
                    // ignore the 0,0 position arguments.
                    SetStoredBounds(new ElvoRio.BFRectangle(GetStoredBounds().X, GetStoredBounds().Y, value.Width, value.Height));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), 0, 0, value.Width, value.Height, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE, "NativeWindowBase.set_Size", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public ElvoRio.BFSize GetActualSize()
        {
            // Asks the system through gIoh.tIoP instead of the cache and returns Empty when that
            // query fails.
            if (gIoh.tIoP(GetHandle(), out ElvoRio.BFRectangle Item))
            {
                return Item.Size;
            }
            return ElvoRio.BFSize.Empty;
        }

        public int Width
        {
            get
            {
                return Size.Width;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Size.Width == value)
                    {
                        return;
                    }
                    // The native call below reads Size.Height from the cache, which already holds
                    // the new width, so changing the width keeps the cached height.
                    SetStoredBounds(new ElvoRio.BFRectangle(GetStoredBounds().X, GetStoredBounds().Y, value, GetStoredBounds().Height));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), 0, 0, value, Size.Height, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE, "NativeWindowBase.set_Width", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public int GetHalfWidth()
        {
            return Size.WidthHalf;
        }

        public int Height
        {
            get
            {
                return Size.Height;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Size.Height == value)
                    {
                        return;
                    }
                    // The native call below reads Size.Width from the updated cache, so changing
                    // the height keeps the cached width.
                    SetStoredBounds(new ElvoRio.BFRectangle(GetStoredBounds().X, GetStoredBounds().Y, GetStoredBounds().Width, value));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), 0, 0, Size.Width, value, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE, "NativeWindowBase.set_Height", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public int GetHalfHeight()
        {
            return Size.HeightHalf;
        }

        public ElvoRio.BFPoint Location
        {
            get
            {
                return Bounds.Location;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Bounds.Location == value)
                    {
                        return;
                    }
                    // SWP_NOSIZE in the call below makes the system ignore the 0,0 size arguments.
                    SetStoredBounds(new ElvoRio.BFRectangle(value.X, value.Y, GetStoredBounds().Width, GetStoredBounds().Height));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), value.X, value.Y, 0, 0, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE, "NativeWindowBase.set_Location", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public int X
        {
            get
            {
                return Location.X;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Location.X == value)
                    {
                        return;
                    }
                    // The native call below takes Y from the cache, which already holds the new X,
                    // so only the horizontal position changes.
                    SetStoredBounds(new ElvoRio.BFRectangle(value, GetStoredBounds().Y, GetStoredBounds().Width, GetStoredBounds().Height));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), value, Location.Y, 0, 0, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE, "NativeWindowBase.set_X", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        public int Y
        {
            get
            {
                return Location.Y;
            }
            set
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero || Location.Y == value)
                    {
                        return;
                    }
                    // The native call below takes X from the cache, which already holds the new Y,
                    // so only the vertical position changes.
                    SetStoredBounds(new ElvoRio.BFRectangle(GetStoredBounds().X, value, GetStoredBounds().Width, GetStoredBounds().Height));
                    if (!IsLayoutSuspended())
                    {
                        gIoh.gIGp(GetHandle(), Location.X, value, 0, 0, GetSetWindowPosFlags() | ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE, "NativeWindowBase.set_Y", out var _, ElvoRio.BFPublicEnums.BFSetWindowPosAdjustForBordersEnum.DoNotAdjustForOutsideBorders, ElvoRio.BFPublicEnums.BFSetWindowPosForceNonContextCallEnum.NoContextSwitchingNOTRECOMMENDED, ErrorIfFailed: true);
                    }
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
            }
        }

        private ElvoRio.BFSize GetMinimumSizeValue()
        {
            return minimumSize;
        }

        private void SetMinimumSizeValue(ElvoRio.BFSize value)
        {
            minimumSize = value;
        }

        public ElvoRio.BFSize GetMinimumSize()
        {
            return GetMinimumSizeValue();
        }

        public void SetMinimumSize(ElvoRio.BFSize value)
        {
            // The current size grows at once to meet a positive limit. Example: a minimum width of
            // 300 that scales to 450 turns a 400-wide window into 450, while a height of 0 leaves
            // Height alone. The stored limit then restricts user resizing through
            // WM_GETMINMAXINFO.
            if (value.Width > 0)
            {
                if (Width < ScaleValue(value.Width))
                {
                    Width = ScaleValue(value.Width);
                }
            }
            if (value.Height > 0)
            {
                if (Height < ScaleValue(value.Height))
                {
                    Height = ScaleValue(value.Height);
                }
            }
            // Stored last and unscaled. GetScaledMinimumSize scales it again on every read, so it
            // follows later monitor changes.
            SetMinimumSizeValue(value);
        }

        public ElvoRio.BFSize GetScaledMinimumSize()
        {
            return ScaleSize(GetMinimumSizeValue());
        }

        private ElvoRio.BFSize GetMaximumSizeValue()
        {
            return maximumSize;
        }

        private void SetMaximumSizeValue(ElvoRio.BFSize value)
        {
            maximumSize = value;
        }

        public ElvoRio.BFSize GetMaximumSize()
        {
            return GetMaximumSizeValue();
        }

        public void SetMaximumSize(ElvoRio.BFSize value)
        {
            // The current size shrinks at once to meet a positive limit. Example: a maximum width
            // of 800 that scales to 1000 turns a 1200-wide window into 1000 and leaves a 900-wide
            // window alone.
            if (value.Width > 0)
            {
                if (Width > ScaleValue(value.Width))
                {
                    Width = ScaleValue(value.Width);
                }
            }
            if (value.Height > 0)
            {
                if (Height > ScaleValue(value.Height))
                {
                    Height = ScaleValue(value.Height);
                }
            }
            SetMaximumSizeValue(value);
        }

        public ElvoRio.BFSize GetScaledMaximumSize()
        {
            return ScaleSize(GetMaximumSizeValue());
        }

        /// <summary>
        /// The three change hooks run on the window thread from WM_WINDOWPOSCHANGED after the cache
        /// is updated. They run in the order bounds, location, size, and each only when its part
        /// changed.
        /// </summary>
        protected virtual void OnBoundsChanged()
        {
        }

        protected virtual void OnLocationChanged()
        {
        }

        protected virtual void OnSizeChanged()
        {
        }

        public bool IsVisible
        {
            get
            {
                // Asks the system each time. It is false for a zero handle and when an exception
                // is thrown.
                try
                {
                    if (GetHandle() == IntPtr.Zero)
                    {
                        return false;
                    }
                    return gIoh.IsWindowVisibleSimple(GetHandle());
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }
        }

        public bool IsCurrentlyFocused
        {
            get
            {
                try
                {
                    if (GetHandle() == IntPtr.Zero)
                    {
                        return false;
                    }
                    if (!IsVisible)
                    {
                        return false;
                    }
                    // Compares the foreground window with what gIoh.UIoq returns for this handle,
                    // not with the handle itself.
                    return gIoh.GetForegroundWindow(errorIfFailed: true) == gIoh.UIoq(GetHandle(), GetHandle());
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }
        }

        public bool IsWindowTopMost
        {
            get
            {
                try
                {
                    if (GetHandle() != IntPtr.Zero)
                    {
                        // Reads the WS_EX_TOPMOST bit of the live window's extended style.
                        return FIb3.VIb5.RIbk(GetHandle(), ElvoRio.BFPublicEnums.BFWindowStyleEx.WS_EX_TOPMOST);
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    return false;
                }
            }
        }

        public virtual void HideWindow(bool forceHideEvenIfNotVisible = false)
        {
            try
            {
                if (GetHandle() == IntPtr.Zero)
                {
                    return;
                }
                // Only a visible window is hidden unless forceHideEvenIfNotVisible is set. From
                // another thread the hide is queued through InvokeOnWindowThreadNoWait and happens
                // later.
                if (forceHideEvenIfNotVisible || IsVisible)
                {
                    if (IsOnWindowThread)
                    {
                        HideWindowOnThread();
                    }
                    else
                    {
                        InvokeOnWindowThreadNoWait(HideWindowOnThread);
                    }
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
            finally
            {
                try
                {
                    Hidden?.Invoke();
                }
                catch (Exception a2)
                {
                    dITI.wITl.VITc("NativeWindowBase.HideWindow.OnHidden", a2, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                }
            }
        }

        public virtual void FocusWindow()
        {
            try
            {
                // Hidden windows are never focused. restoreIfMinimized false leaves a minimized
                // window minimized.
                if (GetHandle() != IntPtr.Zero && IsVisible)
                {
                    gIoh.FocusWindow(App, GetHandle(), restoreIfMinimized: false, "NativeWindowBase.FocusWindow", false, false);
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        public ElvoRio.BFPoint PointToClient(ElvoRio.BFPoint point)
        {
            try
            {
                if (GetHandle() == IntPtr.Zero)
                {
                    return ElvoRio.BFPoint.Empty;
                }
                ElvoRio.BFNativeStructs.POINT lpPoints = new ElvoRio.BFNativeStructs.POINT(point.X, point.Y);
                // A zero source handle means the point is read as screen coordinates. Example:
                // screen point (500,300) with the client origin at (400,250) maps to (100,50).
                ElvoRio.BFNativeMethods.MapWindowPoints(IntPtr.Zero, GetHandle(), ref lpPoints, 1u);
                return lpPoints.ToBFPoint();
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return ElvoRio.BFPoint.Empty;
            }
        }

        public ElvoRio.BFRectangle GetAbsoluteBounds()
        {
            if (GetHandle() == IntPtr.Zero)
            {
                return ElvoRio.BFRectangle.Empty;
            }
            // A window without a managed parent, or without the WS_CHILD style, returns the cached
            // bounds. Those are screen coordinates for a top-level window.
            if (GetParentWindow() == null)
            {
                return Bounds;
            }
            if (!FIb3.VIb5.YIbM(GetHandle(), ElvoRio.BFPublicEnums.BFWindowStyle.WS_CHILD__CHILDWINDOW))
            {
                return Bounds;
            }
            // Only real child windows query the live screen rectangle through gIoh.IIot. A failed
            // query throws rather than returning an empty rectangle.
            if (gIoh.IIot(GetHandle(), out System.Drawing.Rectangle Item))
            {
                return wiC.RiD.Dis(Item);
            }
            throw new Exception("Somehow error getting window ABSOLUTE pos, was it closed? " + ToString());
        }

        public string GetWindowText()
        {
            if (GetHandle() == IntPtr.Zero)
            {
                return "";
            }
            // Returns an empty string both for a zero handle and when the query fails.
            if (gIoh.IIoe(GetHandle(), out string Item))
            {
                return Item;
            }
            return "";
        }

        public bool SetWindowText(string text)
        {
            try
            {
                // Null text, or a zero handle, returns false without touching the window.
                if (GetHandle() != IntPtr.Zero && text != null)
                {
                    return gIoh.SetWindowText(GetHandle(), text);
                }
                return false;
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }

        public bool SetWindowIcon(nint icon, bool bigIcon)
        {
            // Sends message 128 with wParam 1 for the big icon and 0 for the small one, waiting up
            // to FS5.cSh.OSi(5000m). The result is that of the send, not whether the icon changed.
            if (bigIcon)
            {
                return HI46.iI4Y.SendMessageWithTimeout(false, GetHandle(), 128u, new UIntPtr(1u), icon, FS5.cSh.OSi(5000m), out var _);
            }
            return HI46.iI4Y.SendMessageWithTimeout(false, GetHandle(), 128u, new UIntPtr(0u), icon, FS5.cSh.OSi(5000m), out var _);
        }

        public bool WaitForWindowToClose(uint timeoutMS)
        {
            try
            {
                // Waits until the disposed flag is set, pumping with Application.DoEvents so that
                // closing messages for this thread's windows are handled while it loops. A timeout
                // of 0 waits with no limit.
                LogIfNotOnCreationThread();
                pI31.fI3k clock = new pI31.fI3k(true, "");
                while (!IsDisposed())
                {
                    // clock.WI3p(timeoutMS) is consulted only when a timeout was given.
                    if (timeoutMS > 0 && clock.WI3p(timeoutMS))
                    {
                        break;
                    }
                    Application.DoEvents();
                    nI1k.Sleep(25u);
                }
                // The result is the disposed flag at exit, so a teardown that finishes just as the
                // timeout expires still reports true.
                return IsDisposed();
            }
            catch (Exception ex)
            {
                LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return false;
            }
        }

        private void TimerIsMouseOverCallback()
        {
            try
            {
                // Leave detection: each tick compares the cursor with the window bounds and forces
                // a leave once the cursor is outside.
                if (!IsMouseOverWindow())
                {
                    ForceMouseLeaveDONOTUSE();
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// Clears all three button flags, calls WndProcMouseLeave only if the window was hovered,
        /// and stops the timer. Callers are the timer and a sibling taking over hover under a
        /// layered parent.
        /// </summary>
        internal void ForceMouseLeaveDONOTUSE()
        {
            try
            {
                SetLeftButtonDown(false);
                SetRightButtonDown(false);
                SetMiddleButtonDown(false);
                if (IsMouseHovered)
                {
                    // The setter returns early for false and does not touch the timer, so the
                    // explicit Stop below is what ends timing.
                    IsMouseHovered = false;
                    WndProcMouseLeave();
                }
                mouseOverTimer?.Stop();
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        private void MakeWindowCornersRoundedIfNeededDONOTUSE(bool forceSet)
        {
            try
            {
                if (GetHandle() == IntPtr.Zero)
                {
                    return;
                }
                // Example: radius 8 that scales to 12 on a 300x200 window builds a 301x201 region
                // with 12 as both corner values. With the same radius and size on the next call,
                // nothing is done.
                int num = ScaleValue(GetCornerRadius());
                if (num == lastCornerRadius && Size == lastRoundedSize)
                {
                    return;
                }
                // Without forceSet a zero radius never installs a region, which is why the
                // constructor and WM_WINDOWPOSCHANGED calls leave square windows alone.
                if (!forceSet && num == 0)
                {
                    return;
                }
                lastCornerRadius = num;
                lastRoundedSize = Size;
                using (TI3T.aI3X region = new TI3T.aI3X(bGDI: false, 0, 0, Width + 1, Height + 1, num, num))
                {
                    // bRedraw false: the system does not repaint the window for this region
                    // change.
                    ElvoRio.BFNativeMethods.SetWindowRgn(GetHandle(), region.pI3g, bRedraw: false);
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
            }
        }

        /// <summary>
        /// In this class it runs only when the initial-update message posted by the constructor is
        /// handled; the WM_DPICHANGED case does not call it.
        /// </summary>
        protected virtual Task OnDpiChangedAsync()
        {
            return Task.CompletedTask;
        }

        public int ScaleValue(int value, bool round = true)
        {
            // Scales through the process-wide BFData.YIBH() helper with this window's no-split
            // monitor. nI9c windows never get a monitor set here, so they scale with whatever the
            // field holds.
            return BFData.YIBH().IUE(GetMonitor(), value, round);
        }

        public ElvoRio.BFSize ScaleSize(ElvoRio.BFSize value, bool round = true)
        {
            return BFData.YIBH().UUU(GetMonitor(), value, round);
        }

        /// <summary>
        /// Example: var a = SuspendLayout(); var b = SuspendLayout(); b is the same object as a, so
        /// whichever token is disposed first ends the suspension.
        /// </summary>
        public LayoutSuspension SuspendLayout()
        {
            if (layoutSuspension != null)
            {
                return layoutSuspension;
            }
            return layoutSuspension = new LayoutSuspension(this);
        }

        /// <summary>
        /// Handles the application-wide fIKC event and is also called from WM_DPICHANGED. Since the
        /// event may fire on any thread, the work is queued to the window thread without waiting. A
        /// closed or disposed window throws inside the try, so that case is only logged.
        /// </summary>
        internal void ThemeOrLanguageOrDpiChangedBASE()
        {
            try
            {
                if (GetHandle() == IntPtr.Zero || IsDisposed())
                {
                    throw new Exception("Window native handle MISSING from WindowClassBase.ThemeOrLanguageOrDpiChangedBASE");
                }
                InvokeOnWindowThreadNoWait(ApplyThemeOrLanguageOrDpiChange);
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
            }
        }

        /// <summary>
        /// Recomputes both monitors from the absolute bounds, falling back to the primary monitor
        /// when none matches. It runs in the constructor, on each size or move in
        /// WM_WINDOWPOSCHANGED, and before each theme or DPI refresh.
        /// </summary>
        private void SetMonitorsForScalingBasedOnBounds()
        {
            try
            {
                if (this is nI9c)
                {
                    return;
                }
                // Bounds equal to LayeredWindowBase.BIAk are skipped and the previous monitors
                // stay in place.
                if (GetAbsoluteBounds() == LayeredWindowBase.BIAk)
                {
                    return;
                }
                SetMonitor(App.NIsy().GetMonitor(GetAbsoluteBounds().ToSystemDrawingRectangle(), rectMatchBoundsExact: false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.NoSplits) ?? throw new Exception("Impossible for PrimaryMonitor lookup to fail"));
                SetMonitorWithSplits(App.NIsy().GetMonitor(GetAbsoluteBounds().ToSystemDrawingRectangle(), rectMatchBoundsExact: false, ElvoRio.BFPublicEnums.BFMonitorNoMatchModeEnum.Primary, ElvoRio.BFPublicEnums.BFGetMonitorsSplitsModeEnum.WithSplitsIfNeeded) ?? throw new Exception("Impossible for PrimaryMonitor lookup to fail"));
                // dpiScale is seeded only while it is still zero, so after the first monitor is
                // found only WM_DPICHANGED changes it.
                if (GetDpiScale() == decimal.Zero)
                {
                    SetDpiScale(GetMonitor().BIgo());
                }
                // Children of a LayeredWindowBase share the parent's monitors, so they scale the same way as
                // their parent.
                if (this is LayeredWindowBase layeredWindow)
                {
                    foreach (LayeredWindowBase item in layeredWindow.NI0u())
                    {
                        item.SetMonitor(GetMonitor());
                        item.SetMonitorWithSplits(GetMonitorWithSplits());
                    }
                }
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
            }
        }

        public void LogIfNotOnCreationThread([CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Only warns. The call is neither blocked nor marshalled, so the caller goes on
            // running on the wrong thread.
            if (!IsOnWindowThread)
            {
                dITI.wITl.VITc($"[{windowName}] !! WARNING TO DEVELOPER! You called method \"{dITI.wITl.DITX(callerMemberName, callerFilePath, callerLineNumber)}\" from the wrong thread (\"{nI1k.GetCurrentThreadName()}\" instead of \"{ThreadName}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
            }
        }

        public void TraceCall([CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
        }

        public override string ToString()
        {
            // Used in many log and exception texts, including the constructor's catch, so it has
            // to work when the handle is zero and the names are still empty.
            return $"{s5L.D5Q.ToStringBF(GetHandle())} hWND [{windowName}] {ClassName}";
        }

        public virtual void GetDebugInfo(dRk.NRm section)
        {
            try
            {
                section.lRp("InvokeCounter", invokeCounter);
                // PendingInvokes.Count counts entries added but not yet taken by the window thread
                // or removed after a failed send.
                section.URw("PendingInvokes.Count", pendingInvokes.Count);
                section.lRp("ThreadId", GetThreadId());
                section.SNX("ThreadName", ThreadName);
                section.SNX("CurrentThreadName", nI1k.GetCurrentThreadName());
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("", a, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                section.SNX("Error", Melvorix.ExceptionHelper.Es9(a, false, true, true, 0));
            }
        }

        // Keys are passed through wParam and matched by pendingInvokes. The counter starts at 1
        // and is incremented before use, so the first key is 2. Once it passes 1,000,000 it is
        // reset to 1 and the next key is 2 again, so keys stay in the range 2 to 1,000,001 and 0
        // is never used. The lock keeps two callers from taking the same key.
        private uint NextInvokeKey()
        {
            lock (pendingInvokes)
            {
                if (invokeCounter > 1000000u)
                {
                    invokeCounter = 1u;
                }
                invokeCounter++;
                return invokeCounter;
            }
        }

        /// <summary>
        /// On the window thread the delegate runs inline before this method returns; otherwise it
        /// is queued by key. Every error, including an exception from an inline call, is logged and
        /// not rethrown.
        /// </summary>
        public void InvokeOnWindowThreadNoWait(KEiY method, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                if (IsOnWindowThread)
                {
                    method();
                    return;
                }
                if (GetHandle() == IntPtr.Zero)
                {
                    throw new Exception("Cannot call InvokeOnWindowThreadNoWait with WindowHandle = null");
                }
                uint key = NextInvokeKey();
                // The entry must exist before the message is sent, because the window thread may
                // handle it at once.
                if (!pendingInvokes.TryAdd(key, (method, $"{callerMemberName}:{o5T.t5X.e52(callerLineNumber, null)}@{callerFilePath}")))
                {
                    throw new Exception("TryAdd failed for InvokeOnWindowThreadNoWait Key = [" + vyB.xys.hyK(key, null));
                }
                // SendNotifyMessage returns without waiting when the window belongs to another
                // thread; the same-thread case was handled inline above. If sending fails, the
                // entry is removed so it cannot pile up.
                if (!HI46.iI4Y.SendNotifyMessage(false, GetHandle(), invokeNoWaitMessageId, new UIntPtr(key), IntPtr.Zero))
                {
                    pendingInvokes.TryRemove(key, out _);
                    throw new Exception("InvokeOnWindowThreadNoWait: SendNotifyMessage failed");
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"InvokeOnWindowThreadNoWait failed for {callerMemberName}:{o5T.t5X.e52(callerLineNumber, null)}@{callerFilePath}", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
            }
        }

        /// <summary>
        /// Turns the false result of InvokeOnWindowThreadWithWait into an exception; the underlying
        /// failure has already been logged there.
        /// </summary>
        public void InvokeOnWindowThreadWithWaitOrThrow(cSh timeout, KEiY method, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            if (!InvokeOnWindowThreadWithWait(timeout, method, callerMemberName, callerFilePath, callerLineNumber))
            {
                throw new Exception("Invoke failed");
            }
        }

        /// <summary>
        /// Blocks the caller until the window thread has run the delegate or the timeout passes. It
        /// returns true after an inline run on the window thread, and false after logging any
        /// failure, including an exception from an inline run.
        /// </summary>
        public bool InvokeOnWindowThreadWithWait(cSh timeout, KEiY method, [CallerMemberName] string callerMemberName = "", [CallerFilePath] string callerFilePath = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                if (IsOnWindowThread)
                {
                    method();
                    return true;
                }
                if (GetHandle() == IntPtr.Zero)
                {
                    throw new Exception("Cannot call InvokeOnWindowThreadWithWait with WindowHandle = null");
                }
                uint key = NextInvokeKey();
                if (!pendingInvokes.TryAdd(key, (method, $"{callerMemberName}:{o5T.t5X.e52(callerLineNumber, null)}@{callerFilePath}")))
                {
                    throw new Exception("TryAdd failed for InvokeOnWindowThreadWithWait Key = [" + vyB.xys.hyK(key, null));
                }
                // The message result is discarded, so an exception inside the delegate on the
                // window thread is logged there and this still returns true.
                if (HI46.iI4Y.SendMessageWithTimeout(false, GetHandle(), invokeWithWaitMessageId, new UIntPtr(key), IntPtr.Zero, timeout, out var _))
                {
                    return true;
                }
                // After a failed or timed-out send the entry is removed. If the window thread
                // handles the message later, it finds no entry, logs a failure and does not run
                // the delegate.
                pendingInvokes.TryRemove(key, out _);
                throw new Exception("InvokeOnWindowThreadWithWait: SendMessageWithTimeout failed");
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"InvokeOnWindowThreadWithWait failed for \"{ToString()}\".{callerMemberName}:{o5T.t5X.e52(callerLineNumber, null)}@{callerFilePath}", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                return false;
            }
        }

        /// <summary>
        /// Runs on the window thread for both invoke messages. It takes the entry for the key in
        /// wParam and runs it, returning 1 on success and 0 when the key is missing or the delegate
        /// throws. Removal comes before the call, so each key runs its delegate at most once.
        /// </summary>
        private nint InvokeOnWindowProcessFromWndProc(nuint wParam)
        {
            string Item = "";
            try
            {
                // Only the low 32 bits of wParam are kept, matching the uint keys the senders put
                // there.
                uint num = (uint)wParam;
                if (!pendingInvokes.TryRemove(num, out var Item2))
                {
                    throw new Exception("Server: Invoke call with no Hashtable data! Key = " + vyB.xys.hyK(num, null));
                }
                Item = Item2.Item2;
                Item2.Item1();
                return new IntPtr(1);
            }
            catch (Exception a)
            {
                dITI.wITl.VITc("Everything failed running InvokeOnWindowProcessFromWndProc: " + Item, a, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                return new IntPtr(0);
            }
        }

        /// <summary>
        /// Fallback for messages without a specific hook and for several switch cases. Overrides
        /// can intercept them, and any exception is logged and answered with 0 instead of default
        /// processing.
        /// </summary>
        protected virtual nint WndProcWorker(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
        {
            try
            {
                return WndProcWorkerBASE(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
            }
            catch (Exception ex)
            {
                LogFailure(ex, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Runs after the base has written the scaled limits into the MINMAXINFO at lParam, so
        /// overrides see those values and can change them.
        /// </summary>
        protected virtual nint WndProcGetMinMaxInfo(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
        }

        /// <summary>
        /// Runs after the cache, monitors, change callbacks and corner region have been updated for
        /// this message.
        /// </summary>
        protected virtual nint WndProcWindowPosChanged(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParam, lParam, allowCallsToDefWindowProc);
        }

        /// <summary>
        /// Receives the client point decoded from lParam and whether this move is the hover entry.
        /// Its return value is ignored and the message always answers 0.
        /// </summary>
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue WndProcMouseMove(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPoint pointClient, bool isEntering)
        {
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Called by ForceMouseLeaveDONOTUSE, from the hover timer or a sibling's hover entry, and
        /// not by any system leave message.
        /// </summary>
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue WndProcMouseLeave()
        {
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Receives the delta in whole 120-unit steps plus the screen position. Its return value is
        /// ignored and default processing always follows.
        /// </summary>
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue WndProcMouseWheel(int wheelDelta, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum virtualKeys, int mouseScreenX, int mouseScreenY, nuint wParamRaw, nint lParamRaw)
        {
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Client button hooks receive wParam reinterpreted as key flags and the client point
        /// decoded from lParam; the base versions forward the raw values to WndProcWorkerBASE.
        /// </summary>
        protected virtual nint WndProcLButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcLButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcLButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcRButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcRButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcRButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcMButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcMButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcMButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags, ElvoRio.BFPoint pointClient, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        /// <summary>
        /// Non-client button hooks receive wParam as the hit-test value and lParam decoded as a
        /// screen point.
        /// </summary>
        protected virtual nint WndProcNcLButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcLButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcLButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcRButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcRButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcRButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcMButtonDown(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcMButtonUp(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcNcMButtonDoubleClick(nint hwnd, CIbs.WindowsMessage message, nuint wParamRaw, nint lParamRaw, ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTestResult, ElvoRio.BFPoint pointScreen, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, wParamRaw, lParamRaw, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcKeyDown(nint hwnd, CIbs.WindowsMessage message, ElvoRio.BFNativeEnums.VirtualKeysEnum wParamVK, nint lParam, bool allowCallsToDefWindowProc)
        {
            // The virtual key is cast back to a number, so default processing receives the
            // original wParam.
            return WndProcWorkerBASE(hwnd, message, new UIntPtr((uint)wParamVK), lParam, allowCallsToDefWindowProc);
        }

        protected virtual nint WndProcKeyUp(nint hwnd, CIbs.WindowsMessage message, ElvoRio.BFNativeEnums.VirtualKeysEnum wParamVK, nint lParam, bool allowCallsToDefWindowProc)
        {
            return WndProcWorkerBASE(hwnd, message, new UIntPtr((uint)wParamVK), lParam, allowCallsToDefWindowProc);
        }

        /// <summary>
        /// First override point for each message past the registered ids. A non-zero out value is
        /// returned at once and skips MessageHook and the switch; the return value itself is
        /// ignored.
        /// </summary>
        protected virtual ElvoRio.BFPublicEnums.OverrideReturnValue WndProcMessageReceived(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, out nint overrideReturnValueStopProcessingReturnRightAway)
        {
            overrideReturnValueStopProcessingReturnRightAway = IntPtr.Zero;
            return ElvoRio.BFPublicEnums.OverrideReturnValue.NotFromBaseCall;
        }

        /// <summary>
        /// Fire-and-forget: the handler that calls this returns before OnDpiChangedAsync finishes
        /// unless the task is already complete.
        /// </summary>
        private async void RefreshAfterDpiUpdate()
        {
            await OnDpiChangedAsync();
        }

        /// <summary>
        /// Entry point stored in the window class. Native messages always allow child redirection
        /// and default processing; redirected copies enter WndProcHandlerDONOTUSE directly with
        /// default processing turned off.
        /// </summary>
        private nint WndProc(nint hwnd, uint msgID, nuint wParam, nint lParam)
        {
            return WndProcHandlerDONOTUSE(hwnd, msgID, wParam, lParam, allowRedirectToChildMessages: true, allowCallsToDefWindowProc: true);
        }

        /// <summary>
        /// Order per message: a disposed window goes straight to default processing; blocked-thread
        /// checks; the initial-update and invoke ids; WndProcMessageReceived; MessageHook; then the
        /// switch. Any exception answers 0.
        /// </summary>
        internal nint WndProcHandlerDONOTUSE(nint hwnd, uint msgID, nuint wParam, nint lParam, bool allowRedirectToChildMessages, bool allowCallsToDefWindowProc)
        {
            try
            {
                CIbs.WindowsMessage windowsMessage = (CIbs.WindowsMessage)msgID;
                if (IsDisposed())
                {
                    // Once teardown has started no hooks run, so subclasses never see messages,
                    // WM_DESTROY included, on a disposed instance.
                    return WndProcWorkerBASE(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                }
                SYTETOR.WFj.Add("WndProc [" + windowName + "] " + ehG.zho.Ghz(GetInstanceId()));
                // Paint, print-client and setting-change messages that arrive while the thread
                // sits in a wait are answered with 0 unprocessed.
                if (windowsMessage == CIbs.WindowsMessage.WM_PAINT || windowsMessage == CIbs.WindowsMessage.WM_PRINTCLIENT || windowsMessage == CIbs.WindowsMessage.WM_SETTINGCHANGE_DONOTUSE)
                {
                    if (IsThreadCurrentlyBlocking)
                    {
                        LogInfo($"Message {windowsMessage.ToString()} received while the thread is blocked; wParam = {Wma.tme.dkI(wParam)} ; lParam = {Wma.tme.Skl(lParam)} ; Thread = {nI1k.GetCurrentThreadName()} ; Window thread = {ThreadName}", ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                        return IntPtr.Zero;
                    }
                }
                // The registered ids are compared with if statements because their values are only
                // known at run time and cannot be switch case labels.
                if (msgID == initialUpdateMessageId)
                {
                    RefreshAfterDpiUpdate();
                    return IntPtr.Zero;
                }
                if (invokeNoWaitMessageId > 0 && msgID == invokeNoWaitMessageId)
                {
                    return InvokeOnWindowProcessFromWndProc(wParam);
                }
                if (invokeWithWaitMessageId > 0 && msgID == invokeWithWaitMessageId)
                {
                    return InvokeOnWindowProcessFromWndProc(wParam);
                }
                // For other messages the blocked state is only logged, and only when
                // ExceptionHelper.ksJ() is true.
                if (Melvorix.ExceptionHelper.ksJ() && IsThreadCurrentlyBlocking)
                {
                    LogInfo($"Message {windowsMessage.ToString()} received during a blocking call; wParam = {Wma.tme.dkI(wParam)} ; lParam = {Wma.tme.Skl(lParam)} ; Thread = {nI1k.GetCurrentThreadName()} ; Window thread = {ThreadName}", ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
                WndProcMessageReceived(hwnd, windowsMessage, wParam, lParam, out nint overrideResult);
                // Zero means continue, so a hook cannot give 0 as its final answer.
                if (overrideResult != IntPtr.Zero)
                {
                    return overrideResult;
                }
                MessageHook?.Invoke(hwnd, windowsMessage, wParam, lParam, out overrideResult);
                if (overrideResult != IntPtr.Zero)
                {
                    return overrideResult;
                }
                // Decoded once for every case. Only the messages that use each form read it: key
                // flags for client buttons, the hit-test value for non-client buttons.
                ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum keyFlags = (ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum)(int)wParam;
                ElvoRio.BFPublicEnums.BFHitTestResultEnum hitTest = (ElvoRio.BFPublicEnums.BFHitTestResultEnum)(int)wParam;
                // The two coordinates of lParam, which are client coordinates for client button
                // messages and screen coordinates for non-client ones.
                ElvoRio.BFPoint lParamPoint = new ElvoRio.BFPoint(gILf.rILN.BILe(lParam), gILf.rILN.YIL8(lParam));
                switch (windowsMessage)
                {
                    case CIbs.WindowsMessage.WM_NCHITTEST:
                        // Zones are tested only when the point, which arrives in screen
                        // coordinates, lies inside the rectangle from gIoh.WIo8. Otherwise the
                        // case falls through to HitTestAsClient.
                        if ((IsDraggable || IsResizable) && gIoh.WIo8(GetHandle(), out ElvoRio.BFRectangle windowRect))
                        {
                            int mouseX = gILf.rILN.BILe(lParam);
                            int mouseY = gILf.rILN.YIL8(lParam);
                            if (windowRect.Contains(mouseX, mouseY))
                            {
                                if (IsResizable)
                                {
                                    // Top band, within 10 pixels of the top. Example with rect
                                    // (100,100)-(400,300): point (105,105) is also near the left
                                    // and gives 13, (250,105) gives 12, and (395,105) gives 14.
                                    if (mouseY <= windowRect.Top + 10)
                                    {
                                        if (mouseX <= windowRect.Left + 10)
                                        {
                                            return new IntPtr(13);
                                        }
                                        if (mouseX < windowRect.Right - 10)
                                        {
                                            return new IntPtr(12);
                                        }
                                        return new IntPtr(14);
                                    }
                                    // The bottom band mirrors the top with 16, 15 and 17. Between
                                    // the bands, the left and right 10-pixel edges give 10 and 11.
                                    if (mouseY >= windowRect.Bottom - 10)
                                    {
                                        if (mouseX <= windowRect.Left + 10)
                                        {
                                            return new IntPtr(16);
                                        }
                                        if (mouseX < windowRect.Right - 10)
                                        {
                                            return new IntPtr(15);
                                        }
                                        return new IntPtr(17);
                                    }
                                    if (mouseX <= windowRect.Left + 10)
                                    {
                                        return new IntPtr(10);
                                    }
                                    if (mouseX >= windowRect.Right - 10)
                                    {
                                        return new IntPtr(11);
                                    }
                                }
                                // Reached for interior points, or for any point in the rectangle
                                // when the window is not resizable.
                                if (IsDraggable)
                                {
                                    return new IntPtr(2);
                                }
                            }
                        }
                        // Points outside the rectangle, or with neither flag set, answer 1 when
                        // HitTestAsClient is set and otherwise go to WndProcWorker.
                        if (HitTestAsClient)
                        {
                            return new IntPtr(1);
                        }
                        return WndProcWorker(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_SETCURSOR:
                        // While the cursor is hidden this has to answer every WM_SETCURSOR,
                        // because default processing would set the class cursor again; returning 1
                        // stops that processing.
                        if (GetHideCursor())
                        {
                            ElvoRio.BFNativeMethods.SetCursor(IntPtr.Zero);
                            return new IntPtr(1);
                        }
                        return WndProcWorker(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_GETMINMAXINFO:
                        // Writes only when a limit is set and lParam points to the structure,
                        // which is read, edited and written back in place.
                        if (lParam != IntPtr.Zero && (GetMinimumSize() != ElvoRio.BFSize.Empty || GetMaximumSize() != ElvoRio.BFSize.Empty))
                        {
                            ElvoRio.BFNativeStructs.MINMAXINFO mINMAXINFO = s5L.D5Q.o5W<ElvoRio.BFNativeStructs.MINMAXINFO>(lParam);
                            // Each limit is applied to both axes together, in pixels after
                            // scaling. Example: a minimum of 300x200 that scales to 450x300 sets
                            // the minimum tracking size to 450 by 300.
                            if (GetScaledMinimumSize() != ElvoRio.BFSize.Empty)
                            {
                                mINMAXINFO.ptMinTrackSize.X = GetScaledMinimumSize().Width;
                                mINMAXINFO.ptMinTrackSize.Y = GetScaledMinimumSize().Height;
                            }
                            if (GetScaledMaximumSize() != ElvoRio.BFSize.Empty)
                            {
                                mINMAXINFO.ptMaxTrackSize.X = GetScaledMaximumSize().Width;
                                mINMAXINFO.ptMaxTrackSize.Y = GetScaledMaximumSize().Height;
                            }
                            Marshal.StructureToPtr(mINMAXINFO, lParam, fDeleteOld: true);
                        }
                        return WndProcGetMinMaxInfo(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_WINDOWPOSCHANGED:
                        // Size and position are applied separately because either may be flagged
                        // as unchanged, and each applied change triggers a monitor update.
                        if (lParam != IntPtr.Zero)
                        {
                            ElvoRio.BFNativeStructs.WINDOWPOS wINDOWPOS = s5L.D5Q.o5W<ElvoRio.BFNativeStructs.WINDOWPOS>(lParam);
                            if ((wINDOWPOS.flags & ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE) != ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOSIZE)
                            {
                                SetStoredBounds(new ElvoRio.BFRectangle(GetStoredBounds().X, GetStoredBounds().Y, wINDOWPOS.cx, wINDOWPOS.cy));
                                SetMonitorsForScalingBasedOnBounds();
                            }
                            if ((wINDOWPOS.flags & ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE) != ElvoRio.BFNativeEnums.SetWindowPosFlags.SWP_NOMOVE)
                            {
                                SetStoredBounds(new ElvoRio.BFRectangle(wINDOWPOS.x, wINDOWPOS.y, GetStoredBounds().Width, GetStoredBounds().Height));
                                SetMonitorsForScalingBasedOnBounds();
                            }
                        }
                        // Compared after both updates, so one message that both moves and resizes
                        // calls OnBoundsChanged, OnLocationChanged and OnSizeChanged in that
                        // order.
                        if (GetPreviousBounds() != GetStoredBounds())
                        {
                            OnBoundsChanged();
                        }
                        if (GetPreviousBounds().Location != GetStoredBounds().Location)
                        {
                            OnLocationChanged();
                        }
                        if (GetPreviousBounds().Size != GetStoredBounds().Size)
                        {
                            // Size changes first redraw the window (xI9S invalidates, LayeredWindowBase
                            // redraws), and only then call OnSizeChanged. Overrides therefore run
                            // after the new size has been requested for painting.
                            if (this is xI9S invalidatable)
                            {
                                invalidatable.Invalidate("SizeChanged");
                            }
                            else if (this is LayeredWindowBase layered)
                            {
                                layered.DrawLayeredWindow("SizeChanged", true, true, true, true, 0);
                            }
                            OnSizeChanged();
                        }
                        // Rebuilds the corner region only when the scaled radius or the size
                        // changed since the last one applied.
                        MakeWindowCornersRoundedIfNeededDONOTUSE(forceSet: false);
                        // A resize from a non-empty earlier size rescales layered children with
                        // factor 1. The first size after creation, when previousBounds is still
                        // Empty, does not.
                        if (GetPreviousBounds().Width > 0 && GetPreviousBounds().Height > 0 && GetPreviousBounds().Size != GetStoredBounds().Size)
                        {
                            (this as LayeredWindowBase)?.ScaleChildWindowsForDpi(decimal.One);
                        }
                        // Saved before the hook runs, so a bounds change made inside
                        // WndProcWindowPosChanged is compared against this message's result the
                        // next time.
                        SetPreviousBounds(GetStoredBounds());
                        return WndProcWindowPosChanged(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_DESTROY:
                        // Teardown runs without DestroyWindow. This case is reached only when
                        // teardown has not started, because a disposed window leaves the handler
                        // before the switch.
                        DisposeWorkerPRIVATE(callCloseWindow: false, isFromWmDestroyMessage: true);
                        return IntPtr.Zero;
                    case CIbs.WindowsMessage.WM_CLOSE:
                        // A refused close answers 0 and skips default processing.
                        if (!AllowClose)
                        {
                            LogInfo("WM_CLOSE received but closing is not allowed for this window.", ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                            return IntPtr.Zero;
                        }
                        // Teardown, including DestroyWindow, is finished before the message goes
                        // on to default processing.
                        DisposeWorkerPRIVATE(callCloseWindow: false, isFromWmDestroyMessage: false);
                        return WndProcWorkerBASE(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_MOUSEMOVE:
                        {
                            // A layered parent first offers the move to a child under the point.
                            // When a child takes it, this window does no hover tracking or
                            // duplicate filtering for that message.
                            if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                            {
                                return IntPtr.Zero;
                            }
                            // When WFT.nFX.aFr returns false, no duplicate filtering happens and
                            // the move is always processed.
                            if (WFT.nFX.aFr(out ElvoRio.BFPoint mousePosition))
                            {
                                if (mousePosition == lastMousePosition)
                                {
                                    return IntPtr.Zero;
                                }
                                lastMousePosition = mousePosition;
                            }
                            // True on the first handled move after the window was not hovered;
                            // this is also when the hover timer is created.
                            bool isEntering = !IsMouseHovered;
                            if (isEntering)
                            {
                                // Under a LayeredWindowBase parent, hover is exclusive. Any sibling still
                                // marked hovered gets a forced leave before this window takes
                                // over.
                                if (GetParentWindow() is LayeredWindowBase parentLayered)
                                {
                                    foreach (LayeredWindowBase sibling in parentLayered.NI0u())
                                    {
                                        if (ReferenceEquals(this, sibling))
                                        {
                                            continue;
                                        }
                                        if (sibling.IsMouseHovered)
                                        {
                                            sibling.ForceMouseLeaveDONOTUSE();
                                        }
                                    }
                                }
                                IsMouseHovered = true;
                            }
                            // Start(true) is called on every handled move as well as on entry.
                            mouseOverTimer?.Start(true);
                            // The point passed to the hook is decoded from lParam by
                            // gILf.rILN.vILo, and the hook's result is ignored.
                            WndProcMouseMove(hwnd, windowsMessage, wParam, lParam, gILf.rILN.vILo(lParam), isEntering);
                            return IntPtr.Zero;
                        }
                    case CIbs.WindowsMessage.WM_LBUTTONDOWN:
                        // Down and up messages set or clear the flags only when this window
                        // handles them; a redirected message sets the flag on the child that takes
                        // it.
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetLeftButtonDown(true);
                        return WndProcLButtonDown(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_LBUTTONUP:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetLeftButtonDown(false);
                        return WndProcLButtonUp(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_LBUTTONDBLCLK:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        return WndProcLButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_RBUTTONDOWN:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetRightButtonDown(true);
                        return WndProcRButtonDown(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_RBUTTONUP:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetRightButtonDown(false);
                        return WndProcRButtonUp(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_RBUTTONDBLCLK:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        return WndProcRButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_MBUTTONDOWN:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetMiddleButtonDown(true);
                        return WndProcMButtonDown(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_MBUTTONUP:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        SetMiddleButtonDown(false);
                        return WndProcMButtonUp(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_MBUTTONDBLCLK:
                        if (allowRedirectToChildMessages && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ClientCoords))
                        {
                            return IntPtr.Zero;
                        }
                        return WndProcMButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, keyFlags, lParamPoint, allowCallsToDefWindowProc);
                    // Non-client button messages are never redirected to children.
                    case CIbs.WindowsMessage.WM_NCLBUTTONDOWN:
                        return WndProcNcLButtonDown(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCLBUTTONUP:
                        return WndProcNcLButtonUp(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCLBUTTONDBLCLK:
                        return WndProcNcLButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCRBUTTONDOWN:
                        return WndProcNcRButtonDown(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCRBUTTONUP:
                        return WndProcNcRButtonUp(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCRBUTTONDBLCLK:
                        return WndProcNcRButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCMBUTTONDOWN:
                        return WndProcNcMButtonDown(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCMBUTTONUP:
                        return WndProcNcMButtonUp(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_NCMBUTTONDBLCLK:
                        return WndProcNcMButtonDoubleClick(hwnd, windowsMessage, wParam, lParam, hitTest, lParamPoint, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_MOUSEWHEEL:
                        // Wheel messages carry screen coordinates, so children are matched by
                        // their absolute bounds.
                        if (allowRedirectToChildMessages && GetRedirectMouseWheelToChildren() && WndProcRedirectMouseMessageToChildWindowIfNeeded(windowsMessage, wParam, lParam, AEwD.ScreenCoords))
                        {
                            return IntPtr.Zero;
                        }
                        // gILf.rILN.kILV extracts the delta from wParam, and integer division by
                        // 120 truncates toward zero: 240 gives 2, -120 gives -1, and 60 gives 0.
                        WndProcMouseWheel(gILf.rILN.kILV((long)wParam) / 120, (ElvoRio.BFNativeEnums.WindowMessageVirtualKeyFlagsEnum)gILf.rILN.oILw((long)wParam), gILf.rILN.BILe(lParam), gILf.rILN.YIL8(lParam), wParam, lParam);
                        // Default processing always follows the hook, whatever it returned.
                        return WndProcWorkerBASE(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_KEYDOWN__KEYFIRST:
                        return WndProcKeyDown(hwnd, windowsMessage, (ElvoRio.BFNativeEnums.VirtualKeysEnum)(uint)wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_KEYUP:
                        return WndProcKeyUp(hwnd, windowsMessage, (ElvoRio.BFNativeEnums.VirtualKeysEnum)(uint)wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_GETDLGCODE:
                        // When this window is the foreground window the message answers 4;
                        // otherwise default processing decides.
                        if (gIoh.GetForegroundWindow(errorIfFailed: true) != GetHandle())
                        {
                            return WndProcWorkerBASE(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                        }
                        return new IntPtr(4);
                    // Checks run in this order: a hidden window ignores the change; a window that
                    // opts out or has a managed parent only refreshes; an invalid suggested
                    // rectangle only refreshes. Otherwise children are rescaled, the scale is
                    // stored and the suggested rectangle applied before the refresh.
                    case CIbs.WindowsMessage.WM_DPICHANGED:
                        {
                            if (!IsVisible)
                            {
                                dITI.wITl.VITc("DPI change ignored for hidden window " + ToString() + ", bounds " + Bounds.ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, showAlertOnFail: true, trimDuplicateEntries: true);
                                return IntPtr.Zero;
                            }
                            if (!GetHandleDpiChanges() || GetParentWindow() != null)
                            {
                                dITI.wITl.VITc("DPI change not applied by " + ToString() + " (handled by the application or the parent window).", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, showAlertOnFail: true, trimDuplicateEntries: true);
                                ThemeOrLanguageOrDpiChangedBASE();
                                return IntPtr.Zero;
                            }
                            ElvoRio.BFNativeStructs.RECT suggestedRect = s5L.D5Q.o5W<ElvoRio.BFNativeStructs.RECT>(lParam);
                            if (!suggestedRect.HasValidWidthHeight)
                            {
                                dITI.wITl.VITc("DPI change with invalid rectangle for " + ToString() + ": " + wiC.RiD.ToStringBF(suggestedRect.ToRectangle()), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, showAlertOnFail: true, trimDuplicateEntries: true);
                                ThemeOrLanguageOrDpiChangedBASE();
                                return IntPtr.Zero;
                            }
                            dITI.wITl.VITc($"DPI change for {ToString()} from {Bounds.ToString()} to {wiC.RiD.ToStringBF(suggestedRect.ToRectangle())}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, showAlertOnFail: true, trimDuplicateEntries: true);
                            // Example: a value of 144 from gILf.rILN.lILp(wParam) gives 1.5, and
                            // moving from a stored scale of 1.0 rescales layered children by 1.5 /
                            // 1.0 = 1.5.
                            decimal num = (decimal)gILf.rILN.lILp(wParam) / 96m;
                            // Both scales must be positive, because the old one is the divisor for
                            // child rescaling.
                            if (!(num > decimal.Zero) || !(GetDpiScale() > decimal.Zero))
                            {
                                dITI.wITl.VITc("Invalid DPI scale for " + ToString() + ": " + wOB.SOs.dOK(num, null), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                                return IntPtr.Zero;
                            }
                            // Children are rescaled before the new scale is stored, while the old
                            // value is still available as the divisor.
                            if (this is LayeredWindowBase layeredWindow)
                            {
                                layeredWindow.ScaleChildWindowsForDpi(num / GetDpiScale());
                            }
                            SetDpiScale(num);
                            // Applies the suggested rectangle through the Bounds setter, so a
                            // suspended layout only caches it. Any WM_WINDOWPOSCHANGED that
                            // follows updates the cache and monitors.
                            Bounds = suggestedRect.ToBFRectangle();
                            ThemeOrLanguageOrDpiChangedBASE();
                            return IntPtr.Zero;
                        }
                    case CIbs.WindowsMessage.WM_ENTERSIZEMOVE:
                        // Enter and exit only track an interactive move or resize for
                        // GetIsInSizeMove, then continue to WndProcWorker.
                        SetIsInSizeMove(true);
                        return WndProcWorker(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    case CIbs.WindowsMessage.WM_EXITSIZEMOVE:
                        SetIsInSizeMove(false);
                        return WndProcWorker(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                    default:
                        return WndProcWorker(hwnd, windowsMessage, wParam, lParam, allowCallsToDefWindowProc);
                }
            }
            catch (Exception a)
            {
                LogFailure(a, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Hands a mouse message to the first visible child of a LayeredWindowBase whose bounds contain the
        /// point, in NI0u order. It returns true when a child took the message, even if that
        /// child's handlers ignore it.
        /// </summary>
        private bool WndProcRedirectMouseMessageToChildWindowIfNeeded(CIbs.WindowsMessage message, nuint wParam, nint lParam, AEwD lParamCoordsMode)
        {
            LayeredWindowBase layeredWindow = this as LayeredWindowBase;
            if (layeredWindow == null)
            {
                return false;
            }
            foreach (LayeredWindowBase item in layeredWindow.NI0u())
            {
                if (!item.IsVisible)
                {
                    continue;
                }
                // Client coordinates of this window are compared with each child's cached Bounds,
                // which are in the parent's client space; screen coordinates are compared with the
                // child's absolute bounds.
                ElvoRio.BFPoint point = gILf.rILN.vILo(lParam);
                if (lParamCoordsMode == AEwD.ClientCoords)
                {
                    if (!item.Bounds.Contains(point))
                    {
                        continue;
                    }
                }
                else if (lParamCoordsMode == AEwD.ScreenCoords)
                {
                    if (!item.GetAbsoluteBounds().Contains(point))
                    {
                        continue;
                    }
                }
                if (dITI.wITl.eITD())
                {
                    dITI.wITl.VITc($"Redirecting mouse message {message.ToString()} from [{ToString()}] to child {item.ToString()}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, showAlertOnFail: true, trimDuplicateEntries: true);
                }
                // wParam and lParam are passed on unchanged, so the child receives this window's
                // coordinates. Default processing is off for the redirected copy, and redirection
                // stays on so nested layered children can take it.
                item.WndProcHandlerDONOTUSE(item.GetHandle(), (uint)message, wParam, lParam, allowRedirectToChildMessages: true, allowCallsToDefWindowProc: false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The only place default processing happens. With allowCallsToDefWindowProc false, as for
        /// redirected messages, it answers 0 instead.
        /// </summary>
        protected nint WndProcWorkerBASE(nint hwnd, CIbs.WindowsMessage message, nuint wParam, nint lParam, bool allowCallsToDefWindowProc)
        {
            if (allowCallsToDefWindowProc)
            {
                return ElvoRio.BFNativeMethods.DefWindowProcDONOTUSEDIRECTLY(hwnd, message, wParam, lParam);
            }
            return IntPtr.Zero;
        }

        static NativeWindowBase()
        {
            znLS.zY7Q();
            // Starts empty, so the first mouse move in the process is never filtered as a
            // duplicate.
            lastMousePosition = ElvoRio.BFPoint.Empty;
        }

        private void HideWindowOnThread()
        {
            // Must run on the window thread; HideWindow sends it there when called from another
            // thread.
            ElvoRio.BFNativeMethods.ShowWindow(GetHandle(), ElvoRio.BFNativeEnums.ShowWindowEnum.SW_HIDE);
        }

        /// <summary>
        /// Runs on the window thread. An xI9S window only invalidates itself. A LayeredWindowBase also notifies
        /// its NI0u children before redrawing once.
        /// </summary>
        private void ApplyThemeOrLanguageOrDpiChange()
        {
            // Monitors are recomputed first, so the override and the redraw both see the current
            // monitor.
            SetMonitorsForScalingBasedOnBounds();
            ThemeOrLanguageOrDpiChangedUITHREADONLY(GetMonitor());
            if (this is xI9S invalidatable)
            {
                invalidatable.Invalidate("ThemeOrLanguageOrDpiChanged");
                return;
            }
            if (this is LayeredWindowBase layeredWindow)
            {
                foreach (LayeredWindowBase item in layeredWindow.NI0u())
                {
                    item.ThemeOrLanguageOrDpiChangedUITHREADONLY(GetMonitor());
                }
                layeredWindow.DrawLayeredWindow("ThemeOrLanguageOrDpiChanged", true, true, true, true, 0);
            }
        }
    }
}
