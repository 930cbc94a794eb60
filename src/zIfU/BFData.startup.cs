namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The product this startup object runs (read once at construction through pIsl).</summary>
        public ElvoRio.BFPublicEnums.BFProductID ProductID => MIK8;

        /// <summary>The licence state id that pIsl read with the product id.</summary>
        public static Guid LicenceStateGuidCurrent
        {
            get => xIKV;
            private set => xIKV = value;
        }

        /// <summary>
        /// Reads the product id while the cached id is still the default; if the read itself gives
        /// the default, it is read again on the next call.
        /// </summary>
        public static ElvoRio.BFPublicEnums.BFProductID pIsl()
        {
            if (EIKt == default(ElvoRio.BFPublicEnums.BFProductID))
            {
                EIKt = BFLicenceTools.ReadProductIDFromLicence(out _, out Guid licenceStateGuid);
                LicenceStateGuidCurrent = licenceStateGuid;
            }
            return EIKt;
        }

        /// <summary>
        /// The program's settings name (QIBC: the name of its settings, log files, instance
        /// mutex and auto-start value): the product's name without spaces.
        /// </summary>
        private string LoadGlobalSettings()
        {
            return mINw.rIN1.iIfc(MIK8, "", false);
        }

        /// <summary>Sets the product's file names (KIfQ) for this run.</summary>
        private void InitializeProductInfo()
        {
            KIfQ();
        }

        /// <summary>The title a message box of the startup object carries: the program's display name (MIBA).</summary>
        private string GetProductTitle()
        {
            return MIBA();
        }

        /// <summary>The debug switches turn on detailed logging.</summary>
        private void ApplyDebugSwitches()
        {
            dITI.wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
            dITI.wITl.VITc("Debug switches: detailed logging on", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
        }

        /// <summary>
        /// Loads branding from the branding file once. Without the file, or with branding already
        /// loaded, nothing changes. The file's values are encrypted with the maker's product keys,
        /// which this build does not have, so a branding file is logged as unreadable and no
        /// branding is set.
        /// </summary>
        private void BrandingLoadWorker(string filename)
        {
            try
            {
                if (QIf5())
                {
                    return;
                }
                if (!File.Exists(filename))
                {
                    return;
                }
                throw new Exception("Branding file can't be read without the product keys: " + filename);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                SetBrandingID(Guid.Empty);
            }
        }

        /// <summary>
        /// The id of the program's notification-area icon, by which the shell keeps the icon's
        /// place and settings; read from the program's settings (Guid.Empty when none is kept).
        /// </summary>
        private Guid LIfP()
        {
            return G9H.L9r.M9R(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "TrayIconGuid", false));
        }

        /// <summary>True while the program runs on a pro trial (jIOJ, as the licence check set it).</summary>
        public bool XIKI()
        {
            return jIOJ == ElvoRio.BFPublicEnums.BFLicenseProEnum.ProTrial;
        }

        /// <summary>Guards the subscriber lists of the events below.</summary>
        private readonly object eventsLock = new object();

        /// <summary>
        /// Raised when the theme, the language or the DPI changed
        /// (RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY): each form and native window
        /// rescales and redraws. Subscribing is safe from any thread.
        /// </summary>
        public event UTv.xTF.KEiY fIKC
        {
            add { lock (eventsLock) { WIKp += value; } }
            remove { lock (eventsLock) { WIKp -= value; } }
        }

        /// <summary>Raised when the monitors changed (RaiseMonitorsChangedEventUITHREADONLY); each form re-themes and rescales as for fIKC.</summary>
        public event UTv.xTF.KEiY WIK9
        {
            add { lock (eventsLock) { OIKe += value; } }
            remove { lock (eventsLock) { OIKe -= value; } }
        }
    }
}
