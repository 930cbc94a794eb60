namespace DirectN
{
    /// <summary>
    /// Native types that global.cs imports statically; the members come in with the files that call them.
    /// </summary>
    public static partial class DirectN_Types
    {
    }
}
