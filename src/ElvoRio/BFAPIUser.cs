using System;

namespace ElvoRio
{
    /// <summary>
    /// The account a server response or the saved sign-in names: its alias and its number and
    /// GUID ids. It counts as loaded when both ids are set; an empty user ("", 0, Guid.Empty)
    /// stands for no sign-in.
    /// </summary>
    public sealed partial class BFAPIUser
    {
        public readonly string Alias;
        public readonly int IDInt;
        public readonly Guid IDGuid;

        public BFAPIUser(string alias, int idInt, Guid idGuid)
        {
            Alias = alias ?? "";
            IDInt = idInt;
            IDGuid = idGuid;
        }

        public bool IsUserLoaded => IDInt > 0 && IDGuid != Guid.Empty;

        public override string ToString() => Alias + " (" + IDInt + ")";
    }
}
