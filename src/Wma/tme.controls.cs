namespace Wma
{
    public static partial class tme
    {
        /// <summary>
        /// The shared instance slot that AnaD() tests; nothing fills it, so AnaD() answers true.
        /// </summary>
        internal static object Wnau;
    }
}
