using System.Text;

namespace ElvoRio
{
    public static partial class BFLicenseTools
    {
        /// <summary>
        /// The licence key as a hash (SHA-256 of its UTF-8 text), so a link can name the licence
        /// without carrying the key itself.
        /// </summary>
        public static string GetLicenseKeyHash(string licenseKey)
        {
            return Hashing.HashGenerator.GetHashSHA256(licenseKey ?? "", Encoding.UTF8);
        }
    }
}
