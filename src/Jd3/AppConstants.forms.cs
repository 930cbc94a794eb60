using System;
using System.Security.Cryptography;
using System.Text;

namespace Jd3
{
    public abstract partial class AppConstants
    {
        /// <summary>
        /// The branding id of the builds whose menus leave out the compare and buy entries; a
        /// hidden value, so here a placeholder that no branding of this build carries.
        /// </summary>
        public static readonly Guid jdy = HiddenGuid(nameof(jdy));

        /// <summary>The branding id of the store (Steam) builds; a hidden value, so here a placeholder likewise.</summary>
        public static readonly Guid xdm = HiddenGuid(nameof(xdm));

        /// <summary>"No position" (UndefinedPoint), as the OAuth login browser's callers pass it.</summary>
        public static System.Drawing.Point Rde => UndefinedPoint;

        /// <summary>
        /// A Guid that comes from a hidden string: the string itself when it is one, else a
        /// placeholder made from the string's own bytes (distinct per string, never Empty).
        /// </summary>
        private static Guid HiddenGuid(string text)
        {
            if (Guid.TryParse(text, out Guid guid))
            {
                return guid;
            }
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("zd5:" + text)));
            }
        }
    }
}
