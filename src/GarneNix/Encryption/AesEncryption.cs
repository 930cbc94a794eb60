/*
 * Wraps SymmetricTools encrypt and decrypt calls in a CBC Rijndael algorithm built from a key and
 * IV that the caller supplies, for both strings, encoded as UTF-16 through Encoding.Unicode, and
 * byte arrays. Each call creates and disposes its own algorithm object, so no cipher state is
 * shared between calls. Any exception is logged and turned into a false return, with an empty
 * string or a null array as output. Unlike AesCbcEncryption, the IV is not stored with the result,
 * so decrypting needs the same IV passed back in.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using BFClientTools.BFPublicEnums;
using GarneNix.Encryption.Modes;

namespace GarneNix.Encryption
{
    public abstract class AesEncryption
    {

		/// <summary>
		/// Reuses AesCbcEncryption.CreateRijndael, so both classes share one CBC/PKCS7
		/// configuration; this class does no key or IV length checks of its own.
		/// </summary>
		private static SymmetricAlgorithm CreateAlgorithm(byte[] key, byte[] iv)
		{
			return AesCbcEncryption.CreateRijndael(CipherMode.CBC, key, iv);
		}

		public static bool Encrypt(string data, byte[] aesKey, byte[] aesIV, out string output)
		{
			bool result;
			try
			{
				using (SymmetricAlgorithm symmetricAlgorithm = AesEncryption.CreateAlgorithm(aesKey, aesIV))
				{
					result = SymmetricTools.Encrypt(symmetricAlgorithm, data, Encoding.Unicode, "0dcb10a4-b54c-48f5-a666-91cf7ec7ce75", out output);
				}
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				// On failure the string overloads set output to an empty string rather than null,
				// while the byte overloads set it to null, so callers of the byte overloads must
				// null-check.
				output = "";
				result = false;
			}
			return result;
		}

		public static bool Encrypt(byte[] data, byte[] aesKey, byte[] aesIV, out byte[] output)
		{
			bool result;
			try
			{
				using (SymmetricAlgorithm symmetricAlgorithm = AesEncryption.CreateAlgorithm(aesKey, aesIV))
				{
					result = SymmetricTools.Encrypt(symmetricAlgorithm, data, "1cf2f5ae-5cdb-48c3-a873-80e8d9bbb38c", out output);
				}
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = null;
				result = false;
			}
			return result;
		}

		public static bool Decrypt(string data, byte[] aesKey, byte[] aesIV, out string output)
		{
			bool result;
			try
			{
				using (SymmetricAlgorithm symmetricAlgorithm = AesEncryption.CreateAlgorithm(aesKey, aesIV))
				{
					result = SymmetricTools.Decrypt(symmetricAlgorithm, data, Encoding.Unicode, "ca59afbb-1e1b-4b13-ac57-13a74dbd4f94", out output);
				}
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
				result = false;
			}
			return result;
		}

		public static bool Decrypt(byte[] data, byte[] aesKey, byte[] aesIV, out byte[] output)
		{
			bool result;
			try
			{
				using (SymmetricAlgorithm symmetricAlgorithm = AesEncryption.CreateAlgorithm(aesKey, aesIV))
				{
					result = SymmetricTools.Decrypt(symmetricAlgorithm, data, "30a2caad-bb02-4e11-8a59-7161a82cbbfd", out output);
				}
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = null;
				result = false;
			}
			return result;
		}

        internal static AesEncryption Instance;

		internal static bool IsInstanceNull()
		{
			return AesEncryption.Instance == null;
		}

		internal static AesEncryption GetInstance()
		{
			return AesEncryption.Instance;
		}

    }
}
