using System;

namespace ElvoRio
{
    /// <summary>Facts about the machine the program's build runs on.</summary>
    public static class BFBuildNumberHelpers
    {
        /// <summary>
        /// This machine's id, Windows's MachineGuid, in machineIdentifier: OK when it was read,
        /// NoMachineGuid when Windows holds none ("" then), Error when the read failed (logged).
        /// </summary>
        public static BFPublicEnums.BFBNGetUniqueMachineIdentifierReply GetUniqueMachineIdentifier(out string machineIdentifier)
        {
            machineIdentifier = "";
            try
            {
                machineIdentifier = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFPublicEnums.BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Microsoft\Cryptography\", "MachineGuid", true).Trim();
                return machineIdentifier.Length > 0 ? BFPublicEnums.BFBNGetUniqueMachineIdentifierReply.OK : BFPublicEnums.BFBNGetUniqueMachineIdentifierReply.NoMachineGuid;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                machineIdentifier = "";
                return BFPublicEnums.BFBNGetUniqueMachineIdentifierReply.Error;
            }
        }
    }
}
