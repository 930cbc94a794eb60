namespace DirectNShell.Registry
{
    /// <summary>
    /// Registry helpers (global.cs imports them statically); the members come in with the files that call them.
    /// </summary>
    public static partial class DirectNShellRegistryTools
    {
    }
}
