namespace DirectN
{
    /// <summary>
    /// Native calls that global.cs imports statically; the members come in with the files that call them.
    /// </summary>
    public static partial class DirectN_NativeMethods
    {
    }
}
