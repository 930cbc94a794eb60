/*
 * Keeps one shared static list of MjP settings. SetupAdvancedSettings empties the list, lets a
 * caller-supplied OE30 delegate fill it, then sorts it. GetDebugInfo reads each listed setting and
 * writes one row per setting into a section opened on the given wRA. EEX reports whether the list
 * holds any entries, so both it and GetDebugInfo see an empty list until setup has run.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using xjb;
using zIfU;
using InH5;
using FnLg;
using BnLs;
using dITI;
using yR9;
using dRk;
namespace VEd
{
	public abstract class kE6
	{
		/// <summary>
		/// Created once in the static constructor and shared by every caller; each setup replaces
		/// its contents, not the list itself.
		/// </summary>
		internal static readonly List<MjP> rE2;
		internal static kE6 Bn5x;
		[SpecialName]
		public static bool EEX()
		{
			if (rE2 != null)
			{
				return rE2.Count > 0;
			}
			return false;
		}
		internal static void SetupAdvancedSettings(BFData bfData, OE30 methodSetupAdvancedSettings)
		{
			// Clearing first keeps a repeated setup from stacking duplicate entries.
			rE2.Clear();
			if (methodSetupAdvancedSettings != null)
			{
				methodSetupAdvancedSettings(bfData, rE2);
			}
			else if (bfData.dIsF() != BFData.BEpX.Helper)
			{
				wITl.VITc(AnHh.KnQX(-335452966 ^ -1711097847 ^ inLf.pn4Q.Rn47), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1382551077 ^ -653517627 ^ inLf.pn4Q.tnLM), AnHh.KnQX(679816319 << 6 ^ 2047594703 ^ inLf.pn4Q.Yn4z), 21);
			}
			// Sorting uses MjP.CompareTo, so rows come out grouped by category and then by name.
			rE2.Sort();
		}
		public static void GetDebugInfo(wRA info)
		{
			MjP setting = default(MjP);
			try
			{
				using (NRm section = info.oRO(true, 0, AnHh.KnQX(unchecked(-(1231780666)) ^ -2008467091 ^ inLf.pn4Q.Sn4H), rE2.Count, true))
				{
					using (List<MjP>.Enumerator enumerator = rE2.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							setting = enumerator.Current;
							// Each row shows one of three things: the value (with an extra marker
							// when locked), a fixed text when the value is empty, or the read
							// error.
							if (setting.ReadSettingValue(out string value, out bool isLocked, out string error))
							{
								if (value.Length != 0)
								{
									if (isLocked)
									{
										section.SNX(setting.zjz + AnHh.KnQX(27544828 ^ 1036879076 ^ inLf.pn4Q.SnW4) + setting.BEl, value + AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1734631110 ^ inLf.pn4Q.jn4w), 0);
									}
									else
									{
										section.SNX(setting.zjz + AnHh.KnQX(unchecked(-(-1381925561)) ^ 1574857520 ^ inLf.pn4Q.Fn4V) + setting.BEl, value, 0);
									}
								}
								else
								{
									section.SNX(setting.zjz + AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 805532973 ^ inLf.pn4Q.WnLy) + setting.BEl, AnHh.KnQX(unchecked(-(1914406132)) ^ -109079350 ^ inLf.pn4Q.tnLM), 0);
								}
							}
							else
							{
								section.SNX(setting.zjz + AnHh.KnQX(1253894659 ^ 1042745599 ^ inLf.pn4Q.tnLM) + setting.BEl, AnHh.KnQX(1219370206 >> 2 ^ 1087591030 ^ inLf.pn4Q.Wn4R) + error, 0);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception on any setting skips the remaining rows; it is caught here, so
				// GetDebugInfo itself does not throw.
				wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-93504250 ^ -2125706643 ^ inLf.pn4Q.rnWv), AnHh.KnQX(-1093591618 ^ -1281690914 ^ inLf.pn4Q.Nn4J), 62);
			}
		}
		static kE6()
		{
			znLS.zY7Q();
			rE2 = new List<MjP>();
		}
		internal static bool zn5o()
		{
			return Bn5x == null;
		}
		internal static kE6 hn5G()
		{
			return Bn5x;
		}
		public delegate void OE30(BFData bfData, List<MjP> advancedSettings);
	}
}
