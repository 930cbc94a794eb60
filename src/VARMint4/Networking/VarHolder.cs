/*
 * Reads a string stored in the VarState owned by a static named lock, holding that lock during
 * each read.
 */
using BFALICE2.Tables;
using GarneNix.Classes;

namespace VARMint4.Networking
{
    internal class VarHolder
    {

        private static readonly NamedLock<VarState> _resetLock = new NamedLock<VarState>("prevent use during reset");
        internal static VarHolder Instance;

        #region Var Property
        internal static string GetVar2()
        {
            // The using releases the lock on exit, even if the read throws.
            using (var l = _resetLock.Lock($"call to get instance of Var"))
                return l.Value.Var;
        }
        internal class VarState
        {
            internal bool IsSet;
            internal string Var = "";
        }
        #endregion
    }
}
