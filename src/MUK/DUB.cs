using System;
using System.ComponentModel;

namespace MUK
{
    /// <summary>
    /// Facts about the running program.
    /// </summary>
    public static partial class DUB
    {
        /// <summary>
        /// True while the controls are hosted by a forms designer rather than the program: they
        /// then skip their runtime set-up and show placeholders. Read once.
        /// </summary>
        public static readonly Lazy<bool> FUG = new Lazy<bool>(() => LicenseManager.UsageMode == LicenseUsageMode.Designtime);
    }
}
