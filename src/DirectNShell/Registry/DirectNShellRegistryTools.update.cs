namespace DirectNShell.Registry
{
    public static partial class DirectNShellRegistryTools
    {
        /// <summary>The key the proxy settings live under: the settings all products share (GlobalSettingsKey).</summary>
        public static string GetProxySettingsPath()
        {
            return GlobalSettingsKey;
        }
    }
}
