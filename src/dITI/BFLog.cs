namespace dITI
{
    /// <summary>
    /// The logger's static members for files that import them with "using static dITI.BFLog"
    /// (the dialogs BIUr.DIUv, BIUJ.dIU7); they log through wITl.VITc and call nothing of it yet.
    /// </summary>
    public static partial class BFLog
    {
    }
}
