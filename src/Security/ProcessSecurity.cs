using System.Security.Principal;
using static ElvoRio.BFPublicEnums;

namespace Security
{
    /// <summary>The security of the running process.</summary>
    public static partial class ProcessSecurity
    {
        /// <summary>
        /// The process's integrity level, read from the mandatory label group of its token
        /// (S-1-16-x: 0 untrusted, 4096 low, 8192 medium, 12288 high, 16384 system). Unknown when
        /// the token carries no label; Error when the token cannot be read (logged).
        /// </summary>
        public static BFProcessIntegrityLevelEnum GetProcessIntegrityLevel()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    foreach (IdentityReference group in identity.Groups ?? new IdentityReferenceCollection())
                    {
                        string sid = group.Value;
                        if (!sid.StartsWith("S-1-16-", StringComparison.Ordinal))
                        {
                            continue;
                        }
                        if (!int.TryParse(sid.Substring(7), out int rid))
                        {
                            return BFProcessIntegrityLevelEnum.Unknown;
                        }
                        if (rid >= 0x4000) return BFProcessIntegrityLevelEnum.System;
                        if (rid >= 0x3000) return BFProcessIntegrityLevelEnum.High;
                        if (rid >= 0x2000) return BFProcessIntegrityLevelEnum.Medium;
                        if (rid >= 0x1000) return BFProcessIntegrityLevelEnum.Low;
                        return BFProcessIntegrityLevelEnum.Untrusted;
                    }
                }
                return BFProcessIntegrityLevelEnum.Unknown;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return BFProcessIntegrityLevelEnum.Error;
            }
        }
    }
}
