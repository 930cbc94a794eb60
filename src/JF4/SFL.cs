using ElvoRio;
using BFClientTools.BFPublicEnums;
using CBW;
using dITI;
using InH5;
using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using zcq;

namespace JF4;

/// <summary>
/// SingleFileLock
/// </summary>
public abstract partial class SFL
{
    #region -> statics

    private static SFL? instance;

    #endregion

    #region -> mutex

    /// <summary>Acquires a handle on the mutex controlling the SFL operations.</summary>
    /// <param name="mutexName">The name to use for controlling the mutex.</param>
    /// <param name="mutexOptions">1) EnforceForScope_CURRENT_USER: fails for any other SessionID, 2) EnforceForScope_A_LL_USERS_IN_ANY_SESSION: fails for any other UserName, 3) Fails for any process in any session not having the exact same "mutexName".</param>
    /// <param name="wasMutexCreatedNew">Output: TRUE indicates the mutex was created new; FALSE indicates the mutex already existed.</param>
    /// <returns>Returns a handle on the mutex.</returns>
    [zcq.Gca]
    public static Mutex? CreateMutex(string mutexName, mEi5 mutexOptions, out bool wasMutexCreatedNew)
    {
        Mutex? result;

        try
        {
            // The user prefix is prepended and the account suffix appended, so with both flags the
            // name is prefix + original name + separator + account name; each flag alters the name
            // once.
            if (mutexOptions.HasFlag(mEi5.EnforceForScope_CURRENT_USER))
            {
                mutexName = AnHh.KnQX(590266369 ^ 1477121038 ^ BnLs.inLf.pn4Q.WnLy) + mutexName;
            }

            if (mutexOptions.HasFlag(mEi5.EnforceForScope_A_LL_USERS_IN_ANY_SESSION))
            {
                mutexName = mutexName + AnHh.KnQX(1208456493 ^ 1426925126 ^ BnLs.inLf.pn4Q.HnLV) + MUK.DUB.GetCurrentUserAccountName();
            }

            // initiallyOwned is true, so when the mutex is created new this thread owns it until
            // the Mutex is released or disposed; a caller that keeps the handle keeps the lock.
            result = new Mutex(true
                , mutexName
                , out wasMutexCreatedNew);
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            wasMutexCreatedNew = false;
            result = null;
        }

        return result;
    }

    /// <summary>Tests whether the mutex already exists (controlling this application instance).</summary>
    /// <param name="mutexName">The name to use for controlling the mutex.</param>
    /// <param name="mutexOptions">1) EnforceForScope_CURRENT_USER: fails for any other SessionID, 2) EnforceForScope_A_LL_USERS_IN_ANY_SESSION: fails for any other UserName, 3) Fails for any process in any session not having the exact same "mutexName".</param>
    /// <returns>TRUE indicates processAlreadyExists.</returns>
    /// <exception cref="aB4"></exception>
    [zcq.Gca]
    public static bool IsMutexAlreadyCreatedTHROWS(string mutexName, mEi5 mutexOptions)
    {
        try
        {
            // A null result still yields false for wasMutexCreatedNew, so a failed creation reads
            // as "already exists" and returns true.
            var result = CreateMutex(mutexName, mutexOptions, out var wasMutexCreatedNew);
            try
            {
                return !wasMutexCreatedNew;
            }
            finally
            {
                result?.Dispose();
            }
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            // Failures are logged and rethrown wrapped, so callers of this method must handle the
            // exception rather than a fallback value.
            throw new aB4(AnHh.KnQX(-185926398 ^ -668869821 ^ BnLs.inLf.pn4Q.knWf), "", ex, "", null, "");
        }
    }

    #endregion

    #region -> statics access

    internal static bool IsInstanceMissing() => instance is null;

    internal static SFL? GetInstance() => instance;

    #endregion
}
