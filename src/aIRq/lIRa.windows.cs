using System.Runtime.InteropServices;

namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>The id of this process.</summary>
        public static uint GetProcessIdCurrent()
        {
            using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
            {
                return (uint)process.Id;
            }
        }

        /// <summary>
        /// How a window's process is found: the process that owns the window (Default, Fastest),
        /// or, for a frame that hosts another process's window (a universal app's frame), the
        /// process of the first child window that belongs to another process.
        /// </summary>
        public enum tEwG
        {
            Default,
            Fastest,
            ChildWindowProcess
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessIdNative(System.IntPtr hWnd, out uint processId);

        /// <summary>
        /// The id of the process that owns the window (threadId: its thread); 0 when it can't be
        /// read, logged when logErrors is set.
        /// </summary>
        public static uint GetProcessIdByWindowHandle(zIfU.GIf2 bfData, System.IntPtr windowHandle, string reason, out uint threadId, bool logErrors, tEwG mode = tEwG.Default)
        {
            threadId = 0;
            try
            {
                threadId = GetWindowThreadProcessIdNative(windowHandle, out uint processId);
                if (mode == tEwG.ChildWindowProcess && processId != 0)
                {
                    uint frameProcessId = processId;
                    ElvoRio.BFNativeMethods.EnumChildWindows(windowHandle, (childHandle, lParam) =>
                    {
                        GetWindowThreadProcessIdNative(childHandle, out uint childProcessId);
                        if (childProcessId != 0 && childProcessId != frameProcessId)
                        {
                            processId = childProcessId;
                            return false;
                        }
                        return true;
                    }, System.IntPtr.Zero);
                }
                return processId;
            }
            catch (System.Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc(reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                return 0;
            }
        }

        /// <summary>The full path of the process's main file; "" when it can't be read.</summary>
        public static string GetProcessMainFileName(uint processId)
        {
            try
            {
                if (processId == 0)
                {
                    return "";
                }
                using (System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById((int)processId))
                {
                    return process.MainModule?.FileName ?? "";
                }
            }
            catch (System.Exception)
            {
                return "";
            }
        }

        /// <summary>The full path of the main file of the process that owns the window; "" when it can't be read.</summary>
        public string GetProcessMainFileName(System.IntPtr windowHandle, tEwG mode = tEwG.Default)
        {
            return GetProcessMainFileName(GetProcessIdByWindowHandle(bfData, windowHandle, "", out uint _, false, mode));
        }
    }
}
