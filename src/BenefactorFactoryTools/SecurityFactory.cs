/*
 * Performs the stream-level work of symmetric encryption and decryption for any SymmetricAlgorithm
 * the caller configures, and also generates random seeds. The string overloads convert text with
 * the caller's Encoding and pass the bytes to the matching byte-array overload; Base64 serves as
 * the text form of ciphertext. Null or empty input counts as success with empty output, and an
 * exception is logged with the debugSource label and reported as false. The algorithm's key, IV
 * and mode are only read here, never set, and the caller keeps ownership of the algorithm.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using static ElvoRio.BFPublicEnums;

namespace BenefactorFactoryTools
{
    public abstract class SecurityFactory
    {
        internal static SecurityFactory? _instance;

        /// <summary>
        /// Fills the array from the platform's cryptographic random number generator. A length of 0
        /// returns an empty array, and a negative length throws OverflowException from the
        /// allocation, which is not caught here.
        /// </summary>
        public static byte[] GenerateRandomSeed(int byteLength)
        {
            byte[] seed = new byte[byteLength];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(seed);
            return seed;
        }

        #region AES Wrappers
        public static bool Encrypt(
            SymmetricAlgorithm symmetricAlgorithm,
            string? data,
            Encoding encoding,
            string debugSource,
            out string output)
        {
            try
            {
                // Validation
                if (data == null || data.Length == 0)
                {
                    output = "";
                    return true;
                }

                if (Encrypt(
                    symmetricAlgorithm,
                    encoding.GetBytes(data),
                    debugSource,
                    out byte[]? rawOutput) == false)
                {
                    output = "";
                    return false;
                }

                // Base64 gives a text form of the ciphertext, four characters for every three
                // bytes rounded up; for example, 16 encrypted bytes become 24 characters.
                output = rawOutput == null ? "" : Convert.ToBase64String(rawOutput);
                return true;
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("BF AES Encryption error - " + debugSource, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
        }

        public static bool Encrypt(
            SymmetricAlgorithm symmetricAlgorithm,
            byte[]? data,
            string debugSource,
            out byte[]? output)
        {
            try
            {
                // Validation
                if (data == null || data.Length == 0)
                {
                    // Empty input returns an empty array and true without creating an encryptor.
                    output = new byte[0];
                    return true;
                }

                using var memoryStream = new MemoryStream();
                using (var cryptoTransform = symmetricAlgorithm.CreateEncryptor())
                using (var cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, 0, data.Length);
                    // FlushFinalBlock must run before the buffer is read: it pushes the last
                    // block, with any padding the algorithm adds, into memoryStream, and without
                    // it the output would lack its tail.
                    cryptoStream.FlushFinalBlock();
                    memoryStream.Flush();
                    output = memoryStream.ToArray();
                    return output != null;
                }
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("BF AES Encryption error - " + debugSource, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }

        public static bool Decrypt(
            SymmetricAlgorithm symmetricAlgorithm,
            string? data,
            Encoding encoding,
            string debugSource,
            out string output)
        {
            try
            {
                // Validation
                if (data == null || data.Length == 0)
                {
                    output = "";
                    return true;
                }

                // A few special cases
                if (data.Equals(string.Empty, StringComparison.Ordinal) ||
                    data.Equals("NULL", StringComparison.Ordinal) ||
                    data.Equals("null", StringComparison.Ordinal))
                {
                    output = "";
                    return true;
                }

                byte[] rawData;
                // Any failure of the conversion is replaced by one fixed message, which the outer
                // catch logs with debugSource before returning false.
                try { rawData = G9H.L9r.ConvertFromBase64StringToByteArrayTHROWS(data); }
                catch { throw new Exception("Unable to decode Base64 input!"); }

                if (Decrypt(
                    symmetricAlgorithm,
                    rawData,
                    debugSource,
                    out byte[]? rawOutput) == false)
                {
                    output = "";
                    return false;
                }

                // The encoding must match the one used when encrypting, or the returned text will
                // be wrong even though the call reports success.
                output = rawOutput == null ? "" : encoding.GetString(rawOutput);
                return true;
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("BF AES Decryption error - " + debugSource, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = "";
                return false;
            }
        }

        public static bool Decrypt(
            SymmetricAlgorithm symmetricAlgorithm,
            byte[]? data,
            string debugSource,
            out byte[]? output)
        {
            try
            {
                // Validation
                if (data == null || data.Length == 0)
                {
                    output = new byte[0];
                    return true;
                }

                // Decryption reads through a CryptoStream layered over the input bytes; an
                // exception raised by the transform while reading, such as a
                // CryptographicException, ends in the catch below.
                using var memoryStream = new MemoryStream(data);
                using (var cryptoTransform = symmetricAlgorithm.CreateDecryptor())
                using (var cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read))
                {
                    output = nML.bMQ.ReadToEndOfStreamTHROWS(cryptoStream, ReadToEndOfStreamFlagsEnum.None, 1048576, 0);
                    return true;
                }
            }
            catch (Exception ex)
            {
                BFLogSink.CurrentLogSink.Log("BF AES Decryption error - " + debugSource, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = null;
                return false;
            }
        }
        #endregion

        internal static bool CanRun()
        {
            return _instance == null;
        }

        internal static SecurityFactory? GetCurrentInstance()
        {
            return _instance;
        }
    }
}
