using System;
using System.ComponentModel;

namespace MUK
{
    /// <summary>
    /// Facts about the running program. The helpers themselves are ElvoRio.BFFunctions's (DUB
    /// derives from it, so MUK.DUB.GetVersionCurrent() and the like are BFFunctions's members);
    /// the short names the callers use forward to the readable ones.
    /// </summary>
    public abstract partial class DUB : ElvoRio.BFFunctions
    {
        /// <summary>
        /// True while the controls are hosted by a forms designer rather than the program: they
        /// then skip their runtime set-up and show placeholders. Read once.
        /// </summary>
        public static readonly Lazy<bool> FUG = new Lazy<bool>(() => LicenseManager.UsageMode == LicenseUsageMode.Designtime);
    }
}
