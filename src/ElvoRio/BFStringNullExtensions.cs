namespace ElvoRio
{
    public static partial class BFStringNullExtensions
    {
        /// <summary>The text for a log line: "null" for a null string (Wma.tme.jmx).</summary>
        public static string CheckNull(this string value) => Wma.tme.jmx(value);
    }
}
