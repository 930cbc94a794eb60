using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using ArV;
using aIRq;
using ElvoRio;
using BFTools;
using dITI;
using CalroRelHelperLib;
using FIb3;
using GaH;
using HIo5;
using iuG;
using IUlT;
using IUlx;
using JIlz;
using UIiP;
using wIlW;
using zcq;
using zIfU;
using GarneNix.Booleans;
using yIlF;
using CcqN;
using DIlP;
using ECmX;
using FCmJ;
using FnLg;
using GIlS;
using hKBF;
using IQR5;
using IUl3;
using KIl2;
using lGvx;
using LlLR;
using MIlN;
using DirectNShell.Registry;
using pI31;
using QIlA;
using qMW;
using RIl9;
using rjR0;
using SIl2;
using ssz7;
using Topten.RichTextKit;
using uHyK;
using UIlE;
using UlLg;
using vIlB;
using WIl9;
using XCmF;
using xoGe;
using XIlQ;
using XlLW;
using YlLo;
using zlLH;
using InH5;
using BnLs;
using iv8;
using LlLP;
using pI51;
using yHKN;
using ZbiX;
using GIlY;
using BFPublicEnums = ElvoRio.BFPublicEnums;
using SpinLock = UIiP.GIiG;
using BoolTools = ElvoRio.BFFormatting.BFBoolFormatter;
using BFRegistryTools = DirectNShell.Registry.DirectNShellRegistryTools;
using GetWindowInfoHelper = HIo5.gIoh;
using WindowStyleHelper = GarneNix.ExtensionMethods.ExtensionMethods_WindowStyle;
using StringTools = qMW.QM4;

namespace dIlX
{
	/// <summary>
	/// Check if a full screen app, game, movie etc. is currently the foreground window on the primary monitor.
	/// <para>You can use <see cref="IsFullScreenRunningIncludeUniversalApps"/> or <see cref="IsFullScreenRunningExcludeUniversalApps"/> to check if a full screen window is the foreground window.</para>
	/// <para>You can use <see cref="IsFullScreenHandle(IntPtr)"/> to check if a specific window handle is full screen. This does not have to be a foreground window.</para>
	/// </summary>
	public class FullScreenCheckHelper
	{
		// our data
		private readonly BFMainData bfData;
		private readonly FullScreenHelperInOutProcess.FullScreenHelperExeInfo MFullScreenHelperExeFileVersionInfo;
		private readonly FullScreenHelperInOutProcess.MethodCheckCompatibilityRules methodCheckCompatibilityRules;
		private bool fullScreenDetected;
		private bool fullScreenExcludeUniversalAppsDetected;
		// some cached collections of full screen window details
		private List<FullScreenCheckAppDetails> fullScreenWindowDetails = new List<FullScreenCheckAppDetails>();     
		// thread safety and protecting some values
		private readonly SpinLock spinLock = new SpinLock(nameof(spinLock), null, false, true);
		// update function control
		private readonly BFStopwatch checkForFullScreenUpdateTimer = new BFStopwatch(true, "");
		// we don't use a thread, so we just update on demand, with some internal caching between calls
		// to prevent unnecessary updates.
		private Rectangle primaryMonitorBounds = Rectangle.Empty;

		// track full screened handles, that were returned via shell hooks avoiding API call spamming when
		// called inside our mouse/keyboard hooks.
		private static readonly SpinLock FullScreenWindowHandlesFromShellHookSpinLock = new SpinLock(nameof(FullScreenWindowHandlesFromShellHookSpinLock), null, false, true);
		/// <summary>
		/// This set is static and shared by every instance. Its entries stay until they are removed
		/// explicitly, and updates only read it.
		/// </summary>
		private static readonly HashSet<IntPtr> FullScreenWindowHandlesFromShellHook = new HashSet<IntPtr>();
		private static FullScreenCheckHelper? singleton;

		/// <summary>
		/// When using <see cref="FullScreenCheckHelper"/> you need to create an instance of it, passing in
		/// <see cref="BFMainData"/> and the method check compatibility rules.
		/// </summary>
		/// <param name="bfData"></param>
		/// <param name="fullScreenHelperExeInfo"></param>
		/// <param name="methodCheckCompatibilityRules"></param>
		public FullScreenCheckHelper(BFMainData bfData, FullScreenHelperInOutProcess.FullScreenHelperExeInfo fullScreenHelperExeInfo, FullScreenHelperInOutProcess.MethodCheckCompatibilityRules methodCheckCompatibilityRules)
		{
			// Any failure is logged and swallowed, so the instance is still created with an empty
			// cache and both flags false. Non-forced queries then try the update again after 2000
			// ms.
			try
			{
				this.bfData = bfData;
				MFullScreenHelperExeFileVersionInfo = fullScreenHelperExeInfo;
				this.methodCheckCompatibilityRules = methodCheckCompatibilityRules;
				FullScreenCheckUpdate(forceUpdate: true, reason: "Initial update, during constructor");
			}
			catch (Exception ex)
			{
				bitTools.Log("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(FullScreenCheckHelper), 38);
			}
		}

		/// <summary>
		/// You can use this to force an update of which windows on the primary monitor cover the entire
		/// primary monitor.
		/// </summary>
		/// <param name="forceUpdate"></param>
		/// <param name="reason"></param>
		public void FullScreenCheckUpdate(bool forceUpdate, string reason)
		{
			try
			{
				// A forced update ignores the 2000 ms cache. The constructor forces one so the
				// first query already has data.
				if (!forceUpdate)
				{
					// we do some caching, just in case this is being called a a lot
					if (checkForFullScreenUpdateTimer.ElapsedLessThan(2000))
					{
						return;
					}
				}
				// we are updating
				bitTools.Log($"FullScreenCheckUpdate, update started, reason = {reason}, forceUpdate = {BoolTools.AsText(forceUpdate)}", null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L2_Detailed, true, true, nameof(FullScreenCheckHelper), nameof(FullScreenCheckUpdate), 49);
				// A registry value of exactly 1 switches checking off. A missing value reads as
				// the default 0, so checking stays on unless the value has been written.
				if (BFRegistryTools.GetRegistryEntryDWORD(BFPublicEnums.BFRegistryHiveEnum.CurrentUser,
					BFRegistryTools.GetRegistryAppKeyPath(),
					"FullScreenHelper_ActiveState",
					0, false) == 1)
				{
					// full screen checking is switched off, clear the cache
					using (spinLock.Lock())
					{
						// While checking is switched off the timer still restarts, so non-forced
						// calls in the next 2000 ms skip the registry read, and every query sees
						// an empty cache and reports no full screen window.
						checkForFullScreenUpdateTimer.StartWithReset();
						fullScreenWindowDetails.Clear();
						primaryMonitorBounds = Rectangle.Empty;
						fullScreenDetected = false;
						fullScreenExcludeUniversalAppsDetected = false;
					}
					return;
				}
				var helper = new FullScreenHelperInOutProcess(bfData, MFullScreenHelperExeFileVersionInfo, methodCheckCompatibilityRules);
				if (!helper.IsValid)
				{
					// Throwing here skips the lock block, so the previous cache, flags and timer
					// stay as they were. The timer is not restarted, so the next call tries
					// detection again instead of waiting out the 2000 ms.
					throw new Exception("Full screen detection failed.");
				}
				// acquire lock
				using (spinLock.Lock())
				{
					// The timer restarts inside the lock before the cache is replaced, so any call
					// made within the next 2000 ms returns early and reads this snapshot rather
					// than starting another detection.
					checkForFullScreenUpdateTimer.StartWithReset();
					// replace cache with newly produced cache
					fullScreenWindowDetails = helper.DetectFullScreenCachedResults;
					primaryMonitorBounds = helper.PrimaryMonitorBounds;
					// add the full screen windows reported by the shell hook
					using (FullScreenWindowHandlesFromShellHookSpinLock.Lock())
					{
						// Each handle the shell hook reported is added only if the fresh detection
						// did not already list it, so a window found both ways shows up once, with
						// the detector's reason rather than the shell hook reason.
						foreach (IntPtr handle in FullScreenWindowHandlesFromShellHook)
						{
							bool alreadyListed = false;
							foreach (var l in fullScreenWindowDetails)
							{
								if (l.Handle == handle)
								{
									alreadyListed = true;
									break;
								}
							}
							if (alreadyListed)
							{
								continue;
							}
							GetWindowInfoHelper.GetWindowRectangle(handle, out Rectangle bounds);
							fullScreenWindowDetails.Add(new FullScreenCheckAppDetails(handle, GetWindowInfoHelper.CallGetClassName(handle), bounds, BFPublicEnums.BFFullScreenReasonEnum.FromFullScreenShellHookDetection));
						}
					}
					// An empty list after merging means no full screen window. This flag is set
					// inside the lock, but the query methods read it outside the lock before they
					// take it.
					fullScreenDetected = fullScreenWindowDetails.Count > 0;
					// The exclude flag is true once a single listed window is not a universal app.
					// With, for example, one universal app and one game listed, the include flag
					// and the exclude flag are both true.
					bool nonUniversalAppDetected = false;
					foreach (var l in fullScreenWindowDetails)
					{
						if (ProcessHelper.IsUniversalApp(l.Handle, l.WindowClass, false, ProcessHelper.MWin64PathModeEnum.NativePath))
						{
							continue;
						}
						nonUniversalAppDetected = true;
						break;
					}
					fullScreenExcludeUniversalAppsDetected = nonUniversalAppDetected;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(FullScreenCheckUpdate), 122);
			}
		}

		/// <summary>
		/// Get full details on what we think is a full screen application currently running
		/// </summary>
		/// <returns></returns>
		public string GetDebugInfo()
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(GetDebugInfo));
				// When no full screen window is detected, the result is an empty string and not
				// "Exception".
				if (!fullScreenDetected) return "";
				using (spinLock.Lock())
				{
					string s = "";
					foreach (FullScreenCheckAppDetails app in fullScreenWindowDetails)
					{
						TextTools.AppendWithSeparator(ref s, "\r\n", $"Window: Path: {bfData.GetCurrentProcessMonitoring().GetProcessMainFileName(app.Handle)} Reason: {app.BFFullScreenReasonEnum.ToString()}");
					}

					return s;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(GetDebugInfo), 167);
				return "Exception";
			}
		}
		/// <summary>
		/// Get full details on what we think is a full screen application currently running
		/// as a string.
		///
		/// </summary>
		/// <returns></returns>
		public string GetWindowClasses(bool includeReason, bool includeProcessPath)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(GetWindowClasses));
				if (!fullScreenDetected) return "";
				using (spinLock.Lock())
				{
					string s = "";
					foreach (FullScreenCheckAppDetails app in fullScreenWindowDetails)
					{
						if (s.Length > 0)
						{
							s += " + ";
						}
						// Class names are looked up live for each handle, not taken from the
						// cached WindowClass. The process path goes on a new line, and the reason
						// is appended after it.
						s += $"{GetWindowInfoHelper.CallGetClassName(app.Handle)}";
						if (includeProcessPath)
						{
							s += $"\r\n{bfData.GetCurrentProcessMonitoring().GetProcessMainFileName(app.Handle)}";
						}
						if (includeReason)
						{
							s += $" , {app.BFFullScreenReasonEnum.ToString()}";
						}
					}

					return s;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(GetWindowClasses), 205);
				return "Exception";
			}
		}

		/// <summary>
		/// Check if we either have a full screen app, or you are currently playing a full screen movie type app.
		/// </summary>
		/// <returns></returns>
		public bool IsFullScreenRunningIncludeUniversalApps()
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenRunningIncludeUniversalApps));
				return fullScreenDetected;
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenRunningIncludeUniversalApps), 219);
				return false;
			}
		}

		/// <summary>
		/// Check if we either have a full screen app, or you are currently playing a full screen movie type app.
		/// Excludes universal apps.
		/// </summary>
		/// <returns></returns>
		public bool IsFullScreenRunningExcludeUniversalApps()
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenRunningExcludeUniversalApps));
				return fullScreenExcludeUniversalAppsDetected;
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenRunningExcludeUniversalApps), 233);
				return false;
			}
		}

		/// <summary>
		/// Check if the window handle matches an application we think is full screen, it does not
		/// necessarily need to be the front most window.
		/// </summary>
		/// <param name="windowHandle"></param>
		/// <returns></returns>
		public bool IsFullScreenHandle(IntPtr windowHandle)
		{
			return IsFullScreenHandle(windowHandle, out _);
		}

		/// <summary>
		/// Check if the window handle matches an application we think is full screen, it does not
		/// necessarily need to be the front most window.
		/// </summary>
		/// <param name="windowHandle"></param>
		/// <param name="fullScreenCheckApp"></param>
		/// <returns></returns>
		public bool IsFullScreenHandle(IntPtr windowHandle, out FullScreenCheckAppDetails? fullScreenCheckApp)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenHandle));
				if (!fullScreenDetected)
				{
					fullScreenCheckApp = null;
					return false;
				}
				using (spinLock.Lock())
				{
					foreach (var l in fullScreenWindowDetails)
					{
						if (l.Handle == windowHandle)
						{
							fullScreenCheckApp = l;
							return true;
						};
						// note: This allows the shell window to be full screen, which triggers a special shell
						// window full screen check, it is done this way so it can match CnC Remastered.
						//
						if (!StringTools.EqualsOrdinalIgnoreCase(l.WindowClass, new[] { "WorkerW" }))
						{
							continue;
						}
						// The class of the queried handle is looked up once for each WorkerW entry
						// in the list, and this happens while the lock is held.
						if (StringTools.EqualsOrdinalIgnoreCase(GetWindowInfoHelper.CallGetClassName(windowHandle), new[] { "WorkerW" })
							|| StringTools.EqualsOrdinalIgnoreCase(GetWindowInfoHelper.CallGetClassName(windowHandle), new[] { "Shell_TrayWnd" }))
						{
							fullScreenCheckApp = l;
							return true;
						}
					}
				}
				fullScreenCheckApp = null;
				return false;
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenHandle), 283);
				fullScreenCheckApp = null;
				return false;
			}
		}

		/// <summary>
		/// Check if the window handle matches an application we think is full screen, including 
		/// includes child windows and parent windows of a matching window handle.
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		public bool IsFullScreenHandleParent(IntPtr hWnd)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenHandleParent));
				if (!fullScreenDetected) return false;
				using (spinLock.Lock())
				{
					foreach (var l in fullScreenWindowDetails)
					{
						// This compares the parent returned for each listed window against the
						// queried handle, so passing a listed window's parent gives true. Passing
						// the listed handle itself gives true only when GetParentOfChild returns
						// that same handle.
						if (GetWindowInfoHelper.GetParentOfChild(l.Handle, IntPtr.Zero) == hWnd)
						{
							return true;
						}
					}
					return false;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenHandleParent), 311);
				return false;
			}
		}

		public bool IsFullScreenClassPrefixOnly(string windowClassPrefix)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenClassPrefixOnly));
				if (!fullScreenDetected) return false;
				using (spinLock.Lock())
				{
					int fullScreenIgnoringWindowPrefix = 0;
					foreach (var l in fullScreenWindowDetails)
					{
						if (StringTools.StartsWithOrdinalIgnoreCase(l.WindowClass, new[] { windowClassPrefix }))
						{
							fullScreenIgnoringWindowPrefix++;
						}
					}

					// True only when every listed window's class starts with the prefix. For
					// example, two windows listed and one match gives 1 != 2, so false. An empty
					// list never gets here because of the fullScreenDetected check.
					return fullScreenIgnoringWindowPrefix == fullScreenWindowDetails.Count;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenClassPrefixOnly), 339);
				return false;
			}
		}

		public bool IsFullScreenBoundsIncludeUniversalApps(Rectangle bounds, out FullScreenCheckAppDetails? appFullScreen)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenBoundsIncludeUniversalApps));
				if (!fullScreenDetected)
				{
					appFullScreen = null;
					return false;
				}
				using (spinLock.Lock())
				{
					foreach (var l in fullScreenWindowDetails)
					{
						if (l.BoundsIncludingBorders == bounds)
						{
							appFullScreen = l;
							return true;
						}
						// Any listed window that covers the whole primary monitor matches,
						// whatever bounds are passed. The appFullScreen returned is the first
						// entry that matches either test.
						if(l.BoundsIncludingBorders == primaryMonitorBounds)
						{
							appFullScreen = l;
							return true;
						}
					}
				}
				// response
				appFullScreen = null;
				return false;
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenBoundsIncludeUniversalApps), 382);
				appFullScreen = null;
				return false;
			}
		}

		/// <summary>
		/// Check if we have a full screen app, on the primary monitor only, that fulls fills the passed
		/// bounds area range or the whole primary monitor. Excludes universal applications.
		///
		/// bounds is primary monitor coordiates, ie. (0,0,1920,1080), etc.
		/// </summary>
		/// <param name="bounds"></param>
		public bool IsFullScreenApp_ExactBounds_ExcludeUniversalApps(Rectangle bounds)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenApp_ExactBounds_ExcludeUniversalApps));
				// This fast exit uses the exclude flag, so when only universal apps are listed it
				// returns false without taking the lock.
				if (!fullScreenExcludeUniversalAppsDetected)
				{
					return false;
				}
				using (spinLock.Lock())
				{
					foreach (var l in fullScreenWindowDetails)
					{
						// Whether a window is a universal app is checked again for each entry on
						// every query, while the lock is held, and not taken from the update.
						if (ProcessHelper.IsUniversalApp(l.Handle, l.WindowClass, false, ProcessHelper.MWin64PathModeEnum.NativePath))
						{
							// ignore universal apps
							continue;
						}
						// Bounds must match exactly, borders included. A window at (0,0,1920,1080)
						// does not match bounds of (0,0,1920,1040), unless that window equals the
						// primary monitor bounds.
						if (l.BoundsIncludingBorders == bounds)
						{
							return true;
						}
						if (l.BoundsIncludingBorders == primaryMonitorBounds)
						{
							return true;
						}
					}

					return false;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenApp_ExactBounds_ExcludeUniversalApps), 419);
				return false;

			}
		}

		/// <summary>
		/// Checks if we have a full screen app on the primary screen
		/// that intersects passed bounds area range. Excludes universal applications.
		///
		/// bounds is primary monitor coordinates, i.e. (0,0,1920,1080), etc.
		/// </summary>
		/// <param name="bounds"></param>
		public bool IsFullScreenApp_IntersectsBounds_ExcludeUniversalApps(Rectangle bounds)
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(IsFullScreenApp_IntersectsBounds_ExcludeUniversalApps));
				if (!fullScreenExcludeUniversalAppsDetected)
				{
					return false;
				}
				using (spinLock.Lock())
				{
					foreach (var l in fullScreenWindowDetails)
					{
						if (ProcessHelper.IsUniversalApp(l.Handle, l.WindowClass, false, ProcessHelper.MWin64PathModeEnum.NativePath))
						{
							// ignore universal apps
							continue;
						}
						// Any overlap counts. For example, a full screen window at (0,0,1920,1080)
						// intersects a query of (1900,1000,100,100). A rectangle that only touches
						// an edge does not intersect.
						if (bounds.IntersectsWith(l.BoundsIncludingBorders))
						{
							return true;
						}
					}
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(IsFullScreenApp_IntersectsBounds_ExcludeUniversalApps), 452);
			}
			return false;
		}

		/// <summary>
		/// Get Window Handles Of Detected Full Screen Windows
		///
		/// Avoid using this function, where possible it uses a lock, which is something the system
		/// HOOKS (e.g. keyboard and mouse) want to be able to run as quick as possible.
		/// </summary>
		/// <returns></returns>
		public List<IntPtr> GetFullScreenHandles()
		{
			try
			{
				FullScreenCheckUpdate(false, nameof(GetFullScreenHandles));
				// The result is a new list on each call, so callers may change it without touching
				// the cache.
				if (!fullScreenDetected) return new List<IntPtr>();
				using (spinLock.Lock())
				{
					List<IntPtr> s = new List<IntPtr>();
					foreach (var i in fullScreenWindowDetails)
					{
						s.Add(i.Handle);
					}
					return s;
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(GetFullScreenHandles), 477);
				return new List<IntPtr>();
			}
		}

		/// <summary>
		/// This is called from hook code, so it only reads the static set under its own lock and
		/// never triggers an update.
		/// </summary>
		[HookCallback]
		internal static bool HasFullScreenWindowHandleFromShellHook(IntPtr windowHandle)
		{
			try
			{
				if (windowHandle == IntPtr.Zero)
				{
					return false;
				}
				using (FullScreenWindowHandlesFromShellHookSpinLock.Lock())
				{
					return FullScreenWindowHandlesFromShellHook.Contains(windowHandle);
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(HasFullScreenWindowHandleFromShellHook), 28);
				return false;
			}
		}

		internal static void AddFullScreenWindowHandleFromShellHook(BFMainData bfData, IntPtr windowHandle)
		{
			try
			{
				if (windowHandle == IntPtr.Zero)
				{
					return;
				}
				string processPath = bfData.GetCurrentProcessMonitoring().GetProcessMainFileName(windowHandle);
				string windowClass = GetWindowInfoHelper.CallGetClassName(windowHandle);
				// Ignored common windows, windows with the WS_MAXIMIZEBOX__TABSTOP style, the
				// shell window, the Progman window and the desktop window are never recorded.
				// These filters run before the lock is taken.
				if (GetWindowInfoHelper.IsCommonWindowThatShouldAlwaysBeIgnored(bfData, windowHandle, true, processPath, windowClass, false, false, out string _))
				{
					return;
				}
				if (WindowStyleHelper.HasWindowStyle(windowHandle, BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP))
				{
					return;
				}
				if (windowHandle == GetWindowInfoHelper.GetShellWindowHandle(true, nameof(AddFullScreenWindowHandleFromShellHook)))
				{
					return;
				}
				if (windowHandle == GetWindowInfoHelper.GetProgmanWindowHandle())
				{
					return;
				}
				if (windowHandle == BFNativeMethods.GetDesktopWindow())
				{
					return;
				}
				using (FullScreenWindowHandlesFromShellHookSpinLock.Lock())
				{
					// Checking Contains before Add means a repeated report is neither logged nor
					// added twice.
					if (!FullScreenWindowHandlesFromShellHook.Contains(windowHandle))
					{
						bitTools.Log("Full screen window added from shell hook: " + GetWindowInfoHelper.GetWindowDebugText(windowHandle, BFPublicEnums.BFLogLevelEnum.L1_Important, false, BFPublicEnums.BFWindowDebugModeEnum.Normal), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(AddFullScreenWindowHandleFromShellHook), 65);
						FullScreenWindowHandlesFromShellHook.Add(windowHandle);
					}
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(AddFullScreenWindowHandleFromShellHook), 72);
			}
		}

		internal static void RemoveFullScreenWindowHandleFromShellHook(IntPtr windowHandle)
		{
			try
			{
				if (windowHandle == IntPtr.Zero)
				{
					return;
				}
				using (FullScreenWindowHandlesFromShellHookSpinLock.Lock())
				{
					// Removing a handle only changes this set. An instance cache already built
					// from it keeps the window until the next update.
					if (FullScreenWindowHandlesFromShellHook.Contains(windowHandle))
					{
						bitTools.Log("Full screen window removed from shell hook: " + GetWindowInfoHelper.GetWindowDebugText(windowHandle, BFPublicEnums.BFLogLevelEnum.L1_Important, false, BFPublicEnums.BFWindowDebugModeEnum.Normal), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(RemoveFullScreenWindowHandleFromShellHook), 87);
						FullScreenWindowHandlesFromShellHook.Remove(windowHandle);
					}
				}
			}
			catch (Exception e)
			{
				bitTools.Log("", e, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, nameof(FullScreenCheckHelper), nameof(RemoveFullScreenWindowHandleFromShellHook), 94);
			}
		}

		internal static bool IsSingletonMissing()
		{
			// Nothing shown in this class assigns singleton, so this reports only what other code
			// has set.
			return singleton == null;
		}

		internal static FullScreenCheckHelper? GetSingleton()
		{
			return singleton;
		}
	}
}
