namespace Globals
{
    /// <summary>Process-wide values the startup object sets and reads.</summary>
    public static partial class AppGlobals
    {
        /// <summary>Set at start when the debug switches were given on the command line.</summary>
        public static bool DebugSwitchesEnabled;

        /// <summary>
        /// The base name of the product's settings (and the name the program shows): the product's
        /// name followed by suffix; "" for no product.
        /// </summary>
        public static string GetSettingsFilename(ElvoRio.BFPublicEnums.BFProductID productId, string suffix)
        {
            return mINw.rIN1.iIfc(productId, suffix, true);
        }
    }
}
