/*
 * Adds two small members to the shared static helper class: a boolean AND of two values, and a
 * Task extension that blocks the calling thread until the task ends.
 */
using System.Runtime.CompilerServices;

using System.Security.Cryptography;

using System.Threading.Tasks;
using zStandardML.Core.MLAnnotations;
using DependencyRightsMLC;
using ElvoRio;

using System.Runtime.Versioning;
using System.Security.Cryptography.X509Certificates;

using System.Net.Security;
using System.Net.Sockets;

using System.Drawing.Imaging;
using System.Windows.Forms;



namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {   /// <summary>
        /// Bitwise and together two booleans.
        /// </summary>
        /// <param name="first">The first boolean to and</param>
        public static bool BFBitwiseAnd(bool first, bool second)
        {
            return first && second;
        }

        public static void BFDoWait(this Task theTask)
        {
            // Wait blocks until the task completes and rethrows a faulted task's exception wrapped
            // in an AggregateException.
            theTask.Wait();
        }
    }
}
