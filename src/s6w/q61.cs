using System;

namespace s6w
{
    /// <summary>
    /// The permissions an administrator can set for the program: a machine-wide registry value
    /// under the program's key (HKLM, its settings key + "\Permissions") named after the
    /// permission. A permission with no value is allowed; "0", "false", "no" or "deny" refuses it.
    /// </summary>
    public static partial class q61
    {
        private static readonly string[] RefusingValues = { "0", "false", "no", "deny" };

        /// <summary>Whether the permission is allowed (description and extra only name it for the caller).</summary>
        public static bool IsAllowed(zIfU.BFData bfData, string permission, string description, string extra)
        {
            return H6p(bfData, permission, extra, out _);
        }

        /// <summary>
        /// Whether the permission is allowed, with the value the administrator set for it ("" when
        /// none is set).
        /// </summary>
        public static bool H6p(zIfU.BFData bfData, string permission, string extra, out string value)
        {
            value = "";
            try
            {
                value = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + "\\Permissions", permission, false) ?? "";
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(permission, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return !qMW.QM4.EqualsOrdinalIgnoreCase(value.Trim(), RefusingValues);
        }
    }
}
