/*
 * Measures and applies the extra outer border that Windows 10 and 11 draw around a window, and
 * checks whether a window has reached a target rectangle. The outside border width is taken from
 * the gap between the window rect and its DWM rect, or from a stored border property for windows
 * that are hidden or that eIob flags, and can be scaled back to a 100% display value.
 * AdjustWindowRectForOutsideBorders rescales that value to the window's monitor and widens a
 * rectangle by it. The WORKER compares the DWM rect against a target with a pixel tolerance.
 */
using BFClientTools.__GlobalUsings;
using BFClientTools.BFCommonGlobals;
using BFClientTools.BFFunctions;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFPublicConstants;
using BFClientTools.BFPublicLIFOStackData;
using BFClientTools.BFPublicStringTypes;
using BFClientTools.BFPublicStructs;
using DirectNCore;
using System;
using System.Diagnostics.Contracts;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO.Pipes;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security;
using System.Windows.Forms;
using System.Xml.Linq;
using static ElvoRio.BFCLIExtensions.BFConsoleCLIExtension;
using static ElvoRio.BFCommonFunctions.BFCommonStaticFunctions;
using static ElvoRio.BFEnumExtensions.BFEnumExtension;
using static ElvoRio.BFLogger;
using static ElvoRio.BFPublicStaticFunctions.BFSystemTools;
using static ElvoRio.BFStringExtensions.BFStringExtension;
using System.ServiceProcess;
using static ElvoRio.BFPublicStaticFunctions.BFConverters;
using BFClientTools.BFPublicBaseObjects;
using Monitor = hIgO.fIgK;




namespace HIo5
{
    public abstract partial class gIoh
    {

		/// Gets the outside border size for a window.
		/// 
		/// When the window is a BlueStacks window or is not visible, the resize border value is used,
		/// otherwise the difference between the window rect and the DWM rect is used.

		public static bool GetOutsideBorderSizeForWindow(BFData bfData, nint windowHandle, out int outsideBorderSize, out string method, bool scaleTo100PerfectIfNeeded = true, bool adjustForUnmaximizedValueIfNeeded = true)
			{
			try
				{
				// A null bfData throws here, so the catch returns false with a size of 0.
				if (bfData == null) throw new Exception("FAIL: tried to check inside border but something is wrong"); //FAILTHROW


				// Other Windows versions report no outside border but still count as success, with
				// an empty method string.
				if (OSVer() != BFOSVersionEnum.Win11 && OSVer() != BFOSVersionEnum.Win10)
					{
					outsideBorderSize = 0;
					method = "";
					return true;
					}


				bool useResizeBorder = false;
				string supplement = "";

				// When eIob flags the handle, the measured DWM gap is not used and the stored
				// border property is read instead.
				if (eIob(windowHandle))
					{
					supplement = "BlueStacks (BS) Window Type Check via class triggered this and user not maximized - used hard coded 7 value";
					useResizeBorder = true;
					}

				// This check runs after the one above, so an invisible window's reason overwrites
				// the earlier supplement text.
				if (!IsWindowVisible(windowHandle, "", out string visibleReason, true))
					{
					supplement = $"window not visible: {visibleReason}";
					useResizeBorder = true;
					}


				if (!IIot(windowHandle, out Rectangle rectWindow)) throw new Exception("FAIL: could not get the window rect"); //FAILTHROW

				int borderSize;
				if (useResizeBorder)
					{
					borderSize = rIGO(windowHandle, WindowPropEnum.__BFBorderSizeNormal__);
					}
				else
					{
					if (!GetWindowRectDWM(windowHandle, out Rectangle rectDWM, out bool _)) throw new Exception("FAIL: could not get the DWM window rect"); //FAILTHROW

					// The border is the right edge of the full window rect minus the right edge of
					// the DWM rect, e.g. 1931 - 1920 = 11.
					borderSize = rectWindow.Right - rectDWM.Right;
					}


				// A zero or negative gap is reported as a border of 0 and still returns true.
				if (borderSize <= 0)
					{
					outsideBorderSize = 0;
					method = $"Outside border size was not positive so used 0 -- {supplement}";
					return true;
					}


				int maximizedAdjustment = 0;
				// One pixel is taken off only when the size came from the DWM gap and mIGl reports
				// the window as maximized.
				if (adjustForUnmaximizedValueIfNeeded && !useResizeBorder)
					{
					if (mIGl(windowHandle, out BFWindowIsMaximizedReasonEnum _, false))
						{
						maximizedAdjustment = 1;
						}
					}


				if (!scaleTo100PerfectIfNeeded)
					{
					outsideBorderSize = borderSize - maximizedAdjustment;
					method = $"Used getting Outside border size unscaled -- {supplement}";
					return true;
					}

				// Null is returned when no monitor matches, and that case is treated the same as
				// 100% scaling.
				Monitor monitor = bfData.Monitors().GetMonitor(rectWindow, false, BFMonitorNoMatchModeEnum.Null, BFGetMonitorsSplitsModeEnum.NoSplits);

				if (monitor == null || monitor.GetScaling() == 1)
					{
					outsideBorderSize = borderSize - maximizedAdjustment;
					method = $"Used getting Outside border size -- {supplement}";
					return true;
					}

				// scalings that are a multiple of 25% grow the border by 2px per step
				if (monitor.GetScaling() % .25m == 0 && borderSize == 7 + (((int)(monitor.GetScaling() / .25m)) - 4) * 2)
					{
					// At 150% scaling, 1.5 / .25 = 6, (6 - 4) * 2 = 4, so a border of 11 maps back
					// to 7. The maximized adjustment is not subtracted on this path.
					outsideBorderSize = 7;
					method = $"Used hard coded 7 value as the border matches the monitor scaling -- {supplement}";
					return true;
					}

				// Any other border is divided by the scaling and rounded, e.g. 10 at 125% gives 8,
				// then less the maximized adjustment.
				outsideBorderSize = RoundToInt((decimal)borderSize / monitor.GetScaling()) - maximizedAdjustment;
				method = $"Used getting Outside border size scaled to 100% as not on 100% display -- {supplement}";

				return true;
				}
			catch (Exception ex)
				{
				BFLogger.RLog("", ex);
				outsideBorderSize = 0;
				// On failure the size is 0 and false is returned, which leaves the caller to
				// choose a fallback.
				method = "FAIL ~ threw using MicrosoftDEFAULT";
				return false;
				}


            }

        /// <summary>
        /// Predicts the border from monitor scaling alone, with no window involved. Scalings that
        /// are a multiple of 25% give 7 plus 2 px per step above 100%, so 125% gives 9. Any other
        /// scaling, or a null monitor, scales 7 through ScaleToMonitor.
        /// </summary>
        public static bool GetOutsideBorderSizeScaledForMonitorDONOTUSE(Monitor monitor, out int outsideBorderSize)
            {
            try
                {
				if (OSVer() == BFOSVersionEnum.Win11 || OSVer() == BFOSVersionEnum.Win10)
                    {
					if (monitor != null)
						{
						if (monitor.GetScaling() % .25m == 0)
							{
							outsideBorderSize = 7 + (((int)(monitor.GetScaling() / .25m)) - 4) * 2;
							return true;
							}
						else
							{
							outsideBorderSize = BFData.Instance().ScaleToMonitor(monitor, 7, true);
							return true;
							}
						}

					outsideBorderSize = BFData.Instance().ScaleToMonitor(monitor, 7, true);
					return true;
                    }

				outsideBorderSize = 0;
				return true;
				}
			catch (Exception ex)
				{
				RLog("", ex);
				outsideBorderSize = 0;
				return false;
				}
            }


		/// <summary>
		/// Widens a rectangle by the outside border so that it covers the window's visible frame.
		/// rectIn is returned unchanged on old Windows, when the style has no border-related flags,
		/// when no monitor is found, when the border is not positive, or on any exception.
		/// </summary>
		public static Rectangle AdjustWindowRectForOutsideBorders(BFData bfData, IntPtr windowHandle, Rectangle rectIn, string reason)
        {
			try
                {
				if (bfData == null) throw new Exception("FAIL: bfData is null"); //FAILTHROW

				if (OSVer() != BFOSVersionEnum.Win11 && OSVer() != BFOSVersionEnum.Win10)
					{
					if (IsVerboseLogging()) RLog($"Not on win10 or win11 so not adjusting for outside borders **** {vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null);
					return rectIn;
					}

				BFWindowStyle windowStyle = GetWindowStyleFlags(windowHandle);

				bool hasOutsideBorders = windowStyle.HasFlag(BFWindowStyle.WS_BORDER)
					|| windowStyle.HasFlag(BFWindowStyle.WS_DLGFRAME | BFWindowStyle.WS_BORDER)
					|| windowStyle.HasFlag(BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP | BFWindowStyle.WS_MINIMIZEBOX__GROUP | BFWindowStyle.WS_THICKFRAME__SIZEBOX | BFWindowStyle.WS_SYSMENU | BFWindowStyle.WS_DLGFRAME | BFWindowStyle.WS_BORDER)
					|| windowStyle.HasFlag(BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP)
					|| windowStyle.HasFlag(BFWindowStyle.WS_MINIMIZEBOX__GROUP)
					|| windowStyle.HasFlag(BFWindowStyle.WS_SYSMENU)
					|| windowStyle.HasFlag(BFWindowStyle.WS_THICKFRAME__SIZEBOX);

				if (!hasOutsideBorders) return rectIn;

				// Unlike GetOutsideBorderSizeForWindow, this lookup falls back to the primary
				// monitor, so a null result is rare.
				Monitor monitor = bfData.Monitors().GetMonitor(rectIn, false, BFMonitorNoMatchModeEnum.Primary, BFGetMonitorsSplitsModeEnum.NoSplits);

				if (monitor == null)
					{
					if (IsVerboseLogging()) RLog($"FAIL: no monitor found for the window rect **** {vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null, BFLogModeEnum.Fail);
					return rectIn;
					}

				int outsideBorderSize;

				if (!GetOutsideBorderSizeForWindow(bfData, windowHandle, out outsideBorderSize, out string _))
                    {
					// If measuring fails, the unscaled 7 is used as the border size.
					outsideBorderSize = 7;
					}

				// The measured size is a 100%-scale value by default, so it is scaled back up to
				// the window's monitor here.
				outsideBorderSize = BFData.Instance().ScaleToMonitor(monitor, outsideBorderSize, true);

				if (outsideBorderSize <= 0) return rectIn;

				Rectangle rectUsing = rectIn;
				// Only the left, right and bottom edges grow, and the top stays put. X=100, W=800,
				// H=600 with border 7 becomes X=93, W=814, H=607.
				rectUsing.X -= outsideBorderSize;
				rectUsing.Width += outsideBorderSize * 2;
				rectUsing.Height += outsideBorderSize;

				if (IsVerboseLogging())
					{
					RLog($"Adjusting window rect for {reason} by outside border {outsideBorderSize} -- initially before outside border walk **** {rectIn.ToStringBF()} after **** {rectUsing.ToStringBF()} Window: **** {vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", null);
					}

				return rectUsing;
			}
			catch (Exception ex)
				{
				RLog("", ex);
				return rectIn;
				}
			}


		/// <summary>
		/// Checks the window's DWM rect against rectTarget, allowing each difference to be up to
		/// deltaPx. Position must always match, while which size dimensions must match depends on
		/// the resizable and maximized state. Any failure returns false with an empty rectCurrent.
		/// </summary>
		static bool IsWindowAtCorrectRectWORKER(BFData bfData, IntPtr windowHandle, Rectangle rectTarget, int deltaPx, out Rectangle rectCurrent, out string reason)
		{
			bool fuzzyRectMatch;


			try
			{
				if (!GetWindowRectDWM(windowHandle, out rectCurrent, out bool _)) throw new Exception("FAIL: this should not fail"); //FAILTHROW

				int xDelta = Math.Abs(rectCurrent.X - rectTarget.X);
				int yDelta = Math.Abs(rectCurrent.Y - rectTarget.Y);
				// With deltaPx 2, a current X of 101 against a target of 100 gives 1, which
				// passes.
				bool positionMatch = xDelta <= deltaPx && yDelta <= deltaPx;

				// A position mismatch returns before sizes or window state are looked at.
				if (!positionMatch)
					{
					reason = $"position off -- x was {xDelta}, y was {yDelta}, delta {deltaPx}";
					return false;
					}

				int widthDelta = Math.Abs(rectCurrent.Width - rectTarget.Width);
				bool widthMatch = widthDelta <= deltaPx;

			int heightDelta = Math.Abs(rectCurrent.Height - rectTarget.Height);
			bool heightMatch = heightDelta <= deltaPx;


				if (IsWindowResizable(bfData, windowHandle, out bool windowResizable, out bool windowIsMaximized, out bool _))
				{
					if(windowResizable && windowIsMaximized)
						{
						reason = $"i have no clue whats going on here -- width was {widthDelta}, height was {heightDelta}, delta {deltaPx}";
						fuzzyRectMatch = widthMatch && heightMatch;
						}
					else if (windowResizable)
						{
						reason = $"windowResizable and get width -- width was {widthDelta}, height was {heightDelta}, delta {deltaPx}";
						fuzzyRectMatch = widthMatch;
						}
					else if (windowIsMaximized)
						{
						reason = $"windowIsMaximized and get height -- width was {widthDelta}, height was {heightDelta}, delta {deltaPx}";
						fuzzyRectMatch = heightMatch;
						}
					else
						{
						reason = "!windowResizable and !windowIsMaximized so position match is enough";
						fuzzyRectMatch = true;
						}
				}
				else
				{
				// If the resizable state cannot be read, this throws and the catch reports a
				// failure.
				throw new Exception($"FAIL: this should not fail"); //FAILTHROW
				}

			}
			catch (Exception ex)
			{
			// The exception text is stored in reason for the caller, and the window description is
			// logged with the exception.
			reason = $"FAIL: threw: {Melvorix.ExceptionHelper.Es9(ex, false, true, true)}";
			BFLogger.RLog($"{vIoM(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal)}", ex);
			rectCurrent = Rectangle.Empty;
			return false;
			}

			return fuzzyRectMatch;
		}
	}
}
