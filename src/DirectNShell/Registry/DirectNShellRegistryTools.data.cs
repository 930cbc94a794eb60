namespace DirectNShell.Registry
{
    public static partial class DirectNShellRegistryTools
    {
        /// <summary>
        /// Reads the value as a DWORD (JI7D) and tells whether it is bigger than zero; a missing
        /// value or a failed read counts as 1 for true and 0 for false of valueIfNotExistsOrError.
        /// </summary>
        public static bool ReadDWORDAndCheckIfBiggerThanZero(ElvoRio.BFPublicEnums.BFRegistryHiveEnum registryHive, string regPath, string regValueName, bool valueIfNotExistsOrError, bool logErrors)
        {
            return JI7D(registryHive, regPath, regValueName, valueIfNotExistsOrError ? 1 : 0, logErrors) > 0;
        }
    }
}
