using System;
using System.Collections.Generic;

namespace JIXd
{
    /// <summary>
    /// The licence key check list: keys that are withdrawn (refunded, leaked). It is null until a
    /// list is loaded; a check that needs it then fails.
    /// </summary>
    internal abstract partial class HIX6
    {
        internal static HashSet<string>? OIXT;

        /// <summary>Throws when the cleaned key is on the loaded check list (compared ignoring case).</summary>
        internal static void JIXX(string licenseKeyCleaned)
        {
            if (OIXT == null)
            {
                throw new Exception("License key check list is not loaded");
            }
            foreach (string listed in OIXT)
            {
                if (string.Equals(listed, licenseKeyCleaned, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("License key is on the check list");
                }
            }
        }
    }
}
