namespace IIM
{
    /// <summary>
    /// Text pieces for the query descriptions, in the output format asked for.
    /// </summary>
    public static partial class fIi
    {
        /// <summary>
        /// The bullet that starts a description line: the HTML entity for Html, the bullet
        /// character and a space for PlainText, nothing for None.
        /// </summary>
        public static string wIZ(sIkz.UIkb.JnEF format)
        {
            switch (format)
            {
                case sIkz.UIkb.JnEF.Html:
                    return "&#8226; ";
                case sIkz.UIkb.JnEF.PlainText:
                    return "\u2022 ";
                default:
                    return "";
            }
        }
    }
}
