namespace dIlX
{
    /// <summary>
    /// One run of the full-screen detection for FullScreenCheckHelper: it runs the program's check
    /// (CalroRelHelperLib.BFFullScreenCheckEnum) over all top-level windows and monitors in this process and gives its results
    /// as FullScreenCheckAppDetails, with the primary monitor's bounds. IsValid is false when the
    /// check failed (as where the Windows calls are missing).
    /// </summary>
    public class FullScreenHelperInOutProcess
    {
        /// <summary>
        /// The helper program that can run the check in a process of the other bitness. The check
        /// runs in this process, so nothing of it is read yet.
        /// </summary>
        public class FullScreenHelperExeInfo
        {
        }

        /// <summary>Asked for each candidate window: true lets the window count as full screen (as BFFullScreenCheckEnum's CheckCompatibilityRulesHandler).</summary>
        public delegate bool MethodCheckCompatibilityRules(CalroRelHelperLib.BFFullScreenCheckEnum bfFullScreenCheckEnum, IntPtr windowHandle, string processPath, string windowClass, Rectangle monitorsFull);

        /// <summary>True when the check ran through.</summary>
        public readonly bool IsValid;

        /// <summary>The windows the check found covering a monitor.</summary>
        public readonly List<FullScreenCheckAppDetails> DetectFullScreenCachedResults = new List<FullScreenCheckAppDetails>();

        /// <summary>The primary monitor's bounds when the check ran (empty when there is none).</summary>
        public readonly Rectangle PrimaryMonitorBounds = Rectangle.Empty;

        public FullScreenHelperInOutProcess(zIfU.BFData bfData, FullScreenHelperExeInfo exeInfo, MethodCheckCompatibilityRules methodCheckCompatibilityRules)
        {
            try
            {
                var check = new CalroRelHelperLib.BFFullScreenCheckEnum(bfData, () => bfData.NIsy().GetMonitorsTHROWS(BFGetMonitorsSortModeEnum.SortByDeviceID, BFGetMonitorsBoundsModeEnum.IgnoreDuplicateBounds, BFGetMonitorsSplitsModeEnum.NoSplits, BFGetMonitorsAttachedModeEnum.ShowAttachedOnly, BFGetMonitorsWeirdWallpaperOnlyModeEnum.NoWeirdWallpaperOnlyMonitors),
                    methodCheckCompatibilityRules == null ? (CalroRelHelperLib.BFFullScreenCheckEnum.CheckCompatibilityRulesHandler)((c, h, p, w, m) => false) : methodCheckCompatibilityRules.Invoke);
                IsValid = check.Success;
                foreach (wIlW.WindowLastInfoHelper window in check.SIli)
                {
                    DetectFullScreenCachedResults.Add(new FullScreenCheckAppDetails(window.jIlu, window.WindowTitle, window.WindowRect, window.Reason));
                }
                PrimaryMonitorBounds = Screen.PrimaryScreen?.Bounds ?? Rectangle.Empty;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                IsValid = false;
            }
        }
    }
}
