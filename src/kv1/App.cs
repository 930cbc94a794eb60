/*
 * Decides whether to start an installed copy of the product or its setup program, then launches it
 * and waits while the product runs. LaunchAsync does all the work in a callback on a new thread
 * with a message pump. It clears leftover update files, looks for a Software ID, finds the install
 * folder from the registry and compares file versions with GetVersion. Launch is shared by both
 * the setup and app paths. It keeps a per-user minute count in _settings that shortens later
 * waits.
 */
namespace kv1 {
	using System;
	using System.Diagnostics;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using ElvoRio;
	using ElvoRio.BFNativeEnums;
	using ElvoRio.BFPublicEnums;
	using ElvoRio.ImageHelpers;

	public static class App {
		/// <summary>
		/// Registry-backed setting read and written with no caching. Launch uses its Value as a
		/// count of minutes already spent waiting.
		/// </summary>
		private static readonly Settings _settings = new Settings(settingMode: BFSettingModeEnum.Registry_RealTime, instancedClass: null, productFolder: "", settingName: "settings", index1_5: default,index1_0to4: default,index2_0: default,index2_1to7: int.MaxValue, oSVersion: BFOSVersionEnum.Win10, cacheMode: BFSettingCacheModeEnum.NoCaching);

		public static async Task LaunchAsync(BFProductID productId, string supportUrl, MySVG imageSvg) {
			await BFData.StartWithNewThreadAsync(BFData.BFThreadWithStateEnum.WithMessagePump, imageSvg, null, null, Guid.Empty, "", null, null, BFLogFlagsEnum.None, LinkTagID.calrorel_oldversion, bfData => {
				string exeName, setupExeName, appFolder, exePath, setupExe, installedFile;
				VersionStatus ver;
				Version verApp, verSetup;
				string softwareId;

				BFLog.SetLogLevelManually_AFTERBFPublicDataISCREATED(BFLogLevelEnum.L2_Detailed, false);
				// Leftover update files are removed from the launcher's own folder before any
				// check runs.
				DeleteFile("AutoUpdateSetup.exe");
				DeleteFile("AutoUpdate.exe");
				DeleteFile("AutoUpdate.7z");

				exeName = productId.ToString() + ".exe";
				setupExeName = productId.ToString() + "Setup.exe";

				// The value is looked up first under the current-user hive, then under the same
				// key path in the local-machine hive. The result is trimmed, so a value of only
				// spaces counts as missing.
				softwareId = Registry.ReadValueString(BFRegistryHiveEnum.CurrentUser, Registry.GetCurrentUserKey(), "Software ID", true).Trim();
				if (softwareId.Length == 0) softwareId = Registry.ReadValueString(BFRegistryHiveEnum.LocalMachine, Registry.GetCurrentUserKey(), "Software ID", true).Trim();
				// With no Software ID the launcher only offers the support page and exits with
				// code -1. Nothing is installed or launched.
				if (softwareId.Length == 0) {
					BFLog.Log("No Software ID found", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
					string message = $"This version can no longer update itself automatically.{Environment.NewLine}Please download and install the latest version manually.{Environment.NewLine}{Environment.NewLine}Would you like to open the {bfData.GetProductName()} support page now?";
					if (MessageBox.Show(message, bfData.GetProductName() + " - Update", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
						Process.Start(new ProcessStartInfo(supportUrl) { UseShellExecute = true })?.Dispose();
					Environment.ExitCode = -1;
					return Task.CompletedTask;
				}
				BFLog.Log("Software ID=" + softwareId, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				// Writing the value back to the current-user hive means that hive holds it on
				// later runs, even when it was first found under local machine.
				Registry.WriteValue(BFRegistryHiveEnum.CurrentUser, Registry.GetCurrentUserKey(), "Software ID", softwareId, Microsoft.Win32.RegistryValueKind.String);

				appFolder = GetLatestAppFolder(productId);
				BFLog.Log("Setup path=" + appFolder, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				exePath = FileSystem.Combine(appFolder, exeName);
				setupExe = FileSystem.Combine(FileSystem.GetApplicationFolder(), setupExeName);
				BFLog.Log("App=" + exePath, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				BFLog.Log("Setup=" + setupExe, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

				// A folder that exists but lacks the product exe is treated as no install at all.
				if (appFolder.Length > 0 && !FileSystem.FileExists(exePath, false)) {
					BFLog.Log("App not found: " + exePath, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					appFolder = "";
				}
				if (appFolder.Length == 0) {
					BFLog.Log("No legacy setup path", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					LaunchSetup(bfData, setupExe, exeName);
					return Task.CompletedTask;
				}

				ver = GetVersion(exePath, setupExe, out verApp, out verSetup);
				BFLog.Log($"Version status={ver} app={VersionHelpers.ToDisplayString(verApp)} setup={VersionHelpers.ToDisplayString(verSetup)}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

				// Uninstall.exe is the marker for a completed install. Without it, setup runs
				// whatever the version result.
				installedFile = FileSystem.Combine(appFolder, "Uninstall.exe");
				if (!FileSystem.FileExists(installedFile, false)) {
					BFLog.Log("Not installed, running setup: " + installedFile, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					LaunchSetup(bfData, setupExe, exeName);
				} else if (ver == VersionStatus.Same || ver == VersionStatus.Newer || ver == VersionStatus.Error) {
					BFLog.Log("Running installed version: " + installedFile, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					LaunchApp(bfData, appFolder, exeName);
				} else {
					BFLog.Log("Installed version is older, running setup: " + installedFile, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
					LaunchSetup(bfData, setupExe, exeName);
				}
				return Task.CompletedTask;
			}, BFData.BFThreadWaitEnum.WaitForCompletion, false);
		}

		/// <summary>
		/// Returns the first existing folder, trying "Folder" before "InstallFolder" and the 32-bit
		/// view before the 64-bit view for each. Returns an empty string when none exists.
		/// </summary>
		static string GetLatestAppFolder(BFProductID productId) {
			string key = ProductHelpers.GetRegistryKeyName(productId);
			foreach (string valueName in new[] { "Folder", "InstallFolder" }) {
				foreach (BFRegistryHiveEnum view in new[] { BFRegistryHiveEnum.LocalMachine32, BFRegistryHiveEnum.LocalMachine64 }) {
					string path = Registry.ReadValueString(view, @"SOFTWARE\" + key, valueName, true);
					if (FileSystem.FolderExists(path, false)) return path;
				}
			}
			return "";
		}

		static void DeleteFile(string file) {
			string path = FileSystem.Combine(FileSystem.GetApplicationFolder(), file);
			if (FileSystem.FileExists(path, false)) FileSystem.DeleteFileWithWait(path, 500m);
		}

		/// <summary>
		/// Setup gets "/AutoUpdate=" as its command line, and exeName is used afterwards to watch
		/// for the product's process.
		/// </summary>
		static void LaunchSetup(BFData bfData, string setupExe, string exeName) {
			FileSystem.FileExists(setupExe, true);
			Launch(bfData, setupExe, "/AutoUpdate=", exeName);
		}

		static void LaunchApp(BFData bfData, string appFolder, string exeName) {
			Launch(bfData, FileSystem.Combine(appFolder, exeName), "", exeName);
		}

		/// <summary>
		/// Waits up to 60 s for the started process to exit, pauses 10 s, then polls every 5 s
		/// while a process matching "*\exeName" runs. Minutes spent polling are added to
		/// _settings.Value.
		/// </summary>
		static void Launch(BFData bfData, string file, string cmdLine, string exeName) {
			int milliseconds = 0;
			using (var process = ProcessHelpers.StartProcessDirectNeedDispose(file, out _, cmdLine, "", ShowWindowEnum.SW_SHOWNORMAL, false, false, null, null, null))
				process.WaitForProcessExit(60m.SecToMilli(), out _);
			ThreadHelpers.Sleep(10000u, false);
			// The polling limit starts at 10 minutes and drops one minute per stored minute, never
			// below one. For example, Value 3 gives 600000 − 180000 = 420000 ms, and Value 9 or
			// more gives 60000 ms.
			int maxWait = Math.Max(600000 - _settings.Value * 1000 * 60, 60000);
			for (; milliseconds < maxWait; milliseconds += 5000) {
				if (bfData.MyBF().IsProcessRunning(true, StringHelpers.PatternToRegEx("*\\" + exeName)) != BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning) break;
				ThreadHelpers.Sleep(5000u, false);
			}
			// Integer division counts whole minutes only. For example, 125000 ms of polling adds
			// 2.
			_settings.Value = _settings.Value + milliseconds / 60000;
		}

		/// <summary>
		/// Any failure, such as a missing file or an unreadable version, is logged. Both versions
		/// then come back as new Version() and the status is Error.
		/// </summary>
		static VersionStatus GetVersion(string fileApp, string fileSetup, out Version verApp, out Version verSetup) {
			VersionStatus status;
			try {
				FileSystem.FileExists(fileApp, true);
				FileSystem.FileExists(fileSetup, true);
				FileSystem.GetFileVersion(fileApp, out verApp);
				FileSystem.GetFileVersion(fileSetup, out verSetup);
				if (verApp > verSetup) status = VersionStatus.Newer;
				else if (verApp == verSetup) status = VersionStatus.Same;
				else if (verApp < verSetup) status = VersionStatus.Older;
				else throw new Exception("WTF?");
			} catch (Exception e) {
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
				verApp = new Version();
				verSetup = new Version();
				status = VersionStatus.Error;
			}
			return status;
		}

		/// <summary>
		/// Status is read from the installed app's side: Newer means the app's file version is
		/// above the setup's.
		/// </summary>
		private enum VersionStatus {
			Same,
			Older,
			Newer,
			Error
		}
	}
}
