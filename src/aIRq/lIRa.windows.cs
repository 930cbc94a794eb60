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
        public static uint GetProcessIdByWindowHandle(zIfU.BFData bfData, System.IntPtr windowHandle, string reason, out uint threadId, bool logErrors, tEwG mode = tEwG.Default)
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

        /// <summary>The main file of the process that owns the window, with the process id; "" and 0 when they can't be read.</summary>
        public string GetProcessMainFileName(System.IntPtr windowHandle, out uint processId, tEwG mode = tEwG.Default)
        {
            return GetProcessMainFileName(windowHandle, out processId, out uint _, mode);
        }

        /// <summary>The main file of the process that owns the window, with the process and thread ids; "" and 0 when they can't be read.</summary>
        public string GetProcessMainFileName(System.IntPtr windowHandle, out uint processId, out uint threadId, tEwG mode = tEwG.Default)
        {
            processId = GetProcessIdByWindowHandle(bfData, windowHandle, "", out threadId, false, mode);
            return GetProcessMainFileName(processId);
        }

        /// <summary>The app user model id the shell's resolver gives the process; "" when it has none or can't be asked (logged).</summary>
        public string GetProcessAppIdFromIAppResolver(uint processId)
        {
            try
            {
                return processId == 0 ? "" : ElvoRio.BFNativeInterfaces.GetAppIdFromIAppResolver(System.IntPtr.Zero, processId);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>
        /// The arguments the process was started with: its command line (WMI Win32_Process) less
        /// the program at its start, quoted or not. "" when it can't be read (logged).
        /// </summary>
        public string GetProcessCommandLineArgs(uint processId)
        {
            try
            {
                using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + processId.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                using (System.Management.ManagementObjectCollection results = searcher.Get())
                {
                    foreach (System.Management.ManagementBaseObject result in results)
                    {
                        string commandLine = ((result["CommandLine"] as string) ?? "").TrimStart();
                        int end = commandLine.StartsWith("\"", System.StringComparison.Ordinal)
                            ? commandLine.IndexOf('"', 1)
                            : commandLine.IndexOf(' ');
                        return end < 0 ? "" : commandLine.Substring(end + 1).Trim();
                    }
                }
                return "";
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }
    }
}
