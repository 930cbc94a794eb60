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
                        return BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning;
                    }
                }
                return BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsNotRunning;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("IsProcessRunning: " + regexPattern, ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.Error;
            }
        }
    }
}
