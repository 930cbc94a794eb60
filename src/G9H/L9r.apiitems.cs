using System;

namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the service item and function replies call.
    /// </summary>
    partial class L9r
    {
        /// <summary>A number from a reply as an item kind; NULL for a number no kind has.</summary>
        public static BFAPIItemTypeIDEnum U9L(int value)
        {
            return Enum.IsDefined(typeof(BFAPIItemTypeIDEnum), value) ? (BFAPIItemTypeIDEnum)value : BFAPIItemTypeIDEnum.NULL;
        }

        /// <summary>A layout version number from a reply, kept as the number (A9B).</summary>
        public static int S9t(int value)
        {
            return A9B(value);
        }

        /// <summary>A profile or invoke-method number from a reply, kept as the number (A9B).</summary>
        public static int X9u(int value)
        {
            return A9B(value);
        }

        /// <summary>A number from a reply as an edition; NULL for a number no edition has.</summary>
        public static BFLicenseProEnum M9Q(int value)
        {
            return Enum.IsDefined(typeof(BFLicenseProEnum), value) ? (BFLicenseProEnum)value : BFLicenseProEnum.NULL;
        }
    }
}
