using System.Security.Cryptography;

namespace BenefactorFactoryTools
{
    /// <summary>
    /// The platform's cipher objects, set up as the encrypters ask.
    /// </summary>
    public static partial class BFPlatformSecurity
    {
        /// <summary>
        /// An AES cipher in the mode with the key and IV, PKCS7 padding. CFB runs with a 128-bit
        /// feedback size (whole blocks), so the output length is that of CBC.
        /// </summary>
        public static SymmetricAlgorithm GetAes(CipherMode mode, byte[] key, byte[] iv)
        {
            SymmetricAlgorithm aes = mode == CipherMode.CFB ? new RijndaelManaged() : (SymmetricAlgorithm)Aes.Create();
            aes.BlockSize = 128;
            aes.Mode = mode;
            if (mode == CipherMode.CFB)
            {
                aes.FeedbackSize = 128;
            }
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;
            return aes;
        }
    }
}
