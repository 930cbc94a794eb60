using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Encryption
{
    /// <summary>
    /// Runs a configured symmetric algorithm (key, IV, mode and padding already set by the caller)
    /// over bytes or text. Text goes in through the given encoding and comes out as Base64; the
    /// reverse on decryption. Each call returns false, logging under the caller's tag, when the
    /// transform throws (a wrong key or IV, bad padding, text that is no Base64).
    /// </summary>
    public abstract class SymmetricTools
    {
        public static bool Encrypt(SymmetricAlgorithm algorithm, byte[] data, string logTag, out byte[] output)
        {
            try
            {
                using (ICryptoTransform transform = algorithm.CreateEncryptor())
                {
                    output = Transform(transform, data ?? new byte[0]);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Write(logTag, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }

        public static bool Encrypt(SymmetricAlgorithm algorithm, string data, Encoding encoding, string logTag, out string output)
        {
            if (Encrypt(algorithm, encoding.GetBytes(data ?? ""), logTag, out byte[] cipher))
            {
                output = Convert.ToBase64String(cipher);
                return true;
            }
            output = "";
            return false;
        }

        public static bool Decrypt(SymmetricAlgorithm algorithm, byte[] data, string logTag, out byte[] output)
        {
            try
            {
                using (ICryptoTransform transform = algorithm.CreateDecryptor())
                {
                    output = Transform(transform, data ?? new byte[0]);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Write(logTag, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }

        public static bool Decrypt(SymmetricAlgorithm algorithm, string data, Encoding encoding, string logTag, out string output)
        {
            byte[] cipher;
            try
            {
                cipher = Convert.FromBase64String(data ?? "");
            }
            catch (Exception ex)
            {
                Logger.Write(logTag, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
            if (Decrypt(algorithm, cipher, logTag, out byte[] plain))
            {
                output = encoding.GetString(plain);
                return true;
            }
            output = "";
            return false;
        }

        /// <summary>count bytes from the system's cryptographic random generator (IVs and the like).</summary>
        public static byte[] GetRandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return bytes;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (MemoryStream target = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(target, transform, CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                    crypto.FlushFinalBlock();
                }
                return target.ToArray();
            }
        }
    }
}
