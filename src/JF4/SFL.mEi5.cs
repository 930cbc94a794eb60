using System;

namespace JF4;

public abstract partial class SFL
{
    /// <summary>
    /// How far a single-file-lock mutex reaches. Global: the plain name, for every process.
    /// EnforceForScope_CURRENT_USER: the name gets the per-session prefix. EnforceForScope_A_LL_USERS_IN_ANY_SESSION:
    /// the name gets the user's account name, so each user has their own.
    /// </summary>
    [Flags]
    public enum mEi5
    {
        Global = 0,
        EnforceForScope_CURRENT_USER = 1,
        EnforceForScope_A_LL_USERS_IN_ANY_SESSION = 2
    }
}
