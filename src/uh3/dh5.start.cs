/*
 * Turns a registry hive value into the root key name a .reg file writes, mapping each listed hive
 * to one fixed string.
 */
namespace uh3
{
    public abstract partial class dh5
    {
        /// <summary>The hive's root as a .reg file names it, e.g. HKEY_CURRENT_USER (both views of the machine hive are HKEY_LOCAL_MACHINE).</summary>
        public static string qhm(ElvoRio.BFPublicEnums.BFRegistryHiveEnum hive)
        {
            switch (hive)
            {
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.ClassesRoot: return "HKEY_CLASSES_ROOT";
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser: return "HKEY_CURRENT_USER";
                // LocalMachine, LocalMachine32 and LocalMachine64 fall through to one name, so the
                // text cannot tell the views apart when read back.
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine:
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine32:
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine64: return "HKEY_LOCAL_MACHINE";
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.Users: return "HKEY_USERS";
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.PerformanceData: return "HKEY_PERFORMANCE_DATA";
                case ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentConfig: return "HKEY_CURRENT_CONFIG";
                // An unlisted value, such as an integer cast to the enum, throws with the value's
                // text as the message.
                default: throw new ArgumentOutOfRangeException(nameof(hive), hive.ToString());
            }
        }
    }
}
