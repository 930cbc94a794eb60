/*
 * Describes one option whose value lives in the registry, at a location given by a single path
 * string. ReadSettingValue finds the effective value by checking derived and machine-wide
 * locations before the option's own one, and reports whether the value is locked.
 * WriteSettingValue changes only the option's own location. CompareTo orders options by category
 * and then name, which the sorted list in kE6 relies on.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using Microsoft.Win32;
using InH5;
using FnLg;
using BnLs;
using dITI;
using DirectNShell.Registry;
using qMW;
using Melvorix;
namespace xjb
{
	public class MjP : IComparable<MjP>
	{
		public readonly string zjz = "";
		public readonly string BEl = "";
		public readonly ElvoRio.BFPublicEnums.LinkTagID WEI;
		/// <summary>
		/// Parsed by ParseRegistryString on every read and write into hive, key path and value
		/// name; a malformed path is not caught here and only shows up later as a false result with
		/// error text.
		/// </summary>
		public readonly string qEj = "";
		public readonly bool pEE;
		public readonly bool mEn;
		public readonly string aEc = "";
		public readonly string oEY = "";
		internal static MjP Bn5V;
		public MjP(string category, string name, ElvoRio.BFPublicEnums.LinkTagID linkTag, string registryPath, bool firstOption, bool secondOption, string firstText, string secondText)
		{
			znLS.zY7Q();
			this.zjz = category;
			this.BEl = name;
			this.WEI = linkTag;
			this.qEj = registryPath;
			this.pEE = firstOption;
			this.mEn = secondOption;
			this.aEc = firstText;
			this.oEY = secondText;
		}
		public MjP(MjP source)
		{
			znLS.zY7Q();
			this.zjz = source.zjz;
			this.BEl = source.BEl;
			this.WEI = source.WEI;
			this.qEj = source.qEj;
			this.pEE = source.pEE;
			this.mEn = source.mEn;
			this.aEc = source.aEc;
			this.oEY = source.oEY;
		}
		/// <summary>
		/// Returns the first non-empty trimmed value from: the derived key under LocalMachine, the
		/// derived key under CurrentUser, the own key under LocalMachine, and finally the own hive
		/// and key. Only a value from that last read counts as unlocked. For example, with a
		/// CurrentUser path and a value only at that key under LocalMachine, the result is that
		/// value with isSettingLocked true.
		/// </summary>
		public bool ReadSettingValue(out string value, out bool isSettingLocked, out string error)
		{
			try
			{
				if (DirectNShellRegistryTools.ParseRegistryString(this.qEj, out BFRegistryHiveEnum hive, out string keyPath, out string valueName, out error))
				{
					string policyKeyPath = QM4.OMi(keyPath, DirectNShellRegistryTools.zI77(), DirectNShellRegistryTools.NI7h(), false);
					value = DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, policyKeyPath, valueName, false).Trim();
					if (value.Length > 0)
					{
						isSettingLocked = true;
						return true;
					}
					value = DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, policyKeyPath, valueName, false).Trim();
					if (value.Length > 0)
					{
						isSettingLocked = true;
						return true;
					}
					// A non-empty value under the machine hive also locks the option, unless the
					// machine hive is the option's own hive: then it is the option's own value.
					value = DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, keyPath, valueName, false, out error);
					if (hive != BFRegistryHiveEnum.LocalMachine && value.Length > 0)
					{
						isSettingLocked = true;
						return true;
					}
					// This last read is not trimmed, and only its error decides success, so an
					// absent value yields true with an empty string.
					value = DirectNShellRegistryTools.ReadValueString(hive, keyPath, valueName, false, out error);
					if (error.Length <= 0)
					{
						isSettingLocked = false;
						return true;
					}
					throw new Exception(AnHh.KnQX(-706711971 ^ -471022595 ^ inLf.pn4Q.znWL) + error);
				}
				else
				{
					throw new Exception(AnHh.KnQX(-653108458 ^ -31633832 ^ inLf.pn4Q.bnLO) + error);
				}
			}
			catch (Exception e)
			{
				wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(263086578 ^ 1890843251 ^ inLf.pn4Q.xn4y), AnHh.KnQX(1163787770 << 6 ^ 1561820474 ^ inLf.pn4Q.RnLG), 90);
				value = "";
				isSettingLocked = false;
				error = ExceptionHelper.Es9(e, false, true, true, 0);
				return false;
			}
		}
		/// <summary>
		/// Writes only to the option's own hive and key, so a value at a locking location still
		/// wins on the next read. A value that is empty after trimming deletes the registry value
		/// instead of writing it.
		/// </summary>
		public bool WriteSettingValue(string value, out string error)
		{
			try
			{
				if (!DirectNShellRegistryTools.ParseRegistryString(this.qEj, out BFRegistryHiveEnum hive, out string keyPath, out string valueName, out error))
				{
					throw new Exception(AnHh.KnQX(-70070245 ^ -157729301 ^ inLf.pn4Q.Nn4J) + error);
				}
				value = value.Trim();
				if (value.Length == 0)
				{
					if (!DirectNShellRegistryTools.DeleteValue(hive, keyPath, valueName, out error))
					{
						throw new Exception(AnHh.KnQX(-745913582 ^ -749639882 ^ inLf.pn4Q.FnWl) + error);
					}
				}
				else
				{
					if (!DirectNShellRegistryTools.WriteValue(hive, keyPath, valueName, value, RegistryValueKind.String, out error))
					{
						throw new Exception(AnHh.KnQX(unchecked(459886330 + -286999969) ^ 2134260977 ^ inLf.pn4Q.cn4i) + error);
					}
				}
				return true;
			}
			catch (Exception e)
			{
				wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(~-830590478 ^ 751413776 ^ inLf.pn4Q.Ln4p), AnHh.KnQX(213156674 ^ 1422508906 ^ inLf.pn4Q.An4B), 122);
				error = ExceptionHelper.Es9(e, false, true, true, 0);
				return false;
			}
		}
		public int CompareTo(MjP other)
		{
			if (other == null)
			{
				return 1;
			}
			// Categories that differ only in case fall through to the name comparison; a null
			// other makes this item sort after it.
			if (!QM4.EqualsOrdinalIgnoreCase(this.zjz, new string[] { other.zjz }))
			{
				return QM4.iMh(this.zjz, other.zjz);
			}
			return QM4.iMh(this.BEl, other.BEl);
		}
		internal static bool Wn5t()
		{
			return Bn5V == null;
		}
		internal static MjP Vn58()
		{
			return Bn5V;
		}
	}
}
