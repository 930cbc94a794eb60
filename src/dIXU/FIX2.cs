using System;
using System.Collections.Generic;

namespace dIXU
{
    /// <summary>
    /// The licence code check list (the second list a personal licence is checked against). It
    /// is null until a list is loaded.
    /// </summary>
    internal abstract partial class FIX2
    {
        internal static HashSet<string>? uIXg;

        /// <summary>Throws when the cleaned key is on the loaded code list (compared ignoring case).</summary>
        internal static void KIXS(string licenseKeyCleaned)
        {
            if (uIXg == null)
            {
                throw new Exception("License code check list is not loaded");
            }
            foreach (string listed in uIXg)
            {
                if (string.Equals(listed, licenseKeyCleaned, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("License key is on the code check list");
                }
            }
        }
    }
}
