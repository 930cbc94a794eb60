/*
 * Parses a string as a TimeSpan, substituting a caller value for a zero result and giving null
 * instead of throwing when parsing fails.
 */
using System;

using System.Runtime.CompilerServices;

using System.Security.Cryptography;

using zStandardML.Core.MLAnnotations;

using System.Runtime.Versioning;
using System.Security.Cryptography.X509Certificates;

using System.Net.Security;
using System.Net.Sockets;

using System.Drawing.Imaging;
using System.Windows.Forms;



namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {
        #region static

        public static TimeSpan? TryParseStrToTimeSpanBF(this string value, TimeSpan valueIfZero)
        {
            try
            {
                var t = TimeSpan.Parse(value ?? "");
                // Any input that parses to zero, such as "00:00:00" or "0", is replaced by
                // valueIfZero.
                if (t == default)
                {
                    t = valueIfZero;
                }
                return t;
            }
            catch
            {
                // ok, soft
            }

            // The default of TimeSpan? is null; a null input also ends here, because parsing the
            // empty string throws.
            return default;
        }

        #endregion
    }
}
