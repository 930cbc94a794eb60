using System;
using System.Threading;

namespace GarneNix.NativeWindows
{
    public partial class NativeWindowBase
    {
        /// <summary>The parent window (GetParentWindow), under the name the layered windows call.</summary>
        public NativeWindowBase bIuk() => GetParentWindow();

        /// <summary>A value scaled to the window's monitor (ScaleValue).</summary>
        public int qIuI(int value, bool round = true) => ScaleValue(value, round);

        /// <summary>The monitor the window is on, with its scale (GetMonitor).</summary>
        public hIgO.fIgK IIuA() => GetMonitor();

        /// <summary>Whether the mouse cursor is hidden over the window (GetHideCursor).</summary>
        public bool SIDj() => GetHideCursor();

        /// <summary>Hides or shows the mouse cursor over the window at once (SetHideCursor).</summary>
        public void aIDE(bool value) => SetHideCursor(value);

        /// <summary>Whether moving or sizing the window redraws it (SetRedrawOnMove).</summary>
        public void MIDC(bool value) => SetRedrawOnMove(value);

        /// <summary>Whether the mouse cursor is over the shown window (IsMouseOverWindow).</summary>
        public bool GIDv() => IsMouseOverWindow();

        /// <summary>Logs when called off the thread that made the window (LogIfNotOnCreationThread).</summary>
        public void MIun(string callerMemberName, string callerFilePath, int callerLineNumber) => LogIfNotOnCreationThread(callerMemberName, callerFilePath, callerLineNumber);

        /// <summary>Sets the monitor the window scales for (SetMonitor).</summary>
        public void WIu9(hIgO.fIgK value) => SetMonitor(value);

        /// <summary>Half the window's width (GetHalfWidth).</summary>
        public int BIDZ() => GetHalfWidth();

        /// <summary>Whether the mouse is over the window, as its mouse messages tell (IsMouseHovered).</summary>
        public bool DIuv() => IsMouseHovered;

        /// <summary>Logs a failure of this window (LogFailure).</summary>
        protected void NIWo(Exception exception) => LogFailure(exception);

        /// <summary>The window's name, as the log lines show it.</summary>
        public string WICk => windowName;

        /// <summary>The application object the window belongs to (App).</summary>
        public zIfU.BFData aIu2 => App;

        /// <summary>Whether the window is disposed (IsDisposed).</summary>
        public bool NIuB() => IsDisposed();

        /// <summary>The window's bounds in its parent's client area (Bounds).</summary>
        public ElvoRio.BFRectangle OICU() => Bounds;

        /// <summary>Whether the window is inside a move or size loop (GetIsInSizeMove).</summary>
        public bool hIDW() => GetIsInSizeMove();

        /// <summary>
        /// Which coordinates a mouse message's lParam holds when the window base hands it on to a
        /// child window: client coordinates (WM_MOUSEMOVE, the button messages) or screen
        /// coordinates (WM_MOUSEWHEEL).
        /// </summary>
        public enum AEwD
        {
            ClientCoords,
            ScreenCoords
        }

        /// <summary>How many xEwL flags mark this window as about to be closed.</summary>
        private int closingFlagCount;

        /// <summary>
        /// Marks the window as about to be closed until the returned flag is disposed, so that
        /// UI code does not take it for visible (the layered window base's LEwC keeps one per child).
        /// </summary>
        public xEwL JIuE()
        {
            return new xEwL(this);
        }

        /// <summary>True while at least one xEwL flag of this window is undisposed.</summary>
        public bool IsAboutToClose => Volatile.Read(ref closingFlagCount) > 0;

        /// <summary>
        /// The about-to-be-closed flag of one window: set when made, cleared once on Dispose.
        /// </summary>
        public partial class xEwL : IDisposable
        {
            private NativeWindowBase window;

            public xEwL(NativeWindowBase window)
            {
                this.window = window;
                Interlocked.Increment(ref window.closingFlagCount);
            }

            public void Dispose()
            {
                NativeWindowBase w = Interlocked.Exchange(ref window, null);
                if (w != null)
                {
                    Interlocked.Decrement(ref w.closingFlagCount);
                }
            }
        }
    }
}
