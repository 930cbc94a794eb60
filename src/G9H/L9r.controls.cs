using System;

namespace G9H
{
    /// <summary>
    /// The version conversions of L9r that the version formatting (Wma.tme) calls.
    /// </summary>
    partial class L9r
    {
        /// <summary>
        /// The text as a version with all four parts (parts it leaves out are 0); 0.0.0.0 when it
        /// is null or no version ("5" alone is none: a version has at least two parts).
        /// </summary>
        public static Version tRj(string? text)
        {
            return tRj(text != null && Version.TryParse(text.Trim(), out Version? version) ? version : null);
        }

        /// <summary>
        /// The version with all four parts (parts it leaves out are 0), so ToString(4) can be
        /// called on it; 0.0.0.0 for null.
        /// </summary>
        public static Version tRj(Version? version)
        {
            if (version == null)
            {
                return new Version(0, 0, 0, 0);
            }

            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }
    }
}
