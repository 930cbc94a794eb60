using System;
using BFClientTools.BFPublicEnums;

namespace G9H
{
    /// <summary>
    /// The conversions of L9r that the licence files call.
    /// </summary>
    partial class L9r
    {
        /// <summary>The enum value's name ("" for null), as licence keys and settings write it.</summary>
        public static string a9x(Enum? value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>A number read from a key or a reply as a licence key type; NULL for a number no type has.</summary>
        public static BFLicenseKeyTypeEnum R94(int value)
        {
            return Enum.IsDefined(typeof(BFLicenseKeyTypeEnum), value) ? (BFLicenseKeyTypeEnum)value : BFLicenseKeyTypeEnum.NULL;
        }

        /// <summary>A whole number passed through as itself (the int side of A9B(string)).</summary>
        public static int A9B(int value)
        {
            return value;
        }
    }
}
