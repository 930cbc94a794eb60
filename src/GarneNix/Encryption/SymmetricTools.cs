namespace GarneNix.Encryption
{
    /// <summary>
    /// The symmetric encrypt/decrypt helpers under the name the encryption files use: they are
    /// BenefactorFactoryTools.SecurityFactory's (text as Base64 in the given encoding, bytes as they
    /// are; false, logged, when the transform throws).
    /// </summary>
    public abstract class SymmetricTools : BenefactorFactoryTools.SecurityFactory
    {
        /// <summary>count bytes from the system's cryptographic random generator (IVs and the like).</summary>
        public static byte[] GetRandomBytes(int count)
        {
            return GenerateRandomSeed(count);
        }
    }
}
