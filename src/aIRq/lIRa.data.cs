using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ElvoRio;

namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>
        /// Whether a running process's main file (its full path, from the process list bIN6)
        /// matches the regular expression, ignoring case; forceUpdate reads the list afresh
        /// first. Error (logged) when the pattern or the list can't be used.
        /// </summary>
        public BFPublicEnums.BFProcessHelpersIsProcessRunningEnum IsProcessRunning(bool forceUpdate, string regexPattern)
        {
            return IsProcessRunningList(forceUpdate, regexPattern, out _);
        }

        /// <summary>
        /// The same, and every matching process as its id and main file, in the order of the process
        /// list (empty when none matches or on Error).
        /// </summary>
        public BFPublicEnums.BFProcessHelpersIsProcessRunningEnum IsProcessRunningList(bool forceUpdate, string regexPattern, out List<(uint processId, string name)> processesFound)
        {
            processesFound = new List<(uint processId, string name)>();
            try
            {
                Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                List<hINN.uINR> processes = forceUpdate ? bIN6.GQV() : bIN6.Value;
                if (processes == null)
                {
                    throw new Exception("no process list");
                }
                foreach (hINN.uINR process in processes)
                {
                    if (process.Text.Length > 0 && regex.IsMatch(process.Text))
                    {
                        processesFound.Add((process.ProcessId, process.Text));
                    }
                }
                return processesFound.Count > 0 ? BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning : BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsNotRunning;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("IsProcessRunning: " + regexPattern, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                processesFound.Clear();
                return BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.Error;
            }
        }

        /// <summary>
        /// Whether the process has loaded a module whose file name (without folder, ignoring case) is
        /// one of the given names: 0 when one is, with moduleFilename its full path; 1 when none is;
        /// -1 when the process's modules can't be read (logged). moduleFilename is "" unless 0.
        /// </summary>
        public static int IsModuleLoadedInProcessFilenameOnly(uint processId, HashSet<string> moduleFileNames, out string moduleFilename)
        {
            moduleFilename = "";
            try
            {
                using (System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById((int)processId))
                {
                    foreach (System.Diagnostics.ProcessModule module in process.Modules)
                    {
                        string fileName = module.FileName ?? "";
                        string nameOnly = System.IO.Path.GetFileName(fileName);
                        foreach (string wanted in moduleFileNames)
                        {
                            if (string.Equals(nameOnly, wanted, StringComparison.OrdinalIgnoreCase))
                            {
                                moduleFilename = fileName;
                                return 0;
                            }
                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("IsModuleLoadedInProcessFilenameOnly: " + processId, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return -1;
            }
        }
    }
}
