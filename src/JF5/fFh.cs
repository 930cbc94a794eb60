/*
 * Works out the integrity level of the current process from its access token and maps it to a
 * BFProcessIntegrityLevelEnum value. GetProcessIntegrityLevel queries the token twice: first to
 * learn the buffer size, then to fill a buffer of that size. It then reads the label SID from that
 * buffer and classifies the last sub-authority of the SID, which is the RID. Every failure inside
 * is thrown, logged by the catch and reported as Error rather than passed on to the caller.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using CBW;
using dITI;
using InH5;
using Microsoft.Win32.SafeHandles;
using o5T;
using s5L;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using zcq;
using BFNativeEnums = ElvoRio.BFNativeEnums;
using BFNativeMethods = ElvoRio.BFNativeMethods;

namespace JF5;

public abstract class fFh
{
    #region -> statics

    private static fFh? instance;

    #endregion

    #region -> native structures

    /// <summary>
    /// Matches the native TOKEN_MANDATORY_LABEL layout. The buffer is copied into it, so its field
    /// order must stay sequential.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct TokenMandatoryLabel
    {
        public readonly SidAndAttributes Label;
    }

    /// <summary>
    /// Matches SID_AND_ATTRIBUTES. Sid points into the token buffer, so it is valid only until that
    /// buffer is disposed at the finally.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct SidAndAttributes
    {
        public readonly IntPtr Sid;
        public readonly int Attributes;
    }

    #endregion

    public static BFProcessIntegrityLevelEnum GetProcessIntegrityLevel()
    {
        // Unknown is only a starting value: each path below either assigns a level or throws into
        // the catch, which sets Error.
        var result = BFProcessIntegrityLevelEnum.Unknown;

        try
        {
            //
            // 1: load TOKEN_MANDATORY_LABEL info --> integrity level RID

            var b = 0u;
            // The token wrapper is built on the current process handle with query-only access. Its
            // handle is passed to both GetTokenInformation calls.
            using var hToken = new dI5x.cI58(AnHh.KnQX(-335452966 ^ -250988169 ^ BnLs.inLf.pn4Q.HnLV), BFNativeMethods.GetCurrentProcess(), BFNativeEnums.OpenProcessTokenAccess.TOKEN_QUERY);

            //
            // step 1: find out how much memory you have to allocate for the SID info

            if (BFNativeMethods.GetTokenInformation(hToken.wIJD(), BFNativeEnums.TOKEN_INFORMATION_CLASS.TokenIntegrityLevel, IntPtr.Zero, 0, out b) != false)
            {
                // The size-probing call passes a zero-length buffer, so success here means no size
                // came back. That is treated as an error.
                throw new Exception(AnHh.KnQX(-683474306 ^ -658340361 ^ BnLs.inLf.pn4Q.Fn4V));
            }
            else if (gILf.rILN.GILB() == BFNativeEnums.HResultCodesEnum.ERROR_INSUFFICIENT_BUFFER)
            {
                // The buffer is sized with the byte count b that the probing call reported.
                var tokenInformation = new xI5y.CI5Z(AnHh.KnQX(-298144049 << 2 ^ -1999160554 ^ BnLs.inLf.pn4Q.Un4d), b, true, true);
                try
                {
                    //
                    // step 2: call GetTokenInformation again to get the actual data you want to receive

                    if (BFNativeMethods.GetTokenInformation(hToken.wIJD(), BFNativeEnums.TOKEN_INFORMATION_CLASS.TokenIntegrityLevel, tokenInformation.GIhx, b, out var num))
                    {
                        // The second call must write exactly the probed size. Any difference is
                        // treated as a failure.
                        if (num != b)
                        {
                            throw new Exception(AnHh.KnQX(-1954357114 ^ -1959884436 ^ BnLs.inLf.pn4Q.anLi));
                        }

                        //
                        // step 3: get the SID from the TOKEN_MANDATORY_LABEL structure

                        var tokenMandatoryLabel = D5Q.o5W<TokenMandatoryLabel>(tokenInformation.GIhx);
                        // The last sub-authority sits at index count - 1. For example, a count of
                        // 1 reads index 0.
                        var integrityLevelSidSubAuthorityCount = BFNativeMethods.GetSidSubAuthorityCount(tokenMandatoryLabel.Label.Sid);

                        //
                        // step 3: read the integrity level RID from the last sub authority of the SID

                        var integrityLevel = Marshal.ReadInt32(BFNativeMethods.GetSidSubAuthority(tokenMandatoryLabel.Label.Sid, Marshal.ReadInt32(integrityLevelSidSubAuthorityCount) - 1));

                        //
                        // step 4: evaluate sid enumeration values

                        if (integrityLevel == 4096L)
                        {
                            // Only the exact low RID 4096 (0x1000) maps to Low.
                            result = BFProcessIntegrityLevelEnum.Low;
                        }
                        else if (integrityLevel >= 8192L && integrityLevel < 12288L)
                        {
                            // 8192 up to 12287 (0x2000 to 0x2FFF) covers medium and medium-plus
                            // RIDs.
                            result = BFProcessIntegrityLevelEnum.Medium;
                        }
                        else if (integrityLevel >= 12288L)
                        {
                            // 12288 (0x3000) and every higher RID, system level included, count as
                            // High.
                            result = BFProcessIntegrityLevelEnum.High;
                        }
                        else
                        {
                            // Any other RID, such as 0 or 5000, throws, so the caller receives
                            // Error.
                            throw new Exception(AnHh.KnQX((459886330 + -286999969) ^ 1436913026 ^ BnLs.inLf.pn4Q.FnLq) + t5X.e52(integrityLevel, null));
                        }
                    }
                    else
                    {
                        throw new Exception(AnHh.KnQX(1114268477 << 6 ^ -171937803 ^ BnLs.inLf.pn4Q.sn4E));
                    }
                }
                finally
                {
                    // Frees the buffer even when classification throws, after all reads through
                    // the Sid pointer are done.
                    tokenInformation.Dispose();
                }
            }
            else
            {
                // The probing call failed with an error other than insufficient buffer.
                throw new Exception(AnHh.KnQX(994190425 << 6 ^ -1076775145 ^ BnLs.inLf.pn4Q.sn4E));
            }
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            result = BFProcessIntegrityLevelEnum.Error;
        }

        return result;
    }

    #region -> statics access

    internal static bool IsInstanceMissing() => fFh.instance is null;

    internal static fFh? GetInstance() => fFh.instance;

    #endregion
}
