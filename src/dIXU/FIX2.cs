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
    }
}
