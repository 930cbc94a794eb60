/*
 * Loads the stored license key, checks it and records the outcome in the fields uIOO, IIO7, jIOJ
 * and RIOh, which other members of BFData read. LicenseKeyLoad drives the flow. It cleans the
 * stored key through MIOs, and on a first load with no key it may set up a trial key or copy in a
 * valid key read from a file. It then validates the key, and when QIBz() fails it drops to the
 * free edition, calling LicenseKeyDowngradeBackupSettings and ShowInvalidLicenseMessage. Prompts
 * are shown at once or deferred through TIeT.AIeX.Start, depending on messageBoxMode. The
 * HighlightProControl overloads colour controls from jIOJ, so they reflect whatever the last load
 * set.
 */
using System;
using System.Text;
using System.Windows.Forms;
using static GarneNix.Booleans.BoolExtensions;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using zI7Z;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        #region Common

        /// <summary>
        /// The two out values tell the caller whether a trial key was just created and whether a
        /// wizard should follow; every branch that changes the key also logs the reason passed in.
        /// </summary>
        public void LicenseKeyLoad(ValtaRel.ThemedForm owner, bool isFirstLoad, BFLicenseCheckListEnum checkLists, BFMessageBoxModeEnum messageBoxMode, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodUseFreeVersion, string reason, out bool needShowWizard, out bool createdTrialLicenseKey) {
            // Assigned before the try so it is definitely assigned on every exit, including the
            // catch block, which resets only needShowWizard.
            createdTrialLicenseKey = false;
            try { 
                needShowWizard = false;

                dITI.wITl.VITc(InH5.AnHh.KnQX(-476038363 ^ -1784338050 ^ BnLs.inLf.pn4Q.Rn47) + reason + InH5.AnHh.KnQX(-1182085536 ^ -1748434956 ^ BnLs.inLf.pn4Q.bn42) + GarneNix.Booleans.BoolExtensions.eKQ(MIOs.jIZh()) + InH5.AnHh.KnQX(-335452966 ^ -1759307207 ^ BnLs.inLf.pn4Q.WnLy) + MIOs.PnDx() + InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 220469430 ^ BnLs.inLf.pn4Q.Yn4U), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // The stored key is replaced by the cleaned form before any check, so every later
                // read of MIOs.PnDx() sees the cleaned key; the log calls on either side record it
                // before and after.
                MIOs.CIZK(jIXv.AIXF.LicenseKeyClean(MIOs.PnDx()));

                dITI.wITl.VITc(InH5.AnHh.KnQX(2134716651 << 6 ^ -1607234286 ^ BnLs.inLf.pn4Q.anLK) + reason + InH5.AnHh.KnQX(~1698837438 ^ -1496136541 ^ BnLs.inLf.pn4Q.SnW4) + GarneNix.Booleans.BoolExtensions.eKQ(MIOs.jIZh()) + InH5.AnHh.KnQX(-185926398 ^ -570554883 ^ BnLs.inLf.pn4Q.jn4w) + MIOs.PnDx() + InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 228248818 ^ BnLs.inLf.pn4Q.FnLq), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                // Runs only on a first load, and only when all six conditions hold:
                // eINz(ProductID) is true, dIsF() is at its default, the stored key is empty, and
                // both jIOB.PnDx() and MIOs.jIZh() are false.
                if (isFirstLoad && mINw.rIN1.eINz(ProductID) && dIsF() == default && MIOs.PnDx().Length == 0 && !jIOB.PnDx() && !MIOs.jIZh()) 
                { //empty key
                    if (hIXh.aIXJ.IsTrialLicenseAllowed(this))
                    { //setup trial
                        MIOs.CIZK(hIXh.aIXJ.SetupTrialLicense(this));

                        dITI.wITl.VITc($"Trial: {reason}\r\nnew empty key: [{GarneNix.Booleans.BoolExtensions.eKQ(MIOs.jIZh())}] [{MIOs.PnDx()}]", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                        // The wizard is requested only if trial setup produced a non-empty key,
                        // while createdTrialLicenseKey is set either way.
                        needShowWizard = MIOs.PnDx().Length > 0;
                        createdTrialLicenseKey = true;
                    }
                    else
                    {
                        string freeKeyFile = hIXh.aIXJ.tIX5(this, true);
                        // The key file path comes from tIX5, and nothing happens unless sIcU
                        // returns true for it.
                        if (bIcc.lIcn.sIcU(freeKeyFile, false))
                        {
                            // When this current-user registry check returns true, the file is not
                            // read and the event is only logged.
                            if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(1114268477 << 6 ^ -1399384216 ^ BnLs.inLf.pn4Q.znWL), false, true))
                            {
                                dITI.wITl.VITc(InH5.AnHh.KnQX(1163787770 << 6 ^ 677653177 ^ BnLs.inLf.pn4Q.xn4y), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                            }
                            else if (bIcc.lIcn.ReadAllText(freeKeyFile, Encoding.UTF8, out string freeKeyText))
                            {
                                // The file text goes through the same validation as a stored key;
                                // only the returned contents and status are kept.
                                jIXv.AIXF.LicenseValidateDESKTOPONLY(this, freeKeyText, false, checkLists, out string freeKeyContents, out _, out _, out _, out _, out _, out _, out BFLicenseKeyStatusEnum freeKeyStatus, out _);

                                if (freeKeyStatus == BFLicenseKeyStatusEnum.Valid)
                                {
                                    // Stored only when Valid; otherwise the key stays empty and
                                    // the next block selects the free edition.
                                    MIOs.CIZK(freeKeyContents);
                                    dITI.wITl.VITc(InH5.AnHh.KnQX(855390465 ^ 698152482 ^ BnLs.inLf.pn4Q.qnWE) + freeKeyContents + InH5.AnHh.KnQX(-70070245 ^ -1800693321 ^ BnLs.inLf.pn4Q.anLK), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                                }
                            }
                        }
                    }
                }

                // An empty key skips validation entirely: the edition is set to Free with status
                // Valid and expiry DateTime.MinValue.
                if (MIOs.PnDx().Length == 0)
                { //empty key
                    uIOO = InH5.AnHh.KnQX(693565282 ^ 1911512434 ^ BnLs.inLf.pn4Q.XnLw);
                    IIO7 = DateTime.MinValue;
                    jIOJ = BFLicenseProEnum.Free;
                    RIOh = BFLicenseKeyStatusEnum.Valid;
                }
                else
                { 
                    string contents;

                    BFLicenseKeyVersionEnum version;
                    BFLicenseKeyTypeEnum type;
                    Guid downloadUUID;
                    bool isBeta;

                    // Validation writes straight into uIOO, IIO7, RIOh and jIOJ; version, type,
                    // downloadUUID and isBeta are not used afterwards.
                    jIXv.AIXF.LicenseValidateDESKTOPONLY(this, MIOs.PnDx(), false, checkLists, out contents, out uIOO, out IIO7, out version, out type, out downloadUUID, out isBeta, out RIOh, out jIOJ);

                    if (RIOh != BFLicenseKeyStatusEnum.Valid)
                    {
                        // For any status other than Valid, the stored key is overwritten with the
                        // contents returned by validation.
                        MIOs.CIZK(contents);
                        dITI.wITl.VITc($"Invalid: {reason}\r\n[{GarneNix.Booleans.BoolExtensions.eKQ(MIOs.jIZh())}] new: [{contents}]", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                    }

                    // When QIBz() fails, the stored key is wiped and the program drops to the free
                    // edition. The current settings are backed up first, and for CalroRel the
                    // secondary taskbar is turned back on.
                    if (!QIBz())
                    {
                        dITI.wITl.VITc($"Reset: {reason}\r\n[{GarneNix.Booleans.BoolExtensions.eKQ(MIOs.jIZh())}] new: [{contents}]", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                        MIOs.aIZf("");

                        LicenseKeyDowngradeBackupSettings();

                        if (ProductID == BFProductID.CalroRel)
                            AIkK.CIkB.SetWindowsSecondaryTaskbarEnabled(true);

                        // A default messageBoxMode shows nothing. Instant shows the message at
                        // once with no owner and no free-version callback. Any other mode defers
                        // it through the timer by 2000, passing the owner and both callbacks.
                        if (messageBoxMode != default)
                        {
                            if (messageBoxMode == BFMessageBoxModeEnum.Instant)
                                ShowInvalidLicenseMessage(null, RIOh, jIOJ, methodEnterLicenseKey, null, InH5.AnHh.KnQX(-1382551077 ^ -485507531 ^ BnLs.inLf.pn4Q.Qn4F));
                            else
                                TIeT.AIeX.Start(this, FS5.cSh.OSi(2000m), InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 355068914 ^ BnLs.inLf.pn4Q.tnLM), new UTv.xTF.KEiY(() => ShowInvalidLicenseMessage(owner, RIOh, jIOJ, methodEnterLicenseKey, methodUseFreeVersion, InH5.AnHh.KnQX(-1382551077 ^ -485507531 ^ BnLs.inLf.pn4Q.Qn4F))));
                        }
                    }
                    else if (messageBoxMode != default && (isFirstLoad || XIOx.JI3q(2640L)))
                    {
                        // Reached only when QIBz() succeeded, prompts are enabled, and either this
                        // is a first load or XIOx.JI3q(2640L) returns true; XIOx is restarted each
                        // time.
                        XIOx.StartWithReset();

                        // Only dates are compared, so the time of day is ignored. For example,
                        // expiry on the 10th checked on the 4th gives 6 and prompts, and expiry
                        // today gives 0 and prompts. A value of 7 or more, or a negative value
                        // after expiry, shows nothing.
                        double daysLeft = IIO7.Date.Subtract(DateTime.Now.Date).TotalDays;
                        if (daysLeft >= 0d && daysLeft < 7d)
                        {
                            if (messageBoxMode == BFMessageBoxModeEnum.Instant)
                                LicenseKeyLoad_TimerShowTrialAlmostDonePrompt(owner, methodEnterLicenseKey, methodUseFreeVersion);
                            else
                                TIeT.AIeX.Start(this, FS5.cSh.OSi(2000m), InH5.AnHh.KnQX(-1136824777 ^ -1126135959 ^ BnLs.inLf.pn4Q.FnWl), new UTv.xTF.KEiY(() => LicenseKeyLoad_TimerShowTrialAlmostDonePrompt(owner, methodEnterLicenseKey, methodUseFreeVersion)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure, uIOO gets a fixed string and IIO7 gets MinValue, but jIOJ and
                // RIOh keep whatever they held, possibly values set by validation before the
                // exception.
                dITI.wITl.VITc(string.Empty, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                uIOO = InH5.AnHh.KnQX(1647785640 << 5 ^ 972769801 ^ BnLs.inLf.pn4Q.xn4y);
                IIO7 = DateTime.MinValue;
                needShowWizard = false;
            }
            finally
            {
                // Runs on every path, so monitors are refreshed after each load attempt, whether
                // it succeeded or failed.
                ForceUpdateMonitorsUITHREADONLY(InH5.AnHh.KnQX(1647785640 << 5 ^ 820453982 ^ BnLs.inLf.pn4Q.KnWT));
            }
        }

        /// <summary>
        /// Writes the current-user registry settings under zI77() to a file named sI7k() in the
        /// folder from cI7y(this); failures are logged and swallowed so the downgrade in
        /// LicenseKeyLoad carries on.
        /// </summary>
        internal void LicenseKeyDowngradeBackupSettings()
        {
            try
            {
                var fileName = bIcc.lIcn.Combine(RegistryExporter.cI7y(this), RegistryExporter.sI7k());
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1921563199 ^ BnLs.inLf.pn4Q.An4g) + fileName, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);
                //downgrade backup files
                new RegistryExporter(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77()).SaveSettingsToFileNoWindow(fileName);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #region Trial

        /// <summary>
        /// Shared by the immediate path and the timer callback; it passes true as the second
        /// argument, while the expired case in ShowInvalidLicenseMessage passes false. Exceptions
        /// are logged here so a failing prompt does not escape the timer.
        /// </summary>
        private void LicenseKeyLoad_TimerShowTrialAlmostDonePrompt(ValtaRel.ThemedForm owner, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodUseFreeVersion)
        {
            try
            {
                ShowTrialAlmostDonePrompt(owner, true, bIs1().jIdC(ijx.Vj8.KeyProductSpecific.LicenseValidate_Strings_TrialAlmostDonePrompt, ProductID), methodEnterLicenseKey, methodUseFreeVersion, InH5.AnHh.KnQX(873860987 ^ 693674120 ^ BnLs.inLf.pn4Q.Ln4p));
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion

        #endregion

        #region Pro
        /// <summary>
        /// Expired reuses the trial prompt with the product-specific expired text. InvalidReseller
        /// shows a blocking message with product-specific text, and every other status gets the
        /// generic invalid text. owner can be null when called from LicenseKeyLoad in Instant mode.
        /// </summary>
        public void ShowInvalidLicenseMessage(ValtaRel.ThemedForm owner, BFLicenseKeyStatusEnum licenseStatus, BFLicenseProEnum licensePro, UTv.xTF.KEiY methodEnterLicenseKey, UTv.xTF.KEiY methodUseFreeVersion, string reason)
        {
            dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(931778163)) ^ -1109528028 ^ BnLs.inLf.pn4Q.RnLJ) + licenseStatus.ToString() + InH5.AnHh.KnQX(1129887134 ^ 2112280524 ^ BnLs.inLf.pn4Q.Gn4D) + licensePro.ToString() + InH5.AnHh.KnQX(-1286345664 >> 1 ^ -2092617550 ^ BnLs.inLf.pn4Q.enWF) + reason, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true);

            if (licenseStatus == BFLicenseKeyStatusEnum.Expired)
            {
                ShowTrialAlmostDonePrompt(owner, false, bIs1().jIdC(ijx.Vj8.KeyProductSpecific.LicenseValidate_Strings_ExpiredPrompt, ProductID), methodEnterLicenseKey, methodUseFreeVersion, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 732238305 ^ BnLs.inLf.pn4Q.fn4x));
            }
            else if (licenseStatus == BFLicenseKeyStatusEnum.InvalidReseller)
            {
                PISU.TIS2.NIS0(this, LinkTagID.NULL, owner, BFMessageBlockModeEnum.Block, bIs1().jIdC(ijx.Vj8.KeyProductSpecific.LicenseValidate_Strings_InvalidReseller, ProductID), BFMessageFocusModeEnum.DoNothing);
            }
            else
            {
                PISU.TIS2.NIS0(this, LinkTagID.NULL, owner, BFMessageBlockModeEnum.Block, bIs1().OIdD(ijx.Vj8.Key.LicenseValidate_Strings_Invalid), BFMessageFocusModeEnum.DoNothing);
            }
        }

        #region Highlight pro customizable objects


        /// <summary>
        /// Only when eINz(ProductID) is true do Free and ProTrial get the GWC colour; every other
        /// case gets FWD. A null control returns quietly without logging.
        /// </summary>
        public void HighlightProControl(Control control)
        {
            try
            {
                if (control is null)
                    return;

                if (mINw.rIN1.eINz(ProductID))
                {
                    if (jIOJ == BFLicenseProEnum.Free || jIOJ == BFLicenseProEnum.ProTrial)
                        control.ForeColor = kW4.DWL.GWC(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                    else
                        control.ForeColor = kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                }
                else
                    control.ForeColor = kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Unlike the Control overload, this one does not check eINz(ProductID), so the colour
        /// depends on jIOJ alone; the null check sits outside the try.
        /// </summary>
        public void HighlightProControl(ToolStripItem control)
        {
            if (control is null)
                return;

            try
            {
                if (jIOJ == BFLicenseProEnum.Free || jIOJ == BFLicenseProEnum.ProTrial)
                    control.ForeColor = kW4.DWL.GWC(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
                else
                    control.ForeColor = kW4.DWL.FWD(true, false, false, BFColourControlsThemeEnum.AutomaticDetection);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(string.Empty, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        #endregion
        #endregion
    }

}
