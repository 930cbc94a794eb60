namespace DirectNShell.Registry
{
    public static partial class EI7r
    {
        /// <summary>The key the proxy settings live under: the settings all products share (GlobalSettingsKey).</summary>
        public static string GetProxySettingsPath()
        {
            return GlobalSettingsKey;
        }
    }
}
