using System.Reflection;

namespace zIfU
{
    /// <summary>
    /// Reads which product this build is: the program's own assembly names it (its product name,
    /// else its assembly name), and its GUID attribute is the licence state id. Nothing here
    /// grants or checks a licence.
    /// </summary>
    public static partial class BFLicenceTools
    {
        /// <summary>
        /// The product this build is; NULL when the assembly names no known product. productName
        /// is the name read; licenceStateGuid the assembly's GUID (Guid.Empty without one).
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFProductID ReadProductIDFromLicence(out string productName, out Guid licenceStateGuid)
        {
            Assembly assembly = typeof(BFData).Assembly;
            AssemblyProductAttribute product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            productName = !string.IsNullOrWhiteSpace(product?.Product) ? product.Product.Trim() : assembly.GetName().Name ?? "";
            GuidAttribute guid = assembly.GetCustomAttribute<GuidAttribute>();
            licenceStateGuid = guid != null && Guid.TryParse(guid.Value, out Guid parsed) ? parsed : Guid.Empty;
            return Enum.TryParse(productName.Replace(" ", ""), true, out ElvoRio.BFPublicEnums.BFProductID productId) && Enum.IsDefined(typeof(ElvoRio.BFPublicEnums.BFProductID), productId)
                ? productId
                : ElvoRio.BFPublicEnums.BFProductID.NULL;
        }
    }
}
