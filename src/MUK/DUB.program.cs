namespace MUK
{
    public static partial class DUB
    {
        /// <summary>
        /// The running program's version as text in the given format; the framework's
        /// BFFunctions holds the logic.
        /// </summary>
        public static string GetVersionCurrentString(ElvoRio.BFPublicEnums.BFVersionFormatEnum format)
        {
            return ElvoRio.BFFunctions.GetVersionCurrentString(format);
        }
    }
}
