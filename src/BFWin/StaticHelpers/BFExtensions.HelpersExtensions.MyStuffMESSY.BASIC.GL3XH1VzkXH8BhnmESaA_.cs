using System.Runtime.CompilerServices;

using System.Security.Cryptography;

using zStandardML.Core.MLAnnotations;


namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {
    }
}
