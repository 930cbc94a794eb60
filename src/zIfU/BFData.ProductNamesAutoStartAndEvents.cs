/*
 * Composes the product's display names, registers or removes the Windows auto-start entry, and
 * syncs admin-lockable settings to check-box controls. It also raises the desktop lock and unlock,
 * theme or language or DPI, monitor and system-settings events, and resolves assembly load
 * requests against assemblies already in memory. MIBA and SIBf build names from lIOm or
 * Application.ProductName plus licence and edition suffixes. SetupAutoStartWithWindows uses QIBC()
 * as the registry value name, so that name decides which entry is written or deleted. The
 * resolver, auto-start, settings-control and event-raising methods catch exceptions and log them
 * through dITI.wITl.VITc instead of rethrowing.
 */
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// Loops with no exit condition, storing each result of eIKz.UIil() into CIiv.vIiF.AIi3. A
        /// failing call is logged and the loop goes straight on, so this callback never returns to
        /// its caller.
        /// </summary>
        private void TimerRoughCallback(object state)
        {
            while (true)
            {
                try
                {
                    // Overwrites the shared field on every pass, so readers of CIiv.vIiF.AIi3 see
                    // only the latest value.
                    CIiv.vIiF.AIi3 = eIKz.UIil();
                }
                catch (Exception ex)
                {
                    dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1949401866 >> 4 ^ -730828710 ^ BnLs.inLf.pn4Q.knWf), InH5.AnHh.KnQX(1178697754 ^ 507112042 ^ BnLs.inLf.pn4Q.An4B), 490);
                }
            }
        }

        /// <summary>
        /// Satisfies a failed assembly load by returning an assembly already loaded into the
        /// current domain whose full name matches the request, compared ordinally and ignoring
        /// case. Returning null tells the runtime this handler could not supply the assembly.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                // The domain's assemblies are scanned in order and the first match wins, so a
                // duplicate full name resolves to whichever assembly was loaded first.
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();

                for (int i = 0; i < assemblies.Length; i++)
                {
                    Assembly assembly = assemblies[i];

                    string s = assembly.FullName;
                    // A null requested name is compared as an empty string instead of throwing.
                    if (s != null && !qMW.QM4.EqualsOrdinalIgnoreCase(s, args?.Name ?? ""))
                    {
                        continue;
                    }

                    // The arguments are sizing hints only: 16 literal characters and 2 formatted
                    // values. ToStringAndClear below produces the text and returns the handler's
                    // buffer.
                    DefaultInterpolatedStringHandler stringBuilder = new(16, 2);

                    stringBuilder.AppendLiteral(InH5.AnHh.KnQX(27544828 ^ 582038092 ^ BnLs.inLf.pn4Q.Pn46));

                    stringBuilder.AppendFormatted(Wma.tme.jmx(assembly.FullName));

                    stringBuilder.AppendLiteral(InH5.AnHh.KnQX(855390465 ^ 399112606 ^ BnLs.inLf.pn4Q.YnLz));

                    stringBuilder.AppendFormatted(Wma.tme.jmx(assembly.Location));

                    stringBuilder.AppendLiteral(InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -2101049057 ^ BnLs.inLf.pn4Q.YnLz));

                    // Logs the full name and file location of the assembly that is handed back
                    // before returning it.
                    dITI.wITl.VITc(stringBuilder.ToStringAndClear(), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -274257987 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(1219370206 >> 2 ^ 1326128879 ^ BnLs.inLf.pn4Q.Vn44), 503);

                    return assembly;
                }

                // Runs once no loaded assembly matches. The requested name goes through
                // G9H.L9r.t9D before it is checked against the two fixed names below.
                string neededAssemblyName = G9H.L9r.t9D(args?.Name);

                // A name that passes either tMB check counts as expected to be missing: it is
                // logged as a detailed warning and null is returned without an exception.
                if (qMW.QM4.tMB(neededAssemblyName, InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -744471567 ^ BnLs.inLf.pn4Q.Xn4b)) || qMW.QM4.tMB(neededAssemblyName, InH5.AnHh.KnQX(1640334930 ^ 2024170589 ^ BnLs.inLf.pn4Q.cnWU)))
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(~-830590478 ^ 1005526313 ^ BnLs.inLf.pn4Q.RnLG) + neededAssemblyName, null, BFLogModeEnum.Warn, BFLogLevelEnum.L2_Detailed, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 1762256404 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(1178697754 ^ 486827145 ^ BnLs.inLf.pn4Q.Yn4z), 510);

                    return null;
                }

                // Any other unresolved name is thrown here, so the catch below logs it with the
                // exception attached and still returns null. Both unresolved paths end the same
                // way for the runtime.
                throw new Exception(InH5.AnHh.KnQX(-385063868 ^ -1972738340 ^ BnLs.inLf.pn4Q.LnLm) + neededAssemblyName);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1176472409 ^ -1601989048 ^ BnLs.inLf.pn4Q.cnWU) + Wma.tme.jmx(args?.Name ?? ""), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1182085536 ^ -2048534512 ^ BnLs.inLf.pn4Q.SnW4), InH5.AnHh.KnQX(~-966571984 ^ 656002682 ^ BnLs.inLf.pn4Q.xnW0), 518);

                return null;
            }
        }

        /// <summary>
        /// Static getter for mIOM. The matching setter fIBQ is private, so only this class can
        /// replace the value.
        /// </summary>
        public static iUl.C2z YIBH()
        {
            return mIOM;
        }

        private static void fIBQ(iUl.C2z value)
        {
            mIOM = value;
        }

        /// <summary>
        /// Reports the flag held in cIKq.Value. WIfr turns a false result into an exception.
        /// </summary>
        public bool eIB4()
        {
            return cIKq.Value;
        }

        /// <summary>
        /// Guard for operations that need eIB4() to be true. ForceUpdateMonitorsUITHREADONLY calls
        /// it first, and the exception it throws is caught and logged there.
        /// </summary>
        public void WIfr()
        {
            if (!eIB4())
            {
                throw new Exception(InH5.AnHh.KnQX(-476038363 ^ -1929434556 ^ BnLs.inLf.pn4Q.sn4E));
            }
        }

        /// <summary>
        /// Stores both file names on the shared mINw.rIN1 object after passing each through
        /// G9H.L9r.t9D.
        /// </summary>
        public static void wIfH(string pExeFileName, string pServiceFileName)
        {
            mINw.rIN1.vIfd = G9H.L9r.t9D(pExeFileName);

            mINw.rIN1.EIfX = G9H.L9r.t9D(pServiceFileName);
        }

        /// <summary>
        /// Sets the executable and service file names to fixed values through wIfH.
        /// </summary>
        public static void KIfQ()
        {
            wIfH(InH5.AnHh.KnQX(2047571219 ^ 582238457 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 2015138263 ^ BnLs.inLf.pn4Q.RnLG));
        }

        public static string JIBu()
        {
            return EIOZ;
        }

        public string QIBC()
        {
            return zIOy;
        }

        /// <summary>
        /// Builds the full display name as base name, then category suffix, then private-edition
        /// suffix. The base name is lIOm when it is not empty, otherwise Application.ProductName.
        /// For example, a licensed Pro build outside the WIfK branch with an empty QIfm() gives
        /// ProductName plus the licensed suffix.
        /// </summary>
        public string MIBA()
        {
            string categorySuffix = "";

            // When WIfK() holds and wIf7() equals Jd3.AppConstants.jdy, only a ProTrial licence
            // adds a suffix; ProLicensed adds nothing on this path. Otherwise ProLicensed and
            // ProTrial each get their own suffix.
            if (this.WIfK() && this.wIf7() == Jd3.AppConstants.jdy)
            {
                if (jIOJ == BFLicenseProEnum.ProTrial)
                {
                    categorySuffix = InH5.AnHh.KnQX(-1107516937 ^ -1430821478 ^ BnLs.inLf.pn4Q.fn4x);
                }
            }
            else if (jIOJ == BFLicenseProEnum.ProLicensed)
            {
                categorySuffix = InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 118269793 ^ BnLs.inLf.pn4Q.cn4i);
            }
            else if (jIOJ == BFLicenseProEnum.ProTrial)
            {
                categorySuffix = InH5.AnHh.KnQX(50030686 ^ 1518401816 ^ BnLs.inLf.pn4Q.An4B);
            }

            string privateEditionSuffix = "";

            // The edition suffix is a fixed separator followed by QIfm(). It is added only under
            // WIfK() and only when QIfm() is not empty.
            if (this.WIfK())
            {
                if (this.QIfm().Length > 0)
                {
                    privateEditionSuffix = InH5.AnHh.KnQX(-1064210425 ^ -1254361654 ^ BnLs.inLf.pn4Q.RnLJ) + this.QIfm();
                }
            }

            // lIOm.Length is read directly, so lIOm must not be null here or in cIBR.
            if (lIOm.Length > 0)
            {
                return lIOm + categorySuffix + privateEditionSuffix;
            }

            return Application.ProductName + categorySuffix + privateEditionSuffix;
        }

        /// <summary>
        /// Returns the base name with no licence or edition suffixes. Only the
        /// Application.ProductName fallback is passed through G9H.L9r.t9D; a non-empty lIOm is
        /// returned as it is.
        /// </summary>
        public string cIBR()
        {
            if (lIOm.Length == 0)
            {
                return G9H.L9r.t9D(Application.ProductName);
            }

            return lIOm;
        }

        /// <summary>
        /// Returns MIBA() alone when mINw.rIN1.KIfT is set. Otherwise it appends a separator and
        /// the current version in Normal format.
        /// </summary>
        public string SIBf()
        {
            if (mINw.rIN1.KIfT)
            {
                return MIBA();
            }

            return MIBA() + InH5.AnHh.KnQX(679816319 << 6 ^ 1941132207 ^ BnLs.inLf.pn4Q.Wn4R) + MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Normal);
        }

        /// <summary>
        /// True only when the current version's Revision is above 100. For example, x.y.z.101 gives
        /// true, while x.y.z.100 gives false.
        /// </summary>
        public bool VIBB()
        {
            return MUK.DUB.GetVersionCurrent().Revision > 100;
        }

        /// <summary>
        /// Convenience overload that takes the process path from bIcc.lIcn.FIcY() and uses a fixed
        /// error text.
        /// </summary>
        public void SetupAutoStartWithWindows(ValtaRel.ThemedForm owner, string reason) => SetupAutoStartWithWindows(owner, bIcc.lIcn.FIcY(), InH5.AnHh.KnQX(-1213342038 ^ -398333399 ^ BnLs.inLf.pn4Q.FnLq), reason);

        /// <summary>
        /// Keeps the per-user auto-start value named QIBC() under key mI73() in step with the
        /// settings. The value is deleted when the setting is locked or off, and written only when
        /// it differs from the cleaned process path.
        /// </summary>
        public void SetupAutoStartWithWindows(ValtaRel.ThemedForm owner, string processPathForAutoStart, string textErrorSavingAutoStart, string reason)
        {
            try
            {
                // This is the same jIZh() flag that SettingADMSetControlValue treats as the admin
                // lock. When it is set, the entry is removed whatever PnDx() says.
                if (QIOK.jIZh())
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -483188320 ^ BnLs.inLf.pn4Q.Wn4G) + reason + InH5.AnHh.KnQX(1901625209 >> 3 ^ 279670120 ^ BnLs.inLf.pn4Q.xnW0), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1914128872 ^ 2021233781 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(-645596526 ^ -2127023056 ^ BnLs.inLf.pn4Q.XnLw), 634);

                    DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.mI73(), QIBC());

                    return;
                }

                else
                {
                    dITI.wITl.VITc(InH5.AnHh.KnQX(-307839273 ^ -1256618929 ^ BnLs.inLf.pn4Q.XnLw) + GarneNix.Booleans.BoolExtensions.eKQ(QIOK.PnDx()) + InH5.AnHh.KnQX(855390465 ^ 1830218088 ^ BnLs.inLf.pn4Q.FnLq) + reason + InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -564136217 ^ BnLs.inLf.pn4Q.enWF) + processPathForAutoStart, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-745913582 ^ -1789838881 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(-385063868 ^ -670351533 ^ BnLs.inLf.pn4Q.TnW9), 639);

                    // With auto-start switched off, any existing value is deleted, and the path is
                    // never cleaned or written.
                    if (!QIOK.PnDx())
                    {
                        DirectNShell.Registry.DirectNShellRegistryTools.DeleteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.mI73(), QIBC());

                        return;
                    }

                    // The path is cleaned by bIcc.lIcn.CleanPath and then passed through
                    // qMW.QM4.JZg. The result is the exact string that is stored and compared.
                    string autoStartString = qMW.QM4.JZg(bIcc.lIcn.CleanPath(processPathForAutoStart, false, false, InH5.AnHh.KnQX(-189008690 ^ -899625099 ^ BnLs.inLf.pn4Q.Sn4H)));

                    // An existing value equal to the new string, ignoring case, is left untouched,
                    // which avoids a redundant registry write on every call.
                    if (qMW.QM4.EqualsOrdinalIgnoreCase(DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.mI73(), QIBC(), false), autoStartString))
                    {
                        return;
                    }

                    // Stored as REG_SZ under the CurrentUser hive, so the entry applies only to
                    // the current user.
                    DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.mI73(), QIBC(), autoStartString, RegistryValueKind.String);

                    return;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~1619615880 ^ -2105901848 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(-848854757 ^ -1237069178 ^ BnLs.inLf.pn4Q.rnWv), 656);

                // Failures are always logged, but a message is shown only when an owner form was
                // given, so callers without UI get no prompt.
                if (owner != null)
                {
                    PISU.TIS2.aIS9(this, LinkTagID.NULL, owner, BFMessageBlockModeEnum.Block, textErrorSavingAutoStart, ex, BFMessageFocusModeEnum.DoNothing);
                }
            }
        }

        /// <summary>
        /// Appends the localised admin-lock text to the notification label once. It returns early
        /// when the label is null, the setting is not locked, or the label's Tag already converts
        /// to 1.
        /// </summary>
        public void SettingADMShowLocked(bool isLockedAdmin, Hj9d.Nj96 lblUserNotification)
        {
            try
            {
                if (lblUserNotification == null)
                {
                    return;
                }

                if (!isLockedAdmin)
                {
                    return;
                }

                // Tag serves as an "already appended" marker, so repeated calls for several locked
                // settings add the text only once.
                if (G9H.L9r.A9B(lblUserNotification.Tag) == 1)
                {
                    return;
                }

                // The marker is set before the text is changed, so a later call sees it even if
                // the update below throws.
                lblUserNotification.Tag = 1;

                // Trim drops the leading newline when the label was empty. For example, "" becomes
                // NewLine plus the lock text, which trims to just the lock text.
                lblUserNotification.Text = (lblUserNotification.Text + Environment.NewLine + this.bIs1().OIdD(ijx.Vj8.Key.Words_AdminSettingsLock)).Trim();

                lblUserNotification.Visible = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-2047566632 ^ 129081808 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-645596526 ^ -1682152012 ^ BnLs.inLf.pn4Q.hnWd), 681);
            }
        }

        /// <summary>
        /// Maps a lockable setting onto a check-box control in one of three ways, checked in this
        /// order: level too low, not configurable, or normal.
        /// </summary>
        public void SettingADMSetControlValue(YIyE.jIyj setting, pj23.pj25 control, Hj9d.Nj96 lblUserNotification)
        {
            try
            {
                // If the level from oIRR.hIR9.tIRZ() is below the setting's required bIZp, the
                // control is unchecked and disabled. For example, level 1 against a requirement of
                // 2 disables it. Neither the setting's value nor the lock note is shown.
                if ((int)oIRR.hIR9.tIRZ() < (int)setting.bIZp)
                {
                    control.Checked = false;

                    control.Enabled = false;

                    return;
                }

                // When XIZk() is false the control shows the current value but stays disabled. No
                // lock note is added.
                if (!setting.XIZk())
                {
                    control.Checked = setting.PnDx();

                    control.Enabled = false;

                    return;
                }

                control.Checked = setting.PnDx();

                // Only a jIZh() lock disables a control that has passed both earlier checks. That
                // same flag decides whether the lock note is appended.
                control.Enabled = !setting.jIZh();

                if (lblUserNotification != null)
                {
                    SettingADMShowLocked(setting.jIZh(), lblUserNotification);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1163787770 << 6 ^ 717601867 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 577484361 ^ BnLs.inLf.pn4Q.xnW0), 711);
            }
        }

        /// <summary>
        /// Forwards a forced monitor refresh to NIsy() with a prefixed reason, but only after
        /// WIfr() confirms eIB4(). When that check fails, the exception is logged along with the
        /// reason and no refresh happens.
        /// </summary>
        public void ForceUpdateMonitorsUITHREADONLY(string reason)
        {
            try
            {
                WIfr();

                dITI.wITl.VITc(InH5.AnHh.KnQX(1641767670 ^ 476489413 ^ BnLs.inLf.pn4Q.Wn4G) + reason, null, BFLogModeEnum.Warn, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-645596526 ^ -91002482 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(1585541603 ^ 104709953 ^ BnLs.inLf.pn4Q.XnLw), 721);

                NIsy().ForceUpdateMonitorsUITHREADONLY(aIvs.pIvf.wEkd.rE8Q, InH5.AnHh.KnQX(-767846020 >> 6 ^ -666818731 ^ BnLs.inLf.pn4Q.bnLO) + reason);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1585541603 ^ 631361582 ^ BnLs.inLf.pn4Q.rnWv) + reason, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(725043382 << 2 ^ -2048713246 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(-645596526 ^ -1247022085 ^ BnLs.inLf.pn4Q.Pn4q), 726);
            }
        }

        /// <summary>
        /// Takes the language setting from TIsX.bIs1() when both exist. Otherwise it falls back to
        /// the given form's RightToLeft, and with no form it returns false. Any exception also
        /// gives false.
        /// </summary>
        [zcq.Gca]
        public static bool IsCurrentLanguageRTL(ValtaRel.ThemedForm formCANBENULL)
        {
            try
            {
                if (TIsX is not null && TIsX.bIs1() is not null)
                {
                    return TIsX.bIs1().IsCurrentLanguageRTL;
                }

                else if (formCANBENULL is not null)
                {
                    // Only RightToLeft.Yes counts; No and Inherit both give false.
                    return formCANBENULL.RightToLeft == RightToLeft.Yes;
                }

                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1176472409 ^ -1568486730 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-70070245 ^ -421672972 ^ BnLs.inLf.pn4Q.HnLV), 748);

                return false;
            }
        }

        /// <summary>
        /// Invokes the wIK1 handlers when any are subscribed. A handler that throws stops the
        /// remaining handlers of the multicast delegate, and the exception is only logged.
        /// </summary>
        internal void RaiseDesktopLockedEvent()
        {
            try
            {
                wIK1?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1212185706 - 2020493549 ^ -2115336999 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(-(1231780666) ^ -1851869052 ^ BnLs.inLf.pn4Q.bnLO), 761);
            }
        }

        internal void RaiseDesktopUnlockedEvent()
        {
            try
            {
                // RIOl is restarted before the CIKw handlers run, so they see the reset state. If
                // the restart throws, no handler is invoked.
                RIOl.StartWithReset();

                CIKw?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(921100232 ^ 368291328 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(~-1914128872 ^ 963579488 ^ BnLs.inLf.pn4Q.Bn4X), 775);
            }
        }

        /// <summary>
        /// Handlers in WIKp run only after the global SVG cache is cleared and languages are
        /// reloaded with their SVGs, so they pick up the new theme and language data. A failure in
        /// either step skips the event.
        /// </summary>
        public void RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY(string reason)
        {
            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1903482288 ^ -1815768867 ^ BnLs.inLf.pn4Q.Ln4p) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2128409294 ^ 1474309186 ^ BnLs.inLf.pn4Q.Tn48), InH5.AnHh.KnQX(~1619615880 ^ -1612792385 ^ BnLs.inLf.pn4Q.anLi), 783);

                TIkc.AIkn.ClearGlobalSvgCache();

                bIs1().LoadLanguagesPreloadSvgs(this);

                WIKp?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~2087252623 ^ -122331053 ^ BnLs.inLf.pn4Q.WnLy), InH5.AnHh.KnQX(-1382551077 ^ -2071925596 ^ BnLs.inLf.pn4Q.jn4w), 792);
            }
        }

        internal void RaiseMonitorsChangedEventUITHREADONLY(string reason)
        {
            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1749218893 ^ BnLs.inLf.pn4Q.cn4i) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1771785018 ^ 115665936 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1697628935 ^ BnLs.inLf.pn4Q.InWD), 800);

                OIKe?.Invoke();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1187095866 ^ -150540560 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(1129887134 ^ 2105571841 ^ BnLs.inLf.pn4Q.Sn4H), 806);
            }
        }

        /// <summary>
        /// Passes the system-parameter action straight through to the LIKa handlers, after logging
        /// the reason.
        /// </summary>
        internal void RaiseSettingsChangedEventUITHREADONLY(ElvoRio.BFNativeEnums.SystemParametersInfoActionEnum action, string reason)
        {
            try
            {
                dITI.wITl.VITc(InH5.AnHh.KnQX(1178697754 ^ 221917413 ^ BnLs.inLf.pn4Q.Bn4X) + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 536591410 ^ BnLs.inLf.pn4Q.Pn46), InH5.AnHh.KnQX(-1425942415 ^ -1366831120 ^ BnLs.inLf.pn4Q.LnL5), 814);

                LIKa?.Invoke(action);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -680212688 ^ BnLs.inLf.pn4Q.RnLJ), InH5.AnHh.KnQX(679816319 << 6 ^ 563417366 ^ BnLs.inLf.pn4Q.FnWl), 820);
            }
        }

        /// <summary>
        /// Static getter for vIOk. It is paired with the private setter sIB7, so outside code can
        /// read the flag but not change it.
        /// </summary>
        public static bool MIBO()
        {
            return vIOk;
        }

        private static void sIB7(bool value)
        {
            vIOk = value;
        }

        /// <summary>
        /// Exposes the static mIO1 event handle. The same is done for NIOp through mIBZ, with no
        /// setter for either.
        /// </summary>
        public static ManualResetEvent eIBh()
        {
            return mIO1;
        }

        public static bool QIB3()
        {
            return YIOw;
        }

        private static void XIBi(bool value)
        {
            YIOw = value;
        }

        public static ManualResetEvent mIBZ()
        {
            return NIOp;
        }

        /// <summary>
        /// Private accessor pair over the instance field NIOe.
        /// </summary>
        private OEpT AIBm()
        {
            return NIOe;
        }

        private void kIBk(OEpT value)
        {
            NIOe = value;
        }
    }
}
