namespace s5L
{
    public static partial class D5Q
    {
        /// <summary>A handle or pointer as text for the log, in hexadecimal (e.g. 0x00010A2C).</summary>
        public static string ToStringBF(this IntPtr value)
        {
            return "0x" + value.ToInt64().ToString("X8");
        }
    }
}
