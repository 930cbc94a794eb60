using static ElvoRio.BFPublicEnums;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>
        /// This computer's name (Environment.MachineName; ElvoRio.BFFunctions.GetMachineName
        /// forwards here); "ERROR" when it is empty or can't be read (logged).
        /// </summary>
        public static string GetMachineName()
        {
            try
            {
                string output = Environment.MachineName ?? "";
                if (output.Length == 0)
                {
                    // An empty machine name is treated as a failure, and "ERROR" is returned.
                    throw new Exception("Assert failed__bhrwh4");
                }

                return output;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return "ERROR";
            }
        }
    }
}
