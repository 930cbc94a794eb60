/*
 * Serializes one registry key and all of its subkeys into text in the Windows Registry Editor 5.00
 * layout, then saves that text to a file. The constructor does all the reading: it writes the
 * header line, then calls Process, which recurses depth-first through the subkeys and appends to
 * one shared StringBuilder. The finished text is frozen in Content. Values it cannot read or
 * format are added to Problems rather than thrown. Both save paths refuse to write when Problems
 * is not empty. AutoExportIfNeeded ties these together: after a version change it exports the
 * user's settings key with no window.
 */
using System;
using System.Collections.Generic;
using BFClientTools.BFPublicEnums;
using dITI;
using DIml;
using Microsoft.Win32;

using System.Text;
using Melvorix;
using ValtaRel;
using EVDADOR;
using Wma;
using zcq;
using zIfU;
using bIcc;
using FNt;
using HIep;
using PISU;
using tImF;

namespace zI7Z
{
    /// <summary>
    /// Each instance holds one finished export, built by its constructor; the save methods only
    /// write Content and never read the registry again.
    /// </summary>
    public class RegistryExporter
    {
        /// <summary>
        /// Human-readable messages, one per value or key that could not be exported. Any entry here
        /// makes both save methods fail before anything is written.
        /// </summary>
        public readonly List<string> Problems;
        public readonly string Content;

        /// <summary>The exported .reg text (Content).</summary>
        public string kI7a => Content;
        /// <summary>
        /// Shared by Process and the Append helpers. It is only filled during construction, and its
        /// text is then copied into Content.
        /// </summary>
        readonly StringBuilder builder = new StringBuilder();
        /// <summary>
        /// Read by IsCurrentMissing and GetCurrent.
        /// </summary>
        internal static RegistryExporter Current;
        
        /// <summary>
        /// If anything throws outside Process, Content stays "" while Problems may already hold
        /// entries. Errors inside Process are caught per key and do not reach this catch.
        /// </summary>
        public RegistryExporter(ElvoRio.BFPublicEnums.BFRegistryHiveEnum hive, string path)
        {
            Problems = new List<string>();
            Content = "";
            
            try
            {
                builder.AppendLine("Windows Registry Editor Version 5.00");
            
                Process(hive, path);

                builder.AppendLine();
                Content = builder.ToString();
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 39);
            }
        }
        
        /// <summary>
        /// Prefers the CmdOutputFolderMask registry setting when it is non-empty. Otherwise it uses
        /// My Documents plus the QIBC() subfolder path, so the result follows the user's settings
        /// at the time of each call.
        /// </summary>
        [Gca]
        public static string cI7y(BFData bfData)
        {
            var cmdOutputFolderMask = new FIyz(BFSettingModeEnum.Registry_RealTime, null, "", "CmdOutputFolderMask", "", "", BFSettingEncryptionModeEnum.NotEncrypted, BFOSVersionEnum.Win10, BFSettingCacheModeEnum.NoCaching);
            
            if (cmdOutputFolderMask.PnDx().Length > 0)
            {
                return cmdOutputFolderMask.PnDx();
            }

            return lIcn.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                bfData.QIBC() + @"\DownloadsHashService\DCFolder");
        }

        /// <summary>The folder settings are exported to: the program's output folder (cI7y).</summary>
        [Gca]
        public static string GetExportFolder(BFData bfData)
        {
            return cI7y(bfData);
        }

        /// <summary>
        /// The name of the settings backup that a restore reads back: a fixed name (no time or
        /// version in it), so the same file is found again.
        /// </summary>
        [Gca]
        public static string sI7k()
        {
            // When BFData.TIsX is null, the prefix is empty and the name is just "_Settings.reg".
            return (BFData.TIsX?.QIBC() ?? "") + "_Settings.reg";
        }

        /// <summary>
        /// Produces QIBC_date_version_machine_tag.reg. The timestamp uses local time to the second,
        /// so two exports with the same tag in the same second get the same name. A tag that starts
        /// with an underscore, such as "_AfterUpdate", leaves a double underscore before it.
        /// </summary>
        [Gca]
        public static string GetExportFileName(BFData bfData, string tag)
        {
            return $"{bfData.QIBC()}_{DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")}_{MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw)}_{Environment.MachineName}_{tag}.reg";
        }

        /// <summary>
        /// The hive name is already inside this string, whereas Process takes the hive and the path
        /// as separate arguments.
        /// </summary>
        [Gca]
        public static string GetDefaultKeyPath()
        {
            return @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
        }
        
        /// <summary>
        /// Writes a blank line and the "[hive\path]" header before opening the key. A missing key
        /// therefore still leaves its header in the output, next to a PathMissing problem. All
        /// values of a key come before any of its subkeys, and each subkey is handled by its own
        /// recursive call.
        /// </summary>
        void Process(BFRegistryHiveEnum registryHive, string regPath)
        {
            try
            {
                var output = builder;
                builder.AppendLine();

                if (regPath.Length != 0)
                {
                    output.AppendLine($"[{uh3.dh5.qhm(registryHive)}\\{regPath}]");
                }
                else
                {
                    output.AppendLine($"[{uh3.dh5.qhm(registryHive)}]");
                }
            
                using (var hiveKey = DirectNShell.Registry.DirectNShellRegistryTools.GetRegistryKey(registryHive))
                {
                    using (var key = hiveKey.OpenSubKey(regPath, RegistryKeyPermissionCheck.ReadSubTree))
                    {
                        if (key != null)
                        {
                            // Values are handled in the order GetValueNames returns them. Each one
                            // either appends exactly one formatted entry or adds one Problems
                            // entry.
                            var valueNames = key.GetValueNames();

                            {
                                var index = 0;

                                while (true)
                                {
                                    if (index >= valueNames.Length)
                                    {
                                        break;
                                    }
                                    
                                    var valueName = valueNames[index];
                                    // DoNotExpandEnvironmentNames keeps text such as %SystemRoot%
                                    // literal, so an ExpandString value is exported unexpanded.
                                    var value = key.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);

                                    if (value != null)
                                    {
                                        var kind = key.GetValueKind(valueName);
                                    
                                        // The branches cover Binary, DWord, QWord, String,
                                        // ExpandString and MultiString. Unknown and any other kind
                                        // become Problems entries instead of output.
                                        if (kind == RegistryValueKind.Unknown)
                                        {
                                            Problems.Add($"UnexpectedRegTypeUnknown '{registryHive.ToString()}' '{regPath}' '{valueName}'");
                                        }
                                        else if (kind == RegistryValueKind.Binary)
                                        {
                                            var binary = value as byte[];

                                            if (binary != null)
                                            {
                                                AppendHexValue(valueName, "hex:", binary);
                                            }
                                            else
                                            {
                                                Problems.Add($"UnexpectedBinary '{registryHive.ToString()}' '{regPath}' '{valueName}'");
                                            }
                                        }
                                        else if (kind == RegistryValueKind.DWord)
                                        {
                                            // Formats the int as eight lowercase hex digits: 255
                                            // gives dword:000000ff, and -1 gives dword:ffffffff.
                                            AppendValue(valueName, $"dword:{(int)value:x8}");
                                        }
                                        else if (kind == RegistryValueKind.QWord)
                                        {
                                            // BitConverter uses machine byte order. On
                                            // little-endian Windows the value 1 becomes
                                            // 01,00,00,00,00,00,00,00.
                                            AppendHexValue(valueName, "hex(b):", BitConverter.GetBytes((long)value));
                                        }
                                        else if (kind == RegistryValueKind.String)
                                        {
                                            var text = value.ToString();

                                            // A string holding an embedded NUL is written as
                                            // hex(7) bytes: its UTF-16 encoding followed by one
                                            // two-byte zero terminator.
                                            if (text.Contains("\0"))
                                            {
                                                var textBytes = new List<byte>(Encoding.Unicode.GetBytes(text));
                                                textBytes.Add(0x00);
                                                textBytes.Add(0x00);
                                                AppendHexValue(valueName, "hex(7):", textBytes.ToArray());
                                            }
                                            else
                                            {
                                                // Only backslashes and double quotes are escaped,
                                                // each with a backslash: a\b becomes "a\\b".
                                                AppendValue(valueName, "\"" + text.Replace( "\\", "\\\\").Replace("\"", "\\\"") + "\"");
                                            }
                                        }
                                        else if (kind == RegistryValueKind.ExpandString)
                                        {
                                            // UTF-16LE bytes plus a two-byte terminator: "A" gives
                                            // 41,00,00,00.
                                            var expandBytes = new List<byte>(Encoding.Unicode.GetBytes(value.ToString()));
                                            expandBytes.Add(0);
                                            expandBytes.Add(0);
                                            AppendHexValue(valueName, "hex(2):", expandBytes.ToArray());
                                        }
                                        else if (kind == RegistryValueKind.MultiString)
                                        {
                                            // Each line gets its own two-byte terminator, and one
                                            // more pair ends the list. For example, ["a","b"]
                                            // gives 61,00,00,00,62,00,00,00,00,00.
                                            var lines = value as string[];

                                            if (lines != null)
                                            {
                                                var multiBytes = new List<byte>();

                                                for (var lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                                                {
                                                    var line = lines[lineIndex];
                                                    multiBytes.AddRange(Encoding.Unicode.GetBytes(line));
                                                    multiBytes.Add(0);
                                                    multiBytes.Add(0);
                                                }

                                                multiBytes.Add(0);
                                                multiBytes.Add(0);

                                                AppendHexValue(valueName, "hex(7):", multiBytes.ToArray());
                                            }
                                            else
                                            {
                                                Problems.Add($"UnexpectedMultiString '{registryHive.ToString()}' '{regPath}' '{valueName}'");
                                            }
                                        }
                                        else
                                        {
                                            Problems.Add($"UnexpectedRegTypeA:{kind.ToString()} '{registryHive.ToString()}' '{regPath}' '{valueName}'");
                                        }
                                    }
                                    else
                                    {
                                        Problems.Add($"UnexpectedNullValue '{registryHive.ToString()}' '{regPath}' '{valueName}'");
                                    }

                                    index++;
                                }
                            }

                            // Each subkey is processed after all values of this key. A failure in
                            // one subkey is caught inside that subkey's call, so its siblings are
                            // still exported.
                            var subKeyNames = key.GetSubKeyNames();
                        
                            for (var index = 0; index < subKeyNames.Length; index++)
                            {
                                var subKeyName = subKeyNames[index];

                                // At the hive root the path is empty, so the subkey name is used
                                // alone rather than with a leading backslash.
                                if (regPath.Length != 0)
                                {
                                    Process(registryHive, regPath + @"\" + subKeyName);
                                }
                                else
                                {
                                    Process(registryHive, subKeyName);
                                }
                            }
                        }
                        else
                        {
                            Problems.Add($"PathMissing '{registryHive.ToString()}' '{regPath}'");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures of this key only, such as a denied OpenSubKey. The message also
                // goes into Problems, so a later save will refuse to write.
                wITl.VITc(registryHive.ToString() + @"\" + regPath, ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 201);
                Problems.Add($"Err:{registryHive.ToString()} \"{regPath}\"{Environment.NewLine}{Melvorix.ExceptionHelper.Es9(ex)}");
            }
        }

        /// <summary>
        /// An empty name maps to @, the default value of a key. Any other name is quoted, with
        /// backslashes and quotes escaped as for string data.
        /// </summary>
        [Gca]
        string FormatValueName(string text)
        {
            if (text.Length == 0)
            {
                return "@";
            }

            return $"\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// The formatted name and the data are concatenated exactly as given.
        /// </summary>
        void AppendValue(string name, string data)
        {
            builder.AppendLine(FormatValueName(name) + data);
        }

        /// <summary>
        /// Writes the bytes as comma-separated two-digit hex and wraps long lines with a trailing
        /// backslash plus a two-space indent.
        /// </summary>
        void AppendHexValue(string valueName, string prefix, byte[] data)
        {
            var lineLength = 2;
            int index;
            var name = FormatValueName(valueName);

            builder.Append(name);
            builder.Append(prefix);

            // The count starts at the width of the name and prefix, and each byte followed by a
            // comma adds 3. With a 5-character name and "hex:", 9+3n first exceeds 76 at n=23, so
            // the first line holds 23 bytes. Later lines restart at 2 and hold 25 bytes each
            // (2+75=77).
            lineLength = name.Length + prefix.Length;

            for (index = 0; index < data.Length; index++)
            {
                builder.Append(data[index].ToString("x2"));

                if (index < data.Length - 1)
                {
                    builder.Append(",");

                    lineLength += 3;

                    if (lineLength > 76)
                    {
                        builder.Append("\\" + Environment.NewLine + "  ");
                        lineLength = 2;
                    }
                }
            }

            builder.AppendLine();
        }

        /// <summary>
        /// The out filename is always assigned. It is the full path on success and "" when saving
        /// or building the path failed.
        /// </summary>
        public void SaveSettingsToFileNoWindow(BFData bfData, string tag, out string filename)
        {
            try
            {
                filename = lIcn.Combine(GetExportFolder(bfData), GetExportFileName(bfData, tag));
                
                if (!SaveSettingsToFileNoWindow(filename))
                {
                    filename = "";
                }
            }
            catch (Exception e)
            {
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 259);
                filename = "";
            }
        }

        /// <summary>
        /// Returns false when the save failed; the failure is logged.
        /// </summary>
        public bool SaveSettingsToFileNoWindow(string filename)
        {
            try
            {
                wITl.VITc("filename:" + filename, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 272);

                // Any recorded problem aborts the save. The thrown message lists every problem,
                // then the catch below passes it on and returns false, so no partial export is
                // written.
                if (Problems.Count > 0)
                {
                    var st = new StringBuilder();

                    foreach (var problem in Problems)
                    {
                        st.AppendLine("Problem:" + problem);
                    }

                    throw new Exception("There were some problems during the export of the registry. To increase the chance of success you should close all other programs and services and open the application by double clicking on the executable in a directory where you have write access. Verify that at least one of your network drive(s) is writable by selecting a file try to move it in the Windows file explorer for instance to your desktop." + Environment.NewLine + StringBuilderExtensions.MZe(st));
                }

                // Creates the target folder first, so a fresh output folder does not make the
                // write fail.
                lIcn.CreateFolderIfNeeded(lIcn.GetFileFolder(filename));

                // Written with Encoding.Unicode, which is UTF-16.
                lIcn.WriteAllText(filename, Content, Encoding.Unicode, true);
                return true;
            }
            catch (Exception e)
            {
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 288);
                return false;
            }
        }

        /// <summary>
        /// Like the no-window save, but the user chooses the file in a save dialog starting in the
        /// export folder. Success and failure are both reported in a blocking message box.
        /// </summary>
        internal void SaveSettingsToFileWithWindow(BFData bfData, ThemedForm owner, LinkTagID linkHelp,
            string textBackupSettings, string textBackupSettingsSuccess, string tag, out string filename)
        {
            try
            {
                wITl.VITc("Starting save registry", null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 296);

                // Checked before the dialog opens, so the user is never asked for a file name when
                // the export is incomplete.
                if (Problems.Count > 0)
                {
                    var e = new StringBuilder();

                    foreach (var problem in Problems)
                    {
                        e.AppendLine("Problem:" + problem);
                    }

                    throw new Exception("Problem during export of registry. You should try running the program from an CD or DVD." + Environment.NewLine + StringBuilderExtensions.MZe(e));
                }
                
                var folder = GetExportFolder(bfData);

                lIcn.CreateFolderIfNeeded(folder);

                // If the dialog returns false, nothing is written and no message appears. Any
                // failure, including a null filename, goes to the catch, which clears filename and
                // shows the error text.
                if (PNV.ShowSaveFileDialog(owner, new[] { new tIew("Reg", true) }, bfData.bIs1().MIdV(), new tIew(), true,
                        textBackupSettings.Replace(":", ""), folder, GetExportFileName(bfData, tag), out filename))
                {
                    if (filename != null)
                    {
                        wITl.VITc("filename:" + filename, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 329);

                        lIcn.WriteAllText(filename, Content, Encoding.Unicode, true);

                        TIS2.GISD(bfData, linkHelp, true, BFMessageModeEnum.Info, owner, BFMessageBlockModeEnum.Block,
                            textBackupSettingsSuccess.Replace("\t", ""), BFMessageFocusModeEnum.DoNothing);
                    }
                    else
                    {
                        throw new Exception("No file name was selected for the registry export.");
                    }
                }
            }
            catch (Exception e)
            {
                filename = "";
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 336);
                TIS2.NIS0(bfData, linkHelp, owner, BFMessageBlockModeEnum.Block,
                    bfData.bIs1().tIdi() + ":\r\n" + Melvorix.ExceptionHelper.Es9(e), BFMessageFocusModeEnum.DoNothing);
            }
        }

        /// <summary>
        /// Exports once after an update. The export runs only when GImg.vImr.PnDx() is false and
        /// the stored lastCheckedVersion differs from the running version.
        /// </summary>
        internal static void AutoExportIfNeeded(BFData bfData)
        {
            try
            {
                if (GImg.vImr.PnDx() == false)
                {
                    {
                        var lastVersionRaw = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), "lastCheckedVersion", true).Trim();

                        // When no last version is stored, nothing is exported.
                        if (lastVersionRaw.Length != 0)
                        {
                            var lastVersion = Wma.tme.FormatVersionBF(lastVersionRaw, BFVersionFormatEnum.Raw);
                            var currentVersion = MUK.DUB.GetVersionCurrentString(BFVersionFormatEnum.Raw);

                            // The versions are compared ordinally, ignoring case, after both are
                            // formatted as raw versions. Equal versions mean no update happened,
                            // so the method returns early.
                            if (qMW.QM4.EqualsOrdinalIgnoreCase(lastVersion, currentVersion) == false)
                            {
                                wITl.VITc("lastVersion:" + lastVersion + " currentVersion:" + currentVersion, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 368);
                            }
                            else
                            {
                                wITl.VITc("versionsEqual:" + lastVersion, null, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 364);
                                return;
                            }
                        }
                        else
                        {
                            wITl.VITc("lastVersionNotFound", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "", "", 356);
                            return;
                        }
                    }

                    // Exports the whole settings key under CurrentUser, using the "_AfterUpdate"
                    // tag in the file name.
                    new RegistryExporter(BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77()).SaveSettingsToFileNoWindow(bfData, "_AfterUpdate", out string filename);

                    // The callback receives an empty filename when the save failed.
                    var afterExport = BFData.JIKP;

                    // The delegate is copied to a local first, so the null check and the call see
                    // the same delegate.
                    if (afterExport != null)
                    {
                        afterExport.Invoke(filename);
                    }
                }
                else
                {
                    wITl.VITc("Auto export of registry skipped", null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true, "", "", 349);
                }
            }
            catch (Exception e)
            {
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "", "", 376);
            }
        }

        /// <summary>
        /// True while Current is null; GetCurrent then returns null.
        /// </summary>
        internal static bool IsCurrentMissing()
        {
            return Current == null;
        }

        internal static RegistryExporter GetCurrent()
        {
            return Current;
        }
    }
}
