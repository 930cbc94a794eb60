namespace iv8
{
    /// <summary>
    /// ElvoRio.TextTools under the name most callers use; the character sets go by these names:
    /// srX the space characters (hash and name on a list line are split at one), mrd the spaces
    /// and line breaks trimmed from a query subject, JrT the spaces and path separators trimmed
    /// from an archive entry name; LvP is AppendWithSeparator.
    /// </summary>
    public abstract partial class uvt : ElvoRio.TextTools
    {
        public static char[] srX => SpaceCharacters;

        public static char[] mrd => TopTenTrimChars;

        public static char[] JrT => TopTenTrimChars2;

#pragma warning disable CS0618
        public static void LvP(ref string stringBuilding, string separator, string stringNextAddition)
            => AppendWithSeparator(ref stringBuilding, separator, stringNextAddition);
#pragma warning restore CS0618
    }
}
