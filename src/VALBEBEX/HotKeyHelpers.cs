/*
 * Turns stored hotkey strings into display text and decides whether a key combination clashes with
 * one the system keeps for itself. USQ names a single key from a fixed string, the Win32 scan-code
 * lookup or its enum name. FormatHotKey validates a ';'-separated list of modifiers and an
 * optional final key, then rebuilds it, naming the key through USQ. IsKeyComboSystemReserved
 * compares a '+'-joined combination with the two read-only tables, also through USQ, after
 * registry checks that can waive the Windows table.
 */
using ElvoRio;
using BFClientTools.BFResources;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using VirtualKeysEnum = ElvoRio.BFNativeEnums.VirtualKeysEnum;
using Key = ijx.Vj8.Key;
using BFStringHelpers = ElvoRio.TextTools;

namespace VALBEBEX
{
    public static class HotKeyHelpers
    {
        #region Fields

        /// <summary>
        /// Checked before any registry lookup, so these combinations count as reserved whatever the
        /// policy or user settings say.
        /// </summary>
        private static readonly (string Prefix, uint[] VirtualKeys)[] AlwaysReservedCombos =
        {
            ("PLACEHOLDER+", new uint[] { 9, 'V', 'C', 'X', 'Z' }),
        };

        /// <summary>
        /// Each prefix is joined to the display name of every code in its array. Character literals
        /// convert to their UTF-16 code, which for 'A'-'Z' and '0'-'9' equals the Win32 virtual-key
        /// code of that letter or digit.
        /// </summary>
        private static readonly (string Prefix, uint[] VirtualKeys)[] WindowsReservedCombos =
        {
            ("WIN+", new uint[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', 190, 188, 112, 19, 9, 36, 32, '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }),
            ("WIN+SHIFT+", new uint[] { 'C', 'M', 'T', 'V', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }),
            ("WIN+CTRL+", new uint[] { 'D', 'E', 'F', 'Q', 'S', 'T', 'W', 'X', 37, 39, 38, 40, '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }),
            ("WIN+ALT+", new uint[] { 'D', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }),
            ("PLACEHOLDER+", new uint[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }),
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the display name of one key, trying three sources in turn: a fixed string, the
        /// name Windows reports for its scan code, and the enum name.
        /// </summary>
        public static string USQ(DIWe.HIWp hotKey)
        {
            // A null key yields an empty name rather than an exception, so callers can format
            // missing keys directly.
            if (hotKey == null) return "";

            // These keys get fixed names and never reach the scan-code lookup below.
            switch (hotKey.VIWV)
            {
                case VirtualKeysEnum.VK_LBUTTON: return "PLACEHOLDER_LBUTTON";
                case VirtualKeysEnum.VK_RBUTTON: return "PLACEHOLDER_RBUTTON";
                case VirtualKeysEnum.VK_MBUTTON: return "PLACEHOLDER_MBUTTON";
                case VirtualKeysEnum.VK_XBUTTON1: return "PLACEHOLDER_XBUTTON1";
                case VirtualKeysEnum.VK_XBUTTON2: return "PLACEHOLDER_XBUTTON2";
                case VirtualKeysEnum.VK_MEDIA_NEXT_TRACK: return "PLACEHOLDER_MEDIA_NEXT_TRACK";
                case VirtualKeysEnum.VK_MEDIA_PREV_TRACK: return "PLACEHOLDER_MEDIA_PREV_TRACK";
                case VirtualKeysEnum.VK_MEDIA_PLAY_PAUSE: return "PLACEHOLDER_MEDIA_PLAY_PAUSE";
                case VirtualKeysEnum.VK_MEDIA_STOP: return "PLACEHOLDER_MEDIA_STOP";
                case VirtualKeysEnum.VK_VOLUME_UP: return "PLACEHOLDER_VOLUME_UP";
                case VirtualKeysEnum.VK_VOLUME_DOWN: return "PLACEHOLDER_VOLUME_DOWN";
                case VirtualKeysEnum.VK_VOLUME_MUTE: return "PLACEHOLDER_VOLUME_MUTE";
                case VirtualKeysEnum.VK_BROWSER_BACK: return "PLACEHOLDER_BROWSER_BACK";
                case VirtualKeysEnum.VK_BROWSER_FORWARD: return "PLACEHOLDER_BROWSER_FORWARD";
                case VirtualKeysEnum.VK_BROWSER_FAVORITES: return "PLACEHOLDER_BROWSER_FAVORITES";
                case VirtualKeysEnum.VK_BROWSER_HOME: return "PLACEHOLDER_BROWSER_HOME";
                case VirtualKeysEnum.VK_BROWSER_REFRESH: return "PLACEHOLDER_BROWSER_REFRESH";
                case VirtualKeysEnum.VK_BROWSER_SEARCH: return "PLACEHOLDER_BROWSER_SEARCH";
                case VirtualKeysEnum.VK_BROWSER_STOP: return "PLACEHOLDER_BROWSER_STOP";
                case VirtualKeysEnum.VK_PAUSE: return "PLACEHOLDER_PAUSE";
                case VirtualKeysEnum.VK_SNAPSHOT: return "PLACEHOLDER_SNAPSHOT";
                case VirtualKeysEnum.VK_LMENU: return "PLACEHOLDER_LMENU";
                case VirtualKeysEnum.VK_RMENU: return "PLACEHOLDER_RMENU";
                case VirtualKeysEnum.VK_LCONTROL: return "PLACEHOLDER_LCONTROL";
                case VirtualKeysEnum.VK_RCONTROL: return "PLACEHOLDER_RCONTROL";
                case VirtualKeysEnum.VK_LSHIFT: return "PLACEHOLDER_LSHIFT";
                case VirtualKeysEnum.VK_RSHIFT: return "PLACEHOLDER_RSHIFT";
                case VirtualKeysEnum.VK_LWIN: return "PLACEHOLDER_LWIN";
                case VirtualKeysEnum.VK_RWIN: return "PLACEHOLDER_RWIN";
                case VirtualKeysEnum.VK_OEM_FJ_LOYA: return "PLACEHOLDER_OEM_FJ_LOYA";
                case VirtualKeysEnum.VK_OEM_FJ_ROYA: return "PLACEHOLDER_OEM_FJ_ROYA";
            }

            // MapVirtualKeyW returns 0 when the virtual key has no scan code, and that case falls
            // back to the enum-derived name.
            uint scanCode = ElvoRio.BFNativeMethods.MapVirtualKeyW(hotKey.VIWV, ElvoRio.BFNativeEnums.MapVirtualKeyTypeEnum.MAPVK_VK_TO_VSC);
            if (scanCode == 0) { return GetKeyNameFromVirtualKey(hotKey.VIWV); }

            // Mark extended keys.
            if (hotKey.jIWt || hotKey.VIWV == VirtualKeysEnum.VK_LEFT || hotKey.VIWV == VirtualKeysEnum.VK_UP
                || hotKey.VIWV == VirtualKeysEnum.VK_RIGHT || hotKey.VIWV == VirtualKeysEnum.VK_DOWN || hotKey.VIWV == VirtualKeysEnum.VK_PRIOR_PageUp
                || hotKey.VIWV == VirtualKeysEnum.VK_NEXT_PageDown || hotKey.VIWV == VirtualKeysEnum.VK_END || hotKey.VIWV == VirtualKeysEnum.VK_HOME
                || hotKey.VIWV == VirtualKeysEnum.VK_INSERT || hotKey.VIWV == VirtualKeysEnum.VK_DELETE || hotKey.VIWV == VirtualKeysEnum.VK_DIVIDE
                || hotKey.VIWV == VirtualKeysEnum.VK_NUMLOCK)
            { scanCode |= 0x100; }

            // Get the key name and return it.
            StringBuilder keyName = new StringBuilder(100);
            // The scan code is shifted into bits 16-23 of GetKeyNameTextW's lParam, so the 0x100
            // set above lands on bit 24, the extended-key flag. For example, 0x4B becomes 0x14B
            // and then 0x014B0000. A zero return means no name, and that also falls back to the
            // enum name.
            if (ElvoRio.BFNativeMethods.GetKeyNameTextW((int)scanCode << 16, keyName, keyName.Capacity) != 0) { return keyName.ToString(); }
            return GetKeyNameFromVirtualKey(hotKey.VIWV);
        }
        
        /// <summary>
        /// Convenience overload that discards the hasHotKeyValue flag and the error text.
        /// </summary>
        public static string FormatHotKey(zIfU.BFData bfData, ref string keys, bool resetOnError, ElvoRio.BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum keyCodeMode)
        {
            return FormatHotKey(bfData, ref keys, resetOnError, keyCodeMode, out bool hasHotKeyValue_, out _);
        }

        /// <summary>
        /// Validates and normalises a ';'-separated hotkey. It returns the rebuilt string, or a
        /// marked error message when validation fails; failures never escape, because they are
        /// reported through error instead. keys is trimmed in place and can be cleared on error. A
        /// null keys throws on Trim and is handled by the catch like any other failure.
        /// </summary>
        public static string FormatHotKey(zIfU.BFData bfData, ref string keys, bool resetOnError, ElvoRio.BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum keyCodeMode, out bool hasHotKeyValue, out string error)
        {
            string output = "";
            try
            {
                keys = keys.Trim();
                // Empty input, or the sentinel value, is normalised to "" and reported as having
                // no hotkey, with no error.
                if (keys.Length == 0 || keys == "PLACEHOLDER_NONE")
                {
                    keys = "";
                    error = "";
                    hasHotKeyValue = false;
                    return output;
                }
                string[] keyValues;
                const char DelimitChar = ';';
                // RemoveEmptyEntries drops blank slots, so "MOD_CTRL;;A;" has three elements.
                // Whitespace inside an element is only trimmed for the modifier comparisons.
                keyValues = keys.Split(new[] { DelimitChar }, StringSplitOptions.RemoveEmptyEntries);

                // Check keys string is a valid hotkey.
                {
                    int counter = 0;
                    // ShowRequired allows up to five elements, four modifiers plus a key; every
                    // other mode allows at most four.
                    if (keyCodeMode == BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum.ShowRequired)
                    {
                        if (keyValues.Length < 1 || keyValues.Length > 5) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorIncorrectNumberElements) ?? "HotKeys Error: Incorrect number of elements error trailing ';'."); }
                    }
                    else if (keyValues.Length < 1 || keyValues.Length > 4) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorIncorrectNumberElements) ?? "HotKeys Error: Incorrect number of elements error."); }

                    output = "";
                    // Each element matching a modifier name, compared case-insensitively after
                    // trimming, is counted and re-emitted in upper case. Repeats count again, so
                    // "mod_ctrl;MOD_CTRL" gives a count of 2. Elements that match no modifier are
                    // not copied here.
                    for (int k = 0; k < keyValues.Length; k++)
                    {
                        string key = keyValues[k];
                        if (key.Trim().Equals("MOD_CTRL", StringComparison.OrdinalIgnoreCase))
                        {
                            counter++;
                            BFStringHelpers.AppendWithSeparator(ref output, ";", "MOD_CTRL");
                        }
                        if (key.Trim().Equals("MOD_ALT", StringComparison.OrdinalIgnoreCase))
                        {
                            counter++;
                            BFStringHelpers.AppendWithSeparator(ref output, ";", "MOD_ALT");
                        }
                        if (key.Trim().Equals("MOD_SHIFT", StringComparison.OrdinalIgnoreCase))
                        {
                            counter++;
                            BFStringHelpers.AppendWithSeparator(ref output, ";", "MOD_SHIFT");
                        }
                        if (key.Trim().Equals("MOD_WIN", StringComparison.OrdinalIgnoreCase))
                        {
                            counter++;
                            BFStringHelpers.AppendWithSeparator(ref output, ";", "MOD_WIN");
                        }
                    }

                    // Only ShowRequired can reach five elements, so this fires when all five are
                    // modifiers.
                    if (counter > 4) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorTooManyModifiers) ?? "HotKeys Error: Too many modifiers"); }

                    // In None mode, every element must be a modifier; any other element is
                    // rejected.
                    if (keyCodeMode == BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum.None)
                    {
                        if (counter != keyValues.Length) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorIncorrectNumberKeyMods) ?? "HotKeys Error: Too many key items; a total of 4 modifiers and 1 key value are allowed."); }
                    }
                    else
                    {
                        // Only the last element is parsed as the key. For "MOD_CTRL;MOD_SHIFT;A",
                        // the output becomes "MOD_CTRL;MOD_SHIFT" followed by USQ's name for the
                        // parsed key, provided it parses to a nonzero value.
                        DIWe.HIWp keyInfo = new DIWe.HIWp(keyValues[keyValues.Length - 1]);
                        if (keyInfo.VIWV == 0 && keyCodeMode == BFPublicEnums.BFHotKeyHelpersKeyCodeModeEnum.ShowRequired) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorIncorrectKeyValue) ?? "HotKeys Error: Incorrect key value parse attempt failed."); }
                        if (keyInfo.VIWV != 0)
                        {
                            BFStringHelpers.AppendWithSeparator(ref output, ";", USQ(keyInfo));
                            // A count equal to the element total means the last element was itself
                            // a modifier, so the list has no real key even though it parsed.
                            if (counter == keyValues.Length) { throw new Exception(bfData?.bIs1()?.OIdD(Key.BFHotKey_ErrorIncorrectNumberKeyMods) ?? "HotKeys Error: Too many key items; a total of 4 modifiers and 1 key value are allowed."); }
                        }
                    }
                }

                error = "";
                hasHotKeyValue = true;
            }
            catch (Exception ex)
            {
                // The catch logs the exception, then copies its message to error. resetOnError
                // clears the caller's string, and the output becomes the translated
                // invalid-combination text between 'n' and 'q'.
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                error = Melvorix.ExceptionHelper.Es9(ex) ?? "";
                if (resetOnError) { keys = ""; }
                hasHotKeyValue = false;
                // bfData is checked with ?. but bIs1's result is not, so a null
                // translator throws here from inside the catch.
                output = $"n{bfData?.bIs1().OIdD(Key.BFHotKey_ErrorInvalidKeyCombo)}q";
            }

            return output;
        }

        /// <summary>
        /// Returns true when keys, a '+'-joined combination such as "WIN+SHIFT+" plus a key name,
        /// matches a reserved combination. AllowAnything skips all checks. Exceptions are logged
        /// and treated as not reserved.
        /// </summary>
        public static bool IsKeyComboSystemReserved(ElvoRio.BFPublicEnums.BFHotKeyHelpersCheckReservedModeEnum checkReservedMode, string keys)
        {
            if (checkReservedMode == ElvoRio.BFPublicEnums.BFHotKeyHelpersCheckReservedModeEnum.AllowAnything) { return false; }

            try
            {
                if (IsReservedCombo(keys, AlwaysReservedCombos)) { return true; }

                // If the DisableLockWorkstation policy value exists under either hive, only the
                // always-reserved table applies, and nothing further is reported as reserved.
                if (DirectNShell.Registry.DirectNShellRegistryTools.CheckValueExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableLockWorkstation") == ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists || DirectNShell.Registry.DirectNShellRegistryTools.CheckValueExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableLockWorkstation") == ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists) { return false; }

                // Combinations freed by the user's settings are not reserved.
                string freedKeys = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, "PLACEHOLDER_REGISTRY_PATH", "PLACEHOLDER_VALUE_NAME", false);
                // For each character c in the stored setting, every enum member whose name ends in
                // "_" plus c counts as freed. EndsWith is used, so any combination ending in
                // "WIN+" and that key's name is released, whatever precedes it.
                foreach (char freedKey in freedKeys)
                {
                    foreach (VirtualKeysEnum virtualKey in Enum.GetValues(typeof(VirtualKeysEnum)))
                    {
                        if (!virtualKey.ToString().EndsWithOrdinalIgnoreCase("_" + freedKey)) { continue; }
                        if (keys.EndsWithOrdinalIgnoreCase("WIN+" + USQ(new DIWe.HIWp(virtualKey, false)))) { return false; }
                    }
                }

                // Reached only when no freed key matched.
                return IsReservedCombo(keys, WindowsReservedCombos);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a readable name from the enum member name. For example, VK_BROWSER_BACK becomes
        /// "BROWSER BACK" before ConvertToTitleCase is applied.
        /// </summary>
        private static string GetKeyNameFromVirtualKey(VirtualKeysEnum keyCode)
        {
            string name = keyCode.ToString();
            if (name.StartsWithOrdinalIgnoreCase("VK_")) { name = name.Remove(0, 3); }
            name = name.Replace("_", " ");
            return name.ConvertToTitleCase();
        }

        /// <summary>
        /// Tries every prefix-and-key pair in order and stops at the first exact match. keys must
        /// equal the whole combination string, not merely contain it.
        /// </summary>
        private static bool IsReservedCombo(string keys, (string Prefix, uint[] VirtualKeys)[] combos)
        {
            foreach (var (prefix, virtualKeys) in combos)
            {
                foreach (uint virtualKey in virtualKeys)
                {
                    if (MatchesOnOsVersion(keys, prefix + USQ(new DIWe.HIWp((VirtualKeysEnum)virtualKey, false)), ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)) { return true; }
                }
            }
            return false;
        }

        private static bool MatchesOnOsVersion(string keys, string combo, ElvoRio.BFPublicEnums.BFOSVersionEnum minimumVersion)
        {
            if (!keys.EqualsOrdinalIgnoreCase(combo)) { return false; }
            // The string comparison runs first, so the OS version is queried only on a match. The
            // version check compares the enums' integer values, which relies on the
            // BFOSVersionEnum members being declared in ascending order.
            return ((int)GarneNix.OS.GetWindowsVersion()) >= (int)minimumVersion;
        }

        #endregion
    }
}
