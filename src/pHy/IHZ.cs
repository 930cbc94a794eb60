namespace pHy
{
    /// <summary>Text made safe to put in XML.</summary>
    public static class IHZ
    {
        /// <summary>The text with the XML markup characters (&lt; &gt; &amp; " ') escaped; "" for null.</summary>
        public static string dHV(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "") ?? "";
        }
    }
}
