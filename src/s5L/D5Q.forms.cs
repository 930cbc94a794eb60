namespace s5L
{
    public static partial class D5Q
    {
        /// <summary>A window handle as text for logs: "0x" and its hexadecimal value.</summary>
        public static string ToStringBF(IntPtr handle)
        {
            return "0x" + handle.ToInt64().ToString("X");
        }
    }
}
