/*
 * Settings tab page that shows the current license key, its type and its expiry. Its buttons paste
 * a key, revert to the free version, restore a stored trial key, request a trial, buy, or load
 * licenses online. HandlerPageSelected fills captions from localized strings and shows or hides
 * buttons according to the license state reported by qngO(). Every button that changes the key
 * ends in ValidateLicenseKeyAndShowErrors, which cleans, validates and stores the key. The
 * handlers then invoke the optional Vb0 callback and re-run all tab load and page-selected methods
 * so the page shows the new state. Exceptions are logged through dITI.wITl.VITc and not rethrown.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BFClientTools.BFPublicEnums;
using Microsoft.Win32;

namespace CalroRel
{
    /// <summary>
    /// Tab page bound to the license state held by qngO(); the key text box is the single input
    /// that validation reads and rewrites.
    /// </summary>
    public class Tab_License : mjbn.LjbE.zngW
    {
        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected ujYt.djYV btRestoreTrialBASE;
        protected ujYt.djYV btBuyBASE;
        protected ujYt.djYV btRequestTrialBASE;
        protected ujYt.djYV btLoadLicenseOnlineBASE;
        protected ujYt.djYV btSetFreeBASE;
        protected Fjug.EjuS gbLicenseResellerBASE;
        protected xjNQ.PjNH lbMoreInformation;
        protected ujYt.djYV btPasteLicenseBASE;
        protected oEd7.BFTextBox lbLicenseExpirationDateText;
        protected oEd7.BFTextBox lbLicenseType;
        /// <summary>
        /// Holds the key text. The designer makes it read-only, so its content comes from the
        /// stored key, the clipboard, a restored trial key, or clearing.
        /// </summary>
        public pE6K.xE6B tbrtLicenseKeyText;
        protected Hj9d.Nj96 lbLicenseExpires;
        protected Hj9d.Nj96 lbLicenseDateLabel;
        protected Hj9d.Nj96 lbVersionTextBase;
        /// <summary>
        /// Shared static reference returned by GetInstance and tested by IsInstanceNull.
        /// </summary>
        internal static Tab_License instance;

        #region Constructor and Destructor

        /// <summary>
        /// Builds the controls only; Rngm is not set here.
        /// </summary>
        public Tab_License()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The id is kept in Rngm and later passed to the message helpers TIS2.GISD and TIS2.NIS0.
        /// </summary>
        public Tab_License(LinkTagID calrorel_ID)
        {
            InitializeComponent();

            Rngm = calrorel_ID;
        }

        #endregion

        #region Public Getters and Setters
        /// <summary>
        /// Evaluated on every read; nothing is cached in this class.
        /// </summary>
        public override TIkc.AIkn MnhI
        {
            get { return EIkN.lIkR.VEPp.LEPe(); }
        }

        /// <summary>
        /// Localization key used for the tab's caption.
        /// </summary>
        public override object PageTextLangKey
        {
            get { return ijx.Vj8.Key.BFFormSettings_Controls_tabLicense; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The tab is hidden when the "calrorel.license" permission is not allowed.
        /// </summary>
        public override bool HandlerIsTabNeeded()
        {
            if (!s6w.q61.IsAllowed(qngO(), "calrorel.license", "license information", ""))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on every load, not only the first. It adds a 200px branding logo in the
        /// bottom-right corner, offset 16 by 16, and registers the returned control with
        /// AddUnscaledControlToControlScalingCache.
        /// </summary>
        public override void HandlerOnLoadCalledRepeatable()
        {
            try
            {
                ingJ().AddUnscaledControlToControlScalingCache(qngO().BrandingAddLogoControl(this, ClientSize, BFBrandingLogoModeEnum.Size200px, BFBrandingLogoCornerEnum.BottomRight, 16, 16, Color.Transparent, Color.Transparent));
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the page still loads without the logo.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Reports FreeVersion when the stored key is empty and NA for any non-empty key. For
        /// example, LicenseKey "" gives FreeVersion.
        /// </summary>
        public override AEn9.nEnA.GnF5 HandlerFeatureInUseCheck()
        {
            AEn9.nEnA.GnF5 feature;
            try
            {
                if (qngO().LicenseKey.Length == 0)
                {
                    feature = AEn9.nEnA.GnF5.FreeVersion;
                }
                else
                {
                    feature = AEn9.nEnA.GnF5.NA;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // When the key cannot be read, the page is treated as free.
                feature = AEn9.nEnA.GnF5.FreeVersion;
            }
            return feature;
        }

        /// <summary>
        /// Refreshes every caption, then sets values and visibility in stages: first by licensed or
        /// free state, then by pIKE(), and last by the TIB8() lock, which overrides earlier
        /// settings.
        /// </summary>
        public override void HandlerPageSelected()
        {
            try
            {
                // Captions are reloaded from bIs1().OIdD on each selection and replace the
                // placeholder texts set in InitializeComponent.
                lbVersionTextBase.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_lblLicenseKey);
                lbLicenseDateLabel.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_lblLicenseTo);
                lbLicenseExpires.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_lblLicenseExpires);
                btLoadLicenseOnlineBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseLoadOnline);
                btPasteLicenseBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicensePasteFromClipboard);
                btSetFreeBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseChangeToFree);
                btRestoreTrialBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRestoreTrial);
                btRequestTrialBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial);
                btBuyBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormUpdateInvalidLicense_btnBuyNow);
                gbLicenseResellerBASE.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_gbLicenseReseller);
                // The box is reset to the stored key, so unsaved text from an earlier visit is
                // discarded.
                tbrtLicenseKeyText.Text = qngO().LicenseKey;

                // QIBz() true is the licensed state; ValidateLicenseKeyAndShowErrors treats its
                // negation as free.
                if (qngO().QIBz())
                {
                    // The uIOO text is shown when it is non-empty; otherwise the fallback text
                    // from bIs1().tIdi() is shown.
                    if (qngO().uIOO.Length != 0)
                    {
                        lbLicenseType.Text = qngO().uIOO;
                    }
                    else
                    {
                        lbLicenseType.Text = qngO().bIs1().tIdi();
                    }

                    // An expiry whose date equals jIXv.AIXF.EIXf's date means no expiry. The text
                    // is set to the localized "Never", but both the date box and its label are
                    // hidden.
                    if (qngO().IIO7.Date == jIXv.AIXF.EIXf.Date)
                    {
                        lbLicenseExpirationDateText.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.Words_Never);
                        lbLicenseExpirationDateText.Visible = false;
                        lbLicenseExpires.Visible = false;
                    }
                    else
                    {
                        // Formatted with the invariant culture, so the date reads the same in
                        // every UI language.
                        lbLicenseExpirationDateText.Text = qngO().IIO7.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        lbLicenseExpirationDateText.Visible = true;
                        lbLicenseExpires.Visible = true;
                    }

                    // The revert-to-free button is hidden and disabled when wIf7() equals
                    // AppConstants.xdm.
                    if (qngO().wIf7() == Jd3.AppConstants.xdm)
                    {
                        btSetFreeBASE.Enabled = false;
                        btSetFreeBASE.Visible = false;
                    }
                    else
                    {
                        btSetFreeBASE.Enabled = true;
                        btSetFreeBASE.Visible = true;
                    }

                    // Restoring a trial is not offered while a license is active.
                    btRestoreTrialBASE.Enabled = false;
                    btRestoreTrialBASE.Visible = false;
                }
                else
                {
                    // Free state: fixed free-version text, hidden expiry fields and no
                    // revert-to-free button.
                    lbLicenseType.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_FreeVersion);
                    lbLicenseExpirationDateText.Text = qngO().bIs1().OIdD(ijx.Vj8.Key.Words_Never);
                    lbLicenseExpirationDateText.Visible = false;
                    lbLicenseExpires.Visible = false;

                    btSetFreeBASE.Enabled = false;
                    btSetFreeBASE.Visible = false;

                    // An empty result means no usable stored trial key, so the restore button is
                    // hidden.
                    string trialkey = GetTheOtherTrialLicenceString();
                    btRestoreTrialBASE.Enabled = trialkey.Length > 0;
                    btRestoreTrialBASE.Visible = trialkey.Length > 0;
                }

                // Request-trial and buy are shown together and only while pIKE() is false.
                btRequestTrialBASE.Enabled = !qngO().pIKE();
                btRequestTrialBASE.Visible = !qngO().pIKE();
                btBuyBASE.Enabled = !qngO().pIKE();
                btBuyBASE.Visible = !qngO().pIKE();

                // Runs after the branches above, so a lock disables the key box and every
                // key-changing button whatever was set before. The load-online button is not
                // touched.
                if (qngO().TIB8())
                {
                    tbrtLicenseKeyText.Enabled = false;
                    btPasteLicenseBASE.Enabled = false;
                    btSetFreeBASE.Enabled = false;
                    btRequestTrialBASE.Enabled = false;
                    btBuyBASE.Enabled = false;
                    btRestoreTrialBASE.Enabled = false;
                    btRestoreTrialBASE.Visible = false;
                }

                // The reseller box appears only when WIfK() is true and WIfM() is false.
                gbLicenseResellerBASE.Visible = qngO().WIfK() && !qngO().WIfM();
                lbMoreInformation.Text = qngO().sIfw();
                lbMoreInformation.jjf6 = qngO().BrandingLogoAboutURL;

                // Passing false keeps validation from triggering the theme, language and DPI
                // refresh while the page is being selected.
                ValidateLicenseKeyAndShowErrors(false);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// The box text is replaced only when gLZ() reports clipboard data. Without it, the current
        /// text is revalidated unchanged.
        /// </summary>
        private void btnRTLicenseKeyPasteBASE_Click(object sender, EventArgs e)
        {
            try
            {
                if (SLi.IL3.gLZ())
                {
                    tbrtLicenseKeyText.Text = SLi.IL3.GetClipboardDataText();
                }

                // Passing true makes the finally block of ValidateLicenseKeyAndShowErrors run the
                // theme, language and DPI refresh.
                ValidateLicenseKeyAndShowErrors(true);

                // Vb0 may be null; it is read into a local once and invoked only when set.
                UTv.xTF.KEiY reload = Vng5().Vb0;
                reload?.Invoke();

                // Load methods run before the page-selected method so this page re-reads the state
                // they refresh.
                Tngi().RunAllTabPageOnLoadMethods();
                Tngi().RunCurrentPageSelectedMethod();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // Besides logging, shows a blocking message built from bIs1().tIdi(), a fixed text
                // and the text ExceptionHelper.Es9 returns for the exception.
                PISU.TIS2.NIS0(qngO(), Rngm, ingJ(), BFMessageBlockModeEnum.Block, qngO().bIs1().tIdi() + InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 1982803293 ^ BnLs.inLf.pn4Q.RnLJ) + Melvorix.ExceptionHelper.Es9(ex, true, true, true, 0), BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// XIKI() selects which of two localized confirmation prompts is shown. Confirming clears
        /// the box and writes a string value under CurrentUser at the zI77() path.
        /// </summary>
        private void btnRTLicenseKeyFreeBASE_Click(object sender, EventArgs e)
        {
            try
            {
                if (qngO().XIKI())
                {
                    if (xISJ.MIS7.Show(qngO(), ingJ(), LinkTagID.NULL, qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_ChangeToFreeFromTrialPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                    {
                        // An empty box sends ValidateLicenseKeyAndShowErrors down its removal
                        // path, which stores an empty key.
                        tbrtLicenseKeyText.Text = "";
                        DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 212063095 ^ BnLs.inLf.pn4Q.LnL5), (object)InH5.AnHh.KnQX(1641767670 ^ 1186089975 ^ BnLs.inLf.pn4Q.wn4j), RegistryValueKind.String);
                    }
                }
                else
                {
                    if (xISJ.MIS7.Show(qngO(), ingJ(), LinkTagID.NULL, qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_ChangeToFreeFromPaidPrompt), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                    {
                        tbrtLicenseKeyText.Text = "";
                        DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -393656342 ^ BnLs.inLf.pn4Q.Rn47), (object)InH5.AnHh.KnQX(1982361036 ^ 1429989782 ^ BnLs.inLf.pn4Q.Pn46), RegistryValueKind.String);
                    }
                }

                // Runs even when the prompt was declined; the unchanged text is then just
                // revalidated.
                ValidateLicenseKeyAndShowErrors(true);

                UTv.xTF.KEiY reload = Vng5().Vb0;
                reload?.Invoke();

                Tngi().RunAllTabPageOnLoadMethods();
                Tngi().RunCurrentPageSelectedMethod();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this call has no try/catch. FocusOnlineLoginControl is passed
        /// as the callback.
        /// </summary>
        private void btnLoadLicenseOnlineBASE_Click(object sender, EventArgs e)
        {
            Tngi().gjb6<wz4.BzL>().Vz7.ShowMyLicensesWindow(false, new UTv.xTF.KEiY(Vng5().FocusOnlineLoginControl));
        }

        /// <summary>
        /// The button caption is passed through qMW.QM4.OMi with "|" and an empty string. It is
        /// used as the title and, framed with " - " + MIBA() + " - ", as the subject. The window's
        /// topmost state follows ingJ().IsWindowTopMost.
        /// </summary>
        private void btnRTLicenseKeyRequestTrialBASE_Click(object sender, EventArgs e)
        {
            try
            {
                won.GoE.ShowSupportRequest_GeneralSubmissionMode(qngO(), ingJ(), qMW.QM4.OMi(qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial), "|", "", false),
                    " - " + qngO().MIBA() + " - " + qMW.QM4.OMi(qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Controls_btnLicenseKeyRequestTrial), "|", "", false),
                    qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LicenseKeyRequestTrialMessage), qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_LicenseKeyRequestTrialDescription), null, "", ingJ().IsWindowTopMost);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Opens the link tag resolved for the current ProductID through SafeOpenUrl.
        /// </summary>
        private void btnRTLicenseKeyBuyBASE_Click(object sender, EventArgs e)
        {
            try
            {
                uIt5.WIth.SafeOpenUrl(qngO(), uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(qngO().ProductID, InH5.AnHh.KnQX(-335452966 ^ -1734746852 ^ BnLs.inLf.pn4Q.tnLM)));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Looks up the stored trial key again at click time. When none is found, nothing is
        /// validated or reloaded.
        /// </summary>
        private void btnRTLicenseKeyRestoreTrialBASE_Click(object sender, EventArgs e)
        {
            try
            {
                string realpath = GetTheOtherTrialLicenceString();

                if (realpath.Length > 0)
                {
                    // Puts the key in the box, then follows the same validate, callback and reload
                    // sequence as the paste handler.
                    tbrtLicenseKeyText.Text = realpath;

                    ValidateLicenseKeyAndShowErrors(true);

                    UTv.xTF.KEiY reload = Vng5().Vb0;
                    reload?.Invoke();

                    Tngi().RunAllTabPageOnLoadMethods();
                    Tngi().RunCurrentPageSelectedMethod();
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Cleans, validates and stores the key in the box, showing messages on the way. Its
        /// argument only controls the refresh run in the finally block.
        /// </summary>
        internal void ValidateLicenseKeyAndShowErrors(bool callThemeOrLanguageOrDpiChangedAfter)
        {
            try
            {
                // The free state is captured before the key changes; it later decides whether a
                // settings backup is offered.
                bool wasFree = !qngO().QIBz();

                // Cleaning is skipped while locked, so the text is used as it stands.
                if (!qngO().TIB8())
                {
                    tbrtLicenseKeyText.Text = jIXv.AIXF.LicenseKeyClean(tbrtLicenseKeyText.Text);
                }

                // Empty text means the key is being removed.
                if (tbrtLicenseKeyText.Text.Length == 0)
                {
                    bool removed = false;

                    // Only a change from a stored non-empty key counts as removal. For example,
                    // stored "ABC" and an empty box save the downgrade backup and show the removed
                    // message; a stored "" shows nothing.
                    if (!qMW.QM4.EqualsOrdinal(tbrtLicenseKeyText.Text, qngO().LicenseKey))
                    {
                        qngO().LicenseKeyDowngradeBackupSettings();

                        PISU.TIS2.GISD(qngO(), Rngm, true, BFMessageModeEnum.Info, ingJ(), BFMessageBlockModeEnum.Block, qngO().bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_LicenseProcessRemoved), BFMessageFocusModeEnum.DoNothing);

                        removed = true;
                    }

                    // The empty key is stored even when it was already empty, then tnuD() runs.
                    qngO().LicenseKeySet("", InH5.AnHh.KnQX(-246794088 ^ -1899743302 ^ BnLs.inLf.pn4Q.UnLk));
                    Vng5().tnuD();

                    // The secondary taskbar is switched back on only for CalroRel and only
                    // when a key was really removed.
                    if (removed && qngO().ProductID == BFProductID.CalroRel)
                    {
                        AIkK.CIkB.SetWindowsSecondaryTaskbarEnabled(true);
                    }
                    // Returns early; the finally block still runs.
                    return;
                }

                string tempsetting;
                string edition;
                DateTime licensecreationdate;
                BFLicenseKeyVersionEnum version;
                BFLicenseKeyTypeEnum keytype;
                Guid licensegroupguid;
                bool resellergenerated;
                BFLicenseKeyStatusEnum testresult;
                BFLicenseProEnum islicenseprolifetime;

                // The trimmed text is validated. On success, tempsetting receives the key that
                // will be stored and the creation date feeds the info message.
                if (!jIXv.AIXF.LicenseValidateDESKTOPONLY(qngO(), tbrtLicenseKeyText.Text.Trim(), true, qngO().iIO5, out tempsetting, out edition, out licensecreationdate, out version, out keytype, out licensegroupguid, out resellergenerated, out testresult, out islicenseprolifetime))
                {
                    // On failure the invalid-license message is shown and this page is selected.
                    // The box is reset to the stored key and selected. Nothing is stored.
                    qngO().ShowInvalidLicenseMessage(ingJ(), testresult, islicenseprolifetime, null, null, InH5.AnHh.KnQX(-655652143 << 5 ^ 1079480004 ^ BnLs.inLf.pn4Q.Vn44));

                    Tngi().SelectPage(this);
                    tbrtLicenseKeyText.Text = qngO().LicenseKey;
                    tbrtLicenseKeyText.Focus();
                    tbrtLicenseKeyText.SelectAll();
                    return;
                }

                // The box shows the key returned by validation, not the raw input.
                tbrtLicenseKeyText.Text = tempsetting;

                // An info message is shown only for a key that differs from the stored one and
                // only when not locked. mO0 or GIXH on the creation date selects the pro text;
                // otherwise the product-specific trial text is formatted with that date.
                if (!qngO().TIB8() && !tbrtLicenseKeyText.Text.Equals(qngO().LicenseKey, StringComparison.Ordinal))
                {
                    if (jOF.UOg.mO0(licensecreationdate) || jIXv.AIXF.GIXH(licensecreationdate))
                    {
                        PISU.TIS2.GISD(qngO(), Rngm, true, BFMessageModeEnum.Info, ingJ(), BFMessageBlockModeEnum.Block, qngO().bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_LicenseProcessPro), BFMessageFocusModeEnum.DoNothing);
                    }
                    else
                    {
                        string trialtext = qngO().bIs1().jIdC(ijx.Vj8.KeyProductSpecific.LicenseValidate_Strings_LicenseProcessTrial, qngO().ProductID);
                        PISU.TIS2.GISD(qngO(), Rngm, true, BFMessageModeEnum.Info, ingJ(), BFMessageBlockModeEnum.Block, AIdU.zId2.DIdg(trialtext, out edition, new object[] { licensecreationdate }), BFMessageFocusModeEnum.DoNothing);
                    }
                }

                // The validated key is stored, then tnuD() runs, matching the removal path.
                qngO().LicenseKeySet(tbrtLicenseKeyText.Text, InH5.AnHh.KnQX(-1107516937 ^ -448388503 ^ BnLs.inLf.pn4Q.XnLw));
                Vng5().tnuD();

                // The backup offer applies only to a change from free to licensed while not
                // locked.
                if (!wasFree || qngO().TIB8())
                {
                    return;
                }

                // The backup path comes from RegistryExporter. When sIcU reports the file absent,
                // nothing is offered.
                string backupPath = bIcc.lIcn.Combine(zI7Z.RegistryExporter.cI7y(qngO()), zI7Z.RegistryExporter.sI7k());
                if (!bIcc.lIcn.sIcU(backupPath, false))
                {
                    return;
                }

                // The qIdZ() text stands in when the backup date is unknown (DateTime.MinValue).
                string daysText = qngO().bIs1().qIdZ();
                DateTime backupDate = bIcc.lIcn.mIcr(backupPath);
                if (backupDate != DateTime.MinValue)
                {
                    // Age in days from UTC now, such as 2.5. A date in the future would give a
                    // negative age, so it is clamped to 0.
                    double days = DateTime.UtcNow.Subtract(backupDate).TotalDays;
                    if (days < 0d)
                    {
                        days = 0d;
                    }
                    daysText = days.ToString(InH5.AnHh.KnQX(~-1914128872 ^ 707812712 ^ BnLs.inLf.pn4Q.Xn4b));
                }

                // Only after the user confirms are settings restored from the backup, with the
                // newly stored key passed along.
                if (xISJ.MIS7.Show(qngO(), ingJ(), LinkTagID.NULL, qngO().bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_RevertRTLicenseToDefaultTrialFromRTPrompt, daysText), BFMessageFocusModeEnum.DoNothing, null, BFMessageModeEnum.Question))
                {
                    Vng5().RestoreSettingsFromFileUITHREADONLY(backupPath, tbrtLicenseKeyText.Text);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                // Runs after success, early return or exception alike.
                if (callThemeOrLanguageOrDpiChangedAfter)
                {
                    Vng5().ThemeOrLanguageOrDpiChangedUITHREADONLY(BFMonitorScale);
                }
            }
        }

        /// <summary>
        /// Returns a valid stored trial key, or "" when the registry value check is true, the file
        /// is absent, unreadable or empty, or the key is not Valid.
        /// </summary>
        private string GetTheOtherTrialLicenceString()
        {
            // When EI7u returns true for this CurrentUser value, no key is offered.
            if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "K0Tdk0lverFreeKey5", false, true))
            {
                return "";
            }

            // The key file path comes from hIXh.aIXJ.tIX5.
            string tempkey = hIXh.aIXJ.tIX5(qngO(), true);
            if (!bIcc.lIcn.sIcU(tempkey, false))
            {
                return "";
            }

            string mydatatext;
            if (!bIcc.lIcn.ReadAllText(tempkey, System.Text.Encoding.UTF8, out mydatatext))
            {
                return "";
            }

            if (mydatatext.Length == 0)
            {
                return "";
            }

            string licensekey;
            string edition;
            DateTime licensecreationdate;
            BFLicenseKeyVersionEnum version;
            BFLicenseKeyTypeEnum keytype;
            Guid licensegroupguid;
            bool resellergenerated;
            BFLicenseKeyStatusEnum testresult;
            BFLicenseProEnum islicenseprolifetime;
            // The return value is ignored; only a testresult of Valid lets the normalized
            // licensekey through.
            jIXv.AIXF.LicenseValidateDESKTOPONLY(qngO(), mydatatext, false, BFLicenseCheckListEnum.CheckLists, out licensekey, out edition, out licensecreationdate, out version, out keytype, out licensegroupguid, out resellergenerated, out testresult, out islicenseprolifetime);

            if (testresult == BFLicenseKeyStatusEnum.Valid)
            {
                return licensekey;
            }
            return "";
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Owned components are disposed only on explicit disposal; the base class is disposed in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                {
                    if (components != null) components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Restore-trial and revert-to-free share one position, and HandlerPageSelected shows at
        /// most one of them. Request-trial and buy share another position and are always shown or
        /// hidden together.
        /// </summary>
        private void InitializeComponent()
        {
            btRestoreTrialBASE = new ujYt.djYV();
            btBuyBASE = new ujYt.djYV();
            btRequestTrialBASE = new ujYt.djYV();
            btLoadLicenseOnlineBASE = new ujYt.djYV();
            btSetFreeBASE = new ujYt.djYV();
            gbLicenseResellerBASE = new Fjug.EjuS();
            lbMoreInformation = new xjNQ.PjNH();
            btPasteLicenseBASE = new ujYt.djYV();
            lbLicenseExpirationDateText = new oEd7.BFTextBox();
            lbLicenseType = new oEd7.BFTextBox();
            tbrtLicenseKeyText = new pE6K.xE6B();
            lbLicenseExpires = new Hj9d.Nj96();
            lbLicenseDateLabel = new Hj9d.Nj96();
            lbVersionTextBase = new Hj9d.Nj96();
            gbLicenseResellerBASE.SuspendLayout();
            SuspendLayout();

            btRestoreTrialBASE.Location = new Point(8, 232);
            btRestoreTrialBASE.Name = InH5.AnHh.KnQX(-1382551077 ^ -1160150204 ^ BnLs.inLf.pn4Q.fn4x);
            btRestoreTrialBASE.Size = new Size(280, 24);
            btRestoreTrialBASE.TabIndex = 35;
            btRestoreTrialBASE.Text = InH5.AnHh.KnQX(1901625209 >> 3 ^ 1632710723 ^ BnLs.inLf.pn4Q.anLK);
            btRestoreTrialBASE.Click += new EventHandler(btnRTLicenseKeyRestoreTrialBASE_Click);

            btBuyBASE.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btBuyBASE.Location = new Point(512, 232);
            btBuyBASE.Name = InH5.AnHh.KnQX(-1373617747 ^ -1499304258 ^ BnLs.inLf.pn4Q.NnL8);
            btBuyBASE.Size = new Size(280, 24);
            btBuyBASE.TabIndex = 37;
            btBuyBASE.Text = InH5.AnHh.KnQX(-189008690 ^ -304250245 ^ BnLs.inLf.pn4Q.cnWU);
            btBuyBASE.Click += new EventHandler(btnRTLicenseKeyBuyBASE_Click);

            btRequestTrialBASE.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btRequestTrialBASE.Location = new Point(512, 232);
            btRequestTrialBASE.Name = InH5.AnHh.KnQX(2128409294 ^ 1080508294 ^ BnLs.inLf.pn4Q.Gn4D);
            btRequestTrialBASE.Size = new Size(280, 24);
            btRequestTrialBASE.TabIndex = 42;
            btRequestTrialBASE.Text = InH5.AnHh.KnQX(-1093591618 ^ -420074563 ^ BnLs.inLf.pn4Q.Xn4b);
            btRequestTrialBASE.Click += new EventHandler(btnRTLicenseKeyRequestTrialBASE_Click);

            btLoadLicenseOnlineBASE.Location = new Point(8, 200);
            btLoadLicenseOnlineBASE.Name = InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1535577155 ^ BnLs.inLf.pn4Q.LnLm);
            btLoadLicenseOnlineBASE.Size = new Size(280, 24);
            btLoadLicenseOnlineBASE.TabIndex = 33;
            btLoadLicenseOnlineBASE.Text = InH5.AnHh.KnQX(-1382551077 ^ -181579587 ^ BnLs.inLf.pn4Q.XnLw);
            btLoadLicenseOnlineBASE.Click += new EventHandler(btnLoadLicenseOnlineBASE_Click);

            btSetFreeBASE.Location = new Point(8, 232);
            btSetFreeBASE.Name = InH5.AnHh.KnQX(-1213342038 ^ -724670414 ^ BnLs.inLf.pn4Q.LnLm);
            btSetFreeBASE.Size = new Size(280, 24);
            btSetFreeBASE.TabIndex = 34;
            btSetFreeBASE.Text = InH5.AnHh.KnQX(590266369 ^ 1448458065 ^ BnLs.inLf.pn4Q.cn4i);
            btSetFreeBASE.Click += new EventHandler(btnRTLicenseKeyFreeBASE_Click);

            gbLicenseResellerBASE.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbLicenseResellerBASE.Controls.Add(lbMoreInformation);
            gbLicenseResellerBASE.Location = new Point(8, 544);
            gbLicenseResellerBASE.Name = "gbLicenseResellerBASE";
            gbLicenseResellerBASE.Size = new Size(288, 56);
            gbLicenseResellerBASE.TabIndex = 43;
            gbLicenseResellerBASE.TabStop = false;
            gbLicenseResellerBASE.Text = "gbLicenseResellerBASE";

            lbMoreInformation.Cursor = Cursors.Hand;
            lbMoreInformation.Location = new Point(8, 24);
            lbMoreInformation.Name = "lbMoreInformation";
            lbMoreInformation.Size = new Size(272, 24);
            lbMoreInformation.TabIndex = 5;

            btPasteLicenseBASE.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btPasteLicenseBASE.Location = new Point(512, 200);
            btPasteLicenseBASE.Name = InH5.AnHh.KnQX(-476038363 ^ -1098453525 ^ BnLs.inLf.pn4Q.Vn44);
            btPasteLicenseBASE.Size = new Size(280, 24);
            btPasteLicenseBASE.TabIndex = 36;
            btPasteLicenseBASE.Text = InH5.AnHh.KnQX(-1213342038 ^ -862984809 ^ BnLs.inLf.pn4Q.rnWv);
            btPasteLicenseBASE.Click += new EventHandler(btnRTLicenseKeyPasteBASE_Click);

            lbLicenseExpirationDateText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbLicenseExpirationDateText.Enabled = false;
            lbLicenseExpirationDateText.Location = new Point(8, 408);
            lbLicenseExpirationDateText.MaxLength = 1000;
            lbLicenseExpirationDateText.Name = InH5.AnHh.KnQX(-997252079 << 5 ^ -1232149325 ^ BnLs.inLf.pn4Q.wn4j);
            lbLicenseExpirationDateText.Size = new Size(784, 24);
            lbLicenseExpirationDateText.TabIndex = 41;

            lbLicenseType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbLicenseType.Enabled = false;
            lbLicenseType.Location = new Point(8, 344);
            lbLicenseType.MaxLength = 1000;
            lbLicenseType.Name = InH5.AnHh.KnQX(-1093591618 ^ -2101625218 ^ BnLs.inLf.pn4Q.SnW4);
            lbLicenseType.Size = new Size(784, 24);
            lbLicenseType.TabIndex = 39;

            tbrtLicenseKeyText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbrtLicenseKeyText.BFUseMonospacedFont = true;
            tbrtLicenseKeyText.Location = new Point(8, 32);
            tbrtLicenseKeyText.MaxLength = 100000;
            tbrtLicenseKeyText.Name = "tbrtLicenseKeyText";
            tbrtLicenseKeyText.ReadOnly = true;
            tbrtLicenseKeyText.Size = new Size(784, 160);
            tbrtLicenseKeyText.TabIndex = 32;

            lbLicenseExpires.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbLicenseExpires.Location = new Point(8, 384);
            lbLicenseExpires.Name = InH5.AnHh.KnQX(-1031070423 ^ -509881967 ^ BnLs.inLf.pn4Q.Pn46);
            lbLicenseExpires.Size = new Size(784, 24);
            lbLicenseExpires.TabIndex = 40;
            lbLicenseExpires.Text = InH5.AnHh.KnQX(1647785640 << 5 ^ 629490934 ^ BnLs.inLf.pn4Q.LnLm);
            lbLicenseExpires.uj9v = ContentAlignment.MiddleLeft;

            lbLicenseDateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbLicenseDateLabel.Location = new Point(8, 320);
            lbLicenseDateLabel.Name = InH5.AnHh.KnQX(1219370206 >> 2 ^ 559527397 ^ BnLs.inLf.pn4Q.VnWg);
            lbLicenseDateLabel.Size = new Size(784, 24);
            lbLicenseDateLabel.TabIndex = 38;
            lbLicenseDateLabel.Text = InH5.AnHh.KnQX(1219370206 >> 2 ^ 2114118704 ^ BnLs.inLf.pn4Q.Pn4q);
            lbLicenseDateLabel.uj9v = ContentAlignment.MiddleLeft;

            lbVersionTextBase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbVersionTextBase.Location = new Point(8, 8);
            lbVersionTextBase.Name = InH5.AnHh.KnQX(1481407671 ^ 2105131458 ^ BnLs.inLf.pn4Q.YnLz);
            lbVersionTextBase.Size = new Size(784, 24);
            lbVersionTextBase.TabIndex = 31;
            lbVersionTextBase.Text = InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1165880637 ^ BnLs.inLf.pn4Q.hnWd);
            lbVersionTextBase.uj9v = ContentAlignment.MiddleLeft;

            Controls.Add(btRestoreTrialBASE);
            Controls.Add(btBuyBASE);
            Controls.Add(btRequestTrialBASE);
            Controls.Add(btLoadLicenseOnlineBASE);
            Controls.Add(btSetFreeBASE);
            Controls.Add(gbLicenseResellerBASE);
            Controls.Add(btPasteLicenseBASE);
            Controls.Add(lbLicenseExpirationDateText);
            Controls.Add(lbLicenseType);
            Controls.Add(tbrtLicenseKeyText);
            Controls.Add(lbLicenseExpires);
            Controls.Add(lbLicenseDateLabel);
            Controls.Add(lbVersionTextBase);
            Name = InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1897225776 ^ BnLs.inLf.pn4Q.Pn4q);
            Size = new Size(800, 608);
            gbLicenseResellerBASE.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Reports whether the shared static reference is null.
        /// </summary>
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        /// <summary>
        /// Returns the shared static reference, which may be null.
        /// </summary>
        internal static Tab_License GetInstance()
        {
            return instance;
        }
        #endregion
    }
}
