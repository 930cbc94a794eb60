namespace Melvorix
{
    public static partial class NativeErrors
    {
        /// <summary>
        /// Logs the message (with the code and the extra text) when a native call's result is not
        /// SUCCESS; true when it was SUCCESS.
        /// </summary>
        public static bool LogOnError(ElvoRio.BFNativeEnums.HResultCodesEnum result, string message, string extra)
        {
            if (result == ElvoRio.BFNativeEnums.HResultCodesEnum.SUCCESS)
            {
                return true;
            }
            global::dITI.wITl.VITc(message + ": " + HResultText.ToText((long)result, null) + (string.IsNullOrEmpty(extra) ? "" : ": " + extra), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, false, true);
            return false;
        }
    }
}
