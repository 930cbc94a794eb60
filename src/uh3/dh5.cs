using BFClientTools.BFPublicEnums;

namespace uh3
{
    /// <summary>Text forms of enum values as keys, headers and exports write them.</summary>
    public abstract partial class dh5
    {
        /// <summary>The product's id as licence keys and request headers carry it: its name in capitals.</summary>
        public static string Hhi(BFProductID productID)
        {
            return productID.ToString().ToUpperInvariant();
        }
    }
}
