namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>
        /// Each link id carries its address in a LinkTag attribute. None, LastLink and NULL carry
        /// no address. NULL sits at 999, well apart from the tagged range.
        /// </summary>
        public enum LinkTagID
        {
            None = 0,

            [LinkTag("https://www.ImageGlass.org")]
            BFAppHomePage,           

            [LinkTag(BFWebConstants.Website_HashToolPRO)]
            BFPRODescription,
            
            [LinkTag(BFWebConstants.Website_HashToolPath)]
            BFHashToolInfoPage,

            LastLink,
            NULL = 999
        }
    }
}
