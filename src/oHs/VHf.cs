/*
 * Exposes one cached boolean that is read from a current-user registry value on Windows 11 22H2 or
 * later and is false on older systems. The JQs<bool> wrapper gets a name, a false default and a
 * loader delegate. Through its out parameters, the loader also reports whether its answer was
 * loaded from the source or is a default.
 */
using PISU;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using CIel;
using ElvoRio;
using System.Security.Cryptography;
using System.Windows;
using static ElvoRio.BFPublicEnums;
using DirectNShell.Registry;
using xQK;
using oIRR;
using HOJk;
using InH5;

namespace oHs
{
    public abstract class VHf
    {
        public static JQs<bool> WHB = new JQs<bool>(AnHh.KnQX("372426000"), false, 5, delegate (bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo)
        {
            try
            {
                if (hIR9.IsWindows11_22H2_OrHigher())
                {
                    returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
                    returnedExtraInfo = "";
                    return DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("1186430298"), AnHh.KnQX("2118182441"), true, false);
                }
                else
                {
                    // Older systems never touch the registry; they get false marked as
                    // DefaultValue rather than ValueLoadedFromSource.
                    returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                    returnedExtraInfo = "";
                    return false;
                }
            }
            catch (Exception ex)
            {
                BeIS.WriteLogMessage("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
                // The exception text goes back in returnedExtraInfo, while the value itself falls
                // back to false.
                returnedExtraInfo = AnHh.KnQX("2105528979") + ex.Message;
                return false;
            }
        }, null);
    }
}
