namespace DirectNShell.Registry
{
    public static partial class DirectNShellRegistryTools
    {
        /// <summary>The key whose values start programs when the user signs in (each value a command line), under the current user.</summary>
        public static string mI73()
        {
            return @"Software\Microsoft\Windows\CurrentVersion\Run";
        }
    }
}
