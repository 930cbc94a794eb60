/*
 * Reads the machine's power state through Windows Forms SystemInformation.PowerStatus. Each method
 * logs any exception and returns a fixed default instead of throwing.
 */
using BFClientTools.BFPublicEnums;
using dITI;
using InH5;
using System;
using System.Windows.Forms;

namespace sFJ;

/// <summary>
/// BackEnd
/// </summary>
public abstract class DF7
{
    #region -> statics

    private static DF7? instance;

    #endregion

    public static bool GetBatteryCurrentlyInUse()
    {
        try
        {
            // Only an Offline power line counts as battery use, so an Unknown line status returns
            // false.
            return SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Offline;
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    public static int GetBatteryPercent()
    {
        int result;

        try
        {
            // Converts the 0..1 fraction to a percent with truncation: 0.57 gives 57 and 0.999
            // gives 99.
            var f = (int)(SystemInformation.PowerStatus.BatteryLifePercent * 100);

            //
            // safety

            if (f < 0)
            {
                f = 0;
            }

            //
            // safety

            if (f > 100)
            {
                // Any fraction above 1.0 would give more than 100, so it is clamped.
                f = 100;
            }

            result = f;
        }
        catch (Exception ex)
        {
            dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);

            // On failure, reports a full battery.
            result = 100;
        }

        return result;
    }

    #region -> statics access

    internal static bool IsInstanceMissing() => DF7.instance is null;

    internal static DF7? GetInstance() => DF7.instance;

    #endregion
}
