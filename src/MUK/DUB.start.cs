using System;

namespace MUK
{
    public static partial class DUB
    {
        /// <summary>
        /// The program's company name (the assembly's company attribute), the first part of its
        /// registry key; "" when there is none.
        /// </summary>
        public static string CUZ()
        {
            return Application.CompanyName ?? "";
        }

        /// <summary>
        /// The account name of the user this process runs as; "" when it cannot be read (logged).
        /// </summary>
        public static string GetCurrentUserAccountName()
        {
            try
            {
                return (Environment.UserName ?? "").Trim();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                return "";
            }
        }

        /// <summary>
        /// A new random generator seeded from the system's cryptographic generator, so generators
        /// made at the same moment (two instances started together) still draw differently.
        /// </summary>
        public static Random GetRandomGenerator()
        {
            byte[] seed = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(seed);
            }
            return new Random(BitConverter.ToInt32(seed, 0));
        }
    }
}
