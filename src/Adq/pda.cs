/*
 * Creates, checks and removes registry entries for one menu item across up to three targets
 * (Files, Folders, DesktopBackground), and provides static helpers for a named custom verb under
 * LocalMachine. A pda instance holds trimmed, validated settings from one of two constructors.
 * CreateItem deletes any existing entries with the same item ID or text, then calls WriteItem for
 * each flag bit that is set. HasItem calls IsItemRegistered for each set bit to confirm the stored
 * values match. GetRegistryHive, GetRegistryRoot and GetCommandLine map a single target to its
 * hive, key prefix and stored command line. Exceptions in the public methods are logged through
 * dITI.wITl.VITc and become a false result or a plain return.
 */
using Microsoft.Win32;
using System;

using static ElvoRio.BFPublicEnums;

#pragma warning disable IDE1006
#pragma warning disable IDE0130
#pragma warning disable IDE0079

namespace Adq
{
    /// <summary>
    /// Describes one menu item; every field is readonly and is set only in a constructor.
    /// </summary>
    public class pda
    {
        /// <summary>
        /// May combine several targets; HasItem and CreateItem test each bit on its own, because
        /// the private helpers accept only a single target value.
        /// </summary>
        private readonly BFContextMenuFlagsEnum _menuFlags;
        /// <summary>
        /// Written into the item's key as the end of a value name, so DeleteItemByItemID can locate
        /// the key no matter what text it was created under.
        /// </summary>
        private readonly string _itemID;
        /// <summary>
        /// Names the item's subkey under each target root. Empty text makes CreateItem only remove
        /// old entries, and makes HasItem return false.
        /// </summary>
        private readonly string _text;
        /// <summary>
        /// Holds the trimmed icon between a prefix and a suffix string. It is written and compared
        /// exactly as stored, with an ordinal, case-sensitive comparison.
        /// </summary>
        private readonly string _icon;
        private readonly string _command;
        private readonly string _arguments;
        /// <summary>
        /// True selects the per-target suffix in GetCommandLine; false selects the
        /// command-plus-arguments form.
        /// </summary>
        private readonly bool _appendTarget;

        /// <summary>
        /// Builds an item whose command line gets a target-specific suffix when appendTarget is
        /// true, with _arguments left empty. A null string argument throws NullReferenceException
        /// at Trim and is not caught here.
        /// </summary>
        public pda(BFContextMenuFlagsEnum menuFlags, string itemID, string text, string icon, string command, bool appendTarget)
        {
            FnLg.znLS.zY7Q();
            // Every field first gets a default and is then overwritten; a constructor may assign a
            // readonly field more than once.
            _itemID = "";
            _text = "";
            _icon = "";
            _command = "";
            _arguments = "";
            _appendTarget = true;

            _menuFlags = menuFlags;
            // With zero flags, CreateItem would write nothing and HasItem would report true for
            // any nonempty text, so zero is rejected.
            if (_menuFlags == 0)
                throw new Exception(InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 862958169 ^ BnLs.inLf.pn4Q.Fn4V));

            // The ID is trimmed before the empty check, so an ID of only spaces is also rejected;
            // for example, "  x " is stored as "x".
            _itemID = itemID.Trim();
            if (_itemID.Length == 0)
                throw new Exception(InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 847740867 ^ BnLs.inLf.pn4Q.TnW9));

            // Text is not validated here, because empty text is a supported case handled by
            // CreateItem and HasItem.
            _text = text.Trim();

            // Icon and command are stored already wrapped, so WriteItem and IsItemRegistered both
            // use these exact strings.
            _icon = InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1010982160 ^ BnLs.inLf.pn4Q.anLi)
                + icon.Trim()
                + InH5.AnHh.KnQX(-653108458 ^ -1838240587 ^ BnLs.inLf.pn4Q.Bn4X);

            _command = InH5.AnHh.KnQX(-653108458 ^ -1573425071 ^ BnLs.inLf.pn4Q.WnLy)
                + command.Trim()
                + InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1048676629 ^ BnLs.inLf.pn4Q.cn4i);

            _arguments = "";
            _appendTarget = appendTarget;
        }

        /// <summary>
        /// Applies the same validation as the other constructor, but fixes _appendTarget to false.
        /// GetCommandLine therefore ignores the target and returns the command with the trimmed
        /// arguments.
        /// </summary>
        public pda(BFContextMenuFlagsEnum menuFlags, string itemID, string text, string icon, string command, string arguments)
        {
            FnLg.znLS.zY7Q();
            _itemID = "";
            _text = "";
            _icon = "";
            _command = "";
            _arguments = "";
            _appendTarget = true;

            _menuFlags = menuFlags;
            if (_menuFlags == 0)
                throw new Exception(InH5.AnHh.KnQX(725043382 << 2 ^ -2103949414 ^ BnLs.inLf.pn4Q.bn42));

            _itemID = itemID.Trim();
            if (_itemID.Length == 0)
                throw new Exception(InH5.AnHh.KnQX(~1619615880 ^ -719557943 ^ BnLs.inLf.pn4Q.An4g));

            _text = text.Trim();

            _icon = InH5.AnHh.KnQX(1447085603 ^ 2138791627 ^ BnLs.inLf.pn4Q.Tn48)
                + icon.Trim()
                + InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1460850584 ^ BnLs.inLf.pn4Q.cnWU);

            _command = InH5.AnHh.KnQX(1641767670 ^ 476505265 ^ BnLs.inLf.pn4Q.Wn4G)
                + command.Trim()
                + InH5.AnHh.KnQX(-1038437996 ^ -180326084 ^ BnLs.inLf.pn4Q.InWD);

            // If arguments trims to empty, GetCommandLine returns the bare command without a
            // separator.
            _arguments = arguments.Trim();
            _appendTarget = false;
        }

        /// <summary>
        /// Files and DesktopBackground map to ClassesRoot, and Folders maps to LocalMachine. A
        /// combined value such as Files|Folders fails every equality test and throws, which is why
        /// callers pass one bit at a time.
        /// </summary>
        private BFRegistryHiveEnum GetRegistryHive(BFContextMenuFlagsEnum menuFlag)
        {
            if (menuFlag == BFContextMenuFlagsEnum.Files)
                return BFRegistryHiveEnum.ClassesRoot;

            if (menuFlag == BFContextMenuFlagsEnum.Folders)
                return BFRegistryHiveEnum.LocalMachine;

            if (menuFlag == BFContextMenuFlagsEnum.DesktopBackground)
                return BFRegistryHiveEnum.ClassesRoot;

            throw new Exception(InH5.AnHh.KnQX(~-1914128872 ^ 1864167126 ^ BnLs.inLf.pn4Q.HnLV)
                    + menuFlag.ToString());
        }

        /// <summary>
        /// Returns the key prefix for a single target and throws for combined or unknown flags. It
        /// is always paired with GetRegistryHive for the same target.
        /// </summary>
        private string GetRegistryRoot(BFContextMenuFlagsEnum menuFlag)
        {
            if (menuFlag == BFContextMenuFlagsEnum.Files)
                return InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 1130511726 ^ BnLs.inLf.pn4Q.UnLk);

            if (menuFlag == BFContextMenuFlagsEnum.Folders)
                return InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 2099969774 ^ BnLs.inLf.pn4Q.znWL);

            if (menuFlag == BFContextMenuFlagsEnum.DesktopBackground)
                return InH5.AnHh.KnQX(1988732321 << 6 ^ -1943269972 ^ BnLs.inLf.pn4Q.bn42);

            throw new Exception(InH5.AnHh.KnQX(27544828 ^ 1036783634 ^ BnLs.inLf.pn4Q.SnW4)
                    + menuFlag.ToString());
        }

        /// <summary>
        /// Builds the string stored as the item's command value. WriteItem writes it and
        /// IsItemRegistered compares against it, so both must get identical output for the same
        /// target.
        /// </summary>
        private string GetCommandLine(BFContextMenuFlagsEnum menuFlag)
        {
            if (!_appendTarget)
            {
                // For example, with _arguments "-a" the result is _command, then a separator
                // string, then "-a"; with empty _arguments the result is _command alone.
                if (_arguments.Length != 0)
                {
                    return _command
                        + InH5.AnHh.KnQX(-1182085536 ^ -690775971 ^ BnLs.inLf.pn4Q.sn4E)
                        + _arguments;
                }

                return _command;
            }

            // Only reached when _appendTarget is true; each target appends its own suffix to the
            // wrapped command.
            if (menuFlag == BFContextMenuFlagsEnum.Files)
                return _command + InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1320521522 ^ BnLs.inLf.pn4Q.xn4y);

            if (menuFlag == BFContextMenuFlagsEnum.Folders)
                return _command + InH5.AnHh.KnQX(-1909027890 >> 1 ^ -500432430 ^ BnLs.inLf.pn4Q.YnLz);

            if (menuFlag == BFContextMenuFlagsEnum.DesktopBackground)
                return _command + InH5.AnHh.KnQX(1781784353 ^ 473012622 ^ BnLs.inLf.pn4Q.Rn47);

            throw new Exception(InH5.AnHh.KnQX(590266369 ^ 343146579 ^ BnLs.inLf.pn4Q.InWD)
                    + menuFlag.ToString());
        }

        /// <summary>
        /// Returns true only when text is nonempty and IsItemRegistered succeeds for every target
        /// bit set in _menuFlags. The first failing target short-circuits to false.
        /// </summary>
        public bool HasItem()
        {
            bool result;

            try
            {
                if (_text.Length == 0)
                    result = false;
                else if ((_menuFlags & BFContextMenuFlagsEnum.Files) == BFContextMenuFlagsEnum.Files
                    && !IsItemRegistered(BFContextMenuFlagsEnum.Files))
                    result = false;
                else if ((_menuFlags & BFContextMenuFlagsEnum.Folders) == BFContextMenuFlagsEnum.Folders
                    && !IsItemRegistered(BFContextMenuFlagsEnum.Folders))
                    result = false;
                else if ((_menuFlags & BFContextMenuFlagsEnum.DesktopBackground) == BFContextMenuFlagsEnum.DesktopBackground
                    && !IsItemRegistered(BFContextMenuFlagsEnum.DesktopBackground))
                    result = false;
                else
                    result = true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a registry read or by the target mapping,
                // is logged here and reported as not present instead of being rethrown.
                dITI.wITl.VITc(
                    "",
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(1208456493 ^ 1219167993 ^ BnLs.inLf.pn4Q.anLi),
                    InH5.AnHh.KnQX(1988732321 << 6 ^ -1954888651 ^ BnLs.inLf.pn4Q.jn4w),
                    135
                );

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads three values for one target, in this order: the default value of a subkey under
        /// the item key must equal GetCommandLine; a named value must equal _icon; a value whose
        /// name ends with _itemID must equal a fixed string. Every comparison is ordinal, and the
        /// first mismatch returns false without further reads.
        /// </summary>
        private bool IsItemRegistered(BFContextMenuFlagsEnum menuFlag)
        {
            bool commandMatches = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(
                GetRegistryHive(menuFlag),
                GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(~1022739090 ^ -733479218 ^ BnLs.inLf.pn4Q.fn4x) + _text + InH5.AnHh.KnQX(-1182085536 ^ -379714521 ^ BnLs.inLf.pn4Q.UnWX),
                "",
                false
            ).Equals(GetCommandLine(menuFlag), StringComparison.Ordinal);

            if (!commandMatches)
                return false;

            bool iconMatches = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(
                GetRegistryHive(menuFlag),
                GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(1717301895 >> 3 ^ 2011877649 ^ BnLs.inLf.pn4Q.rnWv) + _text,
                InH5.AnHh.KnQX(1988732321 << 6 ^ -258987919 ^ BnLs.inLf.pn4Q.Wn4R),
                false
            ).Equals(_icon, StringComparison.Ordinal);

            if (!iconMatches)
                return false;

            return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(
                GetRegistryHive(menuFlag),
                GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -255870914 ^ BnLs.inLf.pn4Q.znWL) + _text,
                InH5.AnHh.KnQX(-1949401866 >> 4 ^ -2063507454 ^ BnLs.inLf.pn4Q.Wn4G)
                    + _itemID,
                false
            ).Equals(InH5.AnHh.KnQX(1249952090 ^ 1073274612 ^ BnLs.inLf.pn4Q.cn4i), StringComparison.Ordinal);
        }

        /// <summary>
        /// Clears existing entries first, so a repeated call replaces keys rather than duplicating
        /// them. Deletion happens even when _text is empty, so an item with empty text is simply
        /// removed. Errors are logged and swallowed. If WriteItem throws for a later target, keys
        /// already written for earlier targets stay in place.
        /// </summary>
        public void CreateItem()
        {
            try
            {
                // Deleting by ID before deleting by text also removes entries this ID left under a
                // different, older text.
                DeleteItemByItemID(_itemID);
                DeleteItemByText(_text);

                if (_text.Length == 0)
                    return;

                // Each bit is tested separately, so Files|Folders writes both targets, each with
                // its own hive, root and command line.
                if ((_menuFlags & BFContextMenuFlagsEnum.Files) == BFContextMenuFlagsEnum.Files)
                    WriteItem(BFContextMenuFlagsEnum.Files);

                if ((_menuFlags & BFContextMenuFlagsEnum.Folders) == BFContextMenuFlagsEnum.Folders)
                    WriteItem(BFContextMenuFlagsEnum.Folders);

                if ((_menuFlags & BFContextMenuFlagsEnum.DesktopBackground) == BFContextMenuFlagsEnum.DesktopBackground)
                    WriteItem(BFContextMenuFlagsEnum.DesktopBackground);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(873860987 ^ 142496493 ^ BnLs.inLf.pn4Q.SnW4),
                    InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1466573195 ^ BnLs.inLf.pn4Q.Vn44),
                    177
                );
            }
        }

        /// <summary>
        /// Writes three string values for one target, in the order IsItemRegistered reads them: the
        /// command as a subkey's default value, the icon under a named value, and a fixed marker
        /// under a value name ending with _itemID. The first failed write throws, so later values
        /// are not written.
        /// </summary>
        private void WriteItem(BFContextMenuFlagsEnum menuFlag)
        {
            bool failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(GetRegistryHive(menuFlag), GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(-364667116 >> 3 ^ -1482402152 ^ BnLs.inLf.pn4Q.enWF) + _text + InH5.AnHh.KnQX(1781784353 ^ 924317559 ^ BnLs.inLf.pn4Q.Vn44), "", (object)GetCommandLine(menuFlag), RegistryValueKind.String);
            if (failed)
            {
                throw new Exception(InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -408740382 ^ BnLs.inLf.pn4Q.LnLm));
            }

            failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(GetRegistryHive(menuFlag), GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(-70070245 ^ -1904732946 ^ BnLs.inLf.pn4Q.RnLJ) + _text, InH5.AnHh.KnQX(-189008690 ^ -620851150 ^ BnLs.inLf.pn4Q.bn42), (object)_icon, RegistryValueKind.String);

            if (failed)
            {
                throw new Exception(InH5.AnHh.KnQX(1647785640 << 5 ^ 820015118 ^ BnLs.inLf.pn4Q.KnWT));
            }

            failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(GetRegistryHive(menuFlag), GetRegistryRoot(menuFlag) + InH5.AnHh.KnQX(-476038363 ^ -1461878658 ^ BnLs.inLf.pn4Q.Bn4X) + _text, InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -608672061 ^ BnLs.inLf.pn4Q.HnLV) + _itemID, (object)InH5.AnHh.KnQX(-645596526 ^ -739454016 ^ BnLs.inLf.pn4Q.RnLG), RegistryValueKind.String);

            if (failed)
            {
                throw new Exception(InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -742389382 ^ BnLs.inLf.pn4Q.TnW9));
            }
        }

        /// <summary>
        /// Scans six fixed parent keys, four under ClassesRoot and two under LocalMachine, and
        /// deletes children tied to itemID. An empty ID returns at once. Each worker catches and
        /// logs its own errors, so one failing parent key does not stop the remaining scans.
        /// </summary>
        public static void DeleteItemByItemID(string itemID)
        {
            try
            {
                if (itemID.Length == 0)
                    return;

                DeleteItemByItemIDWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(-476038363 ^ -1929879546 ^ BnLs.inLf.pn4Q.sn4E), itemID);
                DeleteItemByItemIDWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(888436872 << 4 ^ 740737116 ^ BnLs.inLf.pn4Q.LnLm), itemID);
                DeleteItemByItemIDWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -544158778 ^ BnLs.inLf.pn4Q.lnWs), itemID);
                DeleteItemByItemIDWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(-1107516937 ^ -1214956831 ^ BnLs.inLf.pn4Q.RnLG), itemID);
                DeleteItemByItemIDWorker(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(746894496 ^ 748493304 ^ BnLs.inLf.pn4Q.VnWS), itemID);
                DeleteItemByItemIDWorker(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -1002444559 ^ BnLs.inLf.pn4Q.RnLG), itemID);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -21996591 ^ BnLs.inLf.pn4Q.RnLG),
                    InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1655762155 ^ BnLs.inLf.pn4Q.UnLk),
                    209
                );
            }
        }

        /// <summary>
        /// Lists the subkeys of registryPath and calls EI7u for each one, passing that subkey's
        /// path and a name ending with itemID. Where EI7u returns true, the whole subkey is deleted
        /// recursively. A listing failure throws into this method's catch, which logs the hive,
        /// path and ID.
        /// </summary>
        private static void DeleteItemByItemIDWorker(BFRegistryHiveEnum registryHive, string registryPath, string itemID)
        {
            try
            {
                if (!DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(registryHive, registryPath, out string[] subKeyNames))
                    throw new Exception(InH5.AnHh.KnQX(263086578 ^ 1624671048 ^ BnLs.inLf.pn4Q.anLK));

                // An exception during the loop ends it, so any remaining subkeys are not checked
                // in this call.
                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    string subKeyName = subKeyNames[i];

                    if (DirectNShell.Registry.DirectNShellRegistryTools.EI7u(registryHive, registryPath + InH5.AnHh.KnQX(~1698837438 ^ -597639648 ^ BnLs.inLf.pn4Q.Yn4U) + subKeyName, InH5.AnHh.KnQX(1447085603 ^ 959981089 ^ BnLs.inLf.pn4Q.anLK) + itemID, false, false))
                    {
                        DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(registryHive, registryPath + InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 693989743 ^ BnLs.inLf.pn4Q.Pn46) + subKeyName);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    InH5.AnHh.KnQX(-767846020 >> 6 ^ -1875899361 ^ BnLs.inLf.pn4Q.anLK)
                        + registryHive.ToString()
                        + InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1728939028 ^ BnLs.inLf.pn4Q.Pn4q)
                        + registryPath
                        + InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1087789207 ^ BnLs.inLf.pn4Q.UnLk)
                        + itemID
                        + InH5.AnHh.KnQX(-680101930 << 1 ^ -529271034 ^ BnLs.inLf.pn4Q.Qn4F),
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(-307839273 ^ -1769578788 ^ BnLs.inLf.pn4Q.rnWv),
                    InH5.AnHh.KnQX(679816319 << 6 ^ 1110070972 ^ BnLs.inLf.pn4Q.LnLm),
                    228
                );
            }
        }

        /// <summary>
        /// Scans six fixed parent keys, four under ClassesRoot and two under LocalMachine, and
        /// removes children whose key name matches text. Empty text returns at once, so nothing is
        /// deleted.
        /// </summary>
        public static void DeleteItemByText(string text)
        {
            try
            {
                if (text.Length == 0)
                    return;

                DeleteItemByTextWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(590266369 ^ 102335926 ^ BnLs.inLf.pn4Q.YnLz), text);
                DeleteItemByTextWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(-1387356864 ^ -1337640443 ^ BnLs.inLf.pn4Q.HnLV), text);
                DeleteItemByTextWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -1026658881 ^ BnLs.inLf.pn4Q.qnWE), text);
                DeleteItemByTextWorker(BFRegistryHiveEnum.ClassesRoot, InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -829632599 ^ BnLs.inLf.pn4Q.FnWl), text);
                DeleteItemByTextWorker(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(~914771354 ^ -1958371925 ^ BnLs.inLf.pn4Q.hnWd), text);
                DeleteItemByTextWorker(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(~1619615880 ^ -1321994071 ^ BnLs.inLf.pn4Q.bn42), text);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    "",
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(-335452966 ^ -1720137626 ^ BnLs.inLf.pn4Q.cn4i),
                    InH5.AnHh.KnQX(-1364189781 ^ -1255632961 ^ 1679057270 ^ BnLs.inLf.pn4Q.UnLk),
                    248
                );
            }
        }

        /// <summary>
        /// Lists the subkeys of registryPath and recursively deletes each one whose name equals
        /// text.
        /// </summary>
        private static void DeleteItemByTextWorker(BFRegistryHiveEnum registryHive, string registryPath, string text)
        {
            try
            {
                if (!DirectNShell.Registry.DirectNShellRegistryTools.GetSubKeyNames(registryHive, registryPath, out string[] subKeyNames))
                    throw new Exception(InH5.AnHh.KnQX(-683474306 ^ -1851834411 ^ BnLs.inLf.pn4Q.Yn4U));

                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    string subKeyName = subKeyNames[i];

                    // The match ignores case, so text "Open" also removes a key named "OPEN" or
                    // "open".
                    if (subKeyName.Equals(text, StringComparison.OrdinalIgnoreCase))
                    {
                        DirectNShell.Registry.DirectNShellRegistryTools.DeleteSubKeyRecursive(registryHive, registryPath + InH5.AnHh.KnQX(1219370206 >> 2 ^ 447355558 ^ BnLs.inLf.pn4Q.NnL8) + subKeyName);
                    }
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1605777 ^ BnLs.inLf.pn4Q.WnLy)
                        + registryHive.ToString()
                        + InH5.AnHh.KnQX(746894496 ^ 1986649806 ^ BnLs.inLf.pn4Q.enWF)
                        + registryPath
                        + InH5.AnHh.KnQX(~1022739090 ^ -1919600227 ^ BnLs.inLf.pn4Q.Qn4F)
                        + text
                        + InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -342225881 ^ BnLs.inLf.pn4Q.sn4E),
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(2031472895 ^ 736922898 ^ BnLs.inLf.pn4Q.Wn4R),
                    InH5.AnHh.KnQX(-1862942099 ^ -1551562283 ^ BnLs.inLf.pn4Q.VnWg),
                    267
                );
            }
        }

        /// <summary>
        /// Checks three LocalMachine values for verbName, in order: the default value of the verb's
        /// key must equal text, a named value must equal iconEXE, and the default value of a subkey
        /// must equal command. All comparisons are ordinal, and the first mismatch returns false.
        /// </summary>
        public static bool HasCustomVerb(string verbName, string text, string iconEXE, string command)
        {
            bool result;

            try
            {
                if (!DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -1595740190 ^ BnLs.inLf.pn4Q.jn4w) + verbName, "", false).Equals(text, StringComparison.Ordinal))
                {
                    result = false;
                }
                else if (!DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-252404653 ^ -1441142333 ^ BnLs.inLf.pn4Q.enWF) + verbName, InH5.AnHh.KnQX(-997252079 << 5 ^ -912762390 ^ BnLs.inLf.pn4Q.An4B), false).Equals(iconEXE, StringComparison.Ordinal))
                {
                    result = false;
                }
                else if (!DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(1641767670 ^ 1335761798 ^ BnLs.inLf.pn4Q.bn42) + verbName + InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1754641327 ^ BnLs.inLf.pn4Q.XnLw), "", false).Equals(command, StringComparison.Ordinal))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // The verb name is added to the log message; the exception is swallowed and the
                // check reports false.
                dITI.wITl.VITc(
                    InH5.AnHh.KnQX(-680101930 << 1 ^ -1027126685 ^ BnLs.inLf.pn4Q.Pn4q) + verbName,
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(1253894659 ^ 14133091 ^ BnLs.inLf.pn4Q.An4g),
                    InH5.AnHh.KnQX(-335452966 ^ -757261745 ^ BnLs.inLf.pn4Q.Sn4H),
                    288
                );
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Writes text, the wrapped icon and the command for verbName under LocalMachine. It
        /// returns true both when the values are written and when text is empty, in which case
        /// nothing is written and wasCreated is false. Callers therefore need wasCreated to know
        /// whether the registry changed.
        /// </summary>
        public static bool CreateCustomVerb(string verbName, string text, string iconEXE, string command, out bool wasCreated)
        {
            bool result = false;

            try
            {
                // Checked before text, so an empty verb name fails and returns false even when
                // text is empty.
                if (verbName.Length == 0)
                    throw new Exception(InH5.AnHh.KnQX(-93504250 ^ -1575880178 ^ BnLs.inLf.pn4Q.An4B));

                if (text.Length == 0)
                {
                    wasCreated = false;
                    result = true;
                }
                else
                {
                    // Each write must succeed before the next one runs. A failed write throws into
                    // the catch, and values written earlier stay in place.
                    bool failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(1641767670 ^ 1851392865 ^ BnLs.inLf.pn4Q.Fn4V) + verbName, "", (object)text, RegistryValueKind.String);

                    if (failed)
                        throw new Exception(InH5.AnHh.KnQX(1988732321 << 6 ^ -222445925 ^ BnLs.inLf.pn4Q.UnWX));

                    // The icon value is iconEXE placed between two strings, while the text and
                    // command values are written as given.
                    failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 346919168 ^ BnLs.inLf.pn4Q.Yn4U) + verbName, InH5.AnHh.KnQX(147500349 ^ 32060803 ^ 978539446 ^ BnLs.inLf.pn4Q.VnWg), (object)(InH5.AnHh.KnQX(-1387356864 ^ -616023440 ^ BnLs.inLf.pn4Q.KnWT) + iconEXE + InH5.AnHh.KnQX(-1436410827 ^ -1726818653 ^ BnLs.inLf.pn4Q.VnWg)), RegistryValueKind.String);

                    if (failed)
                        throw new Exception(InH5.AnHh.KnQX(-364667116 >> 3 ^ -1998330339 ^ BnLs.inLf.pn4Q.RnLJ));

                    failed = !DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(-848854757 ^ -1070732847 ^ BnLs.inLf.pn4Q.Nn4J) + verbName + InH5.AnHh.KnQX(-696440947 >> 6 ^ -8172602 ^ BnLs.inLf.pn4Q.FnWl), "", (object)command, RegistryValueKind.String);

                    if (failed)
                        throw new Exception(InH5.AnHh.KnQX(-1136824777 ^ -85897968 ^ BnLs.inLf.pn4Q.Yn4U));

                    wasCreated = true;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(
                    InH5.AnHh.KnQX(-706711971 ^ -716382157 ^ BnLs.inLf.pn4Q.anLi) + verbName,
                    ex,
                    BFLogModeEnum.InfoUnlessExceptionThenFail,
                    BFLogLevelEnum.L1_Important,
                    true,
                    true,
                    InH5.AnHh.KnQX(1585541603 ^ 2039473151 ^ BnLs.inLf.pn4Q.bnLO),
                    InH5.AnHh.KnQX(1208456493 ^ 901386820 ^ BnLs.inLf.pn4Q.Wn4G),
                    321
                );
                // The out parameter must be assigned on every path, so the error path sets it to
                // false together with the result.
                wasCreated = false;
                result = false;
            }

            return result;
        }
    }
}
