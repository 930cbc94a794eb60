/*
 * Builds and starts a BFData instance on the current thread, and holds the small state objects
 * whose methods act as its callbacks. ib.aiv asks Wct.ncV for playback and then recording devices,
 * with handler delegates from ia that are built once and cached. The license classes forward their
 * stored fields to BFData and report true. LauncherState.Run creates a DispatcherLauncher,
 * installs a UI thread context and starts RunAsync. It pumps that context until RunAsync's finally
 * block calls Complete, then rethrows any recorded failure into its own reporting and signalling.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using BFClientTools.BFPublicEnums;
using ValtaRel;
using Microsoft.Win32;
using Sentry;
using tImq;
using static VEd.kE6;
using static yR9.wRA;

namespace zIfU
{
	public partial class BFData : IDisposable
	{
		private sealed partial class ib
		{
			/// <summary>
			/// Makes two device requests in a fixed order, playback then recording, each tagged
			/// with a string from KnQX followed by reason. Both requests name the same BFData, and
			/// each is given a handler delegate that is shared by every refresh.
			/// </summary>
			internal void aiv()
			{
				BFData owner = this.aiu;
				// If reason is null, string concatenation treats it as empty, so the context is
				// just the prefix.
				string context = InH5.AnHh.KnQX(~-966571984 ^ 1638973556 ^ BnLs.inLf.pn4Q.Xn4b) + this.reason;
				Wct.ncV.RE3K handleDevice_CALLBACK = BFData.ia.aij;
				// The handler is created only on the first refresh; later refreshes reuse the
				// cached instance.
				if (handleDevice_CALLBACK == null)
				{
					handleDevice_CALLBACK = new Wct.ncV.RE3K(BFData.ia.aii.ain);
					BFData.ia.aij = handleDevice_CALLBACK;
				}
				Wct.ncV.GetDevicesDONOTUSE(owner, BFAudioDeviceModeEnum.Playback, context, handleDevice_CALLBACK);
				// Recording follows the same lazy-cache pattern as playback, written inline with
				// ??=. this.aiu is the same object as owner above.
				Wct.ncV.GetDevicesDONOTUSE(this.aiu, BFAudioDeviceModeEnum.Recording, InH5.AnHh.KnQX(693565282 ^ 525491706 ^ BnLs.inLf.pn4Q.znWL) + this.reason, BFData.ia.aik ?? (BFData.ia.aik = new Wct.ncV.RE3K(BFData.ia.aii.aio)));
			}

			/// <summary>The startup object whose device cache is refreshed.</summary>
			public BFData aiu;

			/// <summary>Why the refresh runs, for the log.</summary>
			public string reason;
		}

		/// <summary>
		/// The device-list handlers of the audio refresh (ib.aiv): each stores the list it is given
		/// in the device cache, under the cache's lock token, as playback (ain) or recording (aio)
		/// devices. The delegates are made once and kept in aij and aik.
		/// </summary>
		private sealed class ia
		{
			/// <summary>
			/// Single instance whose methods ain and aio back both cached delegates.
			/// </summary>
			public static readonly BFData.ia aii = new BFData.ia();

			/// <summary>
			/// Playback handler, null until the first call to ib.aiv.
			/// </summary>
			public static Wct.ncV.RE3K aij;

			/// <summary>
			/// Recording handler, null until the first call to ib.aiv.
			/// </summary>
			public static Wct.ncV.RE3K aik;

			internal void ain(hIMT.TIMd<BFData.VEwP>.rEec lockToken, List<rcz.Icb> audioDevices)
			{
				lockToken.hEe6().PlaybackDevices = audioDevices;
			}

			internal void aio(hIMT.TIMd<BFData.VEwP>.rEec lockToken, List<rcz.Icb> audioDevices)
			{
				lockToken.hEe6().RecordingDevices = audioDevices;
			}
		}

		private sealed class BindingsCleanup
		{
			/// <summary>
			/// Calls the stored delegate with bindErrorKeys and returns true whatever it does. Both
			/// fields must be set first, because invoking a null delegate throws
			/// NullReferenceException.
			/// </summary>
			internal bool RemoveFailedBindings()
			{
				this.methodRemoveFailedBindings(this.bindErrorKeys);
				return true;
			}

			public UTv.xTF.eEir methodRemoveFailedBindings;

			public List<string> bindErrorKeys;
		}

		private sealed class LicensePrompt
		{
			internal void ShowInvalidLicense()
			{
				// app.RIOh and app.jIOJ are read when the prompt is shown, not when this object is
				// filled.
				this.app.ShowInvalidLicenseMessage(null, this.app.RIOh, this.app.jIOJ, this.methodEnterLicenseKey, null, InH5.AnHh.KnQX(679816319 << 6 ^ 2046492546 ^ BnLs.inLf.pn4Q.XnLw));
			}

			internal void ShowTrialAlmostDonePrompt()
			{
				// Passes the owner form and both callbacks, so the prompt can lead to either
				// license entry or the free version.
				this.app.LicenseKeyLoad_TimerShowTrialAlmostDonePrompt(this.owner, this.methodEnterLicenseKey, this.methodUseFreeVersion);
			}

			public BFData app;

			public UTv.xTF.KEiY methodEnterLicenseKey;

			public ThemedForm owner;

			public UTv.xTF.KEiY methodUseFreeVersion;
		}

		private sealed class LicenseChoiceActions
		{
			/// <summary>
			/// Each handler returns true after its action, so the caller gets the same result for
			/// all three choices.
			/// </summary>
			internal bool OpenLink()
			{
				uIt5.WIth.SafeOpenUrl(this.app, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.app.ProductID, InH5.AnHh.KnQX(1982361036 ^ 2041259953 ^ BnLs.inLf.pn4Q.Fn4V)));
				return true;
			}

			internal bool EnterLicenseKey()
			{
				this.methodEnterLicenseKey();
				return true;
			}

			internal bool UseFreeVersion()
			{
				// The order matters. The key is cleared to an empty string, then a string value is
				// written under CurrentUser at the path from zI77, and only then does the callback
				// run. If either earlier step throws, the callback is never invoked.
				this.app.LicenseKeySet("", InH5.AnHh.KnQX(-1141904921 ^ -1230241199 ^ BnLs.inLf.pn4Q.Nn4J));
				DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(~-1843635351 ^ 1700895123 ^ BnLs.inLf.pn4Q.NnL8), InH5.AnHh.KnQX(693565282 ^ 752214099 ^ BnLs.inLf.pn4Q.LnL5), RegistryValueKind.String);
				this.methodUseFreeVersion();
				return true;
			}

			public BFData app;

			public UTv.xTF.KEiY methodEnterLicenseKey;

			public UTv.xTF.KEiY methodUseFreeVersion;
		}

		private sealed class LicenseLinkActions
		{
			/// <summary>
			/// Same pattern as LicenseChoiceActions.OpenLink, but builds the link tag from a
			/// different KnQX string, and this class offers no free-version choice.
			/// </summary>
			internal bool OpenLink()
			{
				uIt5.WIth.SafeOpenUrl(this.app, uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(this.app.ProductID, InH5.AnHh.KnQX(1253894659 ^ 1871288466 ^ BnLs.inLf.pn4Q.YnLz)));
				return true;
			}

			internal bool EnterLicenseKey()
			{
				this.methodEnterLicenseKey();
				return true;
			}

			public BFData app;

			public UTv.xTF.KEiY methodEnterLicenseKey;
		}

		private sealed class LauncherState
		{
			/// <summary>
			/// Drives the whole startup on the calling thread. Failures from any stage end in the
			/// catch block below, and the finally block runs in every case.
			/// </summary>
			internal void Run()
			{
				try
				{
					BFData.DispatcherLauncher runner = new BFData.DispatcherLauncher();
					runner.launcher = this;
					runner.isDispatcherDone = false;
					runner.exDispatcher = null;
					// RunAsync runs synchronously up to its first incomplete await (its continuations
					// come back to this thread through the UI thread context), so the Task it
					// returns is not awaited here. Anything that failed or finished before that
					// point is already recorded in exDispatcher and isDispatcherDone.
					runner.uiContext = BFData.UiThreadContext.InstallOnCurrentThread();
					runner.RunAsync();
					if (runner.exDispatcher != null)
					{
						// A failure raised before RunAsync's first pending await is rethrown here,
						// so it reaches the same reporting path as later failures.
						throw runner.exDispatcher;
					}
					// Pump the UI thread context only if RunAsync is still pending; its finally
					// block calls Complete, which ends this loop once the rest of the startup
					// completes.
					if (!runner.isDispatcherDone)
					{
						runner.uiContext.RunUntilCompleted();
					}
					// Checked again because failures after the first await are recorded only while
					// the context is pumping.
					if (runner.exDispatcher != null)
					{
						throw runner.exDispatcher;
					}
				}
				catch (Exception ex)
				{
					// The failure is logged first. If TIsX exists and its KD7 option is on, fdN
					// alone handles it. Otherwise each flag acts on its own and any combination
					// can fire: sEpF sends it to Sentry, qEpf shows a blocking error only when
					// TIsX is non-null, and uEpc passes it to qdQ.
					dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-680101930 << 1 ^ -629209510 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(-246794088 ^ -1583768989 ^ BnLs.inLf.pn4Q.UnWX), 177);
					if (BFData.TIsX != null && BFData.TIsX.gIsx().KD7(InH5.AnHh.KnQX(-189008690 ^ -1449770266 ^ BnLs.inLf.pn4Q.Vn44), false))
					{
						PdH.Gdr.fdN(ex, true);
					}
					else
					{
						if (this.exceptionsCaughtInDelegateFlags.HasFlag(BFData.yEps.sEpF))
						{
							xI2H.NI2r.LogException(ex, InH5.AnHh.KnQX(725043382 << 2 ^ -194198548 ^ BnLs.inLf.pn4Q.XnLw), "", "", SentryLevel.Error, null, true, "");
						}
						if (this.exceptionsCaughtInDelegateFlags.HasFlag(BFData.yEps.qEpf) && BFData.TIsX != null)
						{
							PISU.TIS2.ShowError(BFData.TIsX, null, BFMessageBlockModeEnum.Block, Melvorix.ExceptionHelper.QsR(InH5.AnHh.KnQX(-385063868 ^ -1226405743 ^ BnLs.inLf.pn4Q.FnLq), ex, false), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing, null, true, false, default(Guid?), true);
						}
						if (this.exceptionsCaughtInDelegateFlags.HasFlag(BFData.yEps.uEpc))
						{
							PdH.Gdr.qdQ(ex, true);
						}
					}
					// Only the failure path sets the exit code to -1.
					Environment.ExitCode = -1;
				}
				finally
				{
					dITI.wITl.CITY(null, InH5.AnHh.KnQX(-189008690 ^ -740625149 ^ BnLs.inLf.pn4Q.wn4j), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1208456493 ^ 1862305357 ^ BnLs.inLf.pn4Q.bnLO), InH5.AnHh.KnQX(1114268477 << 6 ^ -1114559952 ^ BnLs.inLf.pn4Q.bnLO), 199);
					// Runs after success, early exit or failure. XIBi(true) is called before Set
					// on mIBZ(), so whatever waits on that signal resumes only after XIBi has run.
					BFData.XIBi(true);
					BFData.mIBZ().Set();
				}
			}

			public BFData.BEpX setupMode;

			public FIma productLogoSvg;

			public Type langKeyType;

			public PEZR debugInfoAppBuilder;

			public Guid forceBrandingId;

			public string commandLineOverrideNonCommandAsCommand;

			public BFData.oEpg methodSetupLicenseKeyLists;

			public OE30 methodSetupAdvancedSettings;

			public BFLogFlagsEnum logFlags;

			public LinkTagID linkTagOldVersion;

			public bool isFakeDesignTimeConstructor;

			public BFData.NEpB methodBFPublicDataStartAsync;

			public BFData.yEps exceptionsCaughtInDelegateFlags;

			public Thread thread;
		}

		private sealed class DispatcherLauncher
		{
			internal async Task RunAsync()
			{
				try
				{
					bool exitImmediately;
					// The using block disposes the BFData after the start delegate's task
					// completes or throws, and also on the early return.
					using (BFData app = new BFData(this.launcher.setupMode, this.launcher.productLogoSvg, this.launcher.langKeyType, this.launcher.debugInfoAppBuilder, this.launcher.forceBrandingId, this.launcher.commandLineOverrideNonCommandAsCommand, this.launcher.methodSetupLicenseKeyLists, this.launcher.methodSetupAdvancedSettings, this.launcher.logFlags, this.launcher.linkTagOldVersion, this.launcher.isFakeDesignTimeConstructor, this.launcher.thread, out exitImmediately))
					{
						if (exitImmediately)
						{
							// The finally block still runs on this path, marking the run done and
							// completing the context, so Run does not pump at all.
							return;
						}
						dITI.wITl.CITY(null, InH5.AnHh.KnQX(1253894659 ^ 1249046883 ^ BnLs.inLf.pn4Q.FnWl), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-307839273 ^ -1220392877 ^ BnLs.inLf.pn4Q.enWF), InH5.AnHh.KnQX(-1136824777 ^ -1837145533 ^ BnLs.inLf.pn4Q.bn42), 115);
						// When this option is on, startup waits in the loop below before going on.
						if (app.gIsx().KD7(InH5.AnHh.KnQX(1381925561 ^ 695143550 ^ BnLs.inLf.pn4Q.WnLy), false))
						{
							try
							{
								pI31.fI3k pausetrayapp = new pI31.fI3k(true, "");
								string name = bIcc.lIcn.FIcY();
								// Keeps polling while HI3x(10L) is true. It stops when KIRV
								// returns 0 or reports pauseState 1, logging each case. Any other
								// state is logged before XI11.nI1k.Sleep(200U, false) and the next
								// check.
								while (pausetrayapp.HI3x(10L))
								{
									int pauseState;
									if ((int)app.wIsi().KIRV(true, JI7F.eI7g.vI7v(name), out pauseState) == 0)
									{
										dITI.wITl.VITc(InH5.AnHh.KnQX(2039977383 ^ 1002380493 ^ BnLs.inLf.pn4Q.hnWd), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-683474306 ^ -758629667 ^ BnLs.inLf.pn4Q.LnL5), InH5.AnHh.KnQX(-1176472409 ^ -1174491099 ^ BnLs.inLf.pn4Q.VnWS), 128);
										break;
									}
									if (pauseState == 1)
									{
										dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868 ^ -1570490881 ^ BnLs.inLf.pn4Q.Bn4X), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1114268477 << 6 ^ -101705708 ^ BnLs.inLf.pn4Q.LnLm), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1616620937 ^ BnLs.inLf.pn4Q.XnLw), 134);
										break;
									}
									dITI.wITl.VITc(InH5.AnHh.KnQX(-298144049 << 2 ^ -1679021754 ^ BnLs.inLf.pn4Q.Pn46) + o5T.t5X.e52(pauseState, null), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(27544828 ^ 216508194 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(181262066 >> 3 ^ 1975821624 ^ BnLs.inLf.pn4Q.tnLM), 138);
									XI11.nI1k.Sleep(200U, false);
								}
							}
							catch (Exception perr)
							{
								// Errors in the wait loop are logged and swallowed, so startup
								// carries on.
								dITI.wITl.VITc(InH5.AnHh.KnQX(-1182085536 ^ -1886167686 ^ BnLs.inLf.pn4Q.znWL), perr, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-385063868 ^ -1422273472 ^ BnLs.inLf.pn4Q.hnWd), InH5.AnHh.KnQX(855390465 ^ 2086947005 ^ BnLs.inLf.pn4Q.Qn4F), 145);
							}
						}
						// Runs before the start delegate, whatever the wait loop's outcome.
						BFData.InstallWebView2IfNeeded(app, this.launcher.setupMode);
						// The continuation comes back through the UI thread context that Run is
						// pumping, so the BFData is disposed on that thread.
						await this.launcher.methodBFPublicDataStartAsync(app);
					}
				}
				catch (Exception ex)
				{
					dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1160861851 << 1 ^ 136927115 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-706711971 ^ -1901702148 ^ BnLs.inLf.pn4Q.Yn4z), 156);
					// The exception is stored instead of rethrown because the returned Task is
					// never awaited. Run rethrows it from its own checks.
					this.exDispatcher = ex;
				}
				finally
				{
					// Set before Complete so a synchronous completion stops the pump from being
					// entered at all.
					this.isDispatcherDone = true;
					this.uiContext?.Complete();
				}
			}

			/// <summary>
			/// Null unless RunAsync failed.
			/// </summary>
			public Exception exDispatcher;

			/// <summary>
			/// Set in RunAsync's finally block before the context is completed.
			/// </summary>
			public bool isDispatcherDone;

			/// <summary>
			/// Installed by Run before RunAsync starts; the ?. guards the case where it was never
			/// set.
			/// </summary>
			public BFData.UiThreadContext uiContext;

			/// <summary>
			/// Source of the BFData constructor arguments and of the start delegate.
			/// </summary>
			public BFData.LauncherState launcher;
		}
	}
}
