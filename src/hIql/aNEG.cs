namespace hIql
{
    /// <summary>
    /// Version texts as the WebView2 runtime and its registry entries give them.
    /// </summary>
    public static partial class aNEG
    {
        /// <summary>
        /// The text as a version ("120.0.2210.91"); null when it is null, empty or no version. A
        /// channel name after the number ("120.0.2210.91 beta") is left out.
        /// </summary>
        public static Version TryParse(string text)
        {
            text = (text ?? "").Trim();
            int space = text.IndexOf(' ');
            if (space > 0)
            {
                text = text.Substring(0, space);
            }
            return Version.TryParse(text, out Version version) ? version : null;
        }
    }
}
