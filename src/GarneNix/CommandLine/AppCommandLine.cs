/*
 * Splits one command line into words and groups switch words with the values that follow them,
 * then answers typed lookups by switch name. The constructor gives every property an empty value
 * and runs Parse once. Parse takes the line from the override text, the native call or
 * Environment.CommandLine, and cuts it into AppNonCommandArgs while handling quotes and
 * backslashes. It then removes a leading program word and fills CommandAndArgs, keyed by trimmed
 * lower-case names. Every lookup method first asks bDN, which returns true, returns false or
 * throws, and then reads the stored AppCommandLineArgs.
 */
global using ElvoRio;
global using BFClientTools.Communication.Logs;
global using dITI;
global using InH5;
global using qMW;
global using static GarneNix.BFPrivateConstants;
using dIT_RemoteControl.Communication.Outbound;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using zcq;
using static ElvoRio.BFPublicEnums;
using Database;
using dIT_RemoteControl;
namespace GarneNix.CommandLine
{
    /// <summary>
    ///     Represents the command-line arguments and their parameters.
    /// </summary>
    public partial class AppCommandLine
    {
        /// <summary>
        ///     Generic, the raw command line.
        /// </summary>
        public string RawCommandLine { get; private set; }

        /// <summary>
        ///     Generic, a copy of the raw command line.
        /// </summary>
        public string CommandLineNoProg { get; private set; }

        /// <summary>
        ///     Generic, the words of the command line after the program name.
        /// </summary>
        public List<string> AppNonCommandArgs { get; private set; }

        /// <summary>
        ///     Generic, the name of the program being executed.
        /// </summary>
        public string ProgramExeName { get; private set; }

        /// <summary>
        ///     Generic, A dictionary of the commands and their arguments. The command is the key, and the arguments are the value. Arguments
        ///     can have multiple values, so the value is a list.
        /// </summary>
        private Dictionary<string, AppCommandLineArgs> CommandAndArgs { get; set; }

        /// <summary>
        /// Static factory that only passes both strings to the constructor; an empty override
        /// string means the real process line is read.
        /// </summary>
        [Gca]
        public static AppCommandLine oDR(string overrideNonCommandAsCommand = "", string commandLineOVERRIDE_TESTINGONLY = "")
        {
            return new AppCommandLine(overrideNonCommandAsCommand, commandLineOVERRIDE_TESTINGONLY);
        }

        /// <summary>
        /// Every property gets an empty value before Parse runs, so an exception caught inside
        /// Parse still leaves no null property for callers.
        /// </summary>
        internal AppCommandLine(string overrideNonCommandAsCommand, string commandLineOVERRIDE_TESTINGONLY)
        {
            //Property Backing Initialization
            RawCommandLine    = "";
            CommandLineNoProg = "";
            AppNonCommandArgs = new();
            ProgramExeName    = "";
            CommandAndArgs    = new();
            //End Property Backing Initialization
            Parse(overrideNonCommandAsCommand, commandLineOVERRIDE_TESTINGONLY);
        }

        /// <summary>GetCommandLineW's line; IntPtr.Zero where the call is not there.</summary>
        private static IntPtr GetCommandLinePointer()
        {
            // Any exception from the native call is caught and reported as a zero pointer, which
            // Parse takes as the signal to fall back to Environment.CommandLine.
            try
            {
                return BFNativeMethods.GetCommandLineW();
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        private void Parse(string overrideNonCommandAsCommand, string commandLineOVERRIDE_TESTINGONLY)
        {
            try
            {
                // Clearing matters only if Parse runs again on the same instance; the constructor
                // has already made a fresh list.
                AppNonCommandArgs.Clear();
                Int32 Iterator;
                String SCAL;
                IntPtr PP;
                String CMDL;
                // InQuotes tracks whether the scan is between an opening and a closing quote;
                // BackslashCount counts the backslashes just before the current character, so a
                // quote after exactly one of them is treated as literal.
                Boolean InQuotes = false;
                Int32 BackslashCount = 0;
                Char TestChar;
                Int32 SplitIndex;
                String FullItem = "";
                String CurrentCommand;
                List<String> TempList;

                RawCommandLine = "";
                // GetCommandLineW returns the full line of this process, including the program
                // name. Without it (a null pointer) the framework's Environment.CommandLine is used.
                // Read only when no override is given: an override replaces the line anyway, and
                // the Windows call is not there under Mono.
                PP = commandLineOVERRIDE_TESTINGONLY.Length > 0 ? IntPtr.Zero : GetCommandLinePointer();

                if (PP != IntPtr.Zero)
                    RawCommandLine = (Marshal.PtrToStringUni(PP) ?? "").Trim();
                // Where the Windows call is missing (under Mono), the framework gives the same line.
                else if (commandLineOVERRIDE_TESTINGONLY.Length == 0)
                    RawCommandLine = (Environment.CommandLine ?? "").Trim();
                // The override takes priority over both other sources and is used as given,
                // without the Trim applied to the native and framework lines.
                if (commandLineOVERRIDE_TESTINGONLY.Length > 0)
                    RawCommandLine = commandLineOVERRIDE_TESTINGONLY;

                // CommandLineNoProg is set to the full line here and never changed later, so it
                // still contains the program word.
                CommandLineNoProg = RawCommandLine;
                CMDL = RawCommandLine;

                for (Iterator = 0; Iterator < CMDL.Length; Iterator++)
                {
                    TestChar = CMDL[Iterator];

                    // An '=' outside quotes splits words only once some text has been gathered, so
                    // x=5 gives x and 5, while a word that begins with '=' keeps it.
                    if (TestChar == '=' && !InQuotes && FullItem.Length > 0)
                        TestChar = ' ';

                    if (TestChar == ' ')
                    {
                        // Inside quotes a space belongs to the word; outside, it ends the current
                        // word, and the empty words left by repeated spaces are dropped.
                        if (InQuotes)
                        {
                            FullItem = FullItem + TestChar;
                        }
                        else
                        {
                            FullItem = FullItem.Trim();
                            if (FullItem.Length > 0)
                                AppNonCommandArgs.Add(FullItem);
                            FullItem = "";
                        }

                        BackslashCount = 0;
                        continue;
                    }

                    if (TestChar == '"')
                    {
                        // Exactly one backslash before a quote makes the quote literal: the
                        // character matched at the end of the word may be removed, the quote is
                        // appended, and the quoted state does not change.
                        if (BackslashCount == 1)
                        {
                            if (QM4.EndsWithOrdinalIgnoreCase(FullItem, new[] { AnHh.KnQX(-53543183 ^ -2092744635 ^ BnLs.inLf.pn4Q.UnLk) }))
                                FullItem = QM4.RemoveFromEnd(FullItem, 1);
                            FullItem       = FullItem + TestChar;
                            BackslashCount = 0;
                            continue;
                        }

                        if (!InQuotes)
                        {
                            // The opening quote character stays in the word, so quoted words reach
                            // the later steps with their quotes.
                            InQuotes       = true;
                            FullItem       = FullItem + TestChar;
                            BackslashCount = 0;
                            continue;
                        }

                        // A closing quote ends the word at once, even with no space after it, so
                        // "a b"c gives "a b" with its quotes, then c.
                        if (BackslashCount > 0 && QM4.EndsWithOrdinalIgnoreCase(FullItem, new[] { AnHh.KnQX(-335452966 ^ -324224306 ^ BnLs.inLf.pn4Q.anLi) }))
                            FullItem = QM4.RemoveFromEnd(FullItem, 1);

                        FullItem = (FullItem + TestChar).Trim();
                        if (FullItem.Length > 0)
                            AppNonCommandArgs.Add(FullItem);
                        InQuotes       = false;
                        FullItem       = "";
                        BackslashCount = 0;
                        continue;
                    }

                    FullItem = FullItem + TestChar;
                    if (TestChar == '\\')
                        BackslashCount++;
                    else
                        BackslashCount = 0;
                }

                // Adds the last word, which has no space after it; an unclosed quote leaves
                // everything from it to the end as one word.
                FullItem = FullItem.Trim();
                if (FullItem.Length > 0)
                    AppNonCommandArgs.Add(FullItem);

                if (AppNonCommandArgs.Count == 0)
                    return;

                // A first word that starts with neither switch prefix is taken as the program word
                // and removed, so a line made only of switches keeps all of them for parsing.
                if (!QM4.StartsWithOrdinalIgnoreCase(AppNonCommandArgs[0], new[] { AnHh.KnQX(-745913582 ^ -639482910 ^ BnLs.inLf.pn4Q.RnLG) })
                 && !QM4.StartsWithOrdinalIgnoreCase(AppNonCommandArgs[0], new[] { AnHh.KnQX(-680101930 << 1 ^ -1912615128 ^ BnLs.inLf.pn4Q.Pn46) }))
                {
                    // ProgramExeName receives the word after QM4.gZE, not the raw word.
                    ProgramExeName = QM4.gZE(AppNonCommandArgs[0]);
                    AppNonCommandArgs.RemoveAt(0);
                }

                if (AppNonCommandArgs.Count == 0)
                    return;

                // CurrentCommand holds the open switch, or is empty when none is open, and
                // TempList holds the values gathered for it; the loop and OpenSwitch share this
                // state.
                CurrentCommand = "";
                TempList       = new List<String>();

                // Opens the switch that word names. The first character, the prefix, is dropped.
                // An inline value after ':' or '=' is split off into TempList, for example
                // Xmode:fast gives command mode with value fast. A separator at position 0 is not
                // split.
                void OpenSwitch(String word)
                {
                    CurrentCommand = word.Remove(0, 1).Trim();
                    SplitIndex     = CurrentCommand.IndexOfAny(new[] { ':', '=' }, 0);
                    if (SplitIndex > 0)
                    {
                        if (SplitIndex + 1 < CurrentCommand.Length)
                            TempList.Add(QM4.gZE(CurrentCommand.Substring(SplitIndex + 1, CurrentCommand.Length - SplitIndex - 1)));
                        CurrentCommand = CurrentCommand.Substring(0, SplitIndex);
                    }
                }

                // Words are only read here; switch words and values all stay in AppNonCommandArgs,
                // which therefore keeps the whole line minus the program word.
                foreach (String Split in AppNonCommandArgs)
                {
                    SCAL = Split.Trim();

                    if (!QM4.StartsWithOrdinalIgnoreCase(SCAL, new[] { AnHh.KnQX(-93504250 ^ -1938889775 ^ BnLs.inLf.pn4Q.Rn47) })
                     && !QM4.StartsWithOrdinalIgnoreCase(SCAL, new[] { AnHh.KnQX(-400762574 ^ -1167234375 ^ 1329158276 ^ BnLs.inLf.pn4Q.Ln4p) }))
                    {
                        // A plain word with no open switch stays only in AppNonCommandArgs; while
                        // a switch is open it becomes one more value for that switch.
                        if (CurrentCommand.Length > 0)
                            TempList.Add(QM4.gZE(SCAL));
                        continue;
                    }

                    // With no switch open, this switch word opens one, whatever its prefix.
                    if (CurrentCommand.Length <= 0)
                    {
                        OpenSwitch(SCAL);
                        continue;
                    }

                    // If the open switch's name is already stored, its new values are dropped,
                    // nothing stays open, and this word is skipped rather than opened. For
                    // example, -a 1 -a 2 -b stores a with 1 only, while 2 and b get no entry.
                    if (CommandAndArgs.ContainsKey(CurrentCommand.Trim().ToLowerInvariant()))
                    {
                        TempList       = new List<String>();
                        CurrentCommand = "";
                        continue;
                    }

                    // When values are already gathered, or this word matches one of these
                    // prefixes, the open switch is stored and this word opens the next one. This
                    // word's inline value is split off as for the first switch.
                    if (TempList.Count != 0
                     || QM4.StartsWithOrdinalIgnoreCase(SCAL, new[] { AnHh.KnQX(-1909027890 >> 1 ^ -1728994392 ^ BnLs.inLf.pn4Q.FnLq) })
                     || QM4.StartsWithOrdinalIgnoreCase(SCAL, new[] { AnHh.KnQX(-1136824777 ^ -954642118 ^ BnLs.inLf.pn4Q.WnLy) }))
                    {
                        CommandAndArgs.Add(CurrentCommand.Trim().ToLowerInvariant(), new AppCommandLineArgs(TempList));
                        TempList       = new List<String>();
                        OpenSwitch(SCAL);
                        continue;
                    }

                    // With no value gathered and a word that matches neither prefix above, the
                    // switch word itself, after QM4.gZE, becomes the open switch's only value and
                    // the switch closes, so later plain words attach to nothing.
                    TempList.Add(QM4.gZE(SCAL));
                    CommandAndArgs.Add(CurrentCommand.Trim().ToLowerInvariant(), new AppCommandLineArgs(TempList));
                    TempList       = new List<String>();
                    CurrentCommand = "";
                }

                // A switch still open at the end is stored unless its name is already present, in
                // which case its trailing values are dropped.
                if (CurrentCommand.Length > 0 && !CommandAndArgs.ContainsKey(CurrentCommand.Trim().ToLowerInvariant()))
                    CommandAndArgs.Add(CurrentCommand.Trim().ToLowerInvariant(), new AppCommandLineArgs(TempList));

                // With no switch found and exactly one word left, the caller's override name is
                // stored with that word as its value, so a bare argument can be read as if it were
                // given to that switch.
                if (CommandAndArgs.Count == 0 && AppNonCommandArgs.Count == 1 && overrideNonCommandAsCommand.Length > 0)
                {
                    if (!CommandAndArgs.ContainsKey(overrideNonCommandAsCommand.Trim().ToLowerInvariant()))
                        CommandAndArgs.Add(overrideNonCommandAsCommand.Trim().ToLowerInvariant(),
                                           new AppCommandLineArgs(new List<String>(new[]
                                                                                   {
                                                                                       QM4.gZE(AppNonCommandArgs[0])
                                                                                   })));
                }
            }
            catch (Exception ex)
            {
                // Any exception during parsing goes to this log call; the catch does not rethrow,
                // so the properties keep whatever was filled in before the failure.
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true,
                          AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1814706838 ^ BnLs.inLf.pn4Q.bnLO),
                          AnHh.KnQX(1208456493 ^ 1162780021 ^ BnLs.inLf.pn4Q.Nn4J), 218);
            }
        }

        /// <summary>
        /// Counts distinct stored switch names; plain words are not included.
        /// </summary>
        public Int32 CommandCount => CommandAndArgs.Count;

        public String[] Commands
        {
            get
            {
                // Keys come back in their stored trimmed, lower-case form.
                List<String> Keys = new List<String>();
                foreach (String Key in CommandAndArgs.Keys)
                    Keys.Add(Key);
                return Keys.ToArray();
            }
        }

        [Gca]
        public Boolean bDN(String command, Boolean throwIfMissing)
        {
            // Names are trimmed and lower-cased with the invariant culture here and in every
            // getter, so Mode and mode are the same lookup.
            if (CommandAndArgs.ContainsKey(command.Trim().ToLowerInvariant()))
                return true;

            // With throwIfMissing set, a missing name throws an exception whose message ends with
            // that name; otherwise false lets each getter return its default.
            if (throwIfMissing)
                throw new CBW.aB4(AnHh.KnQX(1988732321 << 6 ^ -1190294475 ^ BnLs.inLf.pn4Q.qnWE) + command, "", null, "", null, "");

            return false;
        }

        [Gca]
        public AppCommandLineArgs GetCommandArgs(String command, Boolean throwIfMissing)
        {
            // Returns null for a missing name when not throwing, where the other getters give an
            // empty or zero value.
            if (!bDN(command, throwIfMissing))
                return null;
            return CommandAndArgs[command.Trim().ToLowerInvariant()];
        }

        [Gca]
        public List<String> GetArgList(String command, Boolean throwIfMissing)
        {
            // Returns the stored list itself, so changes to it change what later lookups see; a
            // missing name gives a new empty list.
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].Args;
            return new List<String>();
        }

        [Gca]
        public String DDB(String command, Boolean throwIfMissing)
        {
            // Only the first value is returned; a switch present with no values also gives "".
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].Value();
            return "";
        }

        [Gca]
        public Guid GetGuid(String command, Boolean throwIfMissing)
        {
            // A switch present with no value still passes an empty string to AsGuid; Guid.Empty
            // comes back only for a missing name.
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].AsGuid();
            return Guid.Empty;
        }

        [Gca]
        public Int32 bDO(String command, Boolean throwIfMissing)
        {
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].AsInt();
            return 0;
        }

        [Gca]
        public Boolean KD7(String command, Boolean throwIfMissing)
        {
            // A missing name gives false without AsBool being called, so false does not tell a
            // missing switch apart from a false value.
            return bDN(command, throwIfMissing) && CommandAndArgs[command.Trim().ToLowerInvariant()].AsBool();
        }

        [Gca]
        public UInt32 GetUInt(String command, Boolean throwIfMissing)
        {
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].AsUInt();
            return 0u;
        }

        [Gca]
        public Decimal GetDecimal(String command, Boolean throwIfMissing)
        {
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].AsDecimal();
            return Decimal.Zero;
        }

        [Gca]
        public IntPtr GetIntPtr(String command, Boolean throwIfMissing)
        {
            if (bDN(command, throwIfMissing))
                return CommandAndArgs[command.Trim().ToLowerInvariant()].AsIntPtr();
            return IntPtr.Zero;
        }

        [Gca]
        public override String ToString()
        {
            // Returns the whole line as read, program word included, because CommandLineNoProg is
            // never shortened.
            return CommandLineNoProg;
        }
    }
}
