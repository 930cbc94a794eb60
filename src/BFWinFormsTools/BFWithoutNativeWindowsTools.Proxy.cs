using System;
using System.Security.Cryptography;
using Microsoft.Win32;
using ElvoRio;
using GarneNix.Forms;
using BFClientTools.BFPublicEnums;
using BFForm = ValtaRel.ThemedForm;
using BFLog = DirectNCore.L;
using BFMessageBox = xISJ.MIS7;
using BFLanguage = ijx.Vj8;
using BFDpapi = Rs4.csL;

namespace BFWinFormsTools
{
	/// <summary>
	/// The proxy settings: kept in the registry (the password DPAPI-protected), loaded for every web
	/// request, and the prompt when the stored password can't be read back.
	/// </summary>
	public abstract partial class BFWithoutNativeWindowsTools
	{
        /// <summary>
        /// These defaults apply until LoadProxySettings runs. 8080 is also the fallback port used
        /// when loading.
        /// </summary>
        internal static BFProxyModeEnum ProxyMode = BFProxyModeEnum.UseIESettings;
        internal static string ProxyHost = "";
        internal static int ProxyPort = 8080;
        internal static string ProxyUsername = "";
        internal static string ProxyPassword = "";

		internal static void CheckProxySettingsWithPrompt(BFData bfData, BFForm owner, LinkTagID linkHelpConnectionSettings)
		{
			try
			{
				if(bfData == null) throw new Exception("bfData == null");

				string encryptedPassword = BFRegistry.ReadValueString(BFRegistryHiveEnum.CurrentUser, BFRegistry.GetProxySettingsPath(), "ProxyPassword", false).Trim();
				// No stored password means nothing to check.
				if(encryptedPassword.Length <= 0) return;

				// A password that decrypts needs no prompt. DPAPI data from another user profile
				// fails here and leads to the prompt.
				if(BFDpapi.Decrypt(encryptedPassword, DataProtectionScope.CurrentUser, out _)) return;

				// Without a valid owner, the settings form is shown modeless. With an owner, it is
				// shown as a modal dialog.
				if(!BFForm.IsFormValid(owner))
				{
					if(BFMessageBox.ShowNoOwner(bfData, LinkTagID.NULL, bfData.GetLanguage().GetString(BFLanguage.Key.BFFormProxySettings_Strings_PasswordDecryptionFailed), true, BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
					{
						new BFFormProxySettings(bfData, owner, false, linkHelpConnectionSettings).Show();
					}
					return;
				}

				if(!BFMessageBox.Show(bfData, owner, LinkTagID.NULL, bfData.GetLanguage().GetString(BFLanguage.Key.BFFormProxySettings_Strings_PasswordDecryptionFailed), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question)) return;

				new BFFormProxySettings(bfData, owner, false, linkHelpConnectionSettings).ShowDialog(owner);
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
			}
		}

		internal static bool LoadProxySettings()
		{
			try
			{
				// Server runs never read the registry, and the proxy is always disabled there.
				if(BFLog.GetRunMode() == BFLog.RunModeEnum.Server)
				{
					ProxyMode = BFProxyModeEnum.Disabled;
					ProxyHost = "";
					ProxyPort = 8080;
					ProxyUsername = "";
					ProxyPassword = "";
					return true;
				}

				using(var baseKey = BFRegistry.GetRegistryKey(BFRegistryHiveEnum.CurrentUser))
				using(var key = baseKey.OpenSubKey(BFRegistry.GetProxySettingsPath(), false))
				{
					// Throwing before any field is assigned leaves the previous proxy settings
					// unchanged and returns false.
					if(key == null) throw new Exception("The registry key could not be opened: " + BFRegistry.GetProxySettingsPath() + ".");

					ProxyHost = BFConvert.ToString(key.GetValue("ProxyHost")).Trim();

					ProxyPort = BFConvert.ToInt(key.GetValue("ProxyPort"));
					// A port outside 1..65535, including a missing value read as 0, falls back to
					// 8080.
					if(ProxyPort <= 0) ProxyPort = 8080;
					if(ProxyPort > 65535) ProxyPort = 8080;

					string mode = BFConvert.ToString(key.GetValue("ProxyMode"));
					// With no stored mode, a stored host implies custom settings. Otherwise the
					// system settings are used.
					if(mode.Length <= 0)
					{
						ProxyMode = ProxyHost.Length > 0 ? BFProxyModeEnum.UseCustomSettings : BFProxyModeEnum.UseIESettings;
					}
					else
					{
						// 1 means custom and 2 means system settings. Every other number disables
						// the proxy, so saved values must follow this mapping.
						int modeValue = BFConvert.ToInt(mode);
						if(modeValue == 1)
							ProxyMode = BFProxyModeEnum.UseCustomSettings;
						else if(modeValue == 2)
							ProxyMode = BFProxyModeEnum.UseIESettings;
						else
							ProxyMode = BFProxyModeEnum.Disabled;
					}

					ProxyUsername = BFConvert.ToString(key.GetValue("ProxyUsername")).Trim();

					// A failed decryption still returns true with an empty password, so the other
					// settings stay in effect.
					if(!BFDpapi.Decrypt(BFConvert.ToString(key.GetValue("ProxyPassword")), DataProtectionScope.CurrentUser, out ProxyPassword))
					{
						BFLog.Log("The proxy password could not be decrypted.", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
						ProxyPassword = "";
					}
				}

				return true;
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}

		internal static bool SaveProxySettings()
		{
			try
			{
				using(var baseKey = BFRegistry.GetRegistryKey(BFRegistryHiveEnum.CurrentUser))
				using(var key = baseKey.CreateSubKey(BFRegistry.GetProxySettingsPath(), RegistryKeyPermissionCheck.ReadWriteSubTree))
				{
					if(key == null) throw new Exception("The registry key could not be created: " + BFRegistry.GetProxySettingsPath() + ".");

					// The mode is stored as its integer text. LoadProxySettings reads it back with
					// the 1/2 mapping, so the enum values must match that mapping.
					key.SetValue("ProxyMode", BFConvert.ToInt(ProxyMode).ToStringExtL(), RegistryValueKind.String);
					key.SetValue("ProxyHost", ProxyHost, RegistryValueKind.String);
					key.SetValue("ProxyPort", ProxyPort.ToStringExtL(), RegistryValueKind.String);
					key.SetValue("ProxyUsername", ProxyUsername, RegistryValueKind.String);

					// The password is stored only in DPAPI form under the current user scope, so
					// only the same user profile can read it back.
					if(!BFDpapi.Encrypt(ProxyPassword, DataProtectionScope.CurrentUser, out string encryptedPassword))
					{
						BFLog.Log("The proxy password could not be encrypted.", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
						// If encryption fails, an empty value is saved, and the load path then
						// treats the password as blank.
						encryptedPassword = "";
					}

					key.SetValue("ProxyPassword", encryptedPassword, RegistryValueKind.String);
				}

				return true;
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}
	}
}
