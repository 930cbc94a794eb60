using System.Runtime.CompilerServices;

namespace ojB9
{
    /// <summary>The name of the method that asks, for the list's log lines.</summary>
    internal static class Cji8
    {
        /// <summary>The calling method's name (the compiler fills it in).</summary>
        internal static string CDWp([CallerMemberName] string callingMethodName = "")
        {
            return callingMethodName;
        }
    }
}
