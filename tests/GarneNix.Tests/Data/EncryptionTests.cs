/*
 * Checks the AES helper on text and on bytes, how it handles empty, placeholder and malformed
 * input, and that the app's TripleDES decrypter reads data that the framework encrypted in CBC
 * mode with PKCS7 padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BenefactorFactoryTools;
using Xunit;

namespace GarneNix.Tests.Data
{
    public class EncryptionTests
    {
        /// <summary>
        /// 32 key bytes select AES-256; the IV is 16 bytes, one AES block.
        /// </summary>
        private static readonly KeyHolder AesKey = new KeyHolder(Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef"));
        private static readonly KeyHolder AesIV = new KeyHolder(Encoding.ASCII.GetBytes("fedcba9876543210"));

        [Fact]
        public void Aes_TextRoundTrip_GivesBase64AndTheSameTextBack()
        {
            Assert.True(AESDataEncrypter.Encrypt("Grüße, hash list ✓", AesKey, AesIV, out string cipher));
            Assert.NotEqual("", cipher);
            // The cipher text is Base64, whose length is a multiple of 4.
            Assert.Equal(0, cipher.Length % 4);
            Assert.True(AESDataEncrypter.Decrypt(cipher, AesKey, AesIV, out string plain));
            // Accented letters and a symbol survive the round trip, so the text encoding keeps
            // these characters.
            Assert.Equal("Grüße, hash list ✓", plain);
        }

        [Fact]
        public void Aes_BytesRoundTrip_AndAWrongKeyFailsOrDiffers()
        {
            byte[] data = new byte[100];
            for (int i = 0; i < data.Length; i++) data[i] = (byte)i;
            Assert.True(AESDataEncrypter.Encrypt(data, AesKey, AesIV, out byte[] cipher));
            Assert.NotEqual(data, cipher);
            Assert.True(AESDataEncrypter.Decrypt(cipher, AesKey, AesIV, out byte[] back));
            Assert.Equal(data, back);

            var otherKey = new KeyHolder(Encoding.ASCII.GetBytes("ffffffffffffffffffffffffffffffff"));
            bool ok = AESDataEncrypter.Decrypt(cipher, otherKey, AesIV, out byte[] wrong);
            // A wrong key may either fail or give other bytes; the check only requires that the
            // original data does not come back.
            Assert.False(ok && wrong != null && wrong.Length == data.Length && System.Linq.Enumerable.SequenceEqual(wrong, data));
        }

        [Fact]
        public void Decrypt_EmptyAndNullTexts_GiveEmpty_AndBadBase64Fails()
        {
            // Empty text and the text "NULL" both succeed with an empty result, while malformed
            // Base64 fails but still sets the output to empty.
            Assert.True(AESDataEncrypter.Decrypt("", AesKey, AesIV, out string a));
            Assert.Equal("", a);
            Assert.True(AESDataEncrypter.Decrypt("NULL", AesKey, AesIV, out string b));
            Assert.Equal("", b);
            Assert.False(AESDataEncrypter.Decrypt("not base64 ***", AesKey, AesIV, out string c));
            Assert.Equal("", c);
        }

        [Fact]
        public void TripleDes_ReadsWhatTheFrameworkWrote_InCbcWithPkcs7()
        {
            byte[] key = Encoding.ASCII.GetBytes("0123456789abcdefABCDEFGH");
            byte[] iv = Encoding.ASCII.GetBytes("12345678");
            string cipher;
            // Written in full because BenefactorFactoryTools has its own TripleDES type, which is
            // used below.
            using (var des = System.Security.Cryptography.TripleDES.Create())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                using (var ms = new MemoryStream())
                {
                    // The crypto stream is closed before the array is read, so that its final
                    // padded block gets written.
                    using (var cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes("licence text é");
                        cs.Write(plain, 0, plain.Length);
                    }
                    cipher = Convert.ToBase64String(ms.ToArray());
                }
            }

            // A 24-byte key and an 8-byte IV, the TripleDES block size.
            Assert.True(BenefactorFactoryTools.TripleDES.Decrypt(cipher, new KeyHolder(key), new KeyHolder(iv), out string text));
            Assert.Equal("licence text é", text);
        }
    }
}
