namespace BFClientTools
{
    /// <summary>
    /// Debug in global.cs stands for this class: the debug checks that the files call.
    /// </summary>
    public static partial class BFTraceTools
    {
        public static void Assert(bool condition)
        {
            System.Diagnostics.Debug.Assert(condition);
        }
    }
}
