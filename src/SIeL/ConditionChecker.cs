using System;
using STD;
using TIpU;
using Tyuiop;
using Ude;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using UTv.xTF;
using zIfU;
using pI31;
using BFClientTools.BFPublicEnums;
using DI_ApplicationDO.UDO.Commands;
using dITI;
using FS5;

namespace SIeL
{
    /// <summary>
    /// Calls the specified action when the specified condition is true, or an exception occurs.
    /// </summary>
    public class ConditionChecker
    {
        // Fields.
        private readonly string _name;  // Name for watchdog timer and log messages.
        private TIpU.wIp2 _watchdogTimer;  // Watchdog timer.
        private readonly fI3k _callbackData;  // Current data for calling back.

        /// <summary>
        /// Single instance only.
        /// </summary>
        private static ConditionChecker _instance;

        /// <summary>
        /// Starts the condition checker. 
        /// </summary>
        public static ConditionChecker Start(BFData bfData, 
                                                      UInt32 checkConditionFrequencyMS, 
                                                      string name,
                                                      CheckConditionMethod methodCheckCondition, 
                                                      KEiY methodConditionTrue)
        {
            // Each call builds a new independent checker; the static _instance field is never
            // assigned here.
            return new ConditionChecker(bfData, checkConditionFrequencyMS, name, methodCheckCondition, methodConditionTrue);
        }


        /// <summary>
        /// Use Start to create an instance.
        /// </summary>
        private ConditionChecker(BFData bfData, UInt32 checkConditionFrequencyMS, string name, CheckConditionMethod methodCheckCondition, KEiY methodConditionTrue)
        {
            // Fields get values before the try so a failure while building the timer leaves a
            // usable object whose Stop does nothing.
            _name = "";
            _callbackData = new fI3k(true, "");

            try
            {
                _name = name;
                _watchdogTimer = new wIp2(bfData, _name, true, cSh.OSi(checkConditionFrequencyMS), BFTimerModeEnum.PauseDuringCallbacks,
                    delegate
                {
                    // If the condition is true (or an exception occurs), stop the timer and call back.
                    try
                    {
                        // A false result returns and leaves the timer running for the next tick; a
                        // thrown check falls through to the callback path after logging.
                        if (!methodCheckCondition(_callbackData.UIil()))
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }

                    // Disposing before the callback means the callback runs at most once per
                    // checker, even if it re-enters or takes longer than the interval.
                    try
                    {
                        // Clear this data so that no other timer call backs happen. 
                        DTu.Dispose(ref _watchdogTimer);

                        // A null methodConditionTrue is only found here, after the timer is
                        // already disposed, so the failure is logged and no callback runs.
                        if (methodConditionTrue == null)
                        {
                            throw new Exception("No method available when expected.");
                        }
                        else
                        {
                            methodConditionTrue();
                        }
                    }
                    catch (Exception ex)
                    {
                        wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }
                }
                );
            }
            catch (Exception ex)
            {
                // Construction failures are logged and swallowed, so Start still returns an
                // instance, possibly with no timer.
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Stops the condition checker without calling back.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Stop may race with the tick path that disposes the same field; both go through
                // DTu.Dispose by reference.
                if (_watchdogTimer != null)
                {
                    DTu.Dispose(ref _watchdogTimer);
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            return;
        }



        /// <summary>
        /// ageMS is whatever _callbackData.UIil() returns on each tick.
        /// </summary>
        public delegate bool CheckConditionMethod(long ageMS);

    }  // class
}  // namespace
