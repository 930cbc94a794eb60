using System.Runtime.CompilerServices;

namespace ojB9
{
    /// <summary>The name of the method that asks, for the list's reasons and messages (as Cji8.CDWp).</summary>
    internal static class Nib8
    {
        internal static string AFWp([CallerMemberName] string callingMethodName = "") => Cji8.CDWp(callingMethodName);
    }
}
