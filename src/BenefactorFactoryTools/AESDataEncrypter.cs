/*
 * Encrypts and decrypts strings and byte arrays with AES through static calls that report failure
 * as a bool. Each call builds a fresh algorithm object from the two KeyHolder values, requesting
 * CipherMode.CFB, and disposes it when the call ends. The stream work itself is handed to
 * SecurityFactory. Failures are logged and returned as false, with an empty string or null output,
 * so callers check the return value rather than catch exceptions.
 */
using ElvoRio;
using System;
using System.Security.Cryptography;
using System.Text;

namespace BenefactorFactoryTools
{
    public abstract class AESDataEncrypter
    {
        /// <summary>
        /// The key and IV bytes go to BFPlatformSecurity.GetAes together with CFB mode; the caller
        /// owns the returned object and must dispose it.
        /// </summary>
        private static SymmetricAlgorithm FetchAndSetSymmetricAlgorithm(KeyHolder aesKey, KeyHolder aesIV)
        {
            return BFPlatformSecurity.GetAes(CipherMode.CFB, aesKey.GetBytes(), aesIV.GetBytes());
        }

        internal static AESDataEncrypter? _instance;

        public static bool Encrypt(string data, KeyHolder aesKey, KeyHolder aesIV, out string output)
        {
            try
            {
                // Created inside the try so that a bad key or IV, or a failure in GetAes, is
                // logged and turned into a false result.
                using var aes = FetchAndSetSymmetricAlgorithm(aesKey, aesIV);
                // The string is encoded as UTF-16 (Encoding.Unicode) before encryption, and the
                // result comes back as Base64 text; Decrypt must use the same encoding to restore
                // the original string.
                return SecurityFactory.Encrypt(aes, data, Encoding.Unicode, "AES Encrypt", out output);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
        }

        public static bool Encrypt(byte[] data, KeyHolder aesKey, KeyHolder aesIV, out byte[]? output)
        {
            try
            {
                using var aes = FetchAndSetSymmetricAlgorithm(aesKey, aesIV);
                return SecurityFactory.Encrypt(aes, data, "AES Encrypt", out output);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }

        public static bool Decrypt(string data, KeyHolder aesKey, KeyHolder aesIV, out string output)
        {
            try
            {
                using var aes = FetchAndSetSymmetricAlgorithm(aesKey, aesIV);
                // Expects the Base64 text produced by the string Encrypt overload, and reads the
                // decrypted bytes back as UTF-16.
                return SecurityFactory.Decrypt(aes, data, Encoding.Unicode, "AES Decrypt", out output);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
        }

        public static bool Decrypt(byte[] data, KeyHolder aesKey, KeyHolder aesIV, out byte[]? output)
        {
            try
            {
                using var aes = FetchAndSetSymmetricAlgorithm(aesKey, aesIV);
                return SecurityFactory.Decrypt(aes, data, "AES Decrypt", out output);
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }

        internal static bool CanRun()
        {
            return _instance == null;
        }

        internal static AESDataEncrypter? GetCurrentInstance()
        {
            return _instance;
        }
    }
}
