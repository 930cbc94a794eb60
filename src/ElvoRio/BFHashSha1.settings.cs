using System.Security.Cryptography;
using System.Text;

namespace ElvoRio
{
    public partial class BFHashSha1
    {
        private readonly byte[] hashBytes;

        public BFHashSha1(byte[] hash)
        {
            hashBytes = hash;
        }

        /// <summary>The 20 bytes of the hash.</summary>
        public byte[] Value => hashBytes;

        /// <summary>The SHA-1 of the text's bytes in the given encoding (UTF-8 when null).</summary>
        public static BFHashSha1 HashValue(string text, Encoding? encoding)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return new BFHashSha1(sha1.ComputeHash((encoding ?? Encoding.UTF8).GetBytes(text ?? "")));
            }
        }
    }
}
