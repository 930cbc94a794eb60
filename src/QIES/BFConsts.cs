namespace QIES
{
    internal static class BFConsts
    {
        /// <summary>A file name that no real file has: handed back where the name is not known (an icon from the cache).</summary>
        public const string CANTBETHIS = "<cached>";
    }
}
