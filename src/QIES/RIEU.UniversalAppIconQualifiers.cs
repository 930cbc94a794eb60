namespace QIES
{
    public static partial class RIEU
    {
        /// <summary>
        /// Theme qualifier values searched for, in order of preference: a candidate without a
        /// theme first, then the dark and light ones. The order is the same for every size.
        /// </summary>
        private static string[] GetThemeQualifiersToFind(int targetSize)
        {
            return ["", "dark", "light"];
        }

        /// <summary>
        /// Scale qualifier values searched for, in order of preference: the package's scales from
        /// the smallest up, then a candidate without a scale.
        /// </summary>
        private static string[] GetScaleQualifiersToFind()
        {
            return ["100", "125", "150", "200", "400", ""];
        }
    }
}
