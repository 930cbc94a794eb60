/*
 * Encrypts and decrypts with Rijndael in CBC mode under a 32-byte key, packing each ciphertext
 * into a frame made of one version byte (1), the 16-byte IV, then the cipher bytes. The public
 * Encrypt overloads draw a fresh random 16-byte IV per call and pass through the byte[]
 * EncryptDONOTUSE, which checks inputs, encrypts via SymmetricTools and builds the frame. The
 * string variants add UTF-16 encoding and Base64 on top. The Decrypt overloads run the reverse
 * path and end in the byte[] Decrypt that parses the frame. Failures are caught, logged and
 * returned as false with empty or null output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BFClientTools.BFPublicEnums;

namespace GarneNix.Encryption.Modes
{
    public abstract class AesCbcEncryption
    {

		/// <summary>
		/// Sets PKCS7 padding and 128-bit block and feedback sizes, which is the AES block size and
		/// matches the 16-byte IV checks elsewhere; the caller owns and disposes the returned
		/// object.
		/// </summary>
		internal static SymmetricAlgorithm CreateRijndael(CipherMode mode, byte[] key, byte[] iv)
		{
			Rijndael rijndael = Rijndael.Create();
			rijndael.Mode = mode;
			rijndael.Padding = PaddingMode.PKCS7;
			rijndael.Key = key;
			rijndael.IV = iv;
			rijndael.BlockSize = 128;
			rijndael.FeedbackSize = 128;
			return rijndael;
		}

		private static SymmetricAlgorithm CreateCbcAlgorithm(byte[] key, byte[] iv)
		{
			return AesCbcEncryption.CreateRijndael(CipherMode.CBC, key, iv);
		}

		/// <summary>
		/// Null text is treated as the empty string and encoded as UTF-16, and the framed bytes
		/// come back as Base64. Example: a 32-byte ciphertext makes a 1 + 16 + 32 = 49-byte frame,
		/// which becomes a 68-character Base64 string.
		/// </summary>
		public static bool Encrypt(string dataRAW, byte[] aesKey, out string output)
		{
			bool result;
			try
			{
				byte[] array;
				if (!AesCbcEncryption.EncryptDONOTUSE(Encoding.Unicode.GetBytes((dataRAW == null) ? "" : dataRAW), aesKey, SymmetricTools.GetRandomBytes(16), out array))
				{
					// Both checks throw into the local catch, so a failure reaches the caller only
					// as false with empty output.
					throw new Exception("c2833e0b-96b1-4e58-a584-6407d2bdd4b6");
				}
				if (array == null)
				{
					throw new Exception("753f43c8-c7d7-48c7-9292-af57b2011c60");
				}
				output = Convert.ToBase64String(array);
				result = true;
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same as the random-IV string overload, but with an IV the caller picks; that IV is still
		/// written into the frame, so decrypting needs only the key.
		/// </summary>
		public static bool EncryptDONOTUSE(string dataRAW, byte[] aesKey, byte[] aesIV, out string output)
		{
			bool result;
			try
			{
				byte[] array;
				bool flag = !AesCbcEncryption.EncryptDONOTUSE(Encoding.Unicode.GetBytes((dataRAW == null) ? "" : dataRAW), aesKey, aesIV, out array);
				if (flag)
				{
					throw new Exception("03613d35-bbb6-4811-8bfd-1ebacef97eef");
				}
				if (array == null)
				{
					throw new Exception("c17adccc-7804-4765-82e0-e88e88f4f3f3");
				}
				output = Convert.ToBase64String(array);
				result = true;
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the raw frame bytes instead of Base64; Decrypt(byte[], byte[], out string)
		/// reverses this.
		/// </summary>
		public static bool Encrypt(string dataRAW, byte[] aesKey, out byte[] output)
		{
			bool result;
			try
			{
				bool flag = !AesCbcEncryption.EncryptDONOTUSE(Encoding.Unicode.GetBytes((dataRAW == null) ? "" : dataRAW), aesKey, SymmetricTools.GetRandomBytes(16), out output);
				if (flag)
				{
					throw new Exception("0b04a37f-fdb3-465f-8365-9570144de14d");
				}
				result = true;
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A new random IV per call means encrypting the same data twice gives different frames.
		/// </summary>
		public static bool Encrypt(byte[] dataRAW, byte[] aesKey, out byte[] output)
		{
			bool result;
			try
			{
				result = AesCbcEncryption.EncryptDONOTUSE(dataRAW, aesKey, SymmetricTools.GetRandomBytes(16), out output);
			}
			catch (Exception ex)
			{
				Logger.Write("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Requires a 32-byte key and a 16-byte IV, encrypts, then writes version byte 1, the IV
		/// and the ciphertext into a memory stream and reads it back from the start as one array.
		/// </summary>
		public static bool EncryptDONOTUSE(byte[] dataRAW, byte[] aesKey, byte[] aesIV, out byte[] output)
		{
			bool result;
			try
			{
				if (aesKey == null)
				{
					throw new Exception("7b92d5a1-88d4-4d37-84b8-478edf1858b0");
				}
				if (aesKey.Length != 32)
				{
					throw new Exception("8191975d-a91f-4753-bfdb-b80ff90c200a");
				}
				if (aesIV == null)
				{
					throw new Exception("6e8a7aee-6134-49fe-9476-50353395635f");
				}
				if (aesIV.Length != 16)
				{
					throw new Exception("8b1e4caa-9392-4536-b2ac-7572a9ce325c");
				}
				using (SymmetricAlgorithm symmetricAlgorithm = AesCbcEncryption.CreateCbcAlgorithm(aesKey, aesIV))
				{
					bool flag = !SymmetricTools.Encrypt(symmetricAlgorithm, dataRAW, "e4eff81b-efd1-4871-a634-b9376427ebfd", out output);
					if (flag)
					{
						throw new Exception("0f8f7cb1-c2db-4dbc-85cc-073172edf2ed");
					}
				}
				if (output == null)
				{
					throw new Exception("60be8b36-020e-4f64-9951-d87fa2317291");
				}
				// Frame layout is byte 0 = version 1, bytes 1 to 16 = IV, byte 17 onward =
				// ciphertext; Decrypt(byte[], byte[], out byte[]) depends on this exact order and
				// the 17-byte header.
				using (MemoryStream memoryStream = new MemoryStream())
				{
					memoryStream.Write(new byte[]
					{
						1
					}, 0, 1);
					memoryStream.Write(aesIV, 0, aesIV.Length);
					memoryStream.Write(output, 0, output.Length);
					output = ByteTools.ReadToEndOfStreamTHROWS(memoryStream, ReadToEndOfStreamFlagsEnum.SeekToBeginning, 1048576L, 0L);
					result = (output != null);
				}
			}
			catch (Exception ex)
			{
				// Only the input length is logged, never its contents.
				if (dataRAW != null)
				{
					Logger.Write("AesCbcEncryption EncryptDONOTUSE() - byte[] dataRAW.Length == " + dataRAW.Length.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}
				else
				{
					Logger.Write("AesCbcEncryption EncryptDONOTUSE() - byte[] dataRAW == null", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}
				output = null;
				result = false;
			}
			return result;
		}

		public static bool Decrypt(string dataEncrypted, byte[] aesKey, out string output)
		{
			bool result;
			try
			{
				// Null or empty input returns true with an empty string before the key is checked,
				// so even a null key succeeds here.
				if (dataEncrypted == null || dataEncrypted.Length == 0)
				{
					output = "";
					return true;
				}
				if (aesKey == null)
				{
					throw new Exception("5d3c9a17-2e4b-4f6a-9c1d-8b7e6f5a4d3c");
				}
				if (aesKey.Length != 32)
				{
					throw new Exception("a4e2b7c9-61d8-4a3f-b5e0-2c9d7f1e8b46");
				}
				byte[] array;
				// Base64 errors throw and are logged by the catch; a false or null result from the
				// inner Decrypt returns false without logging at this level.
				if (!AesCbcEncryption.Decrypt(Base64Tools.ConvertFromBase64StringToByteArrayTHROWS(dataEncrypted), aesKey, out array) || array == null)
				{
					output = "";
					return false;
				}
				output = Encoding.Unicode.GetString(array);
				result = true;
			}
			catch (Exception ex)
			{
				Logger.Write("78984ff4-7b24-44c1-bf44-7e7372246e3f", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same as the string overload, but takes the frame bytes directly with no Base64 step.
		/// </summary>
		public static bool Decrypt(byte[] dataEncrypted, byte[] aesKey, out string output)
		{
			bool result;
			try
			{
				if (dataEncrypted == null || dataEncrypted.Length == 0)
				{
					output = "";
					return true;
				}
				if (aesKey == null)
				{
					throw new Exception("35bf7f1b-eeab-4b76-bfa9-d86816332d60");
				}
				if (aesKey.Length != 32)
				{
					throw new Exception("c6c7340c-0969-4eae-94f8-419606e24e6d");
				}
				byte[] array;
				if (!AesCbcEncryption.Decrypt(dataEncrypted, aesKey, out array) || array == null)
				{
					output = "";
					return false;
				}
				output = Encoding.Unicode.GetString(array);
				result = true;
			}
			catch (Exception ex)
			{
				Logger.Write("78984ff4-7b24-44c1-bf44-7e7372246e3f", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
				result = false;
			}
			return result;
		}

		public static bool Decrypt(byte[] dataEncrypted, byte[] aesKey, out byte[] output)
		{
			bool result;
			try
			{
				// Empty input succeeds with null output rather than an empty array, so callers
				// must null-check output even when true is returned.
				if (dataEncrypted == null || dataEncrypted.Length == 0)
				{
					output = null;
					return true;
				}
				// Seventeen bytes is the smallest frame, a version byte plus the IV with zero
				// cipher bytes; anything shorter cannot hold the header.
				if (dataEncrypted.Length < 17)
				{
					throw new Exception("e7b1c3d5-9f2a-4c6e-8d0b-3a5f7c9e1b2d");
				}
				if (aesKey == null)
				{
					throw new Exception("3f8a6c2e-7b1d-4e9f-a0c5-6d2b8e4f1a7c");
				}
				if (aesKey.Length != 32)
				{
					throw new Exception("9c2e4a6b-d8f0-4b1c-93e5-7a1f3c5e9d0b");
				}
				// Only frame version 1 is accepted, and any other version number is appended to
				// the exception message.
				byte version = dataEncrypted[0];
				if (version != 1)
				{
					throw new Exception("b6d8f0a2-4c3e-4d5f-8a7b-1e9c2d4f6a8e" + version.ToString());
				}
				byte[] aesIV = new byte[16];
				Array.Copy(dataEncrypted, 1, aesIV, 0, aesIV.Length);
				// Example: a 49-byte frame yields the IV from bytes 1 to 16 and 49 − 16 − 1 = 32
				// cipher bytes copied from offset 17.
				byte[] cipherData = new byte[dataEncrypted.Length - 16 - 1];
				Array.Copy(dataEncrypted, 17, cipherData, 0, cipherData.Length);
				using (SymmetricAlgorithm symmetricAlgorithm = AesCbcEncryption.CreateCbcAlgorithm(aesKey, aesIV))
				{
					result = SymmetricTools.Decrypt(symmetricAlgorithm, cipherData, "2a4c6e8f-0b1d-4f3a-95c7-e9b1d3f5a7c9", out output);
				}
			}
			catch (Exception ex)
			{
				if (dataEncrypted == null)
				{
					Logger.Write("8e0a2c4d-6f1b-4d3e-a5c7-9b1d3f5e7a0c", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}
				else
				{
					Logger.Write("d1f3b5a7-c9e2-4b4d-86f8-0a2c4e6b8d1f" + dataEncrypted.Length.ToString(), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}
				output = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reports whether the static Instance field is unset; the encrypt and decrypt methods
		/// above do not read it.
		/// </summary>
		internal static bool IsInstanceNull()
		{
			return AesCbcEncryption.Instance == null;
		}

		internal static AesCbcEncryption GetInstance()
		{
			return AesCbcEncryption.Instance;
		}

		internal static AesCbcEncryption Instance;

    }
}
