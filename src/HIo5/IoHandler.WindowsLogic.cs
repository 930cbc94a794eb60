/*
 * Resolves the application ID string for the window in windowHandle and reports whether the result
 * may be cached. It asks the Windows resolver only on Windows 10 or 11. The outer class also
 * declares two callback delegate types that take a window handle, for full-screen and maximize
 * requests.
 */
using System;
using System.Windows.Media.Effects;
using Microsoft.Extensions.Primitives;

using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeEnums;

using BFSavedData;
using BFSavedData.HashCommon;

namespace HIo5
{
    public abstract partial class IoHandler
    {
        private sealed partial class lx
        {
            private const string UnresolvedAppIdSuffix = "UNRESOLVED_APP_ID_SUFFIX";

            /// <summary>
            /// allowValueCache starts true and is cleared only when the resolved ID ends with the
            /// unresolved suffix, compared case-insensitively.
            /// </summary>
            internal string ResolveAppUserModelId(out bool allowValueCache)
            {
                allowValueCache = true;

                // Throws before any ID lookup when the process main file name is empty.
                if (aIRq.lIRa.GetProcessMainFileName(processId).Length == 0)
                {
                    throw new Exception("IoHandler.ResolveAppUserModelId: process main file name is empty");
                }

                // On OS versions other than Windows 10 or 11 this empty string is returned and
                // allowValueCache stays true.
                string appId = "";

                if (oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == BFOSVersionEnum.Win10)
                {
                    uint reserved1, reserved2, reserved3;
                    // The three reserved outputs are discarded; only appId is used.
                    Melvorix.ExceptionHelper.RsC(bfData.wIsi().AppIDResolverWin10THROWS.kIJ3().GetAppIDForWindow(windowHandle, out appId, out reserved1, out reserved2, out reserved3), "IoHandler.ResolveAppUserModelId GetAppIDForWindow", "");
                }

                //results ending in this suffix are not cached
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(appId, new string[] { UnresolvedAppIdSuffix }))
                {
                    allowValueCache = false;
                }

                return appId;
            }
        }

        #region CALLBACK WINDOW FUNCTIONALISTY

        public delegate bool CallbackWindowSetToFullscreen(IntPtr windowHandle);
        public delegate bool CallbackWindowMaximizeNoRestore(IntPtr windowHandle, Boolean forceMaximizeNoRestore);

        #endregion
    }
}
