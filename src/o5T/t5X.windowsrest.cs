namespace o5T
{
    public abstract partial class t5X
    {
        /// <summary>The number in decimal digits (e52).</summary>
        public static string ToText(long value, IFormatProvider? provider) => e52(value, provider);

        /// <summary>"Yes" or "No", for logs.</summary>
        public static string ToYesNo(bool value) => value ? "Yes" : "No";
    }
}
