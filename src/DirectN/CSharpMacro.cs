namespace DirectN
{
    /// <summary>
    /// The C macros of the Windows headers, for the files that import them; none is called yet.
    /// </summary>
    public static partial class CSharpMacro
    {
    }
}
