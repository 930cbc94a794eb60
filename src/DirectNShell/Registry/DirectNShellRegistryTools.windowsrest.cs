namespace DirectNShell.Registry
{
    public static partial class DirectNShellRegistryTools
    {
        /// <summary>A DWORD value (JI7D); valueIfNotExistsOrError when it is missing or can't be read.</summary>
        public static int GetRegistryEntryDWORD(BFRegistryHiveEnum registryHive, string regPath, string regValueName, int valueIfNotExistsOrError, bool logErrors) => JI7D(registryHive, regPath, regValueName, valueIfNotExistsOrError, logErrors);

        /// <summary>The program's own registry key path (zI77).</summary>
        public static string GetRegistryAppKeyPath() => zI77();
    }
}
