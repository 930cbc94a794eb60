/*
 * Decrypts Base64 strings that were encrypted with Triple DES in CBC mode with PKCS7 padding,
 * turns the result into UTF-8 text through SecurityFactory.Decrypt, and reports failure as false
 * with an empty string.
 */
using ElvoRio;
using System;
using System.Security.Cryptography;
using System.Text;

namespace BenefactorFactoryTools
{
    public abstract class TripleDES
    {
        private static SymmetricAlgorithm FetchAndSetSymmetricAlgorithm(KeyHolder desKey, KeyHolder desIV)
        {
            // The namespace-qualified name is needed because this class is itself called
            // TripleDES. The Key and IV setters throw for lengths the algorithm rejects, and
            // because this runs inside Decrypt's try, that ends as a logged false.
            var des = System.Security.Cryptography.TripleDES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = desKey.GetBytes();
            des.IV = desIV.GetBytes();
            return des;
            
        }

        internal static TripleDES? _instance;

        public static bool Decrypt(string data, KeyHolder desKey, KeyHolder desIV, out string output)
        {
            try
            {
                using var des = FetchAndSetSymmetricAlgorithm(desKey, desIV);
                return SecurityFactory.Decrypt(des, data, Encoding.UTF8, "SF AES DES Decrypt", out output);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
        }

        internal static bool CanRun()
        {
            return _instance == null;
        }

        internal static TripleDES? GetCurrentInstance()
        {
            return _instance;
        }
    }
}
