using System;

namespace gILf
{
    public static partial class rILN
    {
        /// <summary>
        /// The id Windows gives the named window message (the same for every process that
        /// registers the name). A failure throws when isFatalOnError, otherwise (or where the call
        /// does not exist) it is logged and 0 is returned.
        /// </summary>
        public static uint RegisterWindowMessageWrapper(string name, bool isFatalOnError)
        {
            uint id = 0;
            Exception error = null;
            try
            {
                id = ElvoRio.BFNativeMethods.RegisterWindowMessage(name);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            if (id != 0)
            {
                return id;
            }
            string message = "RegisterWindowMessage failed for " + name;
            // Where the system has no RegisterWindowMessage (Mono off Windows) the failure is logged, not fatal.
            if (isFatalOnError && !(error is EntryPointNotFoundException || error is DllNotFoundException))
            {
                throw new Exception(message, error);
            }
            dITI.wITl.VITc(message, error, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            return 0;
        }
    }
}
