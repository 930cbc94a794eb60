namespace YT0
{
    /// <summary>
    /// The .NET runtime tools under the name the update check calls them by; the body is
    /// DotNetRuntime.DotNetRuntimeTools.
    /// </summary>
    public abstract partial class CTC : DotNetRuntime.DotNetRuntimeTools
    {
    }
}
