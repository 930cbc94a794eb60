/*
 * Loads the settings form and decides which tabs and controls the current user may see or change.
 * FormLoadUITHREADONLY sets the window title and icon, resets the SPL status label, runs the oGw
 * callback and then calls the four LoadSettings_ and access methods in a fixed order. Each loader
 * checks a permission with s6w.q61.IsAllowed. When access is denied, it writes a lock notice into
 * SPL through SettingADMShowLocked and disables or removes its tab, and some loaders also record
 * the outcome in a flag (LGz, CPl, vPI). SPL is cleared before the loaders run and its visibility
 * is worked out only after them, so notices from any step end up shown.
 */
namespace ZENMEREN
{
    using ElvoRio;
    using BFPublicEnums = ElvoRio.BFPublicEnums;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using ZENMEREN;
    using Pfim;
    using System.Management;

    public partial class FormSettings
    {
        #region UITHREADONLY Methods

        /// <summary>
        /// isFirstLoad is passed to the oGw callback and also gates the one-time removal of the dPb
        /// tab; every other step runs on each load.
        /// </summary>
        private void FormLoadUITHREADONLY(bool isFirstLoad)
        {
            try
            {
                // Form title and form icon
                SetWindowIconTitle(vpT.ProductIcon256, vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_Title));

                JPn = false;
                // SPL is cleared here so text from an earlier load cannot survive; its visibility
                // further down depends only on what this load writes into it.
                SPL.Tag = null;
                SPL.Text = "";
                WmB.zms.AdjustFontStyleUITHREADONLY(SPL, FontStyle.Bold);

                // A ProTrial licence starts the label with the pro-only notice; any other licence
                // leaves it empty unless a loader later adds a lock notice.
                if (vpT.jIOJ == BFPublicEnums.BFLicenseProEnum.ProTrial)
                {
                    SPL.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.Words_ProOnlyNotice);
                }

                // When the callback is set, a log entry is written first and the callback then
                // gets isFirstLoad; when it is null, only a warning is logged and loading goes on.
                if (oGw != null)
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1231780666 ^ -1579492915 ^ BnLs.inLf.pn4Q.fn4x), null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1954357114 ^ -738399332 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(-910786162 ^ -122176601 ^ BnLs.inLf.pn4Q.TnW9), 32);
                    oGw.Invoke(isFirstLoad);
                }
                else
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-1038437996 ^ -1386184340 ^ BnLs.inLf.pn4Q.anLK), null, BFPublicEnums.BFLogModeEnum.Warn, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-230138159 ^ -280942508 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-499308115 ^ -955728418 ^ BnLs.inLf.pn4Q.YnLz), 28);
                }

                // FriendlySystemName
                tPA.Visible = vpT.WIfK() && !vpT.WIfM();
                SP9.Text = vpT.sIfw();

                // These calls must stay after SPL is reset and before its visibility is set,
                // because any of them may put a lock notice into SPL.
                ApplyAccessPermission();
                LoadSettings_General();
                LoadSettings_Languages();
                LoadSettings_LicenseKey();
                LoadSettings_Troubleshooting();

                // Errors here are logged by this inner catch, so a failure while removing the tab
                // still lets the SPL visibility line run.
                try
                {
                    if (isFirstLoad == true)
                    {
                        // The dPb tab is removed when wIf7 equals jdy or when the PnDx check is
                        // true; later loads leave the tab as the first load left it.
                        if (vpT.wIf7() == Jd3.AppConstants.jdy)
                        {
                            HPw.TabPages.Remove(dPb);
                        }
                        else if (tImF.GImg.RImD.PnDx())
                        {
                            HPw.TabPages.Remove(dPb);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1641767670 ^ 356762952 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(994190425 << 6 ^ -873701683 ^ BnLs.inLf.pn4Q.qnWE), 61);
                }

                // Trim makes whitespace-only text count as empty; for example, a non-trial licence
                // with every permission granted leaves "" and the label stays hidden.
                SPL.Visible = SPL.Text.Trim().Length > 0;
            }
            catch (System.Exception ex)
            {
                // An exception that escapes the steps above skips the SPL visibility line, so the
                // label keeps the visibility it had before.
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-335452966 ^ -919277315 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1043310380 ^ BnLs.inLf.pn4Q.hnWd), 69);
            }
        }
        /// <summary>
        /// JPH is enabled only when the permission check passes; otherwise it is disabled and a
        /// lock notice is written to SPL.
        /// </summary>
        private void ApplyAccessPermission()
        {
            if (s6w.q61.IsAllowed(vpT, InH5.AnHh.KnQX(-1187095866 ^ -370654459 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(-1909027890 >> 1 ^ -1671693260 ^ BnLs.inLf.pn4Q.Yn4z), ""))
            {
                JPH.Enabled = true;
            }
            else
            {
                vpT.SettingADMShowLocked(true, SPL);
                JPH.Enabled = false;
            }
        }
        /// <summary>
        /// General settings: applies the xIyA setup to hbd, disables mPk and WPM when their
        /// registry checks are true, loads HPm and dPy through SettingADMSetControlValue, and then
        /// runs the auto-update handler.
        /// </summary>
        private void LoadSettings_General()
        {
            // Settings_General elements
            try
            {
                kW4.DWL.hWe.xIyA(vpT, hbd, SPL);

                // A new setting object is built for each check with no caching and no value loaded
                // in the constructor, so PnDx reads the registry right now; a true result locks
                // the control and adds a notice to SPL.
                if (new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(-53543183 ^ -441940740 ^ BnLs.inLf.pn4Q.cnWU), false, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
                {
                    vpT.SettingADMShowLocked(true, SPL);
                    mPk.Enabled = false;
                }

                if (new YIyE.jIyj(BFPublicEnums.BFSettingModeEnum.Registry_RealTime, null, "", InH5.AnHh.KnQX(-961298302 ^ -507535840 ^ BnLs.inLf.pn4Q.bnLO), false, false, BFPublicEnums.BFOSVersionEnum.Win10, BFPublicEnums.BFSettingCacheModeEnum.NoCaching, BFPublicEnums.BFSettingLoadValueInConstructorEnum.NoAutoLoadValue).PnDx())
                {
                    vpT.SettingADMShowLocked(true, SPL);
                    WPM.Enabled = false;
                }

                vpT.SettingADMSetControlValue(dHj.dHI.dH2, HPm, SPL);
                vpT.SettingADMSetControlValue(dHj.dHI.LHU, dPy, SPL);
                // The handler is called directly with null sender and args so whatever it derives
                // from the values just loaded takes effect without a user event; it must therefore
                // not rely on its arguments.
                chkAutoUpdate_CheckedChanged(null, null);
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~914771354 ^ -1003416097 ^ BnLs.inLf.pn4Q.Nn4J), InH5.AnHh.KnQX(681608544 >> 1 ^ 720085160 ^ BnLs.inLf.pn4Q.Gn4D), 114);
            }
        }
        /// <summary>
        /// The languages tab is kept only when XGG is true and the permission passes, which is the
        /// only case that sets LGz to true.
        /// </summary>
        private void LoadSettings_Languages()
        {
            try
            {
                if (XGG)
                {
                    if (s6w.q61.IsAllowed(vpT, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 366357128 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-230338834 ^ -452449071 ^ BnLs.inLf.pn4Q.fn4x), ""))
                    {
                        LGz = true;
                        return;
                    }

                    vpT.SettingADMShowLocked(true, SPL);
                    // The Contains check guards the removal on the denied path; the branch where
                    // XGG is false removes gPt without this check.
                    if (HPw.TabPages.Contains(gPt))
                    {
                        HPw.TabPages.Remove(gPt);
                    }
                    LGz = false;
                }
                else
                {
                    LGz = false;
                    HPw.TabPages.Remove(gPt);
                }

                return;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1771785018 ^ 484456254 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(~-1914128872 ^ 711541417 ^ BnLs.inLf.pn4Q.An4B), 145);
            }
        }
        /// <summary>
        /// The licence tab is removed and CPl cleared at once when yGP is false; otherwise the key,
        /// licence name, activation date and button states are filled in before the permission
        /// check has the last word.
        /// </summary>
        private void LoadSettings_LicenseKey()
        {
            string licenseKey = "";

            try
            {
                // Settings_LicenseKey elements

                if (yGP == false)
                {
                    CPl = false;
                    HPw.TabPages.Remove(MPV);
                    return;
                }

                iPs.Text = vpT.LicenseKey;

                if (vpT.QIBz())
                {
                    // A non-empty uIOO is shown as the licence name; when it is empty, the text
                    // from tIdi is shown instead.
                    if (vpT.uIOO.Length > 0)
                    {
                        wPf.Text = vpT.uIOO;
                    }
                    else
                    {
                        wPf.Text = vpT.bIs1().tIdi();
                    }

                    // Activation date label
                    if (vpT.IIO7.Date == jIXv.AIXF.EIXf.Date)
                    {
                        dPN.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.Words_Never);
                        dPN.Visible = false;
                        xPB.Visible = false;
                    }
                    else
                    {
                        // The date is formatted with the invariant culture, so the text does not
                        // change with the user's regional settings.
                        dPN.Text = vpT.IIO7.ToString(InH5.AnHh.KnQX(-1031070423 ^ -2074690700 ^ BnLs.inLf.pn4Q.Yn4U), System.Globalization.CultureInfo.InvariantCulture);
                        dPN.Visible = true;
                        xPB.Visible = true;
                    }

                    // HP0 is hidden and disabled only when wIf7 equals xdm; XbY is always hidden
                    // on this licensed path.
                    if (vpT.wIf7() == Jd3.AppConstants.xdm)
                    {
                        HP0.Enabled = false;
                        HP0.Visible = false;
                    }
                    else
                    {
                        HP0.Enabled = true;
                        HP0.Visible = true;
                    }

                    XbY.Enabled = false;
                    XbY.Visible = false;
                }
                else
                {
                    // Free version
                    wPf.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.BFFormSettings_Strings_FreeVersion);

                    dPN.Text = vpT.bIs1().OIdD(ijx.Vj8.Key.Words_Never);
                    dPN.Visible = false;
                    xPB.Visible = false;

                    HP0.Enabled = false;
                    HP0.Visible = false;

                    // The helper returns "" whenever no valid key is found, so the length test
                    // below enables and shows XbY only for a key that passed validation.
                    licenseKey = ReadValidLicenseKeyFromFile();

                    XbY.Enabled = licenseKey.Length > 0;
                    XbY.Visible = licenseKey.Length > 0;
                }

                // jPz and pbc are enabled and shown together whenever pIKE is false, whatever the
                // licence type.
                jPz.Enabled = !vpT.pIKE();
                jPz.Visible = !vpT.pIKE();
                pbc.Enabled = !vpT.pIKE();
                pbc.Visible = !vpT.pIKE();

                // This check runs last so it can override the states set above: with access and
                // TIB8 true, the key field and every licence button is disabled, and XbY is also
                // hidden.
                if (s6w.q61.IsAllowed(vpT, InH5.AnHh.KnQX(-364667116 >> 3 ^ -754030348 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(-848854757 ^ -739793426 ^ BnLs.inLf.pn4Q.xnW0), ""))
                {
                    if (vpT.TIB8())
                    {
                        iPs.Enabled = false;
                        PPR.Enabled = false;
                        HP0.Enabled = false;
                        jPz.Enabled = false;
                        pbc.Enabled = false;
                        XbY.Enabled = false;
                        XbY.Visible = false;
                    }

                    CPl = true;
                }
                else
                {
                    // On denial, the tab is removed only if it is still present, and CPl records
                    // that it is not available.
                    vpT.SettingADMShowLocked(true, SPL);

                    if (HPw.TabPages.Contains(MPV))
                    {
                        HPw.TabPages.Remove(MPV);
                    }

                    CPl = false;
                }
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1834219250 ^ BnLs.inLf.pn4Q.tnLM), InH5.AnHh.KnQX(693565282 ^ 394811843 ^ BnLs.inLf.pn4Q.Sn4H), 243);
            }
        }
        /// <summary>
        /// vPI starts true and is set back to false only on the denied path; the log-level
        /// selection is set whenever HPW has a positive ajLb.
        /// </summary>
        private void LoadSettings_Troubleshooting()
        {
            try
            {
                vPI = true;

                if (HPW.ajLb > 0)
                {
                    // The current level maps to an index: L3_All gives 3, L2_Detailed 2,
                    // L1_Important 1, and any other level 0.
                    if (dITI.wITl.IITF() == BFPublicEnums.BFLogLevelEnum.L3_All)
                    {
                        HPW.SelectedIndex = 3;
                    }
                    else if (dITI.wITl.IITF() == BFPublicEnums.BFLogLevelEnum.L2_Detailed)
                    {
                        HPW.SelectedIndex = 2;
                    }
                    else if (dITI.wITl.IITF() == BFPublicEnums.BFLogLevelEnum.L1_Important)
                    {
                        HPW.SelectedIndex = 1;
                    }
                    else
                    {
                        HPW.SelectedIndex = 0;
                    }
                }

                // With access, the method returns here, leaving vPI true and the YPq tab in place.
                if (s6w.q61.IsAllowed(vpT, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 28183727 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-1141904921 ^ -840391757 ^ BnLs.inLf.pn4Q.KnWT), ""))
                {
                    return;
                }

                vpT.SettingADMShowLocked(true, SPL);
                if (HPw.TabPages.Contains(YPq))
                {
                    HPw.TabPages.Remove(YPq);
                }
                vPI = false;
            }
            catch (System.Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1982361036 ^ 654210433 ^ BnLs.inLf.pn4Q.UnWX), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2001553256 ^ BnLs.inLf.pn4Q.SnW4), 279);
            }
        }
        /// <summary>
        /// Returns the key from the licence file only when it validates with status Valid; on every
        /// other outcome, including a true registry check, a missing or unreadable file, or an
        /// empty file, it returns "".
        /// </summary>
        private string ReadValidLicenseKeyFromFile()
        {
            if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), InH5.AnHh.KnQX(-252404653 ^ -1663186574 ^ BnLs.inLf.pn4Q.Pn4q), false, true))
            {
                return "";
            }

            string licenseFilePath = hIXh.aIXJ.tIX5(vpT, true);
            if (!bIcc.lIcn.sIcU(licenseFilePath, false))
            {
                return "";
            }

            string fileContent;
            // ReadAllText reports failure through its return value, and the out text is then not
            // used.
            if (!bIcc.lIcn.ReadAllText(licenseFilePath, System.Text.Encoding.UTF8, out fileContent))
            {
                return "";
            }

            if (fileContent.Length == 0)
            {
                return "";
            }

            string validatedKey;
            string licenseName;
            DateTime expiryDate;
            BFPublicEnums.BFLicenseKeyVersionEnum keyVersion;
            BFPublicEnums.BFLicenseKeyTypeEnum keyType;
            Guid licenseId;
            bool flag;
            BFPublicEnums.BFLicenseKeyStatusEnum keyStatus;
            BFPublicEnums.BFLicenseProEnum licensePro;
            // Only validatedKey and keyStatus are used below; the other outputs of the validation
            // are discarded.
            jIXv.AIXF.LicenseValidateDESKTOPONLY(vpT, fileContent, false, BFPublicEnums.BFLicenseCheckListEnum.CheckLists, out validatedKey, out licenseName, out expiryDate, out keyVersion, out keyType, out licenseId, out flag, out keyStatus, out licensePro);

            if (keyStatus != BFPublicEnums.BFLicenseKeyStatusEnum.Valid)
            {
                return "";
            }
            return validatedKey;
        }
        #endregion

    }
}
