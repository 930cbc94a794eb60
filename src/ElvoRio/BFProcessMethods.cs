namespace ElvoRio
{
    /// <summary>
    /// Process helpers. QIES.RIEU (RIEU.ValidateAndLoadImages) takes this class in with "using static" but calls
    /// none of its members yet, so it holds none.
    /// </summary>
    public static partial class BFProcessMethods
    {
    }
}
