namespace ElvoRio
{
    /// <summary>
    /// Settings an administrator fixes by policy: a registry value under a policy key, looked for in
    /// the machine hive first and then in the user's hive. A policy that is set overrides what the
    /// user chooses, so callers lock the matching setting.
    /// </summary>
    public static class BFPolicy
    {
        /// <summary>
        /// True when neither hive holds <paramref name="valueName"/> under <paramref name="key"/>;
        /// otherwise false, with the value found (machine hive first) in <paramref name="value"/>.
        /// </summary>
        public static bool IsUnset(string key, string valueName, out string value)
        {
            foreach (BFPublicEnums.BFRegistryHiveEnum hive in new[] { BFPublicEnums.BFRegistryHiveEnum.LocalMachine, BFPublicEnums.BFRegistryHiveEnum.CurrentUser })
            {
                if (DirectNShell.Registry.DirectNShellRegistryTools.CheckValueExists(hive, key, valueName) == BFPublicEnums.BFRegistryExistsEnum.Exists)
                {
                    value = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(hive, key, valueName, false);
                    return false;
                }
            }
            value = "";
            return true;
        }

        /// <summary>As IsUnset, but a policy value that exists and is blank also counts as unset.</summary>
        public static bool IsUnsetOrBlank(string key, string valueName, out string value)
        {
            return IsUnset(key, valueName, out value) || value.Trim().Length == 0;
        }
    }
}
