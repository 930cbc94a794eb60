using System.Globalization;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    /// <summary>
    /// Small helpers the dialogs call: a scoped invariant culture and the window calls they need.
    /// </summary>
    public static partial class BFStaticHelpers
    {
        /// <summary>
        /// Sets the current thread's culture and UI culture to the invariant culture; disposing the
        /// result puts back the ones that were set before.
        /// </summary>
        public static IDisposable SetLocalInvariantCulture()
        {
            return new CultureRestorer(CultureInfo.InvariantCulture);
        }

        private sealed class CultureRestorer : IDisposable
        {
            private readonly Thread thread;
            private readonly CultureInfo previousCulture;
            private readonly CultureInfo previousUICulture;
            private bool disposed;

            internal CultureRestorer(CultureInfo culture)
            {
                thread = Thread.CurrentThread;
                previousCulture = thread.CurrentCulture;
                previousUICulture = thread.CurrentUICulture;
                thread.CurrentCulture = culture;
                thread.CurrentUICulture = culture;
            }

            public void Dispose()
            {
                if (disposed)
                {
                    return;
                }
                disposed = true;
                thread.CurrentCulture = previousCulture;
                thread.CurrentUICulture = previousUICulture;
            }
        }

        /// <summary>
        /// The window calls of the dialogs, over ElvoRio.BFNativeMethods.
        /// </summary>
        public static class NativeMethods
        {
            /// <summary>Places the window above all windows that are not topmost.</summary>
            public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

            /// <summary>
            /// Changes the window's place in the z-order (position and size as the flags say; they
            /// are passed as 0). A failure throws when throwOnError is set, else it is logged and
            /// gives false.
            /// </summary>
            public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, BFNativeEnums.SetWindowPosFlags flags, bool throwOnError)
            {
                try
                {
                    if (!BFNativeMethods.SetWindowPos(hWnd, hWndInsertAfter, 0, 0, 0, 0, flags))
                    {
                        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                    }
                    return true;
                }
                catch (Exception ex) when (!throwOnError)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    return false;
                }
            }
        }
    }
}
