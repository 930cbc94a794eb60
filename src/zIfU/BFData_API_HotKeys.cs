/*
 * Manages the hotkey list NIO8 and the license key for BFData. Binding walks NIO8 and binds each
 * key against FormInvokeGUIThread. It gathers the failures into text and a key list, and can show
 * a dialog whose remove button hands those keys to a caller-supplied delegate. Unbinding calls
 * Unbind on entries, and remove-all unbinds before clearing the list. Each public hotkey method
 * logs any exception and returns false instead of throwing. Setting the license key cleans and
 * stores it in MIOs, writes it to the current-user registry and reloads it, while the tier
 * properties compare jIOJ.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using static ElvoRio.BFPublicEnums;
using BF_MessageBlock = ValtaRel.ThemedForm;
using BF64_HotKey = ES6.iSY;
using BF64_HotKeyRemoveFailedBindsMethod = UTv.xTF.eEir;

namespace zIfU
{
	public partial class BFData : IDisposable
	{
        #region HotKeys - API

        #region HotKeysUnbindAndRemoveAllUITHREADONLY - Public

        /// <summary>
        /// Unbinding has to come before Clear, because once NIO8 is emptied its keys can no longer
        /// be reached to unbind them. The result of HotKeysUnbindAllUITHREADONLY is discarded, so
        /// the list is cleared even if unbinding failed partway and returned false.
        /// </summary>
        public bool HotKeysUnbindAndRemoveAllUITHREADONLY(string reason)
        {
            bool returnTrueUseCommandsOrFalseToBreak;
            try
            {
                dITI.wITl.VITc("Thread - Hotkeys - Unbind&Remove All Hotkeys, Reason: " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);

                HotKeysUnbindAllUITHREADONLY($"Hotkeys - Unbind&Remove All Hotkeys, Reason: {reason}");
                NIO8.Clear();
                returnTrueUseCommandsOrFalseToBreak = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"Thread -  Hotkeys - Unbind&Remove All Hotkeys -  Hotkeys - Unbind&Remove All Hotkeys, Reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
                returnTrueUseCommandsOrFalseToBreak = false;
            }

            return returnTrueUseCommandsOrFalseToBreak;
        }

        #endregion

        #region HotKeysIsBindable - Public

        /// <summary>
        /// Tests a hotkey by really binding it and, on success, unbinding it at once, so no lasting
        /// binding is left. A null hotkey counts as bindable. A null owner is logged and returns
        /// false. A failed bind shows the error dialog for this single key and returns false.
        /// </summary>
        public bool HotKeysIsBindable(BF_MessageBlock owner, BF64_HotKey hotkey, BF64_HotKeyRemoveFailedBindsMethod methodRemoveFailedBindings, string reason)
        {
            string hotkeyFormat = "";
            bool returnTrueUseCommandsOrFalseToBreak;
            try
            {
                if (owner == null)
                {
                    throw new Exception("Owner Is Null");
                }
                else if (hotkey == null)
                {
                    returnTrueUseCommandsOrFalseToBreak = true;
                }
                else if (hotkey.Bind(this, FormInvokeGUIThread, reason))
                {
                    // Without this Unbind the test would leave the key registered and claim the
                    // combination.
                    hotkey.Unbind(reason);
                    returnTrueUseCommandsOrFalseToBreak = true;
                }
                else
                {
                    // The combination is copied into a local and passed by ref, so nothing
                    // FormatHotKey assigns to it can reach the hotkey.
                    string name = hotkey.KeyCombination;
                    hotkeyFormat = $"- {hotkey.Name}{Environment.NewLine}{VALBEBEX.HotKeyHelpers.FormatHotKey(this, ref name, false, BFHotKeyHelpersKeyCodeModeEnum.ShowRequired)}{Environment.NewLine}";

                    HotKeysShowBindError(owner, hotkeyFormat, new List<string>() { hotkey.KeyCombination }, methodRemoveFailedBindings);

                    returnTrueUseCommandsOrFalseToBreak = false;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
                returnTrueUseCommandsOrFalseToBreak = false;
            }

            return returnTrueUseCommandsOrFalseToBreak;
        }

        #endregion

        #region HotKeysBindAllUITHREADONLY - Public

        /// <summary>
        /// A failed bind does not stop the loop, so every key in NIO8 gets an attempt. The method
        /// still returns true when some keys failed. Those failures come back in errorMessage, one
        /// line per key, or an empty string when all bound. False means an exception occurred, and
        /// then errorMessage is empty.
        /// </summary>
        public bool HotKeysBindAllUITHREADONLY(BF_MessageBlock ownerErrorMessageBox, bool showErrorMessageIfNeeded, BF64_HotKeyRemoveFailedBindsMethod methodRemoveFailedBindings, string reason,out string errorMessage)
        {
            bool returnTrueUseCommandsOrFalseToBreak;
            try
            {
                // Binding needs a program that is not exiting and the GUI-thread form, so either
                // failing aborts before any key is touched.
                if (MIBO())
                {
                    throw new Exception("Application Is Exiting");
                }
                else if (FormInvokeGUIThread == null)
                {
                    throw new Exception("FormInvokeGUIThread Is Null");
                }

                dITI.wITl.VITc("Thread - HotKeys - Bindings All, Reason " + reason, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);

                StringBuilder errorText = new StringBuilder();

                // Holds the KeyCombination of each failed key, which is the list later handed to
                // the removal delegate.
                List<string> keysToRemove = new List<string>();

                foreach (BF64_HotKey hotkey in NIO8)
                {
                    if (hotkey.Bind(this, FormInvokeGUIThread, reason) == false)
                    {
                        string hotkeyFormat;
                        string name = hotkey.KeyCombination;
                        hotkeyFormat = $"  - '{hotkey.Name}': {VALBEBEX.HotKeyHelpers.FormatHotKey(this, ref name, false, BFHotKeyHelpersKeyCodeModeEnum.ShowRequired)}";
                        errorText.AppendLine(hotkeyFormat);
                        keysToRemove.Add(hotkey.KeyCombination);
                    }
                }

                // The dialog appears only when the caller asks for it, silent mode is off and at
                // least one bind failed. errorMessage is filled either way.
                if (showErrorMessageIfNeeded && BFAppSettings.Current.SilentMode.PnDx() == false && errorText.Length > 0)
                {
                    HotKeysShowBindError(ownerErrorMessageBox, errorText.ToString(), keysToRemove, methodRemoveFailedBindings);
                }

                errorMessage = errorText.ToString();

                returnTrueUseCommandsOrFalseToBreak = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"Thread -  HotKeys - Bindings All -  Exception, Reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
                errorMessage = "";
                returnTrueUseCommandsOrFalseToBreak = false;
            }
            return returnTrueUseCommandsOrFalseToBreak;
        }

        #endregion

        #region HotKeysUnbindUITHREADONLY - Public

        /// <summary>
        /// A match needs the same instance found in NIO8, not an equal one. A hotkey that is not in
        /// the list, or an equal copy of one, is logged as not found and returns false. The method
        /// returns at the first match.
        /// </summary>
        public bool HotKeysUnbindUITHREADONLY(BF64_HotKey hotkey, string reason)
        {
            bool returnTrueOrFalseToContinue;
            
            try
            {
                if (hotkey == null)
                {
                    throw new Exception("hotkey = Null");
                }
                foreach (BF64_HotKey listKey in NIO8)
                {
                    if (ReferenceEquals(listKey, hotkey))
                    {
                        hotkey.Unbind("Hotkeys Unbind, Reason: " + reason);
                        returnTrueOrFalseToContinue = true;
                        return returnTrueOrFalseToContinue;
                    }
                }

                // Reached only when the loop finds no matching instance.
                throw new Exception("Hotkey Not Found: " + hotkey.ToString());
            }
            catch(Exception ex)
            {
                dITI.wITl.VITc($"Hotkeys Unbind, Reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
                returnTrueOrFalseToContinue = false;
            }

            return returnTrueOrFalseToContinue;
        }

        #endregion

        #region HotKeysUnbindAllUITHREADONLY - Public

        /// <summary>
        /// Keys are unbound but stay in NIO8, so HotKeysBindAllUITHREADONLY can bind them again
        /// later. If one Unbind throws, the loop stops, the later keys stay bound, and false is
        /// returned.
        /// </summary>
        public bool HotKeysUnbindAllUITHREADONLY(string reason)
        {
            bool returnTrueOrFalseToContinue;

            try
            {
                dITI.wITl.VITc($"Thread - HotKeys - Unbind All, reason: {reason}", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);

                foreach (BF64_HotKey key in NIO8)
                {
                    key.Unbind($"HotKeys - Unbind All,  reason: {reason}");
                }
                returnTrueOrFalseToContinue = true;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc($"Thread -  HotKeys - Unbind All, Reason: {reason}", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);
                returnTrueOrFalseToContinue = false;
            }
            return returnTrueOrFalseToContinue;
        }

        #endregion

        #region HotKeysShowBindError - PRivate

        /// <summary>
        /// Builds the message in three parts: the bind-failed text, the caller's list of keys, then
        /// the combination-in-use text. With no removal delegate the message is shown with no
        /// remove button. Exceptions are logged and never reach the caller.
        /// </summary>
        private void HotKeysShowBindError(BF_MessageBlock owner, string errorText, List<string> bindErrorKeys, BF64_HotKeyRemoveFailedBindsMethod methodRemoveFailedBindings)
        {
            try
            {
                string md = bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ErrorHotKeyBindFailed);

                // errorText is already formatted by the caller, as a single entry or as one line
                // per key.
                md = md + Environment.NewLine + errorText;         
                md = md + Environment.NewLine + Environment.NewLine + bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ErrorHotKeyComboInUse);

                if (methodRemoveFailedBindings == null)
                {
                    PISU.TIS2.aIS9(this, LinkTagID.NULL, owner, BFMessageBlockModeEnum.Block, md, null, BFMessageFocusModeEnum.DoNothing);
                    return;
                }

                List<uIS3.kIS5> buttons = new List<uIS3.kIS5>();
                // The cancel button has no action and changes nothing.
                buttons.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.Words_Cancel), DialogResult.OK, null, 128));
                // The lambda captures bindErrorKeys and calls the delegate only when this button
                // is clicked, passing the KeyCombination strings collected by the caller.
                buttons.Add(new uIS3.kIS5(bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ButtonRemoveInvalidHotKey), DialogResult.No, () => { methodRemoveFailedBindings(bindErrorKeys); }, 128));

                BIS1.VISk.Show(this, owner, LinkTagID.NULL, md, buttons, BFMessageFocusModeEnum.DoNothing);
            }
            catch (Exception ex) { dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true); }
        }

        #endregion
        #endregion

        #region License Key - API

        /// <summary>
        /// Returns the value currently held in MIOs, which LicenseKeySet assigns after cleaning.
        /// </summary>
        public string LicenseKey
        {
            get
            {
                return MIOs.GetValue();
            }
        }

        /// <summary>
        /// There is no try/catch here, so exceptions from cleaning, the registry write or the
        /// reload reach the caller. The steps run in order: clean, store, log, persist, reload. The
        /// reload therefore sees the new value.
        /// </summary>
        public void LicenseKeySet(string licenseKey, string reason)
        {
            licenseKey = jIXv.AIXF.LicenseKeyClean(licenseKey);

            MIOs.SetValue(licenseKey);

            dITI.wITl.VITc("Thread - License Key - Set, Reason: " + reason + ", Is Default: " + GarneNix.Booleans.BoolExtensions.eKQ(MIOs.IsDefault()), null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true);

            // A default value is saved as an empty registry string instead of the default itself.
            if (MIOs.IsDefault())
            {
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "LicenseKey", "", RegistryValueKind.String);
            }
            else
            {
                // Only a non-default value is written, and it is trimmed first.
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "LicenseKey", MIOs.GetValue().Trim(), RegistryValueKind.String);
            }

            // Reloads without a message box, and both out results are discarded.
            LicenseKeyLoad(null, false, iIO5, BFMessageBoxModeEnum.None, null, null, "License Key - Set, Reason: " + reason, out _, out _);
        }

        /// <summary>
        /// Reports whether MIOs holds its default value, the case in which LicenseKeySet writes an
        /// empty registry string.
        /// </summary>
        public bool LicenseKeyIsDefault
        {
            get
            {
                return MIOs.IsDefault();
            }
        }

        public BFSettingLoadedFromEnum LicenseKeyLoadedFrom
        {
            get
            {
                return MIOs.LoadedFrom;
            }
        }

        /// <summary>
        /// Each tier property is true for exactly one value of jIOJ, so at most one of Free,
        /// ProTrial and ProLicensed holds at a time.
        /// </summary>
        public bool LicenseIsFree
        {
            get
            {
                return jIOJ == BFLicenseProEnum.Free;
            }
        }

        /// <summary>
        /// True for either Pro tier. For example, jIOJ equal to ProTrial makes this true and
        /// LicenseIsFree false.
        /// </summary>
        public bool QIBz()
        {
            return LicenseIsProTrial || LicenseIsProLicensed;
        }

        public bool LicenseIsProTrial
        {
            get
            {
                return jIOJ == BFLicenseProEnum.ProTrial;
            }
        }

        public bool LicenseIsProLicensed
        {
            get
            {
                return jIOJ == BFLicenseProEnum.ProLicensed;
            }
        }

        #endregion
    }
}
