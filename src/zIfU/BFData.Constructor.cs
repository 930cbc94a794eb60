/*
 * Runs the startup sequence for the application's central data object, with the launch mode
 * deciding how far it goes. It first gives every field it touches a default, then refuses a second
 * construction while TIsX is set, records process identity and random values, and publishes the
 * instance. Next it checks the product ID, registry data and settings filename before creating the
 * helper objects, branding, encodings and advanced settings. FEph mode returns straight after the
 * product setup and Helper mode after advanced settings; other modes go on to COM, visual styles,
 * authentication checks, assembly resolution and the analytics client. Each return sets
 * exitRequested to false, and failures leave the constructor as exceptions.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
#pragma warning disable SYSLIB0014 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CA1416 // Validate platform compatibility
namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>The usage-data client the constructor starts (every mode past Helper).</summary>
        private ElvoRio.Analytics.CountlyClient analyticsClient;

        /// <summary>
        /// The getLicenseCheckList delegate may be null; a null delegate yields license value 1
        /// further down. When isTemporaryInstance is true the object is never stored in TIsX, so it
        /// neither blocks nor replaces the main instance. A null mainUiThread means the
        /// constructing thread is treated as the UI thread for the apartment check and thread
        /// naming.
        /// </summary>
        internal BFData(BEpX launchMode, tImq.FIma productLogoSvg, Type propertyReplacementType, yR9.wRA.PEZR scalingInfo, Guid brandingId, string commandLineOverrideNonCommandAsCommand, oEpg getLicenseCheckList, VEd.kE6.OE30 advancedSettings, BFLogFlagsEnum logFlags, LinkTagID linkTagId, bool isTemporaryInstance, Thread mainUiThread, out bool exitRequested)
        {
            FnLg.znLS.zY7Q();
            eIKJ = new hIMT.TIMd<VEwP>(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1354876453 ^ BnLs.inLf.pn4Q.Pn4q), FS5.cSh.OSi(5000m), false);
            brandingID = Guid.Empty;
            brandingName = "";
            brandingInfo = "";
            brandingLogoAboutURL = "";
            MIK8 = pIsl();
            eIKz = new pI31.fI3k(true, InH5.AnHh.KnQX(-1844291292 ^ -1955446689 ^ BnLs.inLf.pn4Q.cnWU));
            RIOl = new pI31.fI3k(true, InH5.AnHh.KnQX(-653108458 ^ -1691695796 ^ BnLs.inLf.pn4Q.hnWd));
            YIOj = Guid.Empty;
            qIOY = "";
            YIO6 = true;
            cIOd = BEpX.FEph;
            NIOU = "";
            // The settings objects created here use NoAutoLoadValue, so building them reads
            // nothing. Values come in only through an explicit LoadSetting call.
            MIOs = new DIml.FIyz(BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(994190425 << 6 ^ -799955584 ^ BnLs.inLf.pn4Q.FnWl), "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching);
            jIOB = new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(1982361036 ^ 1833649527 ^ BnLs.inLf.pn4Q.qnWE), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
            QIOK = new YIyE.jIyj(BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(181262066 >> 3 ^ 2127690132 ^ BnLs.inLf.pn4Q.UnLk), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
            uIOO = "";
            IIO7 = DateTime.MinValue;
            iIO5 = BFLicenseCheckListEnum.CheckNothing;
            // uIO3 and jIOi use the cached load/save mode and are loaded only by the LoadSetting
            // calls further down. Because FEph mode returns before those calls, in that mode both
            // objects stay unloaded.
            uIO3 = new YIyE.jIyj(BFSettingModeEnum.Registry_LoadSaveCached, null, "", InH5.AnHh.KnQX(-655652143 << 5 ^ 2115281832 ^ BnLs.inLf.pn4Q.LnLm), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
            jIOi = new YIyE.jIyj(BFSettingModeEnum.Registry_LoadSaveCached, null, "", InH5.AnHh.KnQX(2039977383 ^ 278358301 ^ BnLs.inLf.pn4Q.lnWs), false, false, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching, BFSettingLoadValueInConstructorEnum.NoAutoLoadValue);
            // The global settings load here, in the defaults phase. It therefore runs even when
            // the duplicate-instance check below then throws.
            zIOy = LoadGlobalSettings();
            lIOm = "";
            NIO8 = new List<ES6.iSY>();
            XIOx = new pI31.fI3k(true, "");
            WIOo = new hIMT.TIMd<iEpQ>(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -742082258 ^ BnLs.inLf.pn4Q.TnW9), null, false);
            BIOG = new UIiP.GIiG(InH5.AnHh.KnQX(-706711971 ^ -2000620055 ^ BnLs.inLf.pn4Q.Vn44), null, false, true);
            lI7I = new pI31.fI3k(true, "");

            // A second construction while TIsX is set throws before any field beyond
            // the defaults above is touched. Temporary instances never set TIsX, so
            // they do not block a later main instance.
            if (TIsX != null)
            {
                throw new Exception(InH5.AnHh.KnQX(1640334930 ^ 1157001483 ^ BnLs.inLf.pn4Q.YnLz));
            }
            // This flag is set only once the duplicate check has passed, and before the launch
            // mode is stored.
            cIKq.Value = true;
            DIsv(launchMode);
            MainUiThread = mainUiThread;
            // A due time of 0 with an Infinite period makes TimerRoughCallback fire once, right
            // away, on a thread-pool thread. This call gives it no periodic repeats. The callback
            // may therefore run while the rest of the constructor is still executing.
            SIOI = new System.Threading.Timer(TimerRoughCallback, null, 0, Timeout.Infinite);
            // SEM_FAILCRITICALERRORS stops Windows from showing its critical-error message box for
            // this process. Such errors are returned to the calling code instead.
            BFNativeMethods.SetErrorMode(ElvoRio.BFNativeEnums.SetErrorModeFlagsEnum.SEM_FAILCRITICALERRORS);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -969596911 ^ BnLs.inLf.pn4Q.XnLw), false, BFLogLevelEnum.L1_Important);
            YIOj = oIjj.IIjI.sIjE(default(DateTime?));
            pIOE = GetRandomInt(1, 2147483646);
            NIOn = GetRandomUInt(1u, 4294967294u);
            // The current process ID is needed first, because the next call uses it to find the
            // launching user and writes that name into qIOY through its out parameter.
            VIOc = aIRq.lIRa.GetProcessIdCurrent();
            aIRq.lIRa.GetProcessLaunchedByUser(VIOc, out qIOY);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(2072922194 ^ 610371043 ^ BnLs.inLf.pn4Q.FnLq), false, BFLogLevelEnum.L1_Important);

            // The apartment check and its log line run only outside FEph and Helper, and only when
            // no UI thread was passed in. In that case the constructing thread is the one whose
            // apartment state matters.
            if (dIsF() != BEpX.FEph && dIsF() != BEpX.Helper && MainUiThread == null)
            {
                XI11.nI1k.CheckThreadApartmentForUI(InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -377796399 ^ BnLs.inLf.pn4Q.FnLq));
                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(873860987 ^ 1016229018 ^ BnLs.inLf.pn4Q.NnL8), Wma.tme.jmx(Thread.CurrentThread.GetApartmentState().ToString())), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            // The thread is renamed in Helper mode too; only FEph or a supplied UI thread skips
            // it.
            if (dIsF() != BEpX.FEph && MainUiThread == null)
            {
                XI11.nI1k.SetCurrentThreadName(InH5.AnHh.KnQX(-1857822558 ^ -1348785033 ^ BnLs.inLf.pn4Q.Sn4H));
            }
            // The instance is published before product and registry checks, so an exception below
            // still leaves TIsX set to this object.
            if (!isTemporaryInstance)
            {
                TIsX = this;
            }

            // A ProductID still at its default means no product was set. The licence is read only
            // to put the detected product name into the exception message, and construction fails
            // in every mode except FEph.
            if (dIsF() != BEpX.FEph && ProductID == default(BFProductID))
            {
                BFLicenceTools.ReadProductIDFromLicence(out string detectedProductName, out Guid detectedProductId);
                throw new Exception(string.Concat(InH5.AnHh.KnQX(2128409294 ^ 1740433801 ^ BnLs.inLf.pn4Q.cnWU), detectedProductName, InH5.AnHh.KnQX(-910786162 ^ -1496331504 ^ BnLs.inLf.pn4Q.anLK)));
            }
            // An empty array from zI77 is fatal outside FEph mode.
            if (dIsF() != BEpX.FEph && DirectNShell.Registry.DirectNShellRegistryTools.zI77().Length == 0)
            {
                throw new Exception(InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1263479482 ^ BnLs.inLf.pn4Q.InWD));
            }
            // The settings filename is computed in every mode, but an empty result stops
            // construction only outside FEph.
            lIOm = Globals.AppGlobals.GetSettingsFilename(ProductID, InH5.AnHh.KnQX(-680101930 << 1 ^ -941015192 ^ BnLs.inLf.pn4Q.lnWs));
            if (dIsF() != BEpX.FEph && lIOm.Length == 0)
            {
                throw new Exception(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1283096323 ^ BnLs.inLf.pn4Q.tnLM));
            }
            DirectNShell.Registry.DirectNShellRegistryTools.zI77();
            InitializeProductInfo();
            GetProductTitle();
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1844291292 ^ -1936252155 ^ BnLs.inLf.pn4Q.xnW0), false, BFLogLevelEnum.L1_Important);
            aIBS(productLogoSvg);
            // With this set, WinForms throws InvalidOperationException whenever a control is used
            // from a thread other than the one that created it. This holds with or without a
            // debugger attached. Helper mode leaves the framework setting unchanged.
            if (dIsF() != BEpX.Helper)
            {
                Control.CheckForIllegalCrossThreadCalls = true;
            }
            // FEph stops here. Nothing further down is created in that mode, including the helper
            // objects, SIBd, fIB2 and analyticsClient.
            if (dIsF() == BEpX.FEph)
            {
                exitRequested = false;
                return;
            }

            dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(-1213342038 ^ -174767572 ^ BnLs.inLf.pn4Q.hnWd), SystemTools.OSVersionInfo.GetCurrentVersion().ToString()), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            // Debug switches apply only to the CalroRel product and only when one of three
            // command-line switches is present. DebugSwitchesEnabled additionally needs one of two
            // further switches, so ApplyDebugSwitches can run while that flag stays false.
            if (ProductID == BFProductID.CalroRel)
            {
                if (CommandLineTools.CommandLineSwitches.HasSwitch(InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1011118445 ^ BnLs.inLf.pn4Q.znWL), false)
                    || CommandLineTools.CommandLineSwitches.HasSwitch(InH5.AnHh.KnQX(-655652143 << 5 ^ 600778100 ^ BnLs.inLf.pn4Q.Gn4D), false)
                    || CommandLineTools.CommandLineSwitches.HasSwitch(InH5.AnHh.KnQX(-1136824777 ^ -146352706 ^ BnLs.inLf.pn4Q.Bn4X), false))
                {
                    ApplyDebugSwitches();
                    if (CommandLineTools.CommandLineSwitches.HasSwitch(InH5.AnHh.KnQX(1641767670 ^ 1989190139 ^ BnLs.inLf.pn4Q.fn4x), false)
                        || CommandLineTools.CommandLineSwitches.HasSwitch(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 349106733 ^ BnLs.inLf.pn4Q.fn4x), false))
                    {
                        Globals.AppGlobals.DebugSwitchesEnabled = true;
                    }
                }
            }

            uIO3.LoadSetting();
            jIOi.LoadSetting();
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-997252079 << 5 ^ -1497821560 ^ BnLs.inLf.pn4Q.InWD), false, BFLogLevelEnum.L1_Important);
            // The delegate's enum result is passed through int and cast to BFLicenseCheckListEnum.
            // When no delegate is given, the raw value 1 is used instead, replacing the
            // CheckNothing default assigned earlier.
            iIO5 = (BFLicenseCheckListEnum)(getLicenseCheckList != null ? (int)getLicenseCheckList() : 1);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-93504250 ^ -920995004 ^ BnLs.inLf.pn4Q.VnWg), false, BFLogLevelEnum.L1_Important);
            if (dIsF() != BEpX.FEph)
            {
                // The outer condition already excludes FEph, so this guard is always true here.
                ErrorHandling.GlobalErrorHandler.SetupGlobalErrorHandler_AppDomain();
            }
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1064210425 ^ -889215663 ^ BnLs.inLf.pn4Q.RnLG), false, BFLogLevelEnum.L1_Important);

            // Logging setup, the process app ID, the desktop lock state and the window message are
            // skipped in Helper mode. Each of the three log flags maps to one boolean argument of
            // LoadLoggingEnabled.
            if (dIsF() != BEpX.FEph && dIsF() != BEpX.Helper)
            {
                BFDataFileHandlers.BFDataLogging.LoadLoggingEnabled(this, logFlags.HasFlag(BFLogFlagsEnum.ForceInternalStringRedirect), logFlags.HasFlag(BFLogFlagsEnum.ForceConsoleOutput), logFlags.HasFlag(BFLogFlagsEnum.ForceMachineLevelLogging));
                SYTETOR.WFj.TimerEnabled = BFDataFileHandlers.BFDataLogging.IsTimerEnabled;
                GarneNix.Lib.Windows.WinAppIds.SetCurrentProcessAppId(GarneNix.Lib.Windows.WinAppIds.BuildCurrentAppId());
                dITI.wITl.VITc(string.Concat(InH5.AnHh.KnQX(2072922194 ^ 1589526617 ^ BnLs.inLf.pn4Q.YnLz), GarneNix.Lib.Windows.WinAppIds.GetCurrentProcessAppId()), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                DesktopTools.DesktopState.SetIsDesktopLockedStateByLookingAtLockAppDONOTUSE(null);
                // RegisterWindowMessage returns the same message ID to every process that
                // registers the same string. Adding ProductID to the name gives each product its
                // own ID, shared by all of that product's processes.
                BIOT = gILf.rILN.RegisterWindowMessageWrapper(string.Concat(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -106611787 ^ BnLs.inLf.pn4Q.Gn4D), ProductID.ToString()), true);
            }

            eIKz.LogMethodStage(InH5.AnHh.KnQX(~-1914128872 ^ 2106685762 ^ BnLs.inLf.pn4Q.Fn4V), false, BFLogLevelEnum.L1_Important);
            // Each collaborator created here receives this instance, which is already in TIsX
            // unless it is temporary. Branding is loaded after them.
            iIs7(new yR9.wRA(this, scalingInfo));
            LIsa(new Wgb.ugP(this));
            kIsM(new aIRq.lIRa(this));
            hIsw(new wIdH.VIdr(propertyReplacementType));
            lIsm(aIvs.pIvf.Create(this, InH5.AnHh.KnQX(263086578 ^ 1913956933 ^ BnLs.inLf.pn4Q.Wn4G)));
            gIsb(new WindowHelper.WindowHandleCache());
            mIst(new dHj.dHI(this));
            kIso(new GarneNix.CommandLine.AppCommandLine(commandLineOverrideNonCommandAsCommand, ""));
            PIs5(new LI1q.HI1a());
            BrandingLoad(brandingId);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-385063868 ^ -977209429 ^ BnLs.inLf.pn4Q.knWf), false, BFLogLevelEnum.L1_Important);
            // Registering the provider makes Windows code pages such as 1252 available through
            // Encoding.GetEncoding on runtimes that do not include them by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // On .NET Framework the ANSI code page is Encoding.Default (the provider's own lookup of
            // it is a kernel32 call, which is not there under Mono).
            vIsB(Encoding.Default);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1382551077 ^ -1698005805 ^ BnLs.inLf.pn4Q.InWD), false, BFLogLevelEnum.L1_Important);
            // Advanced settings are applied before the Helper return, so helper processes get them
            // too.
            VEd.kE6.SetupAdvancedSettings(this, advancedSettings);
            // Helper mode ends here, without COM setup, visual styles, the reflection step, the
            // authentication check, assembly resolution or analytics.
            if (dIsF() == BEpX.Helper)
            {
                exitRequested = false;
                return;
            }

            Interop.ComSetup.SetupComIfNeeded();
            WIBj = new UIa5.hIah();
            qIBc = new IIaM.pIai(this);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1382551077 ^ -475050691 ^ BnLs.inLf.pn4Q.TnWW), false, BFLogLevelEnum.L1_Important);
            // In yepQ mode, registry auto-export runs first. Update filenames are then requested
            // twice for each launch-mode value, once for EXE and once for MSI, and the return
            // values are discarded.
            if (dIsF() == BEpX.yepQ)
            {
                zI7Z.RegistryExporter.AutoExportIfNeeded(this);
                foreach (BFUpdateCheckLaunchModeEnum updateCheckLaunchMode in EnumTools.EnumHelper<BFUpdateCheckLaunchModeEnum>.GetValues())
                {
                    dHj.dHI.GetUpdateFilename(this, true, true, updateCheckLaunchMode, BFDownloadFileTypeEnum.EXE, 0);
                    dHj.dHI.GetUpdateFilename(this, true, true, updateCheckLaunchMode, BFDownloadFileTypeEnum.MSI, 0);
                }
            }

            eIKz.LogMethodStage(InH5.AnHh.KnQX(-910786162 ^ -1078753243 ^ BnLs.inLf.pn4Q.Rn47), false, BFLogLevelEnum.L1_Important);
            // These calls must come before any window is created.
            // SetCompatibleTextRenderingDefault throws InvalidOperationException once the
            // application has made its first window.
            SetHighDpiModePerMonitorV2();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1286345664 >> 1 ^ -258662168 ^ BnLs.inLf.pn4Q.Tn48), false, BFLogLevelEnum.L1_Important);
            // Each ?? throw turns a missing assembly, type or field into an exception. The catch
            // logs that exception, so a failed lookup never stops construction; only a successful
            // lookup sets the non-public static field to false.
            try
            {
                Assembly assembly = Assembly.Load(InH5.AnHh.KnQX(-1409282273 ^ -1993341818 ^ BnLs.inLf.pn4Q.YnLz)) ?? throw new Exception(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1728613336 ^ BnLs.inLf.pn4Q.FnLq));
                Type type = assembly.GetType(InH5.AnHh.KnQX(-1373617747 ^ -1553105923 ^ BnLs.inLf.pn4Q.Nn4J)) ?? throw new Exception(InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1348478286 ^ BnLs.inLf.pn4Q.Yn4z));
                FieldInfo field = type.GetField(InH5.AnHh.KnQX(921100232 ^ 93411956 ^ BnLs.inLf.pn4Q.VnWg), BindingFlags.Static | BindingFlags.NonPublic) ?? throw new Exception(InH5.AnHh.KnQX(2047571219 ^ 1597734774 ^ BnLs.inLf.pn4Q.YnLz));
                field.SetValue(null, false);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-(931778163) ^ -2031196429 ^ BnLs.inLf.pn4Q.Qn4F), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            eIKz.LogMethodStage(InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 1612749356 ^ BnLs.inLf.pn4Q.lnWs), false, BFLogLevelEnum.L1_Important);

            // The inner check runs only when saved authenticated data is valid and its string ends
            // with the given suffix. A matching command run without high integrity is logged as a
            // failure and reported in a message box, but construction still continues.
            if (TcT.zcX.HasValidAuthenticatedDataSaved && qMW.QM4.EndsWithOrdinalIgnoreCase(TcT.zcX.WcD(), new string[] { InH5.AnHh.KnQX(263086578 ^ 829773373 ^ BnLs.inLf.pn4Q.Sn4H) }))
            {
                try
                {
                    if (qMW.QM4.EqualsOrdinalIgnoreCase(CommandLineTools.CommandLineSwitches.GetCommand(), new string[] { InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 383152926 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(693565282 ^ 1447977171 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(2039977383 ^ 110035516 ^ BnLs.inLf.pn4Q.xn4y) })
                        && Security.ProcessSecurity.GetProcessIntegrityLevel() != BFProcessIntegrityLevelEnum.High)
                    {
                        dITI.wITl.VITc(InH5.AnHh.KnQX(1114268477 << 6 ^ -451709618 ^ BnLs.inLf.pn4Q.UnLk), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                        MessageBox.Show(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1122002698 ^ BnLs.inLf.pn4Q.Wn4G), GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1446239431 ^ BnLs.inLf.pn4Q.An4g), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                }
            }

            // Packaged deployments only log a warning. Unpackaged ones also hook
            // CurrentDomain_AssemblyResolve, so assembly loads that fail afterwards go to that
            // handler.
            if (Deployment.DeploymentInfo.Current.IsPackaged())
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1988732321 << 6 ^ -1427181077 ^ BnLs.inLf.pn4Q.NnL8), null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
            }
            else
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1114268477 << 6 ^ -1540967224 ^ BnLs.inLf.pn4Q.Gn4D), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            }
            BFDataFileHandlers.BFDataLogging.RunIfNeeded(this);
            eIKz.LogMethodStage(InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1702348418 ^ BnLs.inLf.pn4Q.Wn4R), false, BFLogLevelEnum.L1_Important);

            // When this lookup on gIsx() returns true, only a log line is written and SIBd stays
            // unset.
            if (gIsx().KD7(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 425756864 ^ BnLs.inLf.pn4Q.anLi), false))
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1373617747 ^ -668643406 ^ BnLs.inLf.pn4Q.Rn47), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            else
            {
                SIBd = new eEp9(this);
            }
            // fIB2 is created only in yepQ mode and stays null in the remaining modes past Helper.
            if (dIsF() == BEpX.yepQ)
            {
                fIB2 = new mITB.pITs(this);
            }
            // The analytics client gets the system-data callback and a flag that is true only in
            // yepQ mode.
            analyticsClient = new ElvoRio.Analytics.CountlyClient(this, LogAnalytics_GetSystemData, dIsF() == BEpX.yepQ);
            exitRequested = false;
            eIKz.LogMethodStage(InH5.AnHh.KnQX(-1387356864 ^ -697747659 ^ BnLs.inLf.pn4Q.rnWv), false, BFLogLevelEnum.L1_Important);
        }
    }
}
