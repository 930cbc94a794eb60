/*
 * Decides whether a desktop window belongs to a packaged Windows app, finds the window that
 * actually hosts that app's content, and reads the app's name and other values from its package
 * manifest XML. GetUniversalAppDetails is the main path. It resolves an app ID for the window,
 * maps it to the content window through GetUniversalAppRealWindow, and gets the process path for
 * that window. It then calls GetUniversalAppName, which locates a manifest through
 * FindUWPInstallLocation or FindUWPInstallLocation2, picks an Application node, reads a
 * VisualElements attribute and may resolve it through SHLoadIndirectString. Several methods stop
 * early unless oIRR.hIR9.tIRZ() reports Win10 or Win11, or an integer value of at least 100. The
 * manifest and registry helpers log exceptions and return "", null or an empty list instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static ElvoRio.BFPublicEnums;
using zcq;

namespace GarneNix
{
	public abstract partial class UniversalAppHelper
	{
		#region (Methods)
		#region WIN32

		/// <summary>
		/// True when processPath starts, by ordinal case-insensitive comparison, with either the
		/// WindowsApps folder resolved for bfData or a second folder built by combining bIcT() with
		/// a fixed name; otherwise false.
		/// </summary>
		[Gca]
		public static bool LegacyAppInWindowsAppsFolder2(zIfU.BFData bfData, string processPath)
		{
			if (qMW.QM4.StartsWithOrdinalIgnoreCase(processPath, new[] { bIcc.lIcn.GetFolderFor_ProgramFiles_WindowsAppsDONOTENUMERATE(bfData) }))
				return true;

			if (qMW.QM4.StartsWithOrdinalIgnoreCase(processPath, new[] { bIcc.lIcn.Combine(bIcc.lIcn.bIcT(), InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -1195368981 ^ BnLs.inLf.pn4Q.UnWX)) }))
				return true;

			return false;
		}

		/// <summary>
		/// All three tests must pass: the path must end with a fixed suffix, and universalAppId
		/// must satisfy tMB against two different fixed strings. If any one fails, the result is
		/// false.
		/// </summary>
		[Gca]
		public static bool LegacyAppThatUsesUniversalAppSystems(string processPath, string universalAppId)
		{
			if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -1363919753 ^ BnLs.inLf.pn4Q.Un4d) })
				&& qMW.QM4.tMB(universalAppId, InH5.AnHh.KnQX(-745913582 ^ -1713371312 ^ BnLs.inLf.pn4Q.An4g))
				&& qMW.QM4.tMB(universalAppId, InH5.AnHh.KnQX(1781784353 ^ 1126192232 ^ BnLs.inLf.pn4Q.jn4w)))
				return true;

			return false;
		}

		/// <summary>
		/// Returns false and resets every out value to zero or empty on an unsupported OS or on any
		/// exception, which is logged. Otherwise it returns true even for ordinary windows, so
		/// callers must read isUniversalApp for the actual answer. The app ID is resolved first
		/// because GetUniversalAppRealWindow needs it. The process path then comes from the real
		/// window, not the handle passed in.
		/// </summary>
		[Gca]
		public static bool GetUniversalAppDetails(zIfU.BFData bfData, IntPtr windowHandle, out uint processId, out string processPath, out IntPtr windowHandleReal, out string universalAppId, out bool isUniversalApp, out string appName)
		{
			try
			{
				if (oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win11 && oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win10)
				{
					processId = 0;
					processPath = "";
					windowHandleReal = IntPtr.Zero;
					universalAppId = "";
					isUniversalApp = false;
					appName = "";
					return false;
				}

				// Resolved from the caller's handle, which may be a frame window rather than the
				// content window.
				universalAppId = HIo5.gIoh.GetWindowAppIdFromIAppResolver(bfData, windowHandle);
				// Default mode skips the child-process walk in GetUniversalAppRealWindow and uses
				// the class-name, window-property and enumeration lookup instead.
				windowHandleReal = GetUniversalAppRealWindow(bfData, windowHandle, universalAppId, aIRq.lIRa.tEwG.Default, out _);
				processPath = bfData.wIsi().GetProcessMainFileName(windowHandleReal, out processId, out _, aIRq.lIRa.tEwG.Default);
				appName = GetUniversalAppName(processPath, universalAppId);

				// GetUniversalAppName returns "" whenever no manifest, node or resource string can
				// be found, so the executable's file name without extension becomes the fallback
				// name.
				if (appName.Length == 0)
					appName = bIcc.lIcn.GetFileNameNoExtension(processPath);

				// Short-circuit evaluation stops at the first test that passes. The caller's
				// window and the real window are each checked with their own class names from
				// DIoZ. The last test accepts a fixed app name only when the app ID is non-empty
				// and is not one excluded fixed value.
				isUniversalApp =
					IsUniversalAppWindow(bfData, windowHandle, HIo5.gIoh.DIoZ(windowHandle)) ||
					IsUniversalAppWindow(bfData, windowHandleReal, HIo5.gIoh.DIoZ(windowHandleReal)) ||
					(qMW.QM4.EqualsOrdinalIgnoreCase(appName, new[] { InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1751732698 ^ BnLs.inLf.pn4Q.TnWW) })
						&& !string.IsNullOrEmpty(universalAppId)
						&& !qMW.QM4.EqualsOrdinal(universalAppId, InH5.AnHh.KnQX(-1213342038 ^ -937327004 ^ BnLs.inLf.pn4Q.UnLk)));

				return true;
			}
			catch (Exception ex)
			{
				// Every out parameter is assigned again here because the exception can occur after
				// some of them were already set.
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				processId = 0;
				processPath = "";
				windowHandleReal = IntPtr.Zero;
				universalAppId = "";
				isUniversalApp = false;
				appName = "";

				return false;
			}
		}

		/// <summary>
		/// Runs three tests in order. First, the process path lies under a WindowsApps folder.
		/// Second, the path ends with a fixed suffix and the window's app ID is non-empty and not
		/// an excluded value. Third, windowClass equals one of nine fixed class names, compared
		/// case-insensitively. The first test that passes returns true.
		/// </summary>
		[Gca]
		public static bool IsUniversalAppWindow(zIfU.BFData bfData, IntPtr processWindow, string windowClass)
		{
			if (oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win11 && oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win10)
				return false;

			string processPath = bfData.wIsi().GetProcessMainFileName(processWindow, aIRq.lIRa.tEwG.Default);

			if (LegacyAppInWindowsAppsFolder2(bfData, processPath))
				return true;

			string universalAppId = HIo5.gIoh.GetWindowAppIdFromIAppResolver(bfData, processWindow);
			if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 2068480161 ^ BnLs.inLf.pn4Q.Tn48) })
				&& !string.IsNullOrEmpty(universalAppId)
				&& !qMW.QM4.EqualsOrdinal(universalAppId, InH5.AnHh.KnQX(-1187095866 ^ -2057917360 ^ BnLs.inLf.pn4Q.SnW4)))
				return true;

			return qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(1219370206 >> 2 ^ 1087532336 ^ BnLs.inLf.pn4Q.Wn4R) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-1491047622 ^ -1180629285 ^ BnLs.inLf.pn4Q.xnW0) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(1481407671 ^ 1980349845 ^ BnLs.inLf.pn4Q.bn42) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-655652143 << 5 ^ 501050598 ^ BnLs.inLf.pn4Q.anLi) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(888436872 << 4 ^ 878839755 ^ BnLs.inLf.pn4Q.WnLy) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1948044285 ^ BnLs.inLf.pn4Q.Tn48) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 636019223 ^ BnLs.inLf.pn4Q.knWf) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1574918736 ^ BnLs.inLf.pn4Q.Fn4V) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-499308115 ^ -595279985 ^ BnLs.inLf.pn4Q.Gn4D) });
		}

		/// <summary>
		/// First filters windowClass against a fixed set of class names. One name is accepted only
		/// when isCoreWindowChild is true, and that comparison uses case-sensitive string.Equals
		/// instead of the case-insensitive helper. The window handle is read only afterwards, for
		/// the maximize-box style test.
		/// </summary>
		[Gca]
		public static bool IsUniversalAppWindowClass(IntPtr windowHandle, string windowClass, bool isCoreWindowChild, oEi8 maximizeBoxMode)
		{
			if (oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win11 && oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win10)
				return false;

			if (!(qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -340785518 ^ BnLs.inLf.pn4Q.Vn44) })
				|| (isCoreWindowChild && windowClass.Equals(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1576922433 ^ BnLs.inLf.pn4Q.FnWl)))
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -863624875 ^ BnLs.inLf.pn4Q.bn42) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-1436410827 ^ -249303896 ^ BnLs.inLf.pn4Q.Yn4z) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 154157872 ^ BnLs.inLf.pn4Q.Yn4z) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1903054390 ^ BnLs.inLf.pn4Q.rnWv) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(545061979 ^ 1451106080 ^ BnLs.inLf.pn4Q.Rn47) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(~-830590478 ^ 414905225 ^ BnLs.inLf.pn4Q.Tn48) })
				|| qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, new[] { InH5.AnHh.KnQX(520396443 >> 3 ^ 619625109 ^ BnLs.inLf.pn4Q.bnLO) })))
				return false;

			// Any skips the style lookup entirely.
			if (maximizeBoxMode == oEi8.Any)
				return true;

			// The style flag is read through FIb3.VIb5.YIbM, only for the modes that need it.
			bool hasMaximizeBox = FIb3.VIb5.YIbM(windowHandle, BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP);

			if (maximizeBoxMode == oEi8.WithMaximizeBox && hasMaximizeBox)
				return true;

			// WithoutMaximizeBox passes only when the style is absent. Any other enum value that
			// is not handled above yields false.
			return maximizeBoxMode == oEi8.WithoutMaximizeBox && !hasMaximizeBox;
		}

		/// <summary>
		/// Returns windowHandle unchanged, with isCoreWindowChild false, when the OS is unsupported
		/// or the window's class is not one fixed class. Past that check, isCoreWindowChild is true
		/// on every path. ChildWindowProcess mode searches child windows by the app ID of their
		/// process. Default mode looks up a child by class name, falls back to a cached window
		/// property and then to enumerating top-level windows.
		/// </summary>
		[Gca]
		public static IntPtr GetUniversalAppRealWindow(zIfU.BFData bfData, IntPtr windowHandle, string universalAppId, aIRq.lIRa.tEwG processMainFileMode, out bool isCoreWindowChild)
		{
			if (oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win11 && oIRR.hIR9.tIRZ() != BFOSVersionEnum.Win10)
			{
				isCoreWindowChild = false;
				return windowHandle;
			}

			if (!qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.DIoZ(windowHandle), new[] { InH5.AnHh.KnQX(-1213342038 ^ -1868302660 ^ BnLs.inLf.pn4Q.bnLO) }))
			{
				isCoreWindowChild = false;
				return windowHandle;
			}

			// Only Default and ChildWindowProcess are handled, and any other mode throws to the
			// caller. This applies only after the OS and class checks have passed.
			if (processMainFileMode != aIRq.lIRa.tEwG.Default && processMainFileMode != aIRq.lIRa.tEwG.ChildWindowProcess)
				throw new Exception(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -274438232 ^ BnLs.inLf.pn4Q.znWL));

			if (processMainFileMode == aIRq.lIRa.tEwG.ChildWindowProcess)
			{
				// A process ID of 0 means none was found, so the app ID suffix test is skipped and
				// the child walk begins.
				uint processId = aIRq.lIRa.GetProcessIdByWindowHandle(bfData, windowHandle, universalAppId, out _, false, aIRq.lIRa.tEwG.Default);
				if (processId > 0
					&& qMW.QM4.EndsWithOrdinalIgnoreCase(bfData.wIsi().GetProcessAppIdFromIAppResolver(processId), new[] { InH5.AnHh.KnQX(2134716651 << 6 ^ -1186318326 ^ BnLs.inLf.pn4Q.KnWT) }))
				{
					isCoreWindowChild = true;
					return windowHandle;
				}

				IntPtr childHandle = IntPtr.Zero;
				// Passing the previous child as the second argument makes FindWindowEx return the
				// next direct child, so each pass advances one sibling. The 50-attempt cap bounds
				// the walk for windows with many children.
				for (int attempt = 0; attempt < 50; attempt++)
				{
					childHandle = ElvoRio.BFNativeMethods.FindWindowEx(windowHandle, childHandle, IntPtr.Zero, IntPtr.Zero);
					if (childHandle == IntPtr.Zero)
					{
						// The children ran out without a match, so the frame window itself is
						// returned.
						isCoreWindowChild = true;
						return windowHandle;
					}

					uint childProcessId = aIRq.lIRa.GetProcessIdByWindowHandle(bfData, childHandle, universalAppId, out _, false, aIRq.lIRa.tEwG.Default);
					if (childProcessId > 0
						&& qMW.QM4.EndsWithOrdinalIgnoreCase(bfData.wIsi().GetProcessAppIdFromIAppResolver(childProcessId), new[] { InH5.AnHh.KnQX(-1409282273 ^ -1300143244 ^ BnLs.inLf.pn4Q.xnW0) }))
					{
						isCoreWindowChild = true;
						return childHandle;
					}
				}

				// Reached only after 50 non-matching children. Unlike the case where the children
				// run out, this returns the 50th child examined rather than windowHandle.
				isCoreWindowChild = true;
				return childHandle;
			}

			// Default mode first asks for a direct child with a fixed class name. The fallbacks
			// below run only when no such child exists.
			IntPtr windowHandleChild = ElvoRio.BFNativeMethods.FindWindowEx(windowHandle, IntPtr.Zero, InH5.AnHh.KnQX(-335452966 ^ -1720164280 ^ BnLs.inLf.pn4Q.cn4i), IntPtr.Zero);
			if (windowHandleChild == IntPtr.Zero)
			{
				// If the caller's ID is empty after t9D, it is resolved again from the window. If
				// it is still empty, windowHandleChild stays zero and falls through to the final
				// class check.
				universalAppId = G9H.L9r.t9D(universalAppId);
				if (universalAppId.Length == 0)
					universalAppId = HIo5.gIoh.GetWindowAppIdFromIAppResolver(bfData, windowHandle);

				if (universalAppId.Length > 0)
				{
					// A handle stored on the frame window by an earlier enumeration (see the
					// callback below) is tried first. It is verified again because the stored
					// window may have closed or now belong to another app.
					windowHandleChild = HIo5.gIoh.nIGK(windowHandle, WindowPropEnum.__DFUniversalAppParentReal__);

					if (!IsWindowOfUniversalApp(bfData, windowHandleChild, universalAppId))
						windowHandleChild = IntPtr.Zero;

					if (windowHandleChild == IntPtr.Zero)
					{
						// EnumWindows visits top-level windows. The callback returns false to stop
						// at the first window matching the app ID and class, and stores that
						// handle as a window property so the next call can skip enumeration.
						ElvoRio.BFNativeMethods.EnumWindows(new sILQ.bILH.hE1x((enumHandle, lParam) =>
						{
							if (IsWindowOfUniversalApp(bfData, enumHandle, universalAppId))
							{
								windowHandleChild = enumHandle;
								HIo5.gIoh.WIGJ(windowHandle, WindowPropEnum.__DFUniversalAppParentReal__, windowHandleChild, true);
								return false;
							}

							return true;
						}), IntPtr.Zero);
					}

					// Neither the cache nor the enumeration found a window, so the frame is
					// returned while isCoreWindowChild is still reported true.
					if (windowHandleChild == IntPtr.Zero)
					{
						isCoreWindowChild = true;
						return windowHandle;
					}
				}
			}

			isCoreWindowChild = true;
			// The chosen child is used only if its class equals a fixed class name. Otherwise the
			// original handle is returned.
			if (!qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.DIoZ(windowHandleChild), new[] { InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -987276546 ^ BnLs.inLf.pn4Q.LnL5) }))
				return windowHandle;

			return windowHandleChild;
		}

		#endregion

		/// <summary>
		/// All four conditions must hold. The order makes zero or dead handles fail before any app
		/// ID is resolved. The app ID comparison is ordinal case-insensitive against
		/// universalAppId.
		/// </summary>
		[Gca]
		private static bool IsWindowOfUniversalApp(zIfU.BFData bfData, IntPtr windowHandle, string universalAppId)
		{
			return windowHandle != IntPtr.Zero
				&& ElvoRio.BFNativeMethods.IsWindow(windowHandle)
				&& qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.GetWindowAppIdFromIAppResolver(bfData, windowHandle), new[] { universalAppId })
				&& qMW.QM4.EqualsOrdinalIgnoreCase(HIo5.gIoh.DIoZ(windowHandle), new[] { InH5.AnHh.KnQX(2072922194 ^ 695706197 ^ BnLs.inLf.pn4Q.Wn4R) });
		}

		#region UWP

		[Gca]
		public static bool FindUWPInstallLocation(string universalAppId, out string installLocation)
		{
			// This version gate compares the enum's integer value rather than listing named
			// members.
			if ((int)oIRR.hIR9.tIRZ() < 100)
			{
				installLocation = "";
				return false;
			}

			if (string.IsNullOrEmpty(universalAppId))
			{
				installLocation = "";
				return false;
			}

			Windows.Management.Deployment.PackageManager packageManager = new();
			Windows.ApplicationModel.Package? pkg = null;

			var rest = universalAppId;
			// The ID is cut at the first case-insensitive occurrence of a fixed separator. For
			// example, a separator found at index 5 leaves the first five characters. If no
			// separator is found, the whole ID is compared.
			var span = universalAppId.IndexOf(InH5.AnHh.KnQX(590266369 ^ 502438312 ^ BnLs.inLf.pn4Q.Sn4H), StringComparison.OrdinalIgnoreCase);
			if (span != -1)
				rest = universalAppId.Substring(0, span);

			// Walks every package the PackageManager returns. The first package whose family name
			// equals the trimmed ID by ordinal, case-sensitive comparison is used.
			foreach (var package in packageManager.FindPackages())
				if (qMW.QM4.EqualsOrdinal(package.Id.FamilyName, rest))
				{ pkg = package; break; }

			if (pkg is null)
			{
				installLocation = "";
				return false;
			}

			// The returned value is a fixed file name joined to the package's install path, and it
			// is returned only when sIcU reports it present.
			var manifestPath = bIcc.lIcn.Combine(pkg.InstalledLocation.Path, InH5.AnHh.KnQX(-706711971 ^ -2028370612 ^ BnLs.inLf.pn4Q.Wn4R));
			if (!bIcc.lIcn.sIcU(manifestPath, false))
			{
				installLocation = "";
				return false;
			}

			installLocation = manifestPath;
			return true;
		}

		/// <summary>
		/// Locates the manifest from the executable's path instead of from an app ID. A path that
		/// already ends with a fixed suffix is returned unchanged. Otherwise a fixed file name is
		/// tried in the process folder and then another in its parent folder, and the first one
		/// sIcU accepts wins.
		/// </summary>
		[Gca]
		public static bool FindUWPInstallLocation2(string processPath, out string installLocation)
		{
			if ((int)oIRR.hIR9.tIRZ() < 100)
			{
				installLocation = "";
				return false;
			}

			if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { InH5.AnHh.KnQX(1447085603 ^ 1629135099 ^ BnLs.inLf.pn4Q.InWD) }))
			{
				installLocation = processPath;
				return true;
			}

			string processFolder = bIcc.lIcn.GetFileFolder(processPath);
			string processPathx = bIcc.lIcn.Combine(processFolder, InH5.AnHh.KnQX(1717301895 >> 3 ^ 536873693 ^ BnLs.inLf.pn4Q.knWf));
			if (bIcc.lIcn.sIcU(processPathx, false))
			{
				installLocation = processPathx;
				return true;
			}

			processPathx = bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(processFolder), InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1360000848 ^ BnLs.inLf.pn4Q.Yn4z));
			if (bIcc.lIcn.sIcU(processPathx, false))
			{
				installLocation = processPathx;
				return true;
			}

			installLocation = "";
			return false;
		}

		/// <summary>
		/// Returns "" when no manifest, Application node or resource string is found, and also on
		/// any exception, which is logged. When the VisualElements attribute lacks a fixed prefix,
		/// it is returned as the literal name. Otherwise it is treated as a resource reference and
		/// resolved through SHLoadIndirectString using a resources file next to the manifest.
		/// </summary>
		[Gca]
		public static string GetUniversalAppName(string? processPath, string universalAppId)
		{
			try
			{
				string manifestFilePath;

				if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, new[] { InH5.AnHh.KnQX(-1093591618 ^ -1713423846 ^ BnLs.inLf.pn4Q.bnLO) })
					&& !string.IsNullOrEmpty(universalAppId)
					&& !qMW.QM4.EqualsOrdinal(universalAppId, InH5.AnHh.KnQX(-252404653 ^ -265385949 ^ BnLs.inLf.pn4Q.FnWl)))
				{
					// The ID-based package lookup is used only when the path has a fixed suffix
					// and the ID is non-empty and not an excluded value. All other cases use the
					// path-based lookup.
					if (!FindUWPInstallLocation(universalAppId, out manifestFilePath))
						return "";

					// processPath is replaced by the manifest path, so the file-name fallback in
					// GetXmlNode_Package_Applications_Application compares against the manifest's
					// own file name.
					processPath = manifestFilePath;
				}
				else if (!FindUWPInstallLocation2(processPath!, out manifestFilePath))
					return "";

				var nodeApplication = GetXmlNode_Package_Applications_Application(manifestFilePath, processPath!, universalAppId);
				if (nodeApplication == null)
					return "";

				var visualElementsAppName = GetVisualElementsAttributeString(nodeApplication, InH5.AnHh.KnQX(~914771354 ^ -1302577304 ^ BnLs.inLf.pn4Q.WnLy));

				if (!visualElementsAppName.StartsWith(InH5.AnHh.KnQX(994190425 << 6 ^ -405573416 ^ BnLs.inLf.pn4Q.InWD), StringComparison.OrdinalIgnoreCase))
					return visualElementsAppName;

				// Drops as many leading characters as a fixed string is long, then trims
				// surrounding whitespace. What remains is the resource key placed into the
				// indirect string.
				visualElementsAppName = visualElementsAppName.Remove(0, InH5.AnHh.KnQX(-364667116 >> 3 ^ -536794473 ^ BnLs.inLf.pn4Q.Ln4p).Length).Trim();

				// The ID must split on '!' into exactly two non-empty parts. For example, "A!B"
				// passes, while "A", "A!" (empty parts are removed) and "A!B!C" return "".
				string[] idParts = universalAppId.Split(new[] { '!' }, StringSplitOptions.RemoveEmptyEntries);
				if (idParts.Length != 2)
					return "";

				// idParts is reused for a '_' split, and only its first element is used below. For
				// example, "P_Q!B" gives "P" and "Q!B", so "P" goes into the string.
				idParts = universalAppId.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
				if (idParts.Length < 2)
					return "";

				var resourcesFile = bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(manifestFilePath), InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1354205135 ^ BnLs.inLf.pn4Q.TnW9));
				if (!bIcc.lIcn.sIcU(resourcesFile, false))
					return "";

				var indirectString = string.Concat(new[]
				{
					InH5.AnHh.KnQX(2072922194 ^ 1028837429 ^ BnLs.inLf.pn4Q.Yn4U), resourcesFile,
					InH5.AnHh.KnQX(1717301895 >> 3 ^ 461854717 ^ BnLs.inLf.pn4Q.fn4x), idParts[0],
					InH5.AnHh.KnQX(-848854757 ^ -798195686 ^ BnLs.inLf.pn4Q.HnLV), visualElementsAppName,
					InH5.AnHh.KnQX(-848854757 ^ -974686498 ^ BnLs.inLf.pn4Q.NnL8)
				});

				// When the key begins with another fixed prefix, the string is rebuilt in a second
				// form that omits the ID part.
				if (qMW.QM4.StartsWithOrdinalIgnoreCase(visualElementsAppName, new[] { InH5.AnHh.KnQX(-767846020 >> 6 ^ -833903642 ^ BnLs.inLf.pn4Q.TnW9) }))
				{
					indirectString = string.Concat(new[]
					{
						InH5.AnHh.KnQX(1988732321 << 6 ^ -1427562537 ^ BnLs.inLf.pn4Q.NnL8), resourcesFile,
						InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 594884377 ^ BnLs.inLf.pn4Q.Tn48), visualElementsAppName,
						InH5.AnHh.KnQX(1982361036 ^ 873751650 ^ BnLs.inLf.pn4Q.hnWd)
					});
				}

				// SHLoadIndirectString returns an HRESULT where 0 means success. Any other value,
				// including a result that does not fit the 1024-character buffer, yields "".
				StringBuilder sb = new StringBuilder(1024);
				if (ElvoRio.BFNativeMethods.SHLoadIndirectString(indirectString, sb, sb.Capacity, IntPtr.Zero) != 0)
					return "";

				return EVDADOR.StringBuilderExtensions.MZe(sb);
			}
			catch (Exception e) { dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); return ""; }
		}

		/// <summary>
		/// Only direct children of the document and then their direct children are examined. The
		/// first non-empty attribute value from a matching child is returned. If none is found, the
		/// method throws into its own catch, logs the exception with the file path, and returns "".
		/// The sIcU result is not checked, and the file is read as UTF-8.
		/// </summary>
		[Gca]
		public static string GetManifestIdentityName(string fileManifestXml)
		{
			try
			{
				bIcc.lIcn.sIcU(fileManifestXml, true);
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlDocument.LoadXml(System.IO.File.ReadAllText(fileManifestXml, System.Text.Encoding.UTF8));
				foreach (System.Xml.XmlNode item in xmlDocument.ChildNodes)
				{
					if (!qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(~-2047566632 ^ 1020787416 ^ BnLs.inLf.pn4Q.Yn4U) }))
						continue;

					foreach (System.Xml.XmlNode itemN in item.ChildNodes)
					{
						if (!qMW.QM4.EqualsOrdinalIgnoreCase(itemN.Name, new[] { InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1859109906 ^ BnLs.inLf.pn4Q.YnLz) }))
							continue;

						string identityName = G9H.L9r.t9D(itemN.Attributes?[InH5.AnHh.KnQX(50030686 ^ 1514286034 ^ BnLs.inLf.pn4Q.XnLw)]?.Value);

						if (identityName.Length > 0)
							return identityName;
					}
				}

				throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -846235168 ^ BnLs.inLf.pn4Q.Wn4R));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(2134716651 << 6 ^ -215694888 ^ BnLs.inLf.pn4Q.SnW4) + fileManifestXml + InH5.AnHh.KnQX(-1702607780 - 365030530 ^ -591452758 ^ BnLs.inLf.pn4Q.An4B), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}

			return "";
		}

		/// <summary>
		/// Collects every node matching a fixed name that sits three levels down under fixed parent
		/// names, then picks one in priority order. The first choice is the node whose attribute
		/// equals the application part of universalAppId. Next is the node whose attribute equals
		/// processPath's file name. The last choice is the first node collected. An empty
		/// collection throws, so the caller receives null after logging.
		/// </summary>
		[Gca]
		public static System.Xml.XmlNode? GetXmlNode_Package_Applications_Application(string fileManifestXml, string processPath, string universalAppId)
		{
			try
			{
				bIcc.lIcn.sIcU(fileManifestXml, true);

				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlDocument.LoadXml(System.IO.File.ReadAllText(fileManifestXml, System.Text.Encoding.UTF8));
				System.Collections.Generic.List<System.Xml.XmlNode> list = new System.Collections.Generic.List<System.Xml.XmlNode>();

				foreach (System.Xml.XmlNode item2 in xmlDocument.ChildNodes)
				{
					if (!qMW.QM4.EqualsOrdinalIgnoreCase(item2.Name, new[] { InH5.AnHh.KnQX(~1698837438 ^ -1283001393 ^ BnLs.inLf.pn4Q.Tn48) }))
						continue;

					foreach (System.Xml.XmlNode childNode in item2.ChildNodes)
					{
						if (qMW.QM4.EqualsOrdinalIgnoreCase(childNode.Name, new[] { InH5.AnHh.KnQX(-230138159 ^ -1458983476 ^ BnLs.inLf.pn4Q.Yn4z) }))
						{
							foreach (System.Xml.XmlNode childNode2 in childNode.ChildNodes)
							{
								if (qMW.QM4.EqualsOrdinalIgnoreCase(childNode2.Name, new[] { InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -1330339338 ^ BnLs.inLf.pn4Q.KnWT) }))
								{
									list.Add(childNode2);
								}
							}
						}
					}
				}

				if (list.Count == 0)
					throw new Exception(InH5.AnHh.KnQX(-1064210425 ^ -157490219 ^ BnLs.inLf.pn4Q.znWL));

				// Only the part after the separator is compared. TrimToApplicationId leaves the ID
				// unchanged when the separator is absent.
				universalAppId = TrimToApplicationId(universalAppId);

				if (!string.IsNullOrWhiteSpace(universalAppId))
				{
					foreach (System.Xml.XmlNode item in list)
					{
						System.Xml.XmlNode? namedItem = item.Attributes?.GetNamedItem(InH5.AnHh.KnQX(-93504250 ^ -866080458 ^ BnLs.inLf.pn4Q.znWL));
						if (namedItem?.Value != null && qMW.QM4.EqualsOrdinalIgnoreCase(namedItem.Value, new[] { universalAppId }))
						{
							return item;
						}
					}
				}

				// GetAppExeFromManifest passes "" here, so for that caller this step is skipped
				// and the first node is the fallback.
				if (!string.IsNullOrWhiteSpace(processPath))
				{
					foreach (var item in list)
					{
						var namedItem2 = item.Attributes?.GetNamedItem(InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2019008668 ^ BnLs.inLf.pn4Q.VnWg));

						if (namedItem2?.Value != null && qMW.QM4.EqualsOrdinalIgnoreCase(namedItem2.Value, new[] { bIcc.lIcn.GetFileName(processPath, "") }))
						{
							return item;
						}
					}
				}

				// The list holds at least one node here, because the empty case threw above.
				return list[0];
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(-1903482288 ^ -1199130344 ^ BnLs.inLf.pn4Q.znWL) + fileManifestXml + InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1186796492 ^ BnLs.inLf.pn4Q.Vn44), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return null;
			}
		}

		/// <summary>
		/// Returns the first child with a fixed name under the first top-level element with a fixed
		/// name. If none is found, the method logs the file path and returns null.
		/// </summary>
		[Gca]
		public static System.Xml.XmlNode? GetXmlNode_Package_Properties(string fileManifestXml)
		{
			try
			{
				bIcc.lIcn.sIcU(fileManifestXml, true);
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlDocument.LoadXml(System.IO.File.ReadAllText(fileManifestXml, System.Text.Encoding.UTF8));
				foreach (System.Xml.XmlNode item in xmlDocument.ChildNodes)
				{
					if (!qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(2134716651 << 6 ^ -735378383 ^ BnLs.inLf.pn4Q.qnWE) }))
						continue;

					foreach (System.Xml.XmlNode itemN in item.ChildNodes)
					{
						if (!qMW.QM4.EqualsOrdinalIgnoreCase(itemN.Name, new[] { InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1991447158 ^ BnLs.inLf.pn4Q.anLK) }))
							continue;

						return itemN;
					}
				}

				throw new Exception(InH5.AnHh.KnQX(181262066 >> 3 ^ 1507943554 ^ BnLs.inLf.pn4Q.XnLw));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -145423888 ^ BnLs.inLf.pn4Q.Yn4U) + fileManifestXml + InH5.AnHh.KnQX(888436872 << 4 ^ 1749593282 ^ BnLs.inLf.pn4Q.bnLO), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return null;
			}
		}

		/// <summary>
		/// Returns the InnerText of the first properties child whose name equals valueName
		/// case-insensitively. A missing child gives "" without logging. A missing properties node
		/// is thrown, logged and also gives "".
		/// </summary>
		[Gca]
		public static string GetPackagePropertiesValue(string fileManifestXml, string valueName)
		{
			try
			{
				var nodePackageProperties = GetXmlNode_Package_Properties(fileManifestXml);

				if (nodePackageProperties == null)
					throw new Exception(InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 10970010 ^ BnLs.inLf.pn4Q.Wn4R));

				foreach (System.Xml.XmlNode itemN in nodePackageProperties.ChildNodes)
				{
					if (qMW.QM4.EqualsOrdinalIgnoreCase(itemN.Name, new[] { valueName }))
					{
						return G9H.L9r.t9D(itemN.InnerText);
					}
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
			}

			return "";
		}

		/// <summary>
		/// The first child of the Application node whose name matches any of nine fixed names is
		/// returned. A null input or no match is thrown into the method's own catch, logged, and
		/// turned into null.
		/// </summary>
		[Gca]
		public static System.Xml.XmlNode? GetXmlNode_Package_Applications_Application_VisualElements(System.Xml.XmlNode? nodeApplication)
		{
			try
			{
				if (nodeApplication == null)
					throw new Exception(InH5.AnHh.KnQX(724685064 << 1 ^ 280968621 ^ BnLs.inLf.pn4Q.Yn4U));

				foreach (System.Xml.XmlNode item in nodeApplication.ChildNodes)
				{
					if (qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(1781784353 ^ 840341400 ^ BnLs.inLf.pn4Q.Xn4b) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(263086578 ^ 1566015893 ^ BnLs.inLf.pn4Q.Wn4R) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(unchecked(-(-1381925561)) ^ 1262127894 ^ BnLs.inLf.pn4Q.cnWU) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(746894496 ^ 1140651180 ^ BnLs.inLf.pn4Q.anLK) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(1129887134 ^ 481519801 ^ BnLs.inLf.pn4Q.FnLq) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(1114268477 << 6 ^ -1915428309 ^ BnLs.inLf.pn4Q.fn4x) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(1249952090 ^ 2111480824 ^ BnLs.inLf.pn4Q.InWD) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1128051105 ^ BnLs.inLf.pn4Q.Nn4J) })
						|| qMW.QM4.EqualsOrdinalIgnoreCase(item.Name, new[] { InH5.AnHh.KnQX(724685064 << 1 ^ 239528445 ^ BnLs.inLf.pn4Q.Xn4b) }))
					{
						return item;
					}
				}

				throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 848225032 ^ BnLs.inLf.pn4Q.Qn4F));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return null;
			}
		}

		/// <summary>
		/// A missing VisualElements node is logged and gives "". A missing attribute passes null
		/// into t9D rather than throwing.
		/// </summary>
		[Gca]
		public static string GetVisualElementsAttributeString(System.Xml.XmlNode? nodeApplication, string attributeName)
		{
			try
			{
				var nodeVisualElements = GetXmlNode_Package_Applications_Application_VisualElements(nodeApplication)
					?? throw new Exception(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1471955462 ^ BnLs.inLf.pn4Q.sn4E));
				{
					return G9H.L9r.t9D(nodeVisualElements.Attributes?[attributeName]?.Value);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// The manifest path must end with a fixed suffix, or the method throws, logs and returns
		/// "". The attribute value read from the Application node is treated as relative to the
		/// manifest's folder. The sIcU result on the combined path is not checked before the path
		/// is returned. An empty attribute returns "" without logging.
		/// </summary>
		[Gca]
		public static string GetAppExeFromManifest(string fileManifestXml, string universalAppId)
		{
			try
			{
				if (!qMW.QM4.EndsWithOrdinalIgnoreCase(fileManifestXml, new[] { InH5.AnHh.KnQX(873860987 ^ 35361153 ^ BnLs.inLf.pn4Q.znWL) }))
					throw new Exception(InH5.AnHh.KnQX(-1031070423 ^ -1654596046 ^ BnLs.inLf.pn4Q.FnLq));

				var nodeApplication = GetXmlNode_Package_Applications_Application(fileManifestXml, "", universalAppId)
					?? throw new Exception(InH5.AnHh.KnQX(-185926398 ^ -1539401781 ^ BnLs.inLf.pn4Q.UnWX));

				var appExe = G9H.L9r.t9D(nodeApplication.Attributes?.GetNamedItem(InH5.AnHh.KnQX(-252404653 ^ -306330758 ^ BnLs.inLf.pn4Q.Ln4p))?.Value);

				if (appExe.Length == 0)
					return "";

				appExe = bIcc.lIcn.Combine(bIcc.lIcn.GetFileFolder(fileManifestXml), appExe);
				bIcc.lIcn.sIcU(appExe, true);
				return appExe;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				return "";
			}
		}

		/// <summary>
		/// Searches for a fixed separator from index 0. Only when the separator is found past index
		/// 0 is the text kept from the following character onward. For example, a separator at
		/// index 4 in a 10-character ID leaves Substring(5, 5), the last five characters. A
		/// separator at index 0, or no separator, leaves the ID unchanged.
		/// </summary>
		[Gca]
		public static string TrimToApplicationId(string universalAppId)
		{
			universalAppId = G9H.L9r.t9D(universalAppId);

			var separatorIndex = qMW.QM4.IndexOfOrdinalIgnoreCase(universalAppId, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1981229779 ^ BnLs.inLf.pn4Q.VnWS), 0);
			if (separatorIndex > 0)
				universalAppId = universalAppId.Substring(separatorIndex + 1, universalAppId.Length - separatorIndex - 1);

			return universalAppId;
		}

		#endregion UWP


		/// <summary>
		/// Builds tuples of (full folder path, relative folder value, second value) from subkeys
		/// under a fixed current-user registry key. Only subkeys with a fixed prefix, a non-empty
		/// first value naming a folder that dIcS accepts under WindowsApps, and a non-empty second
		/// value are kept. A failed subkey listing throws, is logged, and gives an empty list.
		/// </summary>
		[Gca]
		public static List<ValueTuple<string, string, string>> GetInstalledUniversalApps(zIfU.BFData bfData)
		{
			try
			{
				if ((int)oIRR.hIR9.tIRZ() < 100)
					return new List<(string, string, string)>();

				string windowsAppsDONOTENUMERATE = bIcc.lIcn.GetFolderFor_ProgramFiles_WindowsAppsDONOTENUMERATE(bfData);
				List<ValueTuple<string, string, string>> list = new List<ValueTuple<string, string, string>>();

				if (DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(-1949401866 >> 4 ^ -133117449 ^ BnLs.inLf.pn4Q.anLi), out string[] listOfSubKeys) == false)
					throw new Exception(InH5.AnHh.KnQX(-1373617747 ^ -2098488148 ^ BnLs.inLf.pn4Q.knWf));

				foreach (string registrySubKey in listOfSubKeys)
				{
					if (!qMW.QM4.StartsWithOrdinalIgnoreCase(registrySubKey, new[] { InH5.AnHh.KnQX(-1031070423 ^ -1416631159 ^ BnLs.inLf.pn4Q.lnWs) }))
						continue;

					string xpath = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(520396443 >> 3 ^ 514445362 ^ BnLs.inLf.pn4Q.Ln4p) + registrySubKey + InH5.AnHh.KnQX(-603801112 ^ -1490604079 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1878370627 ^ BnLs.inLf.pn4Q.An4B), true);
					if (xpath.Length == 0)
						continue;

					string item = bIcc.lIcn.Combine(windowsAppsDONOTENUMERATE, xpath);
					if (!bIcc.lIcn.dIcS(item, false))
						continue;

					string xpath2 = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 324775062 ^ BnLs.inLf.pn4Q.An4B) + registrySubKey + InH5.AnHh.KnQX(-645596526 ^ -1566268315 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(1988732321 << 6 ^ -531236248 ^ BnLs.inLf.pn4Q.hnWd), true);
					if (xpath2.Length == 0)
						continue;

					{
						// Duplicates are found by a linear scan keyed on the folder and the second
						// value only. Two subkeys that differ only in the relative folder value
						// keep the first one seen.
						bool num = false;
						foreach (var item3 in list)
						{
							if (qMW.QM4.EqualsOrdinalIgnoreCase(item3.Item1, new[] { item })
								&& qMW.QM4.EqualsOrdinalIgnoreCase(item3.Item3, new[] { xpath2 }))
							{
								num = true;
								break;
							}
						}

						if (!num)
							list.Add(new(item, xpath, xpath2));
					}
				}

				// The default tuple ordering compares Item1, then Item2, then Item3 with the
				// default string comparer.
				list.Sort();
				return list;
			}
			catch (Exception e)
			{ dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true); return new List<(string, string, string)>(); }
		}


		#endregion (Methods)
	}
}
