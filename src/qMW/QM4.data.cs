namespace qMW;

public static partial class QM4
{
    /// <summary>
    /// The slot that Qnes() tests; nothing assigns it, so Qnes() answers true.
    /// </summary>
    internal static object Enef;
}
