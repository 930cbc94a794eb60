/*
 * Gets the current monitor list for the caller, preferring JIra.GIre.GetMonitors and falling back
 * to building monitors from Screen.AllScreens. Any failure or validation problem throws into the
 * catch block, which runs that fallback, so a primary-path error and a bad result end the same
 * way. A static stopwatch shared by all calls holds back the primary path after an Error result
 * until WI3p(5000) is true. The three private helpers check the returned list before success is
 * reported.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using hIgO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RIrG
{
    internal abstract class QIro
    {
		#region StopwatchEnumMonitors
		/// <summary>
		/// Shared by all calls. While it runs, the primary enumeration is skipped, monitors stays
		/// null, and the call goes to the Screen fallback.
		/// </summary>
		private static readonly pI31.fI3k stopwatchEnumMonitors = new pI31.fI3k(false, "");
		#endregion StopwatchEnumMonitors

		#region GetMonitorsMethods
		[zcq.Gca]
		internal static BFMonitorEnumResultEnum GetMonitorsUITHREADONLY(zIfU.BFData bfData, string fromLastEnumDisplayConfigPathsSerialized, string fromLastEnumDisplayConfigModesSerialized, string fromLastEnumRawDisplayMonitorsSerialized, string reason, out List<fIgK> monitors, out BFMonitorLastUpdateModeEnum lastMode, out BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[] displayConfigPaths, out BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[] displayConfigModes, out string rawDisplayMonitorsSerializedJSON, out string debugCSV)
		{
			try
			{
				// Called before any out value is set, so if it throws, the catch block still
				// assigns every out parameter.
				bfData.WIfr();

				// Every out parameter gets an empty default first, so each return path below hands
				// back defined values.
				monitors = null;
				lastMode = BFMonitorLastUpdateModeEnum.None;
				displayConfigPaths = new BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[0];
				displayConfigModes = new BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[0];
				rawDisplayMonitorsSerializedJSON = "";
				debugCSV = "";

				if (!stopwatchEnumMonitors.IsRunning)
				{
					lastMode = BFMonitorLastUpdateModeEnum.Win10;

					BFMonitorEnumResultEnum bfMonitorEnumResult = JIra.GIre.GetMonitors(bfData, fromLastEnumDisplayConfigPathsSerialized, fromLastEnumDisplayConfigModesSerialized, fromLastEnumRawDisplayMonitorsSerialized, "QIro.GetMonitorsUITHREADONLY_From" + reason, out monitors, out displayConfigPaths, out displayConfigModes, out rawDisplayMonitorsSerializedJSON, out debugCSV);

					if (bfMonitorEnumResult == BFMonitorEnumResultEnum.Error)
					{
						dITI.wITl.VITc($"GetMonitorsUITHREADONLY() is using new JIra....GetMonitors() failed, so try the fallback direct enum!; reason={reason}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, callingMethodName: nameof(GetMonitorsUITHREADONLY), callingMethodLineNumber: 47);

						// Starts the wait window. Monitors is set to null so the check below
						// throws and this call is served by the fallback.
						stopwatchEnumMonitors.StartWithReset();

						monitors = null;
					}
					else if (bfMonitorEnumResult == BFMonitorEnumResultEnum.DataExpired_NeedToClearAndTryAgain)
					{
						// The cached serialized data is stale, so the method calls itself with all
						// three cached strings empty. The reason gets a suffix so the log shows
						// the retry.
						return GetMonitorsUITHREADONLY(bfData, "", "", "", reason + "_DataExpiredRetry", out monitors, out lastMode, out displayConfigPaths, out displayConfigModes, out rawDisplayMonitorsSerializedJSON, out debugCSV);
					}
					else if (bfMonitorEnumResult == BFMonitorEnumResultEnum.Success_MonitorsNoChange)
					{
						// Nothing changed, so no list or config arrays are returned. The caller is
						// expected to keep what it already has.
						monitors = null;
						lastMode = BFMonitorLastUpdateModeEnum.Win10;
						displayConfigPaths = new BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[0];
						displayConfigModes = new BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[0];
						debugCSV = "";

						return BFMonitorEnumResultEnum.Success_MonitorsNoChange;
					}
				}

				// WI3p(5000L) being true ends the wait window. The stopwatch is stopped and reset,
				// but monitors is still null here, so this call still uses the fallback and the
				// next call retries JIra.
				if (stopwatchEnumMonitors.WI3p(5000L))
				{
					dITI.wITl.VITc($"[MonitorEnumHelper.cs] GetMonitorsUITHREADONLY() fallback wait is over, going to try JIra again; reason={reason}", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, callingMethodName: nameof(GetMonitorsUITHREADONLY), callingMethodLineNumber: 70);

					stopwatchEnumMonitors.StopWithReset();
				}

				// Also reached whenever the primary path was skipped or failed. The exception
				// sends control to the Screen.AllScreens fallback.
				if (monitors == null || monitors.Count == 0)
				{
					throw new Exception("[MonitorEnumHelper.cs] Issue with GetMonitorsUITHREADONLY(), as no monitors were found from JIra/fallback!");
				}

				if (!AnyPrimaryMonitor(monitors))
				{
					throw new Exception("[MonitorEnumHelper.cs] Issue with GetMonitorsUITHREADONLY(), as no monitors were marked primary! Monitors: " + DescribeMonitors(monitors));
				}

				// An active monitor with a non-empty Bounds but an Empty working area is treated
				// as bad data and also triggers the fallback.
				if (!NoActiveMonitorWithEmptyWorkingArea(monitors))
				{
					throw new Exception("[MonitorEnumHelper.cs] Issue with GetMonitorsUITHREADONLY(), as at least one active monitor had a completely empty working area! Monitors: " + DescribeMonitors(monitors));
				}

				return BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc($"[MonitorEnumHelper.cs] Issue with GetMonitorsUITHREADONLY(), reason={reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, callingMethodName: nameof(GetMonitorsUITHREADONLY), callingMethodLineNumber: 87);

				try
				{
					// The fallback builds one monitor per Screen. The number passed is i + 1, so
					// the first screen gets 1 and the second gets 2.
					monitors = new List<fIgK>();

					Screen[] screens = Screen.AllScreens;
					for (uint i = 0; i < screens.Length; i++)
					{
						Screen screen = screens[i];

						// Every display-config ID and LUID is default, and the source is marked
						// FallbackErrorHandler, because Screen has none of that data.
						fIgK monitor = new fIgK(bfData, IIHP.NIHG.gIHb(bfData, screen.DeviceName), null, i + 1, 0, screen.DeviceName, "", BFMonitorDriverModeEnum.NULL, BFMonitorAddSource.FallbackErrorHandler, "", 9999u, default(BFNativeDisplayConfig.ID), default(BFNativeStructs.LUID), default(BFNativeDisplayConfig.ID), default(BFNativeStructs.LUID), default(BFNativeDisplayConfig.ID), default(BFNativeStructs.LUID), default(BFNativeDisplayConfig.ID), default(BFNativeStructs.LUID), BFNativeEnums.DisplayConfigScalingEnum.NULL);

						monitor.zIvn = screen.Bounds;
						monitor.CIFS(new GIHB.FIHs(60, 1, false));
						monitor.RIFv(new GIHB.FIHs(60, 1, false));
						monitor.Orientation = BFMonitorOrientationEnum.Landscape;
						monitor.OrientationRaw = BFNativeEnums.DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;
						monitor.OrientationRawOriginal = BFNativeEnums.DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_IDENTITY;
						// Screen only offers one working area, so the same rectangle is copied
						// into all three working-area fields.
						monitor.hIvc = screen.WorkingArea;
						monitor.JIvY = screen.WorkingArea;
						monitor.wIvd = screen.WorkingArea;
						monitor.QIFt = true;
						monitor.fIFV = screen.Primary;
						monitor.hIgG(decimal.One);
						monitor.ClonedWithBounds = Rectangle.Empty;
						// The hIFP, dIFb and WIFz copies take the values just set on this monitor.
						monitor.hIFP = monitor.fIFV;
						monitor.dIFb = monitor.zIvn;
						monitor.WIFz = monitor.hIvc;
						monitor.zIvl = monitor.YIg3();
						monitors.Add(monitor);
					}

					// ErrorFallback lets the caller tell this list apart from a Win10 enumeration,
					// even though the result still reports changed monitors.
					lastMode = BFMonitorLastUpdateModeEnum.ErrorFallback;
					displayConfigPaths = new BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[0];
					displayConfigModes = new BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[0];
					rawDisplayMonitorsSerializedJSON = "";
					debugCSV = "";

					return BFMonitorEnumResultEnum.Success_MonitorsHaveChanged;
				}
				catch (Exception ex2)
				{
					dITI.wITl.VITc($"[MonitorEnumHelper.cs] Issue with GetMonitorsUITHREADONLY(), in the Screen.AllScreens fallback! reason={reason}", ex2, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, callingMethodName: nameof(GetMonitorsUITHREADONLY), callingMethodLineNumber: 130);

					monitors = null;
					// Only when the fallback itself throws does the method return Error, with no
					// monitors and lastMode ErrorEmpty.
					lastMode = BFMonitorLastUpdateModeEnum.ErrorEmpty;
					displayConfigPaths = new BFNativeDisplayConfig.DISPLAYCONFIG_PATH_INFO[0];
					displayConfigModes = new BFNativeDisplayConfig.DISPLAYCONFIG_MODE_INFO[0];
					rawDisplayMonitorsSerializedJSON = "";
					debugCSV = "";

					return BFMonitorEnumResultEnum.Error;
				}
			}
		}
        #endregion

        #region enumMonitorHelpers
        /// <summary>
        /// Joins each monitor's ToStringBF() into one string for the exception messages above.
        /// </summary>
        [zcq.Gca]
        private static string DescribeMonitors(List<fIgK> monitors)
        {
            StringBuilder sb = new StringBuilder();
            foreach (fIgK monitor in monitors)
                EVDADOR.StringBuilderExtensions.eyE(sb, "", monitor.ToStringBF());
            return EVDADOR.StringBuilderExtensions.MZe(sb);
        }

        /// <summary>
        /// Returns at the first monitor whose fIFV is true. An empty list returns false.
        /// </summary>
        [zcq.Gca]
        private static bool AnyPrimaryMonitor(List<fIgK> monitors)
        {
            foreach (fIgK monitor in monitors)
            {
                if (monitor.fIFV)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Inactive monitors, and monitors whose Bounds is also Empty, pass. An empty list returns
        /// true.
        /// </summary>
        [zcq.Gca]
        private static bool NoActiveMonitorWithEmptyWorkingArea(List<fIgK> monitors)
        {
            foreach (fIgK monitor in monitors)
            {
                if (monitor.QIFt && monitor.hIvc == Rectangle.Empty && monitor.zIvn != Rectangle.Empty)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }

}
