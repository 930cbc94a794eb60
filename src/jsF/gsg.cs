using System;
using BFClientTools.BFPublicEnums;

namespace jsF
{
    /// <summary>
    /// The per-product key material that licence keys are encrypted with. That material is the
    /// maker's and is not part of this source, so no product has any: each lookup gives no bytes,
    /// and a licence key's encrypted group can never be read (the validators then refuse the key).
    /// </summary>
    internal abstract partial class gsg
    {
        /// <summary>The product's licence AES key; empty, as no product's key is held.</summary>
        internal static byte[] Psv(BFProductID productID)
        {
            return new byte[0];
        }

        /// <summary>The product's licence AES IV; empty, as no product's IV is held.</summary>
        internal static byte[] jsr(BFProductID productID)
        {
            return new byte[0];
        }

        /// <summary>The product's key for the encrypted group of its older key format; holds no bytes.</summary>
        internal static BenefactorFactoryTools.KeyHolder rsH(BFProductID productID)
        {
            return new BenefactorFactoryTools.KeyHolder(new byte[0]);
        }

        /// <summary>The second key of that format (the one the validator names its public part); holds no bytes.</summary>
        internal static BenefactorFactoryTools.KeyHolder csQ(BFProductID productID)
        {
            return new BenefactorFactoryTools.KeyHolder(new byte[0]);
        }
    }
}
