namespace FS5
{
    /// <summary>
    /// global.cs names this class cosito; the members come in with the files that call them.
    /// </summary>
    public partial class cSh
    {
    }
}
