using ElvoRio;
using BFClientTools.BFPublicEnums;
using dITI;
using InH5;
using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics.CodeAnalysis;
using Melvorix;
using o5T;
using zcq;
using BFNativeEnums = ElvoRio.BFNativeEnums;
using BFNativeMethods = ElvoRio.BFNativeMethods;

namespace YFi;

/// <summary>
/// Handle Processor Affinity
/// </summary>
public abstract class OF3
{
    #region -> statics

    internal static OF3? instance;

    #endregion

    /// <summary>
    /// Pins the current process to core 0.
    /// </summary>
    /// <param name="reason">The reason, written to the log.</param>
    public static void SetCPUAffinity_CPU0(string reason)
    {
        try
        {
            dITI.wITl.VITc(AnHh.KnQX(-1844291292 ^ -29813613 ^ BnLs.inLf.pn4Q.Pn4q) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            //
            // CPU-Affinity; MAXIMUM_PERFORMANCE: use core 0; it is the first core

            var hProcess = ElvoRio.BFNativeMethods.GetCurrentProcess();
            if (hProcess == IntPtr.Zero)
            {
                throw new Exception(AnHh.KnQX(556414773 ^ 1314009259 ^ BnLs.inLf.pn4Q.anLK));
            }

            //
            // NOTE:    bit masked processor affinity lists start at [core 0] = 2^0 = [affinity decimal 1 = binary 0b0001]

            if (ElvoRio.BFNativeMethods.SetProcessAffinityMask(hProcess, new UIntPtr(1u)) == false)
            {
                throw new Exception(AnHh.KnQX(1639238368 ^ 1809688112 ^ BnLs.inLf.pn4Q.RnLG));
            }

            bool b;

            // The affinity is read back after setting it so the log shows the mask the system
            // actually applied.
            dITI.wITl.VITc(AnHh.KnQX(~-1914128872 ^ 2056744264 ^ BnLs.inLf.pn4Q.NnL8) + OF3.GetCPUAffinity(aIRq.lIRa.GetProcessIdCurrent(), reason, out b) + AnHh.KnQX(1585541603 ^ 104373097 ^ BnLs.inLf.pn4Q.XnLw) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc(AnHh.KnQX(-1387356864 ^ -1610306580 ^ BnLs.inLf.pn4Q.Nn4J) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
    }

    /// <summary>
    /// Lets the current process run on all cores.
    /// </summary>
    /// <param name="reason">The reason, written to the log.</param>
    public static void SetCPUAffinity_AllCPUs(string reason)
    {
        try
        {
            OF3.SetCPUAffinity_AllCPUs(aIRq.lIRa.GetProcessIdCurrent(), reason);
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc(AnHh.KnQX(-997252079 << 5 ^ -464566183 ^ BnLs.inLf.pn4Q.RnLJ) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
    }

    /// <summary>
    /// Lets the given process run on all cores.
    /// </summary>
    /// <param name="processID">The id of the process.</param>
    /// <param name="reason">The reason, written to the log.</param>
    public static void SetCPUAffinity_AllCPUs(uint processID, string reason)
    {
        try
        {
            dITI.wITl.VITc(AnHh.KnQX(746894496 ^ 306016704 ^ BnLs.inLf.pn4Q.Gn4D) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            //
            // CPU-Affinity; BALANCED_PERFORMANCE
            //
            // * use ALL CORES

            using var hProcess = new TI5V.MI5q(AnHh.KnQX(2128409294 ^ 1573794706 ^ BnLs.inLf.pn4Q.Pn46), processID, BFNativeEnums.OpenProcessFlagsEnum.PROCESS_SET_INFORMATION, true);
            // The mask is an int built with 1 << num, so it covers at most 32 cores; from 32 cores
            // on the shift wraps and the mask no longer means all cores. Example: 4 cores give
            // 0b1111 = 15.
            var processAffinityMask = 0;

            var num = 0;
            // GetProcessorCoreCount returns 0 on failure, leaving the mask 0, which
            // SetProcessAffinityMask rejects and this method then throws.
            while (num < OF3.GetProcessorCoreCount())
            {
                processAffinityMask |= 1 << num;
                num++;
            }

            if (ElvoRio.BFNativeMethods.SetProcessAffinityMask(hProcess.wIJD(), new UIntPtr((uint)processAffinityMask)) == false)
            {
                throw new Exception(AnHh.KnQX(~2087252623 ^ -1979817568 ^ BnLs.inLf.pn4Q.RnLG));
            }

            dITI.wITl.VITc(AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -752912120 ^ BnLs.inLf.pn4Q.Ln4p) + OF3.GetCPUAffinity(processID, reason, out var flag) + AnHh.KnQX(-655652143 << 5 ^ 1046674146 ^ BnLs.inLf.pn4Q.Pn46) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc(AnHh.KnQX(-1187095866 ^ -1312896549 ^ BnLs.inLf.pn4Q.NnL8) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
        }
    }

    /// <summary>
    /// Describes the cores the given process may run on.
    /// </summary>
    /// <param name="processID">The id of the process.</param>
    /// <param name="reason">The reason, written to the log.</param>
    /// <param name="isUsingAllCPUs">Output: TRUE if the process may run on all cores.</param>
    /// <returns>The description of the process affinity.</returns>
    [zcq.Gca]
    public static string GetCPUAffinity(uint processID, string reason, out bool isUsingAllCPUs)
    {
        string result = null;

        try
        {
            using var hProcess = new TI5V.MI5q(AnHh.KnQX(725043382 << 2 ^ -287179832 ^ BnLs.inLf.pn4Q.hnWd) + reason, processID, BFNativeEnums.OpenProcessFlagsEnum.PROCESS_QUERY_LIMITED_INFORMATION, true);

            if (ElvoRio.BFNativeMethods.GetProcessAffinityMask(hProcess.wIJD(), out var processAffinityMask, out var systemCpuAffinityMask))
            {
                // Only the low 32 bits of the mask are read, matching the 32-bit loop below.
                var dwProcessAffinity = (int)processAffinityMask.ToUInt32();
                var usedCoreCount = 0;

                result = "";

                // Bit i set means core i is allowed; with mask 0b0101 the list holds cores 0 and
                // 2.
                for (var i = 0; i < 32; i++)
                {
                    var dwMask = (int)Math.Pow(2, i);

                    if ((dwProcessAffinity & dwMask) == dwMask)
                    {
                        if (result.Length > 0)
                        {
                            result += AnHh.KnQX(1988732321 << 6 ^ -384551381 ^ BnLs.inLf.pn4Q.Bn4X);
                        }

                        usedCoreCount++;
                        result += t5X.e52(i, null);
                    }
                }

                // All cores counts as true only when the number of set bits equals the logical
                // processor count; the positions of the bits are not compared.
                if (usedCoreCount == OF3.GetProcessorCoreCount())
                {
                    isUsingAllCPUs = true;

                    if (OF3.GetProcessorCoreCount() == 1)
                    {
                        result = AnHh.KnQX(~-1843635351 ^ 309305466 ^ BnLs.inLf.pn4Q.UnLk);
                    }
                    else
                    {
                        result = AnHh.KnQX(556414773 ^ 2031036702 ^ BnLs.inLf.pn4Q.Xn4b) + t5X.e52(OF3.GetProcessorCoreCount(), null) + AnHh.KnQX(-276942087 ^ -965908288 ^ BnLs.inLf.pn4Q.jn4w);
                    }
                }
                else
                {
                    result = result + AnHh.KnQX(-1064210425 ^ -1901117805 ^ BnLs.inLf.pn4Q.TnWW) + t5X.e52(OF3.GetProcessorCoreCount(), null) + AnHh.KnQX(-645596526 ^ -255879912 ^ BnLs.inLf.pn4Q.Tn48);
                    isUsingAllCPUs = false;
                }
            }
            else
            {
                throw new Exception(AnHh.KnQX(724685064 << 1 ^ 1529421880 ^ BnLs.inLf.pn4Q.Nn4J));
            }
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc(AnHh.KnQX(~-1843635351 ^ 663271152 ^ BnLs.inLf.pn4Q.An4g) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            // On failure the returned text carries the error description, so callers always get a
            // string and must use the out flag to tell success apart.
            isUsingAllCPUs = false;
            result = AnHh.KnQX(-655652143 << 5 ^ 1177645237 ^ BnLs.inLf.pn4Q.Yn4z) + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0);
        }

        return result;
    }

    /// <summary>
    /// Returns the number of logical processors; 0 on failure.
    /// </summary>
    /// <returns>The number of logical processors.</returns>
    [zcq.Gca]
    public static int GetProcessorCoreCount()
    {
        int result;

        try
        {
            //
            // Retrieves the number of logical processors on the current system.
            // A logical processor is one of a physical processor,
            // a core within a multi-core processor, or a hardware thread within a core
            // of a processor with hyper-threading.
            result = Environment.ProcessorCount;
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Returns half the number of logical processors plus one; 0 on failure.
    /// </summary>
    /// <returns>Half the number of logical processors plus one.</returns>
    [zcq.Gca]
    public static int GetProcessorCoreCountHalfPlusOne()
    {
        int result;

        try
        {
            // Integer division truncates: 8 processors give 5, 7 give 4, 1 gives 1; a failed count
            // of 0 yields 1, not 0.
            result = OF3.GetProcessorCoreCount() / 2 + 1;
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            result = 0;
        }

        return result;
    }

    #region -> statics access

    internal static bool IsInstanceMissing() => OF3.instance is null;

    internal static OF3? GetInstance() => OF3.instance;

    #endregion
}
