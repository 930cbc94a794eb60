using System;
using System.Collections.Generic;
using System.Diagnostics;
using ElvoRio;

namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>
        /// The running processes, each as its process id and the full path of its main file ("" when
        /// the file can't be read). GQV reads the list afresh; a failed read keeps the last list.
        /// </summary>
        public static xQK.JQs<List<hINN.uINR>> bIN6 = new xQK.JQs<List<hINN.uINR>>(nameof(bIN6), null, 0, delegate (List<hINN.uINR> valueCurrent, out BFPublicEnums.BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            List<hINN.uINR> processes = new List<hINN.uINR>();
            foreach (Process process in Process.GetProcesses())
            {
                using (process)
                {
                    uint processId = (uint)process.Id;
                    processes.Add(new hINN.uINR(processId, GetProcessMainFileName(processId)));
                }
            }
            returnedValueMode = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
            returnedExtraInfo = "";
            return processes;
        }, null);
    }
}
