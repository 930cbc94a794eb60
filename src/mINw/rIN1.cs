namespace mINw
{
    /// <summary>
    /// What the framework knows about each product: its name (as used in registry keys, pipe names
    /// and titles), whether it is sold with licences, whether it has language files, and the file
    /// names of the running program (set at start through BFData.wIfH).
    /// </summary>
    public static partial class rIN1
    {
        /// <summary>The running program's EXE file name, as BFData.wIfH set it.</summary>
        public static string vIfd = "";

        /// <summary>The running program's service file name, as BFData.wIfH set it ("" when it has none).</summary>
        public static string EIfX = "";

        /// <summary>When set, titles leave the version out (BFData.SIBf).</summary>
        public static bool KIfT;

        /// <summary>
        /// The product's name followed by suffix. Without allowSpaces the spaces are taken out (for
        /// names that must be one word). NULL gives "".
        /// </summary>
        public static string iIfc(ElvoRio.BFPublicEnums.BFProductID productId, string suffix, bool allowSpaces)
        {
            if (productId == ElvoRio.BFPublicEnums.BFProductID.NULL)
            {
                return "";
            }
            string name = productId.ToString() + (suffix ?? "");
            return allowSpaces ? name : name.Replace(" ", "");
        }

        /// <summary>The product's title as shown to the user (in titles and branding images); context names the caller for the log.</summary>
        public static string PIfn(ElvoRio.BFPublicEnums.BFProductID productId, string context)
        {
            string title = iIfc(productId, "", true);
            if (title.Length == 0)
            {
                dITI.wITl.VITc("No product title for " + productId.ToString() + " (" + context + ")", null, ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return title;
        }

        /// <summary>
        /// True for a product that is sold with licences (free and pro licences, the licence
        /// window and reminders): every current product. Retired products, internal tools and
        /// NULL have none.
        /// </summary>
        public static bool eINz(ElvoRio.BFPublicEnums.BFProductID productId)
        {
            return IsCurrentProduct(productId);
        }

        /// <summary>True for a product that ships language files (a language menu is offered when it has more than one).</summary>
        public static bool FING(ElvoRio.BFPublicEnums.BFProductID productId)
        {
            return IsCurrentProduct(productId);
        }

        private static bool IsCurrentProduct(ElvoRio.BFPublicEnums.BFProductID productId)
        {
            if (productId == ElvoRio.BFPublicEnums.BFProductID.NULL)
            {
                return false;
            }
            string name = productId.ToString();
            return !name.StartsWith("RETIRED_", StringComparison.Ordinal) && !name.StartsWith("DONOTUSE_", StringComparison.Ordinal);
        }
    }
}
