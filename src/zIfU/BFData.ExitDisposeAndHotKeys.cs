/*
 * Handles shutdown and restart of the BFData object, a cross-thread event raised when Windows
 * Explorer restarts, and a list of hotkeys held in NIO8. ExitApplicationSAFE logs the request,
 * passes any restart mode to kIBk, may show an error, sets flags, signals wait handles, and then
 * hands the final exit to yIf4 on the GUI form's thread or to the qIBe delegate. Dispose reads the
 * mode back through AIBm and releases resources in a fixed order. For a restart mode it may also
 * reset registry settings and then start a new process. The public methods log exceptions and
 * swallow them, returning null, false or a completed task instead of throwing.
 */
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using BFClientTools.BFPublicEnums;
using BnLs;
using bIcc;
using cINy;
using dHj;
using ValtaRel;
using ES6;
using FS5;
using GInu;
using InH5;
using Microsoft.Win32;
using DirectNShell.Registry;
using BFDataFileHandlers;
using STD;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using XI11;

namespace zIfU
{
	public partial class BFData : IDisposable
	{
		/// <summary>
		/// Delegate used as the final exit step. ExitApplicationSAFE calls it directly when no GUI
		/// form exists. If it is null, that method only logs a failure and does not exit.
		/// </summary>
		internal sEpS qIBe
		{
			get
			{
				return TIOa;
			}
			set
			{
				TIOa = value;
			}
		}
		/// <summary>
		/// Any exception inside is logged and swallowed, so the caller is never told that the exit
		/// request failed. exitImmediately additionally sets XIBi and signals the mIBZ handle.
		/// callMethodSafeExitApplication set to false stops after the flags and handles.
		/// </summary>
		public void ExitApplicationSAFE(string reason, OEpT restartAppAfterExitMode, string showErrorMessage = "", bool exitImmediately = false, bool callMethodSafeExitApplication = true)
		{
			try
			{
				// The constructor arguments are a size hint: 70 literal characters and 3 formatted
				// values, which are the reason, the mode name and the error text.
				DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(70, 3);
				handler.AppendLiteral(AnHh.KnQX(-1187095866 ^ -230298921 ^ inLf.pn4Q.Bn4X));
				handler.AppendFormatted(reason);
				handler.AppendLiteral(AnHh.KnQX(-1064210425 ^ -1874658202 ^ inLf.pn4Q.UnWX));
				handler.AppendFormatted(restartAppAfterExitMode.ToString());
				handler.AppendLiteral(AnHh.KnQX(~1619615880 ^ -489924230 ^ inLf.pn4Q.Wn4G));
				handler.AppendFormatted(showErrorMessage);
				handler.AppendLiteral(AnHh.KnQX(-848854757 ^ -32054359 ^ inLf.pn4Q.VnWg));
				dITI.wITl.VITc(handler.ToStringAndClear(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1988732321 << 6 ^ -649147427 ^ inLf.pn4Q.rnWv), AnHh.KnQX(1982361036 ^ 56001028 ^ inLf.pn4Q.cn4i), 37);
				// kIBk receives the mode only when it asks for a restart. None leaves it
				// untouched.
				if (restartAppAfterExitMode != OEpT.None)
				{
					kIBk(restartAppAfterExitMode);
				}
				// The error is shown only when the text is non-empty and MIBO() returns false.
				// MIBO is also the guard that makes HotKeysAddUITHREADONLY refuse.
				if (!string.IsNullOrEmpty(showErrorMessage) && !MIBO())
				{
					PISU.TIS2.ShowError(this, null, BFMessageBlockModeEnum.Block, showErrorMessage, "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, default(Guid?), true);
				}
				// The flag is set first, then the eIBh handle is signalled, so any thread woken by
				// the handle already sees the flag.
				sIB7(true);
				eIBh().Set();
				if (exitImmediately)
				{
					XIBi(true);
					mIBZ().Set();
				}
				if (callMethodSafeExitApplication)
				{
					// The null check is on qIBe even when a form exists. In that case yIf4 is
					// queued instead of calling qIBe.
					if (qIBe != null)
					{
						if (FormInvokeGUIThread != null)
						{
							// BeginInvokeCustomVoid queues yIf4 onto the form's thread and returns
							// without waiting, so this method finishes before the exit work runs.
							FormInvokeGUIThread.BeginInvokeCustomVoid(AnHh.KnQX(-276942087 ^ -1302504671 ^ inLf.pn4Q.Vn44), new UTv.xTF.KEiY(yIf4));
						}
						else
						{
							dITI.wITl.VITc(AnHh.KnQX(-1176472409 ^ -1634751872 ^ inLf.pn4Q.wn4j) + reason + AnHh.KnQX(-335452966 ^ -1711242724 ^ inLf.pn4Q.KnWT), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1208456493 ^ 1199679628 ^ inLf.pn4Q.Fn4V), AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -905773564 ^ inLf.pn4Q.Sn4H), 64);
							// With no form available, the exit runs on the calling thread, after
							// the failure log.
							qIBe.Invoke();
						}
					}
					else
					{
						dITI.wITl.VITc(AnHh.KnQX(-476038363 ^ -963626498 ^ inLf.pn4Q.YnLz) + reason + AnHh.KnQX(1126882936 ^ 1060865868 ^ 326040054 ^ inLf.pn4Q.anLK), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1436410827 ^ -1928477308 ^ inLf.pn4Q.wn4j), AnHh.KnQX(-385063868 ^ -565058530 ^ inLf.pn4Q.InWD), 58);
					}
				}
			}
			catch (Exception exc)
			{
				dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-603801112 ^ -983477823 ^ inLf.pn4Q.cnWU), AnHh.KnQX(-438941767 ^ 230833001 ^ -1653959912 ^ inLf.pn4Q.cn4i), 79);
			}
		}
		/// <summary>
		/// Every step shares one try block. An exception in any step skips all the steps after it,
		/// and it is only logged, so the order below matters.
		/// </summary>
		public void Dispose()
		{
			try
			{
				string exitModeText = AnHh.KnQX(-1862942099 ^ -462883113 ^ inLf.pn4Q.tnLM);
				// AIBm() is called again at each later branch instead of being cached in this
				// local.
				OEpT restartAppAfterExitMode = AIBm();
				dITI.wITl.VITc(exitModeText + restartAppAfterExitMode.ToString(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(unchecked(-(853022577)) ^ -1878795661 ^ inLf.pn4Q.Vn44), AnHh.KnQX(-1844291292 ^ -647369099 ^ inLf.pn4Q.Bn4X), 87);
				if (tIsU())
				{
					dITI.wITl.VITc(AnHh.KnQX(725043382 << 2 ^ -1697164174 ^ inLf.pn4Q.znWL), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-645596526 ^ -1227048337 ^ inLf.pn4Q.sn4E), AnHh.KnQX(1901625209 >> 3 ^ 111976052 ^ inLf.pn4Q.NnL8), 91);
				}
				// Each field is disposed and then set to null, so later code sees null rather than
				// a disposed object.
				WIBj?.Dispose();
				WIBj = null;
				qIBc?.Dispose();
				qIBc = null;
				if (AIBm() == OEpT.None)
				{
					// The update installer is launched only when no restart is pending.
					dHI.LaunchUpdateInstallerIfNeeded(this, BFUpdateCheckLaunchModeEnum.Default);
				}
				// DTu.Dispose takes the field by ref. DisposeNeedSetNull takes a value, so the
				// caller clears the field itself. The getter results below are not cleared here.
				STD.DTu.Dispose(ref MIOb);
				STD.DTu.DisposeNeedSetNull(RIf8);
				RIf8 = null;
				STD.DTu.DisposeNeedSetNull(PIfG);
				PIfG = null;
				SIBd?.Dispose();
				SIBd = null;
				fIB2?.Dispose();
				fIB2 = null;
				STD.DTu.DisposeNeedSetNull(nIse());
				STD.DTu.DisposeNeedSetNull(wIsi());
				STD.DTu.DisposeNeedSetNull(yIsV());
				STD.DTu.DisposeNeedSetNull(VIOt);
				VIOt = null;
				BFNativeMethods.CoUninitialize();
				BFDataFileHandlers.BFDataLogging.Dispose();
				// Everything after this point is restart handling only.
				if (AIBm() == OEpT.None)
				{
					return;
				}
				if (AIBm() == OEpT.RestartAppResetAllSettingsToDefault || AIBm() == OEpT.RestartAppResetAllSettingsToDefaultKeepLicenseKey)
				{
					dITI.wITl.VITc(AnHh.KnQX(-745913582 ^ -520238428 ^ inLf.pn4Q.VnWg) + DirectNShell.Registry.DirectNShellRegistryTools.zI77(), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1585541603 ^ 270430793 ^ inLf.pn4Q.Qn4F), AnHh.KnQX(693565282 ^ 878317659 ^ inLf.pn4Q.HnLV), 143);
					// An empty path from zI77() means there is no settings key to delete, and that
					// case is logged as a failure.
					if (DirectNShell.Registry.DirectNShellRegistryTools.zI77().Length != 0)
					{
						// The value is read before the key is deleted so it can be written back
						// afterwards. It is read in both reset modes but restored only in
						// KeepLicenseKey mode.
						string keptValue = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), AnHh.KnQX(-230138159 ^ -719140234 ^ inLf.pn4Q.wn4j), false);
						if (DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), out _))
						{
							dITI.wITl.VITc(AnHh.KnQX(994190425 << 6 ^ -2106127407 ^ inLf.pn4Q.Wn4R) + DirectNShell.Registry.DirectNShellRegistryTools.zI77(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(~-1843635351 ^ 1701015295 ^ inLf.pn4Q.NnL8), AnHh.KnQX(725043382 << 2 ^ -1554309201 ^ inLf.pn4Q.Fn4V), 154);
						}
						else
						{
							dITI.wITl.VITc(AnHh.KnQX(-185926398 ^ -2121003286 ^ inLf.pn4Q.cn4i) + DirectNShell.Registry.DirectNShellRegistryTools.zI77(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-603801112 ^ -1581308753 ^ inLf.pn4Q.Wn4G), AnHh.KnQX(27544828 ^ 613697895 ^ inLf.pn4Q.YnLz), 156);
						}
						// The restore runs even when the delete above failed.
						if (AIBm() == OEpT.RestartAppResetAllSettingsToDefaultKeepLicenseKey)
						{
							DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), AnHh.KnQX(27544828 ^ 237452363 ^ inLf.pn4Q.Fn4V), keptValue, RegistryValueKind.String);
						}
					}
					else
					{
						dITI.wITl.VITc(AnHh.KnQX(-185926398 ^ -475975217 ^ inLf.pn4Q.fn4x), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1114268477 << 6 ^ -1236071821 ^ inLf.pn4Q.knWf), AnHh.KnQX(1114268477 << 6 ^ -1862920588 ^ inLf.pn4Q.RnLG), 147);
					}
				}
				if (AIBm() == OEpT.RestartAppWithDotMemoryProfiling)
				{
					dITI.wITl.VITc(AnHh.KnQX(-706711971 ^ -659732525 ^ inLf.pn4Q.Nn4J), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1031070423 ^ -2074658640 ^ inLf.pn4Q.Yn4U), AnHh.KnQX(-1844291292 ^ -412305684 ^ inLf.pn4Q.cn4i), 166);
					// Profiling mode starts the memory profiler console instead of the plain
					// restart below.
					GInu.CInW.StartDotMemoryConsole(this);
				}
				else
				{
					dITI.wITl.VITc(AnHh.KnQX(-1409282273 ^ -815392035 ^ inLf.pn4Q.LnLm), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1647785640 << 5 ^ 1179278572 ^ inLf.pn4Q.anLi), AnHh.KnQX(1447085603 ^ 110316860 ^ inLf.pn4Q.UnWX), 172);
					// Starts the process at the path from lIcn.FIcY(). The sleep, with a duration
					// derived from 2 by cSh.QSM, delays the return from Dispose after the launch.
					cINy.lINZ.StartProcessDirect(bIcc.lIcn.FIcY(), out _, AnHh.KnQX(1835433888 ^ -896263182 ^ -589964803 ^ inLf.pn4Q.rnWv), "", ShowWindowEnum.SW_SHOWNORMAL);
					XI11.nI1k.Sleep(cSh.QSM(new decimal(2)), false);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(~-830590478 ^ 1593390213 ^ inLf.pn4Q.anLK), AnHh.KnQX(724685064 << 1 ^ 1261247911 ^ inLf.pn4Q.Ln4p), 178);
			}
		}
		/// <summary>
		/// Lock-free add and remove. Each attempt builds a new delegate from a snapshot of QIOq and
		/// installs it only if QIOq still equals that snapshot. For example, thread A reads D1
		/// while thread B swaps in D2. A's CompareExchange then returns D2, which differs from D1,
		/// so A retries and combines onto D2.
		/// </summary>
		public event DEpv cIKK
		{
			add
			{
				DEpv dEpv = QIOq;
				DEpv y;
				do
				{
					y = dEpv;
					dEpv = Interlocked.CompareExchange(ref QIOq, (DEpv)Delegate.Combine(y, value), y);
				}
				while (dEpv != y);
			}
			remove
			{
				DEpv dEpv = QIOq;
				DEpv y;
				do
				{
					y = dEpv;
					dEpv = Interlocked.CompareExchange(ref QIOq, (DEpv)Delegate.Remove(y, value), y);
				}
				while (dEpv != y);
			}
		}
		/// <summary>
		/// Prefers the form in bIOV.Value and falls back to VIOt. When both are null it logs a
		/// failure and returns null, so callers must check for null.
		/// </summary>
		public ThemedForm FormInvokeGUIThread
		{
			get
			{
				if (bIOV.Value != null)
				{
					return bIOV.Value;
				}
				if (VIOt == null)
				{
					dITI.wITl.VITc(AnHh.KnQX(-1141904921 ^ -1934460993 ^ inLf.pn4Q.InWD), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1862942099 ^ -447146792 ^ inLf.pn4Q.RnLJ), AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1870576160 ^ inLf.pn4Q.HnLV), 29);
				}
				return VIOt;
			}
		}
		/// <summary>
		/// Static access through the TIsX instance. Returns IntPtr.Zero when there is no instance
		/// or no form.
		/// </summary>
		[SpecialName]
		public static IntPtr qIBq()
		{
			if (TIsX != null && TIsX.FormInvokeGUIThread != null)
			{
				return TIsX.FormInvokeGUIThread.HandleCACHETHREADSAFE;
			}
			return IntPtr.Zero;
		}
		internal void TriggerWindowsExplorerRestartedEvent(uint windowsExplorerNewProcessId)
		{
			try
			{
				// Copying the field to a local keeps a concurrent remove between the null check
				// and the call from turning the call into a null reference. If one handler throws,
				// the handlers after it in the invocation list are skipped.
				DEpv handler = QIOq;
				if (handler != null)
				{
					handler(windowsExplorerNewProcessId);
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(545061979 ^ 273078557 ^ inLf.pn4Q.Un4d), AnHh.KnQX(unchecked(-(853022577)) ^ -1241492064 ^ inLf.pn4Q.rnWv), 55);
			}
		}
		/// <summary>
		/// The body does no setup and only returns a completed task. The finally block calls
		/// rIsS(false) on every path.
		/// </summary>
		public Task SetupConsoleAppAsyncUITHREADONLY()
		{
			try
			{
				Task completedTask = Task.CompletedTask;
				return completedTask;
			}
			catch (Exception exc)
			{
				dITI.wITl.VITc("", exc, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1387330315 ^ inLf.pn4Q.Bn4X), AnHh.KnQX(545061979 ^ 118700888 ^ inLf.pn4Q.wn4j), 70);
				Task completedTask = Task.CompletedTask;
				return completedTask;
			}
			finally
			{
				rIsS(false);
			}
		}
		public ES6.iSY HotKeysAddUITHREADONLY(Guid id, string name, string keys, object data, zEpr method, AEpH methodAsync)
		{
			try
			{
				if (MIBO())
				{
					// This exception is caught below, so the caller gets null instead.
					throw new Exception(AnHh.KnQX(~1022739090 ^ -565929360 ^ inLf.pn4Q.Ln4p));
				}
				dITI.wITl.VITc(AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -387321323 ^ inLf.pn4Q.Pn4q) + name, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1160861851 << 1 ^ 1554091576 ^ inLf.pn4Q.Tn48), AnHh.KnQX(~-830590478 ^ 532935557 ^ inLf.pn4Q.bn42), 29);
				// Nothing checks for an existing entry with the same id or keys before appending.
				iSY hotkey = new ES6.iSY(id, name, keys, data, method, methodAsync);
				NIO8.Add(hotkey);
				return hotkey;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1382551077 ^ -1963446188 ^ inLf.pn4Q.wn4j), AnHh.KnQX(1585541603 ^ 60948725 ^ inLf.pn4Q.Vn44), 36);
				return null;
			}
		}
		public bool HotKeysUnbindAndRemoveUITHREADONLY(ES6.iSY hotkey, string reason)
		{
			try
			{
				if (hotkey == null)
				{
					throw new Exception(AnHh.KnQX(-1387356864 ^ -1050510009 ^ inLf.pn4Q.Pn4q));
				}
				using List<iSY>.Enumerator enumerator = NIO8.GetEnumerator();
				// The search compares with ==. A hotkey that was never added ends in the exception
				// below, which is caught, so the method returns false.
				while (enumerator.MoveNext())
				{
					iSY current = enumerator.Current;
					if (current == hotkey)
					{
						dITI.wITl.VITc(AnHh.KnQX(-1160861851 << 1 ^ 1796988531 ^ inLf.pn4Q.xnW0) + reason + AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1190260496 ^ inLf.pn4Q.NnL8) + current.Name, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1231605120 ^ -1963444364 ^ inLf.pn4Q.SnW4), AnHh.KnQX(-1187095866 ^ -422412971 ^ inLf.pn4Q.FnLq), 55);
						// Unbind runs before the hotkey leaves the list. Remove changes the list
						// mid-enumeration, but the return follows at once, so MoveNext, which
						// would throw on the changed list, is never reached.
						hotkey.Unbind(AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -379607435 ^ inLf.pn4Q.bnLO) + reason);
						NIO8.Remove(hotkey);
						return true;
					}
				}
				throw new Exception(AnHh.KnQX(~1022739090 ^ -1009264143 ^ inLf.pn4Q.FnWl) + hotkey.ToString());
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(AnHh.KnQX(-997252079 << 5 ^ -1292438374 ^ inLf.pn4Q.Pn46) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1129887134 ^ 1918633805 ^ inLf.pn4Q.TnW9), AnHh.KnQX(-53543183 ^ -610189426 ^ inLf.pn4Q.wn4j), 67);
			}
			// Reached only through the catch: a null hotkey, a hotkey not in the list, or a
			// failing Unbind.
			return false;
		}
	}
}
