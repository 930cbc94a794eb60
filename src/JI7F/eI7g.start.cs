namespace JI7F
{
    public static partial class eI7g
    {
        /// <summary>The text as a regular expression that matches exactly that text (its special characters escaped).</summary>
        public static string vI7v(string text)
        {
            return Regex.Escape(text ?? "");
        }
    }
}
