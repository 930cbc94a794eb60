/*
 * Static helpers for a Windows desktop app: they read system state (colour theme, touch support,
 * identity, memory, idle time and boot or login times), size images, resolve per-user and common
 * data folders with fallbacks, read another process's memory, and drive Explorer and the desktop
 * shell. The shared static state is the set of xQK.JQs fields, each built from a name, a default,
 * a TimeSpan and a lambda that returns a value and reports through returnedValueMode whether it
 * came from the source or is a default. Most methods catch every exception, pass it to Log and
 * return a neutral value such as "", 0, null or DateTime.MinValue, so callers must treat those as
 * failure. GetSystemFolder and GetCurrentUserTempFolder instead throw. Folder lookups run
 * GetSystemFolder, then GetSpecialFolderBF, then ValidateFolder, and fall back to
 * GetCurrentUserApplicationDataFolder.
 */
using ElvoRio;
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;
using System.IO;
using System.Drawing;
using System.Speech.Synthesis;
using System.Management;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using static ElvoRio.BFPublicEnums;
using static DirectNCore.L;
using Hash = Hashing.HashGenerator;
using GlobalData = jIXv.AIXF;
using BFSetting = YIyE.jIyj;

namespace ElvoRio
{
	public abstract class BFFunctions
	{
		/// <summary>
		/// Wine flag object; its lambda reports a source-loaded value but returns false in every
		/// case, so GetVersionCurrent's Wine branch depends only on what this object's Value
		/// yields.
		/// </summary>
		public static xQK.JQs<bool> _IsRunningAsWine = new xQK.JQs<bool>("IsRunningAsWine", false, TimeSpan.FromSeconds(1.0), (bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
			returnedExtraInfo = "";
			return false;
		}, null);

		/// <summary>
		/// Taskbar theme, with Light as the default and a one-second TimeSpan; the lambda maps the
		/// SystemUsesLightTheme read to Light or Dark on Windows 10 1903+ or Windows 11.
		/// </summary>
		public static xQK.JQs<WindowsColourThemeEnum> _WindowsThemeTaskbar = new xQK.JQs<WindowsColourThemeEnum>("WindowsThemeTaskbar", WindowsColourThemeEnum.Light, TimeSpan.FromMilliseconds(1000.0), (WindowsColourThemeEnum valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			// The lambda reads the static field it is being assigned to; if it runs while the
			// field is still null (during construction), it returns the passed-in current value
			// marked as a default instead of dereferencing null.
			if (_WindowsThemeTaskbar == null)
			{
				returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
				returnedExtraInfo = "";
				return valueCurrent;
			}

			// Only these builds are taken to store the theme under Personalize; other systems skip
			// the registry and fall through to the default below.
			if ((OSVersionHelpers.IsWindows10_1903_OrHigher(0.0M) == true) || (OSVersionHelpers.IsWindows11_21H2_RTM_OrHigher(0.0M) == true))
			{
				//0=dark theme, 1=light theme
				if (RegistryHelpers.EI7u(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", true, false) == true)
				{
					returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
					returnedExtraInfo = "";
					return WindowsColourThemeEnum.Light;
				}

				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				return WindowsColourThemeEnum.Dark;
			}

			//Windows 10 with version before 1903
			returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
			returnedExtraInfo = "";
			// On older systems the result is the object's own GetDefaultValue(), marked
			// DefaultValue, so callers can tell it was not read from the registry.
			return _WindowsThemeTaskbar.GetDefaultValue();
		}, null);

		/// <summary>
		/// App theme, the same pattern as the taskbar object but reading AppsUseLightTheme, with
		/// Dark as its default.
		/// </summary>
		public static xQK.JQs<WindowsColourThemeEnum> _WindowsThemeApps = new xQK.JQs<WindowsColourThemeEnum>("WindowsThemeApps", WindowsColourThemeEnum.Dark, TimeSpan.FromMilliseconds(1000.0), (WindowsColourThemeEnum valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			if (_WindowsThemeApps == null)
			{
				returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
				returnedExtraInfo = "";
				return valueCurrent;
			}

			if ((OSVersionHelpers.IsWindows10_1903_OrHigher(0.0M) == true) || (OSVersionHelpers.IsWindows11_21H2_RTM_OrHigher(0.0M) == true))
			{
				//0=dark theme, 1=light theme
				if (RegistryHelpers.EI7u(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", false, false) == true)
				{
					returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
					returnedExtraInfo = "";
					return WindowsColourThemeEnum.Light;
				}

				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				return WindowsColourThemeEnum.Dark;
			}

			//Windows 10 with version before 1903
			returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
			returnedExtraInfo = "";
			return _WindowsThemeApps.GetDefaultValue();
		}, null);

		/// <summary>
		/// On Windows 10 or 11 this returns the registry read for AppsUseLightTheme directly as the
		/// bool; on any other OS it returns true marked as DefaultValue rather than the false
		/// default passed to the constructor.
		/// </summary>
		public static xQK.JQs<bool> _UsingSystemThemeApps = new xQK.JQs<bool>("UsingSystemThemeApps", false, TimeSpan.FromMilliseconds(1000.0), (bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			if (_UsingSystemThemeApps == null)
			{
				returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
				returnedExtraInfo = "";
				return valueCurrent;
			}

			// GetOSVersionHighLevel() is called up to twice here; the result only matters if it
			// equals Win11 or Win10.
			if ((OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win11) || (OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win10))
			{
				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				return RegistryHelpers.EI7u(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", false, false);
			}

			returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
			returnedExtraInfo = "";
			return true;
		}, null);

		/// <summary>
		/// Taskbar counterpart of _UsingSystemThemeApps: reads SystemUsesLightTheme on Windows 10
		/// or 11, otherwise returns true as a default.
		/// </summary>
		public static xQK.JQs<bool> _UsingSystemThemeTaskBar = new xQK.JQs<bool>("UsingSystemThemeTaskBar", false, TimeSpan.FromMilliseconds(1000.0), (bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			if (_UsingSystemThemeTaskBar == null)
			{
				returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
				returnedExtraInfo = "";
				return valueCurrent;
			}

			if ((OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win11) || (OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win10))
			{
				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				return RegistryHelpers.EI7u(BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", false, false);
			}

			returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
			returnedExtraInfo = "";
			return true;
		}, null);

		/// <summary>
		/// Touch detection with a five-second TimeSpan, tried in order: a registry setting check,
		/// then the system touch metric on Windows 10 or 11, then a running-process check on older
		/// systems.
		/// </summary>
		public static xQK.JQs<bool> _IsTouchScreenSystem = new xQK.JQs<bool>("IsTouchScreenSystem", false, TimeSpan.FromMilliseconds(5.0 * 1000.0), (bool valueCurrent, out BFCacheSingleValueEnum returnedValueMode, out string returnedExtraInfo) =>
		{
			if (_IsTouchScreenSystem == null)
			{
				returnedValueMode = BFCacheSingleValueEnum.DefaultValue;
				returnedExtraInfo = "";
				return valueCurrent;
			}

			// When this BFSetting built on the Wisp Multitouch key returns true from GetMainBool,
			// touch is reported as absent and the other checks are skipped.
			if (new BFSetting(BFSettingModeEnum.Registry_RealTime, null, "", @"SOFTWARE\Microsoft\Wisp\Multitouch", false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).GetMainBool() == true)
			{
				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				return false;
			}

			if ((OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win11) || (OSVersionHelpers.GetOSVersionHighLevel() == BFOSVersionEnum.Win10))
			{
				//The maximum number of touch points supported by the system. If the system supports pen input, but not multi-touch, SM_MAXIMUMTOUCHES returns 1. If the system supports both pen and multi-touch, this value is the sum of the maximum number of concurrent touches supported and 1.
				returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
				returnedExtraInfo = "";
				// Any positive count counts as touch, so a pen-only system whose metric is 1 also
				// yields true.
				return BFNativeMethods.GetSystemMetrics(BFNativeEnums.GetSystemMetricsIndex.SM_MAXIMUMTOUCHES) > 0;
			}

			//older than windows 10
			if (BFData.Instance() == null)
			{
				throw new Exception("BFFunctions._ProcessHelpers need or this function will fail");
			}

			returnedValueMode = BFCacheSingleValueEnum.ValueLoadedFromSource;
			returnedExtraInfo = "";
			// Pre-Windows 10 path: needs the BFData singleton (thrown above when missing) and
			// reports touch when a process matching either twinui executable name is running.
			return BFData.Instance().GetProcessHelpers().IsProcessRunning(false, BFRegExHelpers.PatternToRegEx(@"twinui.pcshell.exe|twinui.exe")) == BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning;
		}, null);

		/// <summary>
		/// Returns a machine identity string: the MachineGuid registry value when the build-number
		/// helper replies OK, a "machine name_reply name" string when it does not, and "" on any
		/// exception.
		/// </summary>
		public static string GetUniqueMachineIdentifier()
		{
			string output = "";
			try
			{
				BFBNGetUniqueMachineIdentifierReply result = BFBuildNumberHelpers.GetUniqueMachineIdentifier(out output);
				if (result != BFBNGetUniqueMachineIdentifierReply.OK)
				{
					//error
					output = GetMachineName() + "_" + result.ToString();
				}
				else
				{
					// The identifier produced by the helper call is discarded on success; only the
					// registry MachineGuid is returned.
					output = RegistryHelpers.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Microsoft\Cryptography\", "MachineGuid", true);
				}
			}
			catch (Exception ex)
			{
				output = "";
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}

			return output;
		}

		/// <summary>
		/// Boot time from the WMI LastBootUpTime query; a MinValue result is turned into an
		/// exception so that it and every other failure end in the same log entry and a
		/// DateTime.MinValue return.
		/// </summary>
		public static DateTime GetSystemBootDateTimeUTC(BFData bfData) //uses WMI
		{
			try
			{
				DateTime result = WMIHelpers.GetValueFromQueryDateTime(bfData, @"SELECT LastBootUpTime FROM Win32_OperatingSystem", "LastBootUpTime");
				if (result.IsMinValue())
				{
					throw new Exception("brq4uhrqdfwswv5yt76857hg987h5");
				}

				return result;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Same pattern as GetSystemBootDateTimeUTC using Win32_ComputerSystem.ConnectTime; callers
		/// must treat DateTime.MinValue as "unknown".
		/// </summary>
		public static DateTime GetUserLoginDateTimeLOCAL(BFData bfData) //uses WMI
		{
			try
			{
				DateTime result = WMIHelpers.GetValueFromQueryDateTime(bfData, @"SELECT ConnectTime FROM Win32_ComputerSystem", "ConnectTime");
				if (result.IsMinValue())
				{
					throw new Exception("eye5r74t829tfyujv8y4w5_1");
				}

				return result;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return DateTime.MinValue;
			}
		}

		public static Version GetVersionCurrent()
		{
			try
			{
				if (_IsRunningAsWine.Value == true)
				{
					return new Version(1, 0, 0, 0);
				}
				else
				{
					return StringExtensions.VersionParseString(Application.ProductVersion);
				}

			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return new Version(0, 0, 0, 0);
			}
		}

		public static string GetVersionCurrentString(BFVersionFormatEnum format)
		{
			try
			{
				// Any exception from formatting is logged and turned into "", so an empty string
				// means the version could not be formatted.
				return GetVersionCurrent().FormatVersionBF(format);
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		public static bool IsNetworkAvailable
		{
			get
			{
				try
				{
					return NetworkInterface.GetIsNetworkAvailable();
				}
				catch (Exception ex)
				{
					Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					// A failed query reports the network as available, so callers go on to try
					// network work rather than blocking on the check.
					return true;
				}
			}
		}

		/// <summary>
		/// Convenience overload that packs width and height into a Size and forwards every option
		/// unchanged.
		/// </summary>
		public static Size CalcImageSize(int width, int height, Size constraintSize, Size maximumSize, int tollerance = 0, bool stretchDimensions = false)
		{
			return CalcImageSize(new Size(width, height), constraintSize, maximumSize, tollerance, stretchDimensions);
		}

		/// <summary>
		/// Scales a size in up to three passes while keeping its aspect ratio: optional stretch
		/// toward maximumSize, growth up to constraintSize, then shrinking to fit maximumSize,
		/// followed by an optional snap to the maximum. Each pass scales both sides by one ratio,
		/// rounded through Maths.MathsRoundDecimal. Example: 200x100, constraint 0x0, maximum
		/// 400x300, stretch on: width ratio 2 gives 400x200, height ratio 1.5 gives 600x300, then
		/// the shrink ratio 400/600 brings it back to 400x200.
		/// </summary>
		public static Size CalcImageSize(Size filesize, Size constraintSize, Size maximumSize, int tollerance = 0, bool stretchDimensions = false)
		{
			decimal ratio;

			// Both stretch steps can grow the image past one bound, as in the 600x300 case; the
			// shrink steps further down bring it back within maximumSize.
			if (stretchDimensions == true)
			{
				//stretch up towards the maximum size
				if (filesize.Width < maximumSize.Width)
				{
					// A zero width or height reaching any ratio here throws DivideByZeroException,
					// because decimal division does not produce infinity.
					ratio = ((decimal)maximumSize.Width / filesize.Width);
					if (ratio > 1.0M)
					{
						filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
						filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
					}
				}

				if (filesize.Height < maximumSize.Height)
				{
					ratio = ((decimal)maximumSize.Height / filesize.Height);
					if (ratio > 1.0M)
					{
						filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
						filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
					}
				}
			}

			//grow up to the constraint size
			if (filesize.Width < constraintSize.Width)
			{
				// Growth only happens when the ratio exceeds 1, so a constraint of 0 in a
				// dimension never triggers growth.
				ratio = ((decimal)constraintSize.Width / filesize.Width);
				if (ratio > 1.0M)
				{
					filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
					filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
				}
			}

			if (filesize.Height < constraintSize.Height)
			{
				ratio = ((decimal)constraintSize.Height / filesize.Height);
				if (ratio > 1.0M)
				{
					filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
					filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
				}
			}

			//shrink down to the maximum size
			if ((filesize.Width > maximumSize.Width) && (maximumSize.Width > 0))
			{
				//image is too wide so resize
				ratio = ((decimal)maximumSize.Width / filesize.Width);
				// A maximum of 0 in a dimension is checked above and means "no limit" for that
				// dimension during shrinking.
				if (ratio < 1.0M)
				{
					filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
					filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
				}
			}

			if ((filesize.Height > maximumSize.Height) && (maximumSize.Height > 0))
			{
				//image is too tall so resize
				ratio = ((decimal)maximumSize.Height / filesize.Height);
				if (ratio < 1.0M)
				{
					filesize.Width = Maths.MathsRoundDecimal(filesize.Width * ratio);
					filesize.Height = Maths.MathsRoundDecimal(filesize.Height * ratio);
				}
			}

			// Each side is snapped independently, so the aspect ratio may move by up to the
			// tolerance. Example: 398x200 against a 400x300 maximum with tolerance 3 becomes
			// 400x200.
			if (tollerance > 0)
			{
				if (Math.Abs(filesize.Width - maximumSize.Width) <= tollerance)
				{
					//close enough to full size
					filesize.Width = maximumSize.Width;
				}

				if (Math.Abs(filesize.Height - maximumSize.Height) <= tollerance)
				{
					//close enough to full size
					filesize.Height = maximumSize.Height;
				}
			}

			return filesize;
		}

		/// <summary>
		/// Seeds System.Random from four bytes of cryptographic randomness, so separate generators
		/// created at the same moment do not share a time-based seed.
		/// </summary>
		public static Random GetRandomGenerator()
		{
			byte[] array = new byte[4];
			using (RNGCryptoServiceProvider rngCryptoServiceProvider = new RNGCryptoServiceProvider())
			{
				rngCryptoServiceProvider.GetBytes(array);
				// If all four bytes are zero, the first byte is set to 1 before conversion, so the
				// seed passed to Random is never 0.
				if ((array[0] == 0) && (array[1] == 0) && (array[2] == 0) && (array[3] == 0))
				{
					Log("Retrying GetRandomGenerator", null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);

					array[0] = 1;
				}

				return new Random(BitConverter.ToInt32(array, 0));
			}
		}

		/// <summary>
		/// Returns the machine name, or the literal "ERROR" when it is empty or reading it throws,
		/// so callers always get a non-empty string.
		/// </summary>
		public static string GetMachineName()
		{
			try
			{
				string output = System.Environment.MachineName.SafeString();
				if (output.Length == 0)
				{
					throw new Exception("Assert failed__bhrwh4");
				}

				return output;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "ERROR";
			}
		}

		/// <summary>
		/// Logs the reason first, then forces a blocking collection of every generation; exceptions
		/// are logged and swallowed.
		/// </summary>
		public static void ForceGarbageCollection(string reason)
		{
			try
			{
				Log("Running ForceGarbageCollection for " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				GC.Collect(GC.MaxGeneration);
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}
		}

		/// <summary>
		/// Looks up the current user's full name through WMI by SID; an empty SID is treated as
		/// failure before any query runs, and "" is returned on any error.
		/// </summary>
		public static string GetCurrentUserFullNameSLOWWMI(BFData bfData) //uses WMI - SLOW
		{
			try
			{
				string sid = GetCurrentUserSid();
				if (sid.Length == 0)
				{
					throw new Exception("ss6h56bgvnmnm5tgb");
				}

				// The SID is placed inside double quotes in the WQL WHERE clause, and the returned
				// name is trimmed.
				return WMIHelpers.GetValueFromQuery(bfData, @"SELECT FullName FROM Win32_UserAccount WHERE SID=""" + sid + @"""", "FullName").Trim();
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// Returns the process id that owns the shell window, but only when that process's main
		/// file ends with explorer.exe (ordinal, case-insensitive); any other owner, a missing
		/// window or a zero pid ends in a logged exception and 0.
		/// </summary>
		public static uint GetWindowsDesktopProcessId(BFData bfData)
		{
			try
			{
				IntPtr hWinDesktop = WindowHelpers.GetShellWindowHandle(true, "GetWindowsDesktopProcessId");
				if (hWinDesktop == IntPtr.Zero)
				{
					throw new Exception("");
				}

				uint myProcId = 0;
				if (StringCompareHelpers.EndsWithOrdinalIgnoreCase(bfData.GetProcessHelpers().GetProcessMainFileName(hWinDesktop, out myProcId, aIRq.lIRa.tEwG.Default), new string[] { "explorer.exe" }) == false)
				{
					throw new Exception("GetPidOfWindowsExplorer: error getting hThread or procid: " + WindowHelpers.GetFormattedWindowStringForDisplay(hWinDesktop, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal));
				}

				// The filename check alone does not prove a pid was filled in, so a zero pid is
				// rejected separately.
				if (myProcId == 0)
				{
					throw new Exception("GetPidOfWindowsExplorer: error getting pid (0): " + WindowHelpers.GetFormattedWindowStringForDisplay(hWinDesktop, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal));
				}

				return myProcId;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return 0;
			}
		}

		public static string GetCurrentUserDomainName()
		{
			try
			{
				return StringExtensions.ToString(System.Environment.UserDomainName).Trim();
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// True when the remote-session metric is non-zero; unlike most members here, it has no
		/// exception handling.
		/// </summary>
		public static bool IsRemoteSession => (BFNativeMethods.GetSystemMetrics(BFNativeEnums.GetSystemMetricsIndex.SM_REMOTESESSION) > 0);

		/// <summary>
		/// Seconds since the last user input: the tick count minus the last-input tick, divided
		/// with integer truncation. Example: tick 10,000 and dwTime 4,500 give 5,500 ms, returned
		/// as 5.
		/// </summary>
		public static uint GetSystemIdleTimeSeconds()
		{
			try
			{
				BFNativeStructs.LASTINPUTINFO myInput = new BFNativeStructs.LASTINPUTINFO();
				// cbSize must hold the structure size before GetLastInputInfo is called.
				myInput.cbSize = (uint)Marshal.SizeOf(myInput);
				if (BFNativeMethods.GetLastInputInfo(ref myInput) == false)
				{
					throw new Exception("unable to get windows lastinputinfo");
				}

				return (BFNativeMethods.GetTickCount() - myInput.dwTime) / 1000;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return 0;
			}
		}

		/// <summary>
		/// Maps the vertical part of a ContentAlignment to LineAlignment and the horizontal part to
		/// Alignment (Near, Center, Far). The StringFormat returned is new and IDisposable, so the
		/// caller owns and should dispose it.
		/// </summary>
		public static StringFormat ContentAlignmentToStringFormat(ContentAlignment contentAlignment, StringFormatFlags flags)
		{
			StringFormat resultOut;

			resultOut = new StringFormat(flags);
			switch (contentAlignment)
			{
				case ContentAlignment.TopLeft:
					{
						resultOut.LineAlignment = StringAlignment.Near;
						resultOut.Alignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.TopCenter:
					{
						resultOut.LineAlignment = StringAlignment.Near;
						resultOut.Alignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.TopRight:
					{
						resultOut.LineAlignment = StringAlignment.Near;
						resultOut.Alignment = StringAlignment.Far;
						break;
					}
				case ContentAlignment.MiddleLeft:
					{
						resultOut.LineAlignment = StringAlignment.Center;
						resultOut.Alignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.MiddleCenter:
					{
						resultOut.LineAlignment = StringAlignment.Center;
						resultOut.Alignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.MiddleRight:
					{
						resultOut.LineAlignment = StringAlignment.Center;
						resultOut.Alignment = StringAlignment.Far;
						break;
					}
				case ContentAlignment.BottomLeft:
					{
						resultOut.LineAlignment = StringAlignment.Far;
						resultOut.Alignment = StringAlignment.Near;
						break;
					}
				case ContentAlignment.BottomCenter:
					{
						resultOut.LineAlignment = StringAlignment.Far;
						resultOut.Alignment = StringAlignment.Center;
						break;
					}
				case ContentAlignment.BottomRight:
					{
						resultOut.LineAlignment = StringAlignment.Far;
						resultOut.Alignment = StringAlignment.Far;
						break;
					}
				default:
					{
						// Combined or undefined alignment values reach this branch and throw
						// instead of returning a partial format.
						throw new Exception("unexpected case in contentAlignmentToStringFormat" + contentAlignment.ToString());
					}
			}

			return resultOut;
		}

		public static string GetCompanyName()
		{
			string result_out = "";

			result_out = System.Windows.Forms.Application.CompanyName.SafeString();

			return result_out;
		}

		/// <summary>
		/// The result depends only on the licence key, not on the machine: "blank" for an empty key
		/// or forceBlank, otherwise the MD5 of the cleaned key in UTF-16, lowercased. A null key
		/// throws at the Length check.
		/// </summary>
		public static string GetUniqueMachineIdentifierWithLicenceKey(string licenseKey, bool forceBlank)
		{
			if (licenseKey.Length == 0)
			{
				return "blank";
			}

			if (forceBlank == true)
			{
				return "blank";
			}

			// The hash output is lowercased after hashing, whereas the CRC32 variant lowercases
			// the key before hashing.
			return Hash.GetHashMD5(GlobalData.LicenseKeyClean(licenseKey), Encoding.Unicode).ToLowerInvariant();
		}

		/// <summary>
		/// CRC32 of the cleaned, lowercased key; 0 is returned when hashing reports failure, so
		/// callers cannot tell that case apart from a genuine zero checksum.
		/// </summary>
		public static uint GetUniqueMachineIdentifierWithLicenceKeyCRC32(string licenseKey)
		{
			uint result_CRC;

			if (!Hash.GetHashCRC32(GlobalData.LicenseKeyClean(licenseKey).ToLowerInvariant(), out result_CRC))
			{
				return 0;
			}

			return result_CRC;
		}

		/// <summary>
		/// Finds the executable that opens a file extension, first through the application
		/// association COM interface and then through HKEY_CLASSES_ROOT. Any failure in the first
		/// stage is logged and the registry route is tried; failure there yields "".
		/// </summary>
		public static string GetApplicationForFileExtension(HIep.tIew fileExtension)
		{
			//fileExtension example: ".jpgX"

			string myDefault = "";
			string output;

			try
			{
				// When MIe8 is false the method skips both lookups and returns "" after logging.
				if (!fileExtension.MIe8)
				{
					throw new Exception("dfghsth09h354w3wetrh45");
				}

				try
				{
					string myProgId;

					using pIJO.AIJB<BFNativeInterfaces.IApplicationAssociationRegistration> myReg = BFNativeInterfaceHelpers.GetIApplicationAssociationRegistration(true);
					// QueryCurrentDefault gives a ProgID for the extension held in CIeo; a failed
					// HRESULT throws and moves control to the registry fallback. The COM wrapper
					// is disposed when this inner try block ends.
					ErrorHelpers.CheckHResultSucceededOrThrowException(myReg.kIJ3().QueryCurrentDefault(fileExtension.CIeo, 0u, 1u, out myProgId), "97hwrf8e9w7f9", "");

					myProgId = StringExtensions.ToString(myProgId).Trim();

					if (myProgId.Length == 0)
					{
						throw new Exception("why 4");
					}

					//e.g. myProgId = "ChromeHTML", "AcroExch.Document.DC", "IrfanView.jpeg"
					string myDefaultCmd = RegistryHelpers.ReadValueString(BFRegistryHiveEnum.ClassesRoot, myProgId + @"\shell\open\command", "", true);

					if (myDefaultCmd.Length == 0)
					{
						throw new Exception("why 3");
					}

					// The default-browser filename helper is reused to pull the executable path
					// out of the open command line.
					string myDefaultAppFN = WebBrowserHelpers.GetDefaultWebBrowserFilenameWORKER(myDefaultCmd, @"Application '%1'", true);
					if (myDefaultAppFN.Length == 0)
					{
						throw new Exception("why 2");
					}

					// The file-existence check runs before the path is returned; its bool result
					// is not used here.
					FilesystemHelpers.FileExists(myDefaultAppFN, true);

					return myDefaultAppFN;
				}
				catch (Exception ex)
				{
					Log("GetApplicationForFileExtension (IApplicationAssociationRegistration): " + fileExtension.CIeo, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				}

				//fall back to the oldschool methods

				//first, need to get the app executable from HKEY_CLASSES_ROOT\<ext>\@
				myDefault = RegistryHelpers.ReadValueString(BFRegistryHiveEnum.ClassesRoot, fileExtension.CIeo, "", true);

				// The default value of the HKCR extension key is the ProgID; an empty value ends
				// the lookup.
				if (myDefault.Length == 0)
				{
					throw new Exception("why 1");
				}

				myDefault = RegistryHelpers.ReadValueString(BFRegistryHiveEnum.ClassesRoot, myDefault + @"\shell\open\command", "", true);

				if (myDefault.Length == 0)
				{
					throw new Exception("why 5");
				}

				// The extraction runs first with true and, if that gives no existing file, again
				// with false; a path from the first run is only accepted when the file exists.
				output = WebBrowserHelpers.GetDefaultWebBrowserFilenameWORKER(myDefault, @"Application '%1'", true);
				if ((output.Length > 0) && (FilesystemHelpers.FileExists(output, false) == true))
				{
					return output;
				}

				output = WebBrowserHelpers.GetDefaultWebBrowserFilenameWORKER(myDefault, @"Application '%1'", false);
				if ((output.Length == 0) || (FilesystemHelpers.FileExists(output, false) == false))
				{
					throw new Exception("manfy!");
				}
			}
			catch (Exception ex)
			{
				// The second extraction result flows out here when it passes the check; every
				// failure in either stage ends as "".
				Log("GetApplicationForFileExtension: " + fileExtension.CIeo, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
			}

			//return results
			return output;
		}

		/// <summary>
		/// Copies exactly size bytes from address in another process; hProcess must allow reading
		/// that memory. A null address, a failed call, a zero count or a partial read all log and
		/// return null. Example: size 8 with 6 bytes read throws "6 of 8" and returns null.
		/// </summary>
		public static byte[] ReadProcessMemoryBytes(string name, IntPtr hProcess, IntPtr address, int size)
		{
			int sizeBytesRead;
			byte[] resultOut;

			try
			{
				if (address == IntPtr.Zero)
				{
					throw new Exception("NULL - 768tyu6tyighgf");
				}

				using MemoryHelper memory = new MemoryHelper("ReadProcessMemoryBytes)", size, true, true);
				sizeBytesRead = 0;
				// The read goes into a native buffer owned by MemoryHelper, which is disposed at
				// the end of the try block, after its contents are copied into the managed array
				// below.
				if (BFNativeMethods.ReadProcessMemory(hProcess, address, memory.ptr, memory.size, ref sizeBytesRead) == false)
				{
					throw new Exception("ReadProcessMemory failed " + ErrorHelpers.GetLastErrorDescriptionExtra());
				}

				if (sizeBytesRead == 0)
				{
					throw new Exception("No bytes copied when reading process memory! - asjorigj9");
				}

				if (sizeBytesRead != size)
				{
					throw new Exception("Only some bytes copied when reading process memory! - " + sizeBytesRead.ToInvariantString() + " of " + size.ToInvariantString());
				}

				// The managed array is filled only after the full-length check, so a non-null
				// result always holds size bytes.
				resultOut = new byte[size];
				Marshal.Copy(memory.ptr, resultOut, 0, size);
			}
			catch (Exception ex)
			{
				Log("ReadProcessMemoryBytes: " + name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				resultOut = null;
			}

			return resultOut;
		}

		/// <summary>
		/// Reads a struct of the given Type from another process's memory into a native buffer
		/// sized for that type, then marshals it into a boxed object; null is returned on any
		/// failure.
		/// </summary>
		public static object ReadProcessMemoryObject(string name, IntPtr hProcess, IntPtr address, Type type)
		{
			int sizeBytesRead;
			object resultOut;

			try
			{
				if (address == IntPtr.Zero)
				{
					throw new Exception("NULL - SD#H#5g");
				}

				using MemoryHelper memory = new MemoryHelper("ReadProcessMemoryObject", type, true, true);
				sizeBytesRead = 0;
				if (BFNativeMethods.ReadProcessMemory(hProcess, address, memory.ptr, memory.size, ref sizeBytesRead) == false)
				{
					throw new Exception("ReadProcessMemoryObject failed " + ErrorHelpers.GetLastErrorDescriptionExtra());
				}

				// Only a zero count is rejected here; the byte count is not compared with the
				// struct size before marshalling.
				if (sizeBytesRead == 0)
				{
					throw new Exception("No bytes copied when reading process memory (object)! - sds85k6y");
				}

				resultOut = Marshal.PtrToStructure(memory.ptr, type);
			}
			catch (Exception ex)
			{
				Log("ReadProcessMemoryObject: " + name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				resultOut = null;
			}

			return resultOut;
		}

		/// <param name="mode">If mode=BStr then memory address should contain a BStr pointer, if mode=Ansi or Unicode then memory address should be a direct pointer to an Ansi/Unicode string</param>
		/// <returns>String contained within memory address</returns>
		public static string ReadProcessMemoryString(string name, IntPtr hProcess, IntPtr address, int size, BFReadProcessMemoryStringModeEnum mode)
		{
			// Reads size bytes at address, then decodes them according to mode; "" rather than
			// null is returned on every failure, so an empty string can mean either a read failure
			// or an empty value.
			string resultOut;
			try
			{
				if (address == IntPtr.Zero)
				{
					throw new Exception("NULL - DS54H89HD");
				}

				using MemoryHelper memory = new MemoryHelper("ReadProcessMemoryString", size, true, true);
				int sizeBytesRead = 0;
				// In BStr mode the first read must cover at least one pointer, because the pointer
				// is then read from the start of this buffer.
				if (BFNativeMethods.ReadProcessMemory(hProcess, address, memory.ptr, size, ref sizeBytesRead) == false)
				{
					throw new Exception("ReadProcessMemory failed " + ErrorHelpers.GetLastErrorDescriptionExtra());
				}

				if (sizeBytesRead == 0)
				{
					throw new Exception("No bytes copied when reading process memory (string)! - sdry87wgu");
				}

				if (mode == BFReadProcessMemoryStringModeEnum.BStr)
				{
					// In BStr mode, the buffer holds a pointer to a BSTR in the other process. Its
					// length prefix and characters are then read from that process.
					resultOut = "";
					IntPtr bstrPtr = Marshal.ReadIntPtr(memory.ptr);
					if (bstrPtr != IntPtr.Zero)
					{
						// A BSTR's length prefix sits in the four bytes just before its character
						// pointer and counts bytes, not characters, excluding the terminator.
						byte[] lengthBytes = ReadProcessMemoryBytes(name, hProcess, IntPtr.Subtract(bstrPtr, 4), 4);
						int length = (lengthBytes == null) ? 0 : BitConverter.ToInt32(lengthBytes, 0);
						if (length > 0)
						{
							// The byte count is read as-is and decoded as UTF-16. Example: a
							// prefix of 6 reads 6 bytes and gives "abc". A failed prefix read
							// gives length 0 and an empty result.
							byte[] chars = ReadProcessMemoryBytes(name, hProcess, bstrPtr, length);
							if (chars != null)
							{
								resultOut = Encoding.Unicode.GetString(chars);
							}
						}
					}
				}
				else if (mode == BFReadProcessMemoryStringModeEnum.Ansi)
				{
					// Ansi and Unicode modes decode from the local copy up to the first null
					// terminator within it.
					resultOut = Marshal.PtrToStringAnsi(memory.ptr);
					if (resultOut == null)
					{
						resultOut = "";
					}
				}
				else if (mode == BFReadProcessMemoryStringModeEnum.Unicode)
				{
					resultOut = Marshal.PtrToStringUni(memory.ptr);
					if (resultOut == null)
					{
						resultOut = "";
					}
				}
				else
				{
					// Any other mode uses the platform's automatic choice of ANSI or Unicode.
					resultOut = Marshal.PtrToStringAuto(memory.ptr);
					if (resultOut == null)
					{
						resultOut = "";
					}
				}
			}
			catch (Exception ex)
			{
				Log("ReadProcessMemoryString: " + name, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				resultOut = "";
			}

			return resultOut;
		}

		/// <summary>
		/// True while the shutdown metric is non-zero; on error this reports false, so callers
		/// carry on as if no shutdown is happening.
		/// </summary>
		public static bool IsSessionShuttingDown()
		{
			bool resultOut;
			try
			{
				resultOut = BFNativeMethods.GetSystemMetrics(BFNativeEnums.GetSystemMetricsIndex.SM_SHUTTINGDOWN) != 0;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				resultOut = false;
			}

			return resultOut;
		}

		public static string GetMachineMake()
		{
			try
			{
				// Manufacturer from the BIOS registry key; "" when reading throws.
				return RegistryHelpers.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"HARDWARE\DESCRIPTION\System\BIOS", "SystemManufacturer", true);
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		public static string GetMachineModel()
		{
			string output;
			try
			{
				output = RegistryHelpers.ReadValueString(BFRegistryHiveEnum.LocalMachine, @"HARDWARE\DESCRIPTION\System\BIOS", "SystemProductName", true);
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				// Unlike GetMachineMake, a failure here yields "Unknown" rather than "".
				output = "Unknown";
			}

			return output;
		}

		public static string ReadEnvironmentVariable(string variable, EnvironmentVariableTarget environmentVariableTarget)
		{
			string output;

			try
			{
				output = System.Environment.GetEnvironmentVariable(variable, environmentVariableTarget).SafeString();
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				output = "";
			}

			return output;
		}

		/// <summary>
		/// Expands %VAR% references through the native call into a buffer with room for 65,535
		/// characters.
		/// </summary>
		public static string ExpandEnvironmentVariables(string name)
		{
			StringBuilder outBuffer = new StringBuilder(65535);

			// A zero return from the native call causes the input to be handed back unchanged
			// rather than an empty buffer.
			if (BFNativeMethods.ExpandEnvironmentStrings(name, outBuffer, outBuffer.Capacity) == 0)
			{
				//if it has no strings in it to change, it will return 0 and outBuffer won't be populated
				return name;
			}

			return outBuffer.ToString();
		}

		/// <summary>
		/// Unlike most members here, this throws to the caller when the temp path is empty or
		/// whitespace.
		/// </summary>
		public static string GetCurrentUserTempFolder()
		{
			string result = Path.GetTempPath();

			if (string.IsNullOrWhiteSpace(result))
			{
				throw new Exception("No Temp folder in Environment Variables");
			}

			return result;
		}

		/// <summary>
		/// Resolves a base folder for the mode, optionally appends a subfolder or filename, and
		/// optionally creates the result. Any failure, including an unsupported mode, is rethrown
		/// as one generic exception, so the inner message is lost. Example: AppDataRoaming with
		/// expectSubFolderAndDotFromMain true and "Logs" gives the roaming folder, then the app
		/// folder name, then Logs.
		/// </summary>
		public static string GetSystemFolder(BFData bfData, GetSystemFolderModeEnum mode, bool createFolderIfNotExists, string subFolderOrFilename, bool expectSubFolderAndDotFromMain = true)
		{
			string myReturn;

			try
			{
				string myMainFolder;

				// Only AppDataRoaming goes straight to the fallback chain; the other modes try
				// their special folder first and fall back to roaming data only when that fails.
				if (mode == GetSystemFolderModeEnum.AppDataRoaming)
				{
					myMainFolder = GetCurrentUserApplicationDataFolder(bfData, expectSubFolderAndDotFromMain);
				}
				else if (mode == GetSystemFolderModeEnum.CommonAppData)
				{
					// CommonAppData is the only mode that passes useCommonAppData, which inserts a
					// "Common" level in ValidateFolder.
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.CommonApplicationData, expectSubFolderAndDotFromMain, true);
				}
				else if (mode == GetSystemFolderModeEnum.AppDataLocal)
				{
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.LocalApplicationData, expectSubFolderAndDotFromMain, false);
				}
				else if (mode == GetSystemFolderModeEnum.MyDocuments)
				{
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.MyDocuments, expectSubFolderAndDotFromMain, false);
				}
				else if (mode == GetSystemFolderModeEnum.MyPictures)
				{
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.MyPictures, expectSubFolderAndDotFromMain, false);
				}
				else if (mode == GetSystemFolderModeEnum.ProgramFiles)
				{
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.ProgramFiles, expectSubFolderAndDotFromMain, false);
				}
				else if (mode == GetSystemFolderModeEnum.ProgramFilesx86)
				{
					myMainFolder = GetSpecialFolderBF(bfData, System.Environment.SpecialFolder.ProgramFilesX86, expectSubFolderAndDotFromMain, false);
				}
				else
				{
					throw new Exception("blank filename: rf7w6g7tgtg4g5tg5 " + mode.ToString());
				}

				//add sub-folder or filename if needed
				if (subFolderOrFilename != null)
				{
					if (subFolderOrFilename.Length > 0)
					{
						// A lone backslash is appended as text to give a trailing separator; any
						// other non-empty value is joined as a path segment, and null or empty is
						// ignored.
						if (StringCompareHelpers.EqualsOrdinalIgnoreCase(subFolderOrFilename, new string[] { @"\" }) == true)
						{
							myMainFolder += subFolderOrFilename;
						}
						else
						{
							myMainFolder = FilesystemHelpers.Combine(myMainFolder, subFolderOrFilename);
						}
					}
				}

				//create folder if needed
				if (createFolderIfNotExists == true)
				{
					// Creation runs even when subFolderOrFilename named a file, so the full path
					// is created as a folder.
					FilesystemHelpers.CreateFolderIfNeeded(myMainFolder);
				}

				myReturn = myMainFolder;
			}
			catch
			{
				throw new Exception("cannot get folder with mode");
			}

			return myReturn;
		}

		/// <summary>
		/// Returns the validated special folder or, when validation yields "" or anything throws,
		/// the current user's roaming application data folder; errors from that fallback propagate.
		/// </summary>
		private static string GetSpecialFolderBF(BFData bfData, System.Environment.SpecialFolder specialFolder, bool appendDelimiterForFolder, bool useCommonAppData)
		{
			try
			{
				string result = ValidateFolder(bfData, System.Environment.GetFolderPath(specialFolder), appendDelimiterForFolder, useCommonAppData);
				if (result.Length > 0)
				{
					return result;
				}
				else
				{
					return GetCurrentUserApplicationDataFolder(bfData, appendDelimiterForFolder);
				}
			}
			catch
			{
				return GetCurrentUserApplicationDataFolder(bfData, appendDelimiterForFolder);
			}
		}

		/// <summary>
		/// Tries three bases in order and returns the first that validates: the roaming
		/// ApplicationData folder, the temp path, and the expanded %userprofile%\AppData\Roaming\
		/// path. If none pass, it throws.
		/// </summary>
		private static string GetCurrentUserApplicationDataFolder(BFData bfData, bool appendDelimiterForFolder)
		{
			try
			{
				string result = ValidateFolder(bfData, System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), appendDelimiterForFolder, false);
				if (result.Length > 0)
				{
					return result;
				}
				else
				{
					result = ValidateFolder(bfData, Path.GetTempPath(), appendDelimiterForFolder, false);
					if (result.Length > 0)
					{
						return result;
					}
					else
					{
						result = ValidateFolder(bfData, ExpandEnvironmentVariables(@"%userprofile%\AppData\Roaming\"), appendDelimiterForFolder, false);

						if (result.Length > 0)
						{
							return result;
						}
						else
						{
							throw new Exception("no suitable current user application data folder found");
						}
					}
				}
			}
			catch
			{
				// This catch also wraps the "none found" exception above, so callers always see
				// the "2" message.
				throw new Exception("no suitable current user application data folder found 2");
			}
		}

		/// <summary>
		/// Returns "" for a base shorter than 3 characters (such as "" or "C:"), when the app
		/// folder name is empty, or on any exception such as a null folder; otherwise it joins the
		/// base with the chosen subfolder.
		/// </summary>
		private static string ValidateFolder(BFData bfData, string folder, bool appendDelimiterForFolder, bool useCommonAppData)
		{
			string result;

			try
			{
				folder = folder.Trim();

				if (folder.Length < 3)
				{
					result = "";
				}
				else if (bfData.GetAppFolderName().Length == 0)
				{
					// An empty app folder name rejects every base, even when no subfolder would be
					// appended.
					result = "";
				}
				else
				{
					string subFolder = "";

					// Subfolder choice: both flags give Common\<app folder>, append only gives
					// <app folder>, common only gives "Common", and neither adds nothing. Example:
					// C:\ProgramData with both flags and app folder App gives
					// C:\ProgramData\Common\App.
					if ((appendDelimiterForFolder == true) && (useCommonAppData == true))
					{
						subFolder = @"Common\" + bfData.GetAppFolderName();
					}
					else if (appendDelimiterForFolder == true)
					{
						subFolder = bfData.GetAppFolderName();
					}
					else if (useCommonAppData == true)
					{
						subFolder = "Common";
					}

					folder = FilesystemHelpers.Combine(folder, subFolder).Trim();

					result = (folder.Length >= 3) ? folder : "";
				}
			}
			catch
			{
				result = "";
			}

			return result;
		}

		/// <summary>
		/// Current user's SID in string form; the identity is disposed by the using declaration,
		/// and "" means it could not be read.
		/// </summary>
		public static string GetCurrentUserSid()
		{
			try
			{
				using WindowsIdentity myIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
				if (myIdentity == null)
				{
					throw new Exception("Could not get WindowsIdentity for current user");
				}

				if (myIdentity.User == null)
				{
					throw new Exception("Could not get user for current user");
				}

				return StringExtensions.ToString(myIdentity.User.Value).Trim();
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		public static string GetCurrentUserAccountName()
		{
			string output;

			try
			{
				output = StringExtensions.ToString(System.Environment.UserName).Trim();
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				// "" is returned when reading the user name throws.
				output = "";
			}

			return output;
		}

		/// <summary>
		/// Total physical memory in bytes, returned as decimal; dwLength must be set to the struct
		/// size before the call, and 0 signals failure.
		/// </summary>
		public static decimal GetPhysicalMemoryTotal()
		{
			try
			{
				BFNativeStructs.MEMORYSTATUSEX memory = new BFNativeStructs.MEMORYSTATUSEX();
				memory.dwLength = (uint)Marshal.SizeOf(memory);
				if (BFNativeMethods.GlobalMemoryStatusEx(ref memory) == false)
				{
					throw new Exception("GlobalMemoryStatusEx failed");
				}

				return memory.ullTotalPhys;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return 0.0M;
			}
		}

		/// <summary>
		/// Same call as GetPhysicalMemoryTotal but returns the currently available bytes, or 0 on
		/// failure.
		/// </summary>
		public static decimal GetPhysicalMemoryAvailable()
		{
			try
			{
				BFNativeStructs.MEMORYSTATUSEX memory = new BFNativeStructs.MEMORYSTATUSEX();
				memory.dwLength = (uint)Marshal.SizeOf(memory);
				if (BFNativeMethods.GlobalMemoryStatusEx(ref memory) == false)
				{
					throw new Exception("GlobalMemoryStatusEx failed");
				}

				return memory.ullAvailPhys;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return 0.0M;
			}
		}

		#region Show Desktop

		/// <summary>
		/// Overload that sends the system command with a zero lParam.
		/// </summary>
		public static void ShowDesktop(IntPtr mainWindowHandle, BFNativeEnums.WMSysCommandEnum mode)
		{
			ShowDesktop(mainWindowHandle, mode, IntPtr.Zero);
		}

		/// <summary>
		/// Posts WM_SYSCOMMAND to the given window with the mode as wParam and extra as lParam;
		/// posting returns without waiting for the window to handle it.
		/// </summary>
		public static void ShowDesktop(IntPtr mainWindowHandle, BFNativeEnums.WMSysCommandEnum mode, IntPtr extra)
		{
			APIHelpers.PostMessage(false, mainWindowHandle, BFNativeVariables.WM_SYSCOMMAND, new UIntPtr((uint)mode), extra);
		}

		#endregion

		/// <summary>
		/// Opens Explorer with the folder selected. The folder's item ID list is parsed on a
		/// separate STA thread, this thread polls for it, and then it is handed to
		/// SHOpenFolderAndSelectItems. Failures are logged only; there is no fallback.
		/// </summary>
		public static void OpenExplorerAndSelectFolder(BFData bfData, string folder)
		{
			try
			{
				FilesystemHelpers.FolderExists(folder, true);

				IntPtr pidlFolder = System.IntPtr.Zero;

				// The parse result reaches this thread only through the captured pidlFolder
				// variable, which is why the loop below polls it.
				bfData.GetThreadManager().AddThreadSta(() =>
				{
					BFNativeMethods.SHParseDisplayName(folder, System.IntPtr.Zero, out pidlFolder, 0, out _);
				}, "OpenExplorerAndSelectFolder", BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);

				BFStopwatch myWatch = new BFStopwatch(true, "");
				// Waits up to about one second in 25 ms steps; if the parse has not finished by
				// then, the method throws.
				while ((myWatch.HasNotExpired(1000) == true) && (pidlFolder == System.IntPtr.Zero))
				{
					BFWaiting.Sleep(25, false);
				}

				if (pidlFolder == IntPtr.Zero)
				{
					throw new Exception("pidlFolder is null");
				}

				IntPtr[] cidl = new IntPtr[1] { pidlFolder };
				// The same ID list serves as both the parent and the single item to select.
				ErrorHelpers.CheckHResultCodeSucceededOrThrowException(BFNativeMethods.SHOpenFolderAndSelectItems(pidlFolder, (uint)cidl.Length, cidl, 0), "grinyrirtg", "");

				// The ID list was allocated by the shell and is released with the COM task
				// allocator.
				Marshal.FreeCoTaskMem(pidlFolder);
			}
			catch (Exception ex)
			{
				Log("Function OpenExplorerAndSelectFolder: " + folder, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				//failed
			}
		}

		/// <summary>
		/// Like OpenExplorerAndSelectFolder but parses both the folder and the file and selects the
		/// file; any failure, including a missing file or a parse timeout, falls back to running
		/// Explorer with a /select argument.
		/// </summary>
		public static void OpenExplorerAndSelectFile(BFData bfData, string filenameWithFolder)
		{
			try
			{
				Log("Function OpenExplorerAndSelectFile: " + filenameWithFolder, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

				FilesystemHelpers.FileExists(filenameWithFolder, true);

				string folder = FilesystemHelpers.GetFileFolder(filenameWithFolder);

				FilesystemHelpers.FolderExists(folder, true);

				IntPtr pidlFolder = System.IntPtr.Zero;
				IntPtr pidlFile = System.IntPtr.Zero;

				bfData.GetThreadManager().AddThreadSta(() =>
				{
					BFNativeMethods.SHParseDisplayName(folder, System.IntPtr.Zero, out pidlFolder, 0, out _);
					BFNativeMethods.SHParseDisplayName(filenameWithFolder, System.IntPtr.Zero, out pidlFile, 0, out _);
				}, "OpenExplorerAndSelectFile", BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);

				BFStopwatch myWatch = new BFStopwatch(true, "");
				// The loop continues until both ID lists are set or about one second passes.
				while ((myWatch.HasNotExpired(1000) == true) && ((pidlFolder == System.IntPtr.Zero) || (pidlFile == System.IntPtr.Zero)))
				{
					BFWaiting.Sleep(25, false);
				}

				if (pidlFolder == IntPtr.Zero)
				{
					throw new Exception("pidlFolder is null");
				}

				if (pidlFile == IntPtr.Zero)
				{
					throw new Exception("pidlFile is null");
				}

				// The file's ID list is the item selected inside the parent folder's ID list.
				IntPtr[] cidl = new IntPtr[1] { pidlFile };
				ErrorHelpers.CheckHResultCodeSucceededOrThrowException(BFNativeMethods.SHOpenFolderAndSelectItems(pidlFolder, (uint)cidl.Length, cidl, 0), "OpenExplorerAndSelectFile", "");

				Marshal.FreeCoTaskMem(pidlFolder);

				Marshal.FreeCoTaskMem(pidlFile);
			}
			catch (Exception ex)
			{
				Log("Function OpenExplorerAndSelectFile: " + filenameWithFolder, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				//failed
				OpenExplorerAndSelectFileAlternateMethod(filenameWithFolder);
			}
		}

		/// <summary>
		/// Starts the Explorer executable with /select,"path" so the file is highlighted; returns
		/// the process-start result, or false after logging on any failure.
		/// </summary>
		[Obsolete("You should probably be using OpenExplorerAndSelectFile.", false)]
		public static bool OpenExplorerAndSelectFileAlternateMethod(string filenameWithFolder)
		{
			try
			{
				Log("Function OpenExplorerAndSelectFileAlternateMethod: " + filenameWithFolder, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				FilesystemHelpers.FileExists(filenameWithFolder, true);

				string explorerSaveData = FilesystemHelpers.GetExplorerFilename();
				FilesystemHelpers.FileExists(explorerSaveData, true);
				return ProcessStartHelpers.StartProcessDirect(explorerSaveData, out _, @"/select,""" + filenameWithFolder + @"""", "", BFNativeEnums.ShowWindowEnum.SW_SHOWNORMAL);
			}
			catch (Exception ex)
			{
				Log("Function OpenExplorerAndSelectFileAlternateMethod: " + filenameWithFolder, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				//failed
				return false;
			}
		}

		/// <summary>
		/// Passes the folder to /select, so Explorer opens the folder's parent with the folder
		/// highlighted; false is returned on failure.
		/// </summary>
		public static bool OpenExplorerToFolder(string folder)
		{
			try
			{
				Log("Function OpenExplorerToFolder: " + folder, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				FilesystemHelpers.FolderExists(folder, true);

				string explorerSaveData = FilesystemHelpers.GetExplorerFilename();
				FilesystemHelpers.FileExists(explorerSaveData, true);
				return ProcessStartHelpers.StartProcessDirect(explorerSaveData, out _, @"/select,""" + folder + @"""", "", BFNativeEnums.ShowWindowEnum.SW_SHOWNORMAL);
			}
			catch (Exception ex)
			{
				Log("Function OpenExplorerToFolder: " + folder, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				//failed
				return false;
			}
		}

		/// <summary>
		/// Refreshes up to three windows in turn: the desktop window, the shell window, and the
		/// Progman child of the shell window's parent. It returns true even when some handles are
		/// zero, because the worker skips those, and false only if something throws.
		/// </summary>
		public static bool RefreshDesktop(string reason)
		{
			try
			{
				//method 1

				RefreshDesktopWorker(BFNativeMethods.GetDesktopWindow(), reason + "_1");

				//method 2

				RefreshDesktopWorker(WindowHelpers.GetShellWindowHandle(true, "RefreshDesktop", out IntPtr parentWindowHandle), reason + "_2");

				// Without a parent handle the third target cannot be found, so the method stops
				// after two attempts.
				if (parentWindowHandle == IntPtr.Zero)
				{
					return true;
				}

				//method 3

				RefreshDesktopWorker(BFNativeMethods.FindWindowEx(parentWindowHandle, IntPtr.Zero, "Progman", IntPtr.Zero), reason + "_3");

				return true;
			}
			catch (Exception ex)
			{
				Log("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return false;
			}
		}

		/// <summary>
		/// Does nothing for a zero handle; otherwise logs the target, forces an immediate
		/// invalidate, erase and repaint, then posts an F5 key down and key up.
		/// </summary>
		private static void RefreshDesktopWorker(IntPtr windowHandle, string reason)
		{
			if (windowHandle == IntPtr.Zero)
			{
				return;
			}

			Log(reason + ": Refreshing desktop using this window: " + WindowHelpers.GetFormattedWindowStringForDisplay(windowHandle, BFLogLevelEnum.L1_Important, false, BFWindowDebugModeEnum.Normal), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

			// RDW_UPDATENOW makes the repaint happen during this call instead of waiting for the
			// next paint cycle.
			BFNativeMethods.RedrawWindow(windowHandle, System.IntPtr.Zero, System.IntPtr.Zero, BFNativeEnums.RedrawWindowFlags.RDW_INVALIDATE | BFNativeEnums.RedrawWindowFlags.RDW_ERASE | BFNativeEnums.RedrawWindowFlags.RDW_UPDATENOW);

			//send an F5 key press to refresh the window (0x74 = VK_F5)

			APIHelpers.PostMessage(false, windowHandle, BFWindowsMessages.WindowsMessage.WM_KEYDOWN__KEYFIRST, new UIntPtr(0x74u), new IntPtr(0x003F0001));

			APIHelpers.PostMessage(false, windowHandle, BFWindowsMessages.WindowsMessage.WM_KEYUP, new UIntPtr(0x74u), new IntPtr(0xC03F0001L));
		}

		/// <summary>
		/// Returns the small system icon width, rounded up to a minimum of 16. Example: a reported
		/// width of 20 at higher DPI stays 20, while 0 becomes 16.
		/// </summary>
		public static int GetSystemIconSizeLikeTaskBarTrayIcon()
		{
			int result;

			System.Drawing.Size myResultSizeAsSize;

			myResultSizeAsSize = SystemInformation.SmallIconSize;
			result = myResultSizeAsSize.Width;

			if (result < 16)
			{
				//result should always be 16 or over
				result = 16;
			}

			return result;
		}
	}
}
