/*
 * Holds one typed setting value and resolves it either from a file under local app data or from a
 * chain of registry locations, with optional layered encryption and an optional timed cache.
 * Derived types supply parsing, formatting and normalization, and every assignment goes through
 * CurrentValue, which normalizes the value and then calls OnValueChanged. LoadSetting takes the
 * first non-empty source and records it in LoadedFrom and isLocked. SaveSetting writes the current
 * value back to the file or to the current-user app registry path, with EncryptValue and
 * DecryptValue wrapping both directions. In Registry_RealTime mode reads reload and writes save at
 * once; in other modes callers must call LoadSetting and SaveSetting themselves.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using ElvoRio;
using VIJ8;
using UTv.xTF;
using Rs4;
using InH5;
using DirectNShell.Registry;
using zIfU;
using GarneNix.Booleans;
using dITI;
using bIcc;
using vs2;
using Microsoft.Win32;
using xQK;
using FS5;
using FnLg;
using MUK;
using jsF;

namespace nIZY
{
	public abstract partial class BFSetting<T>
	{
		public readonly BFPublicEnums.BFSettingModeEnum SettingMode;
		public readonly BFPublicEnums.BFOSVersionEnum MinimumOSVersion;
		public readonly BFPublicEnums.BFSettingEncryptionModeEnum EncryptionMode;
		public readonly BFPublicEnums.BFSettingCacheModeEnum CacheMode;

		/// <summary>
		/// Only created when CacheMode is not NoCaching; it refills itself through
		/// LoadValueForCache. SaveSetting calls GQV on it after a registry write.
		/// </summary>
		private readonly JQs<T> valueCache;
		/// <summary>
		/// Set by LoadSetting: true when the value came from either policy path or from the
		/// local-machine app path, false for every other outcome. DeleteValue reads this field
		/// directly, so the OS-version part of IsLocked does not block a delete.
		/// </summary>
		private bool isLocked;
		/// <summary>
		/// Public and writable; LoadSetting overwrites it on every load, including the not-allowed,
		/// old-OS, default and error outcomes.
		/// </summary>
		public BFPublicEnums.BFSettingLoadedFromEnum LoadedFrom;
		private readonly string registryKeyPath;
		private readonly string valueName;
		private readonly nEiQ? functionCheckLicense;
		public readonly T DefaultValue;
		public readonly T NotAllowedValue;
		public readonly T MinimumValue;
		public readonly T MaximumValue;
		/// <summary>
		/// Never assign directly; the CurrentValue setter is what normalizes the value and raises
		/// OnValueChanged.
		/// </summary>
		private T currentValue;
		/// <summary>
		/// Starts as an empty string, and SettingFilePath treats empty as "not built yet".
		/// </summary>
		private string settingFilePath;

		/// <summary>
		/// Called only on non-empty decrypted text; any exception it throws is caught in
		/// LoadSetting and turns into DefaultValue with LoadedFrom Error.
		/// </summary>
		protected abstract T ParseValue(string text);

		protected abstract string FormatValue(T value);

		protected abstract T NormalizeValue(T value);

		protected abstract void OnValueChanged(T value);

		/// <summary>
		/// The setting also counts as locked whenever the running OS version, compared as an int,
		/// is below MinimumOSVersion, even if no source locked it.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return isLocked || (int)oIRR.hIR9.tIRZ() < (int)MinimumOSVersion;
			}
		}

		protected T CurrentValue
		{
			get
			{
				return currentValue;
			}
			private set
			{
				// The stored value is normalized, and OnValueChanged receives the stored value.
				currentValue = NormalizeValue(value);

				// This runs for every assignment, including an unchanged value and the assignment
				// in the base constructor, where it runs before the derived constructor body and
				// before EncryptionMode, MinimumOSVersion and the cache fields are set.
				OnValueChanged(currentValue);
			}
		}

		/// <summary>
		/// In Registry_RealTime mode a read either returns the cached value or, without a cache,
		/// runs a full LoadSetting on every read. In other modes it returns whatever was last
		/// loaded or set.
		/// </summary>
		public virtual T Value
		{
			get
			{
				if (SettingMode == BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
				{
					if (valueCache != null)
					{
						return valueCache.Value;
					}

					LoadSetting(false);
				}

				return CurrentValue;
			}
		}

		private string SettingFilePath
		{
			get
			{
				// Only the HardDrive_LoadSavedCached mode has a file, so the registry modes throw
				// here instead of building a path.
				if (SettingMode != BFPublicEnums.BFSettingModeEnum.HardDrive_LoadSavedCached)
				{
					throw new System.Exception(InH5.AnHh.KnQX(-1164262886 ^ -1289375864 ^ 177110120) + SettingMode.ToString());
				}

				// Built once and reused. It requires zIfU.BFData.TIsX to be set before the first
				// file access.
				if (string.IsNullOrEmpty(settingFilePath))
				{
					if (zIfU.BFData.TIsX == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-1158720812 ^ -128685389 ^ 1037534251));
					}

					// The folder is taken from MUK.DUB.XUw under AppDataLocal with a subpath that
					// ends in registryKeyPath. The file name is valueName turned into a slug with
					// '-' as separator, plus a fixed suffix.
					settingFilePath = bIcc.lIcn.Combine(MUK.DUB.XUw(zIfU.BFData.TIsX, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.AppDataLocal, true, InH5.AnHh.KnQX(-605577492 ^ 1613346861 ^ -1539696070 ^ 467602880) + registryKeyPath, true), qMW.QM4.ConvertToAlphaNumericSlug(valueName, '-') + InH5.AnHh.KnQX(-354284536 ^ -749677424 ^ -1509564196));
				}

				return settingFilePath;
			}
		}

		/// <summary>
		/// Leaves the value at DefaultValue unless AutoLoadValue is passed. Loading here runs the
		/// derived ParseValue and NormalizeValue before the derived constructor body has run.
		/// </summary>
		protected BFSetting(BFPublicEnums.BFSettingModeEnum settingMode, nEiQ? functionCheckLicense, string registryKeyPath, string valueName, T defaultValue, T notAllowedValue, T minimumValue, T maximumValue, BFPublicEnums.BFSettingEncryptionModeEnum encryptionMode, BFPublicEnums.BFOSVersionEnum minimumOSVersion, BFPublicEnums.BFSettingCacheModeEnum cacheMode, BFPublicEnums.BFSettingLoadValueInConstructorEnum loadValueInConstructor = ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue)
		{
			FnLg.znLS.zY7Q();

			MinimumOSVersion = ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10;
			this.registryKeyPath = "";
			this.valueName = "";
			settingFilePath = "";

			this.registryKeyPath = registryKeyPath;
			// Adds a fixed prefix to the key path when it lacks one (case-insensitive check), so
			// the same relative path is used under every registry root and in the file path.
			if (!qMW.QM4.StartsWithOrdinalIgnoreCase(this.registryKeyPath, new string[] { InH5.AnHh.KnQX(148903464 ^ 1735210935 ^ 642712850) }))
			{
				this.registryKeyPath = InH5.AnHh.KnQX(1907066707 ^ 662090140) + this.registryKeyPath;
			}
			this.valueName = valueName;
			SettingMode = settingMode;

			isLocked = false;

			DefaultValue = defaultValue;
			NotAllowedValue = notAllowedValue;
			MinimumValue = minimumValue;
			MaximumValue = maximumValue;

			CurrentValue = defaultValue;

			EncryptionMode = encryptionMode;
			MinimumOSVersion = minimumOSVersion;
			this.functionCheckLicense = functionCheckLicense;

			CacheMode = cacheMode;
			if (CacheMode != ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching)
			{
				// The cache period passed to FS5.cSh.OSi is the CacheMode enum's numeric value
				// times 1000; an enum value of 30, for example, gives 30000.
				valueCache = new JQs<T>(InH5.AnHh.KnQX(1917076200 ^ 602220856 ^ 2138828843), DefaultValue, FS5.cSh.OSi((uint)CacheMode * 1000), this.LoadValueForCache, null);
			}

			if (loadValueInConstructor == ElvoRio.BFPublicEnums.BFSettingLoadValueInConstructorEnum.AutoLoadValue)
			{
				LoadSetting(false);
			}
		}

		/// <summary>
		/// Reuses the full LoadSetting precedence chain and hands back the resulting CurrentValue,
		/// so each cache refill can also change LoadedFrom and isLocked.
		/// </summary>
		private T LoadValueForCache(T previousValue, out BFPublicEnums.BFCacheSingleValueEnum cacheResult, out string message)
		{
			LoadSetting(false);

			cacheResult = BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;

			message = InH5.AnHh.KnQX(260607244 ^ -1164546630 ^ 1462925338);

			return CurrentValue;
		}

		/// <summary>
		/// File mode deletes the file and reports success by checking that it no longer exists.
		/// Registry modes refuse when isLocked and otherwise delete only the current-user app
		/// value, leaving any policy or local-machine value in place.
		/// </summary>
		public bool DeleteValue()
		{
			if (SettingMode == BFPublicEnums.BFSettingModeEnum.HardDrive_LoadSavedCached)
			{
				bIcc.lIcn.DeleteFileWithWait(SettingFilePath, 2500);

				return !bIcc.lIcn.sIcU(SettingFilePath, false);
			}

			if (isLocked)
			{
				return false;
			}

			return DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + registryKeyPath, valueName);
		}

		/// <summary>
		/// Unlike SetValue, this respects IsLocked and returns false without changing the value.
		/// </summary>
		public bool TrySetValue(T value)
		{
			if (IsLocked)
			{
				// While locked in real-time mode the current, unchanged value is still written
				// back to the current-user app path.
				if (SettingMode == ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
				{
					SaveSetting(false);
				}

				return false;
			}

			CurrentValue = value;

			if (SettingMode == ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
			{
				SaveSetting(false);
			}

			return true;
		}

		/// <summary>
		/// Ignores IsLocked. Outside Registry_RealTime the new value only lives in memory until
		/// SaveSetting is called.
		/// </summary>
		public void SetValue(T value)
		{
			CurrentValue = value;

			if (SettingMode == ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
			{
				SaveSetting(false);
			}
		}

		public bool IsAllowed
		{
			get
			{
				// A null license check means the setting is always allowed.
				return functionCheckLicense == null || functionCheckLicense();
			}
		}

		public void LoadSetting()
		{
			LoadSetting(true);
		}

		/// <summary>
		/// The precedence is: not allowed gives NotAllowedValue, an OS that is too old gives
		/// DefaultValue, then the file, or the four registry reads in order, and finally
		/// DefaultValue. Every read is decrypted and trimmed first, and empty text counts as "not
		/// present" so the next source is tried.
		/// </summary>
		public void LoadSetting(bool logRealTimeErrorMessageIfNeeded)
		{
			YIZt = true;
			try
			{
				string a;

				if (logRealTimeErrorMessageIfNeeded && SettingMode == ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
				{
					// With the flag true in real-time mode this always writes a Fail-level log
					// entry; the internal callers (Value, the cache, the constructor) pass false
					// to avoid it.
					dITI.wITl.VITc(InH5.AnHh.KnQX(682531574 ^ 1759745172 ^ 1135456322) + ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				}

				if (!IsAllowed)
				{
					isLocked = false;

					LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.Ignore_NotAllowed;

					CurrentValue = NotAllowedValue;

					return;
				}

				// The OS enums are compared by their integer values, so the enum order has to
				// follow the OS release order.
				if ((int)oIRR.hIR9.tIRZ() < (int)MinimumOSVersion)
				{
					isLocked = false;

					LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.Ignore_MinWindowsVersion;

					CurrentValue = DefaultValue;

					return;
				}

				if (SettingMode == BFPublicEnums.BFSettingModeEnum.HardDrive_LoadSavedCached)
				{
					if (bIcc.lIcn.sIcU(SettingFilePath, false))
					{
						using (VIJ8.kIJt fileHandle = new VIJ8.kIJt(SettingFilePath, FileAccess.Read, FileShare.Read, ElvoRio.BFNativeEnums.CreateFileDisposition.OpenExisting))
						{
							if (fileHandle.RIJx == null)
							{
								throw new Exception(InH5.AnHh.KnQX(-1070660591 ^ -1311613825 ^ 337367400));
							}

							using (StreamReader reader = new StreamReader(fileHandle.RIJx, System.Text.Encoding.Unicode))
							{
								a = DecryptValue(reader.ReadToEnd().Trim());

								// An existing but empty file does not return here; it falls
								// through to DefaultValue with LoadedFrom DefaultValue.
								if (a.Length > 0)
								{
									isLocked = false;

									LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.HardDrive;

									CurrentValue = ParseValue(a);

									return;
								}
							}
						}
					}
				}
				else
				{
					//Check HKLM GPO.
					a = DecryptValue(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, DirectNShell.Registry.DirectNShellRegistryTools.NI7h() + registryKeyPath, valueName, false).Trim());

					if (a.Length > 0)
					{
						// A value found under either policy path locks the setting, so TrySetValue
						// refuses changes while it is present.
						isLocked = true;

						LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.HKLM_GPO;

						CurrentValue = ParseValue(a);

						return;
					}

					//Check HKCU GPO.
					a = DecryptValue(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.NI7h() + registryKeyPath, valueName, false).Trim());

					if (a.Length > 0)
					{
						isLocked = true;

						LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.HKCU_GPO;

						CurrentValue = ParseValue(a);

						return;
					}

					a = DecryptValue(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + registryKeyPath, valueName, false).Trim());

					if (a.Length > 0)
					{
						isLocked = true;

						LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.HKLM_APP;

						CurrentValue = ParseValue(a);

						return;
					}

					a = DecryptValue(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + registryKeyPath, valueName, false).Trim());

					if (a.Length > 0)
					{
						// Only the current-user app path leaves the setting unlocked; this is also
						// the only registry location SaveSetting writes to.
						isLocked = false;

						LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.HKCU_APP;

						CurrentValue = ParseValue(a);

						return;
					}
				}

				// No source had a non-empty value, so the default is used, unlocked.
				isLocked = false;
				LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.DefaultValue;

				CurrentValue = DefaultValue;
			}
			catch (Exception ex)
			{
				// Any failure while reading, decrypting or parsing ends here: it is logged, and
				// the setting falls back to the unlocked default with LoadedFrom Error instead of
				// throwing.
				dITI.wITl.VITc(ToString(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);

				isLocked = false;
				LoadedFrom = ElvoRio.BFPublicEnums.BFSettingLoadedFromEnum.Error;

				CurrentValue = DefaultValue;
			}
		}

		public void SaveSetting()
		{
			SaveSetting(true);
		}

		/// <summary>
		/// Writes CurrentValue as it is, with no IsLocked check, and exceptions are logged rather
		/// than thrown. The real-time error log works the same way as in LoadSetting.
		/// </summary>
		public void SaveSetting(bool logRealTimeErroMessageIfNeeded)
		{
			try
			{
				if (logRealTimeErroMessageIfNeeded && SettingMode == ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_RealTime)
				{
					dITI.wITl.VITc(InH5.AnHh.KnQX(-807850436 ^ -715829381 ^ 2065039632) + ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
				}

				switch (SettingMode)
				{
					case BFPublicEnums.BFSettingModeEnum.HardDrive_LoadSavedCached:
						{
							// CreateAlways with FileShare.None replaces the whole file, and the
							// text is written as UTF-16, the same encoding LoadSetting reads with.
							using (VIJ8.kIJt fileHandle = new VIJ8.kIJt(SettingFilePath, FileAccess.Write, FileShare.None, ElvoRio.BFNativeEnums.CreateFileDisposition.CreateAlways))
							{
								if (fileHandle.RIJx == null)
								{
									throw new Exception(InH5.AnHh.KnQX(1596686756 ^ 638373281 ^ -1300060458));
								}

								using (StreamWriter writer = new StreamWriter(fileHandle.RIJx, System.Text.Encoding.Unicode))
								{
									writer.Write(EncryptValue(FormatValue(CurrentValue)));
								}
							}

							break;
						}
					default:
						{
							// Every mode except the hard-drive mode writes a string value under
							// the current-user app path, whatever source the value was loaded
							// from.
							DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77() + registryKeyPath, valueName, EncryptValue(FormatValue(CurrentValue)), Microsoft.Win32.RegistryValueKind.String);

							valueCache?.GQV();

							break;
						}
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(ToString(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		public void LoadSaveSetting()
		{
			LoadSaveSetting(true);
		}

		/// <summary>
		/// Load then save, so the resolved value, including a default or a policy value, is written
		/// back to the file or the current-user app path.
		/// </summary>
		public void LoadSaveSetting(bool logRealTimeErroMessageIfNeeded)
		{
			try
			{
				LoadSetting(logRealTimeErroMessageIfNeeded);

				SaveSetting(logRealTimeErroMessageIfNeeded);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(ToString(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
			}
		}

		/// <summary>
		/// The layers are applied in flag order (current user, local machine, app key), and each
		/// one takes the output of the previous one; a failed layer throws.
		/// </summary>
		private string EncryptValue(string a)
		{
			if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedCurrentUser) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedCurrentUser)
			{
				if (!Rs4.csL.Encrypt(a, System.Security.Cryptography.DataProtectionScope.CurrentUser, out a))
				{
					throw new Exception(InH5.AnHh.KnQX(-988739745 ^ 303489545 ^ -1114802137));
				}
			}
			if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedLocalMachine) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedLocalMachine)
			{
				if (!Rs4.csL.Encrypt(a, System.Security.Cryptography.DataProtectionScope.LocalMachine, out a))
				{
					throw new Exception(InH5.AnHh.KnQX(-882501720 ^ 1242372812 ^ -623671518));
				}
			}
			if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedAppEncryptionKey) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedAppEncryptionKey)
			{
				if (zIfU.BFData.TIsX == null)
				{
					throw new System.Exception(InH5.AnHh.KnQX(-1788810831 ^ -1469943228 ^ -1538389527));
				}

				if (!vs2.xsT.Encrypt(a, gsg.Psv(zIfU.BFData.TIsX.ProductID).IvK(), out a))
				{
					throw new Exception(InH5.AnHh.KnQX(-1207679916 ^ -1946528955 ^ -1469057465));
				}
			}

			return a;
		}

		/// <summary>
		/// Null or empty input returns an empty string without decrypting, which LoadSetting treats
		/// as "not present". The layers are undone in the reverse order of EncryptValue, so the
		/// same EncryptionMode must be used to read as to write.
		/// </summary>
		private string DecryptValue(string a)
		{
			if (a == null)
			{
				return "";
			}
			else if (a.Length == 0)
			{
				return "";
			}
			else
			{
				if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedAppEncryptionKey) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedAppEncryptionKey)
				{
					if (zIfU.BFData.TIsX == null)
					{
						throw new System.Exception(InH5.AnHh.KnQX(1742620340 ^ -257407140 ^ 1188332226));
					}

					if (!vs2.xsT.Decrypt(a, gsg.Psv(zIfU.BFData.TIsX.ProductID).IvK(), out a))
					{
						throw new Exception(InH5.AnHh.KnQX(983533762 ^ 934640052 ^ 1789113267));
					}
				}
				if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedLocalMachine) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedLocalMachine)
				{
					if (!Rs4.csL.Decrypt(a, System.Security.Cryptography.DataProtectionScope.LocalMachine, out a))
					{
						throw new Exception(InH5.AnHh.KnQX(1383482309 ^ 1646217721 ^ 479865682));
					}
				}
				if ((EncryptionMode & ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedCurrentUser) == ElvoRio.BFPublicEnums.BFSettingEncryptionModeEnum.ProtectedCurrentUser)
				{
					if (!Rs4.csL.Decrypt(a, System.Security.Cryptography.DataProtectionScope.CurrentUser, out a))
					{
						throw new Exception(InH5.AnHh.KnQX(796348831 ^ 869048984 ^ 421847406));
					}
				}

				return a;
			}
		}

		public override string ToString()
		{
			// The 63 and 7 are the literal length and hole count for the handler. The text lists
			// the formatted value, key path, value name, lock state, LoadedFrom, SettingMode and
			// CacheMode, and is used as the context in every log call above.
			DefaultInterpolatedStringHandler builder = new DefaultInterpolatedStringHandler(63, 7);

			builder.AppendLiteral(InH5.AnHh.KnQX(-1373617747 ^ -721180846 ^ BnLs.inLf.pn4Q.rnWv));
			builder.AppendFormatted(FormatValue(CurrentValue));
			builder.AppendLiteral(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 914504946 ^ BnLs.inLf.pn4Q.RnLG));
			builder.AppendFormatted(registryKeyPath);
			builder.AppendLiteral(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -753033445 ^ BnLs.inLf.pn4Q.enWF));
			builder.AppendFormatted(valueName);
			builder.AppendLiteral(InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -375182340 ^ BnLs.inLf.pn4Q.Bn4X));
			builder.AppendFormatted(GarneNix.Booleans.BoolExtensions.eKQ(IsLocked));
			builder.AppendLiteral(InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -1931524904 ^ BnLs.inLf.pn4Q.An4g));
			builder.AppendFormatted(LoadedFrom.ToString());
			builder.AppendLiteral(InH5.AnHh.KnQX(-1176472409 ^ -12613374 ^ BnLs.inLf.pn4Q.Yn4U));
			ElvoRio.BFPublicEnums.BFSettingModeEnum settingMode = SettingMode;

			builder.AppendFormatted(settingMode.ToString());
			builder.AppendLiteral(InH5.AnHh.KnQX(-1031070423 ^ -2135890405 ^ BnLs.inLf.pn4Q.hnWd));
			ElvoRio.BFPublicEnums.BFSettingCacheModeEnum cacheMode = CacheMode;

			builder.AppendFormatted(cacheMode.ToString());

			return builder.ToStringAndClear();
		}

		/// <summary>
		/// Marked obsolete as an error, so any direct call to Equals or GetHashCode on this type
		/// fails to compile.
		/// </summary>
		[Obsolete("This is unreliable here.", true)]
		public override bool Equals(object? a)
		{
			return false;
		}

		[Obsolete("This is unreliable here.", true)]
		public override int GetHashCode()
		{
			return 0;
		}
	}
}
