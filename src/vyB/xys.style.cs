namespace vyB
{
    public static partial class xys
    {
        /// <summary>
        /// The number in decimal digits, split into thousands when useGrouping is set (zyO without
        /// a suffix).
        /// </summary>
        public static string Ky7(uint value, bool useGrouping)
        {
            return zyO(value, "", useGrouping, null);
        }
    }
}
