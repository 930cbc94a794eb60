using System;
using System.Globalization;

namespace Qm6
{
    /// <summary>
    /// Version numbers as text.
    /// </summary>
    public static partial class nmY
    {
        /// <summary>
        /// The version for display: trailing ".0" parts are dropped down to major.minor
        /// (1.2.0.0 gives "1.2", 1.2.3.0 gives "1.2.3"); "" for null.
        /// </summary>
        public static string ymd(Version version)
        {
            if (version == null)
            {
                return "";
            }
            int[] parts = { version.Major, version.Minor, version.Build, version.Revision };
            int count = 4;
            while (count > 2 && parts[count - 1] <= 0)
            {
                count--;
            }
            string[] text = new string[count];
            for (int i = 0; i < count; i++)
            {
                text[i] = Math.Max(parts[i], 0).ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(".", text);
        }

        /// <summary>
        /// The version in the format: Raw is the version as stored (Version.ToString()), Full all
        /// four parts, the others the display form of ymd; "" for null.
        /// </summary>
        public static string ToStringBF(Version version, ElvoRio.BFPublicEnums.BFVersionFormatEnum format)
        {
            if (version == null)
            {
                return "";
            }
            switch (format)
            {
                case ElvoRio.BFPublicEnums.BFVersionFormatEnum.Raw:
                    return version.ToString();
                case ElvoRio.BFPublicEnums.BFVersionFormatEnum.Full:
                    return string.Join(".", Math.Max(version.Major, 0), Math.Max(version.Minor, 0), Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
                default:
                    return ymd(version);
            }
        }
    }
}
