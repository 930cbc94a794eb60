/*
 * Collects formatted log lines in one shared StringBuilder and writes them to a UTF-8 log file,
 * either at once or, while buffering is on, from the RunTHREAD loop, which flushes on each pass
 * and trims the file once it reaches the configured maximum size. LoadLoggingEnabled sets the
 * flags first, reading level, buffering, timer and extended settings from CurrentUser registry
 * values unless the internal string redirect is forced, in which case lines collect in
 * RedirectedLog and no file is written. RunIfNeeded registers the loop, and Dispose turns
 * buffering off, flushes what remains and sets stopRequested so the loop ends. logLock guards the
 * buffer, and writeErrorCount, shared by the write and flush paths, sets the level to L0_Disabled
 * at its 100th failure without a successful flush in between.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using zIfU;
using dITI;
using DirectNShell.Registry;
using bIcc;
using aIRq;
using oIRR;
using L = BFDataFileHandlers.ILT;

namespace BFDataFileHandlers
{
    public abstract partial class BFDataLogging
    {
        /// <summary>
        /// The fields at the end of the class have no initializers, so this constructor gives every
        /// one of them its starting value. Logging starts unbuffered, unredirected and without
        /// console output until LoadLoggingEnabled runs. maxLogSizeSetting.LoadSetting() comes
        /// last, after all other state is set.
        /// </summary>
        static BFDataLogging()
        {
            writeErrorCount = 0;
            // Each thread gets its own flag, starting false, so one thread's flush never blocks
            // another thread's check in FlushBufferToFile.
            isWriting = new ThreadLocal<bool>(() => false);
            logLock = new UIiP.GIiG(L.T(103), FS5.cSh.OSi(250m), false, true);
            ForceMachineLevelLogging = false;
            logBuffer = new StringBuilder();
            stopRequested = false;
            maxLogSizeSetting = new oIyp.CIyw(ElvoRio.BFPublicEnums.BFSettingModeEnum.Registry_LoadSaveCached, null, "", L.T(104),
                7500000, 7500000, 100000, 999999999, ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum.NoCaching);
            trimFailureCount = 0;
            RedirectedLog = "";
            logBufferingEnabled = false;
            IsConsoleOutputAllowed = false;
            IsInternalStringRedirect = false;
            IsExtendedLogging = false;
            IsTimerEnabled = false;
            maxLogSizeSetting.LoadSetting();
        }

        /// <summary>
        /// Gets text only while IsInternalStringRedirect is set; WriteCALLEDBYBFLOGONLY then
        /// appends each line plus a newline here instead of to logBuffer.
        /// </summary>
        public static string RedirectedLog { get; private set; }

        /// <summary>
        /// When true, WriteCALLEDBYBFLOGONLY only appends to logBuffer and leaves the write to
        /// RunTHREAD; when false, every line is flushed as it arrives.
        /// </summary>
        internal static bool IsLogBufferingEnabled
        {
            set
            {
                logBufferingEnabled = value;
                // Reports the getter's result, not the raw value, so with ForceMachineLevelLogging
                // set this always reports false even if true was assigned.
                wITl.VITc(L.T(2) + GarneNix.Booleans.BoolExtensions.eKQ(IsLogBufferingEnabled), null,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(3), L.T(4), 46);
            }
            get
            {
                // Machine-level logging overrides the stored flag, so every line is written at
                // once in that mode.
                if (ForceMachineLevelLogging) return false;
                return logBufferingEnabled;
            }
        }

        internal static bool IsTimerEnabled { get; private set; }

        internal static bool IsExtendedLogging { get; private set; }

        internal static bool IsInternalStringRedirect { get; private set; }

        internal static bool IsConsoleOutputAllowed { get; private set; }

        /// <summary>
        /// A quarter of the maximum log size, and the number of tail bytes TrimLogFile keeps. For
        /// example, with PnDx() returning 7500000, the block is 1875000 bytes; integer division
        /// drops any remainder.
        /// </summary>
        internal static int TrimBlockSize
        {
            get
            {
                return maxLogSizeSetting.PnDx() / 4;
            }
        }

        /// <summary>
        /// Applies the level in memory through wITl.qITv before any registry write, so a failed
        /// save still leaves the new level active. The level is stored as a string of its integer
        /// value, and a failed write becomes an exception that the catch below handles.
        /// </summary>
        public static void SetLogLevelManually_AFTERBFPublicDataISCREATED(ElvoRio.BFPublicEnums.BFLogLevelEnum level, bool saveToRegistry)
        {
            try
            {
                wITl.qITv(level);
                if (saveToRegistry)
                {
                    string err;
                    if (!DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), L.T(5), o5T.t5X.e52((int)level, null), Microsoft.Win32.RegistryValueKind.String, out err))
                    {
                        throw new Exception(L.T(6) + err);
                    }
                }
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(7), L.T(6), 87);
            }
        }

        /// <summary>
        /// ForceMachineLevelLogging is set before the reload so DeleteOldLogFiles and later path
        /// lookups already use it. The forced redirect branch skips the registry, file cleanup and
        /// startup info entirely and fixes level L1_Important, extended logging on and timer off.
        /// </summary>
        internal static void LoadLoggingEnabled(BFData bfData, bool forceInternalStringRedirect, bool allowConsoleOutput, bool forceMachineLeveLogging)
        {
            try
            {
                IsConsoleOutputAllowed = allowConsoleOutput;

                ForceMachineLevelLogging = forceMachineLeveLogging;

                if (forceInternalStringRedirect)
                {
                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                    IsInternalStringRedirect = true;
                    IsTimerEnabled = false;
                    IsExtendedLogging = true;
                }
                else
                {
                    LoadLoggingEnabledRELOAD();
                    DeleteOldLogFiles(bfData);
                    LogStartupInfo(bfData);
                }
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(8), L.T(9), 116);
            }
        }

        /// <summary>
        /// Returns at once when wITl.IITU() reports wITl.rEm1.Server, leaving every flag as it was.
        /// </summary>
        public static void LoadLoggingEnabledRELOAD()
        {
            int res = default;
            try
            {
                if (wITl.IITU() == wITl.rEm1.Server)
                {
                    return;
                }

                res = DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(19), 0, false);
                // Only the values 1, 2 and 3 select a level; any other result, for example 0 or 7,
                // disables logging with L0_Disabled.
                if (res == 1)
                {
                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important);
                }
                else if (res == 2)
                {
                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed);
                }
                else if (res == 3)
                {
                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L3_All);
                }
                else
                {
                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L0_Disabled);
                }

                // Buffering is on for every value except 1, so 0 or 2 enable it. The field is
                // written directly, which skips the setter's report; the report follows a few
                // lines below. Timer and extended logging, by contrast, are on for any nonzero
                // value.
                logBufferingEnabled = DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(22), 0, false) != 1;
                IsTimerEnabled = DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(23), 0, false) != 0;
                IsExtendedLogging = DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(21), 0, false) != 0;
                SYTETOR.WFj.TimerEnabled = IsTimerEnabled;
                // Three further values are removed on every reload, after the settings above have
                // been read.
                DirectNShellRegistryTools.DeleteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(24));
                DirectNShellRegistryTools.DeleteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(20));
                DirectNShellRegistryTools.DeleteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), L.T(105));
                wITl.VITc(L.T(25) + GarneNix.Booleans.BoolExtensions.eKQ(IsLogBufferingEnabled), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(26), L.T(27), 153);
                wITl.VITc(L.T(28) + GarneNix.Booleans.BoolExtensions.eKQ(IsTimerEnabled), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(29), L.T(30), 154);
                wITl.VITc(L.T(31) + GarneNix.Booleans.BoolExtensions.eKQ(IsExtendedLogging), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(32), L.T(33), 155);
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(34), L.T(35), 159);
            }
        }

        /// <summary>
        /// Builds the path with useLocalAppData false, so outside machine-level mode it targets the
        /// AppDataRoaming folder rather than the AppDataLocal one used by GetLogPath. The file is
        /// deleted only when lIcn.sIcU(path, false) returns true.
        /// </summary>
        private static void DeleteOldLogFiles(BFData bfData)
        {
            try
            {
                string path = BuildLogPath(bfData, true, ForceMachineLevelLogging, false);
                if (lIcn.sIcU(path, false))
                {
                    wITl.VITc(L.T(36) + path, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                        ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(37), L.T(38), 171);
                    lIcn.DeleteFileWithWait(path, 500m);
                }
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(39), L.T(9), 176);
            }
        }

        /// <summary>
        /// Each value goes out as its own call to wITl.VITc; the three architecture values share
        /// one line. Any exception stops the remaining lines and is passed to the catch.
        /// </summary>
        private static void LogStartupInfo(BFData bfData)
        {
            try
            {
                wITl.VITc(L.T(40), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(41), L.T(42), 184);
                wITl.VITc(L.T(56) + lIcn.FIcY(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(57), L.T(58), 185);
                wITl.VITc(L.T(59) + bfData.SIBf(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(60), L.T(61), 186);
                wITl.VITc(L.T(50) + hIR9.tIRZ().ToString(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(51), L.T(52), 187);
                wITl.VITc(L.T(46) + hIR9.GetWindowsNameNice(true), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(47), L.T(48), 188);

                string str = L.T(44) + lIRa.GetProcessArchitectureCurrent(false).ToString()
                    + L.T(45) + lIRa.GetSystemArchitecture(false).ToString()
                    + L.T(49) + lIRa.GetSystemArchitectureRAW(false).ToString();

                wITl.VITc(str, null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(54), L.T(55), 189);
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(62), L.T(63), 193);
            }
        }

        /// <summary>
        /// Buffering is switched off through the setter before the flush, so lines written after it
        /// go straight to disk. stopRequested is set last, and RunTHREAD sees it only at the top of
        /// its next pass, after a sleep and possibly one more flush.
        /// </summary>
        internal static void Dispose()
        {
            try
            {
                wITl.VITc(L.T(64) + lIcn.FIcY(), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(65), L.T(37), 201);
                wITl.VITc(L.T(66), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(67), L.T(62), 202);
                IsLogBufferingEnabled = false;
                FlushLogToDiskDONOTUSE();
                stopRequested = true;
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(68), L.T(69), 212);
            }
        }

        /// <summary>
        /// Takes logLock itself and flushes using BFData.xIsT() rather than a caller's instance, so
        /// it needs no BFData argument.
        /// </summary>
        public static void FlushLogToDiskDONOTUSE()
        {
            try
            {
                using (logLock.Lock(L.T(70), null))
                {
                    FlushBufferToFile(BFData.xIsT());
                }
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(71), L.T(72), 227);
            }
        }

        /// <summary>
        /// Registers RunTHREAD only when BFData.MIBO() is false, wITl.IITU() is not Server and
        /// IsThreadRunning returns 0. The NoDuplicatesThrowException mode turns a duplicate into an
        /// exception, which the catch below handles.
        /// </summary>
        internal static void RunIfNeeded(BFData bfData)
        {
            try
            {
                if (!BFData.MIBO())
                {
                    if (wITl.IITU() != wITl.rEm1.Server)
                    {
                        if (bfData.EIsh().IsThreadRunning(true, L.T(73)) == 0)
                        {
                            bfData.EIsh().AddThreadSta(() => RunTHREAD(bfData), L.T(74),
                                ElvoRio.BFPublicEnums.BFThreadManagerDuplicateModeEnum.NoDuplicatesThrowException, "", null, null, false);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(75), L.T(76), 245);
            }
        }

        /// <summary>
        /// The try wraps the whole loop, so any exception inside a pass ends the loop for good; the
        /// catch passes it to wITl.VITc.
        /// </summary>
        private static void RunTHREAD(BFData bfData)
        {
            try
            {
                wITl.VITc(L.T(77), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(78), L.T(79), 253);
                while (!stopRequested)
                {
                    // Each pass waits via XI11.nI1k.Sleep(1000u, false) before taking the lock, so
                    // buffered lines reach disk in one write per pass.
                    XI11.nI1k.Sleep(1000u, false);

                    using (logLock.Lock(L.T(80), null))
                    {
                        // The size check below runs only on passes that had something to flush, so
                        // an idle log is never trimmed.
                        if (logBuffer.Length != 0)
                        {
                            if (dITI.wITl.IITF() >= ElvoRio.BFPublicEnums.BFLogLevelEnum.L3_All)
                            {
                                wITl.VITc(L.T(81) + o5T.t5X.Q5S(logBuffer.Length, "", true, null), null,
                                    ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L3_All, true, true, L.T(82), L.T(83), 265);
                            }

                            FlushBufferToFile(bfData);

                            string path = GetLogPath(bfData, true);
                            long num = bIcc.lIcn.YIcQ(path);
                            // PnDx() is compared directly with the file length returned by YIcQ,
                            // so the setting is in the same unit. The trim runs while logLock is
                            // held, so no flush can append mid-trim.
                            if (num >= maxLogSizeSetting.PnDx())
                            {
                                TrimLogFile(path, num);
                            }
                        }
                    }
                }

                wITl.VITc(L.T(84), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(85), L.T(86), 277);
            }
            catch (System.Exception e)
            {
                wITl.VITc("", e, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,
                    ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, L.T(9), L.T(87), 281);
            }
        }

        /// <summary>
        /// Every caller in this file holds logLock. The isWriting check sits outside the try so the
        /// finally cannot clear a flag set by an outer call on the same thread; a nested call
        /// simply returns and leaves its text in logBuffer.
        /// </summary>
        private static void FlushBufferToFile(BFData bfData)
        {
            if (isWriting.Value)
            {
                return;
            }

            try
            {
                if (logBuffer.Length == 0)
                {
                    return;
                }

                isWriting.Value = true;
                bIcc.lIcn.CreateFolderIfNeeded(GetLogPath(bfData, false));

                // Opened in Append mode with FileShare.Read, so other readers may view the file
                // while it is written.
                using (FileStream fileStream = new FileStream(GetLogPath(bfData, true), FileMode.Append, System.IO.FileAccess.Write, FileShare.Read))
                {
                    // The UTF-8 preamble is written only to an empty file, so appending never
                    // places it mid-file.
                    if (fileStream.Length == 0L)
                    {
                        byte[] preamble = Encoding.UTF8.GetPreamble();
                        if (preamble.Length != 0)
                        {
                            fileStream.Write(preamble, 0, preamble.Length);
                        }
                    }

                    byte[] bytes = Encoding.UTF8.GetBytes(logBuffer.ToString());
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }

                if (IsLogBufferingEnabled)
                {
                    wITl.eITd(null, true, L.T(88), L.T(6), 0, L.T(89) + o5T.t5X.Q5S(logBuffer.Length, "", true, null), true,
                        ElvoRio.BFPublicEnums.BFLogModeEnum.Info, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true);
                }

                // The buffer is cleared only after a successful write; on failure its text stays
                // for the next flush. Success also resets writeErrorCount.
                logBuffer.Length = 0;
                writeErrorCount = 0;
            }
            catch (System.Exception e)
            {
                if (IsConsoleOutputAllowed)
                {
                    PdH.Gdr.Xdf(L.T(91) + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), true);
                }

                // The check is an equality, so only the 100th failure disables logging and clears
                // the buffer; later failures raise the count past 100 without acting again until a
                // successful flush resets it.
                if ((writeErrorCount = writeErrorCount + 1) == 100)
                {
                    if (IsConsoleOutputAllowed)
                    {
                        PdH.Gdr.Xdf(L.T(90), true);
                    }

                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L0_Disabled);
                    logBuffer.Length = 0;
                }
            }
            finally
            {
                isWriting.Value = false;
            }
        }

        /// <summary>
        /// Keeps only the last TrimBlockSize bytes of the file, starting after the first line feed
        /// in that block, then rewrites the file from scratch.
        /// </summary>
        public static void TrimLogFile(string path, long length)
        {
            try
            {
                // After ten failed trims this returns at once on every call, and nothing in this
                // method resets the count once the limit is hit.
                if (trimFailureCount >= 10)
                {
                    dITI.wITl.eITd(null, true, L.T(106), L.T(107), 0, L.T(108) + o5T.t5X.Q5S(trimFailureCount, "", true, null), true,
                        ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L2_Detailed, true);
                    return;
                }

                bIcc.lIcn.sIcU(path, true);
                // A file shorter than one block is left alone.
                if (length < TrimBlockSize)
                {
                    return;
                }

                int num = TrimBlockSize;
                byte[] block = new byte[num];
                using (FileStream fileStream = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                {
                    fileStream.Seek(-num, System.IO.SeekOrigin.End);
                    // A short read sets num to 0, so the rewritten file keeps only the preamble.
                    if (fileStream.Read(block, 0, num) != num)
                    {
                        num = 0;
                    }

                    int i = 0;
                    // Finds the first line feed (byte 10) and shifts the rest to the front so the
                    // kept text starts on a line boundary. For example, with num 1875000 and the
                    // first line feed at index 40, 41 bytes are dropped and num becomes 1874959. A
                    // line feed only in the last byte, or none at all, keeps the block whole.
                    while (i < num - 1)
                    {
                        if (block[i] == 10)
                        {
                            System.Array.Copy(block, i + 1, block, 0, num - (i + 1));
                            num -= i + 1;
                            break;
                        }

                        i++;
                    }
                }

                bIcc.lIcn.DeleteFileWithWait(path, 500m);
                // The old file must be gone before rewriting; if lIcn.sIcU still returns true, the
                // exception sends control to the catch and counts a failure.
                if (bIcc.lIcn.sIcU(path, false))
                {
                    throw new System.Exception(L.T(92) + path);
                }

                // FileShare.None keeps other handles out while the file is rebuilt.
                using (FileStream fileStream2 = new FileStream(path, FileMode.OpenOrCreate, System.IO.FileAccess.Write, FileShare.None))
                {
                    byte[] preamble = Encoding.UTF8.GetPreamble();
                    if (preamble.Length != 0)
                    {
                        fileStream2.Write(preamble, 0, preamble.Length);
                    }

                    if (num > 0)
                    {
                        fileStream2.Write(block, 0, num);
                        // If the kept text does not end with a line feed, CR LF is added so the
                        // next appended line starts on its own line.
                        if (block[num - 1] != 10)
                        {
                            fileStream2.WriteByte(13);
                            fileStream2.WriteByte(10);
                        }
                    }
                }

                trimFailureCount = 0;
                dITI.wITl.eITd(null, true, L.T(94), L.T(95), 0,
                    L.T(93) + path + L.T(109) + G3e.r3p.O3q(length, "", true, null) + L.T(110) + o5T.t5X.Q5S(num, "", true, null), true,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.Warn, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true);
            }
            catch (System.Exception ex)
            {
                // Each failure raises trimFailureCount, which at 10 makes later calls return
                // early.
                trimFailureCount++;
                dITI.wITl.eITd(null, true, L.T(96), L.T(97), 0,
                    L.T(111) + path + L.T(112) + Environment.NewLine + Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), false,
                    ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true);
            }
        }

        /// <summary>
        /// Console output happens before and outside logLock, and only for calls that are not
        /// internal. Fail and Warn lines each go to their own PdH.Gdr method, and other modes use
        /// white on black.
        /// </summary>
        internal static void WriteCALLEDBYBFLOGONLY(BFData bfData, bool isInternalCall, string lineFormatted, string lineRawForConsoleOutput, ElvoRio.BFPublicEnums.BFLogModeEnum mode)
        {
            try
            {
                if (IsConsoleOutputAllowed && !isInternalCall)
                {
                    if (mode == ElvoRio.BFPublicEnums.BFLogModeEnum.Fail)
                    {
                        PdH.Gdr.Xdf(wITl.UITT(lineRawForConsoleOutput), true);
                    }
                    else if (mode == ElvoRio.BFPublicEnums.BFLogModeEnum.Warn)
                    {
                        PdH.Gdr.ads(wITl.UITT(lineRawForConsoleOutput), true);
                    }
                    else
                    {
                        PdH.Gdr.udK(wITl.UITT(lineRawForConsoleOutput), System.ConsoleColor.White, System.ConsoleColor.Black, true);
                    }

                    wITl.qITj(lineRawForConsoleOutput);
                }

                using (logLock.Lock(L.T(98), null))
                {
                    // Caps the buffer at 10000000 characters by discarding it and leaving the
                    // L.T(99) marker, so failed or deferred flushes cannot grow it without limit.
                    // This runs before the redirect check, so it applies in both modes.
                    if (logBuffer.Length > 10000000)
                    {
                        logBuffer.Length = 0;
                        logBuffer.Append(L.T(99));
                    }

                    // Redirect mode returns here, so lines never reach logBuffer or the file.
                    if (IsInternalStringRedirect)
                    {
                        RedirectedLog = RedirectedLog + lineFormatted + Environment.NewLine;
                        return;
                    }

                    logBuffer.AppendLine(lineFormatted);

                    // With buffering on, the line waits for RunTHREAD; otherwise it is flushed
                    // while the lock is still held.
                    if (IsLogBufferingEnabled)
                    {
                        return;
                    }

                    FlushBufferToFile(bfData);
                }
            }
            catch (System.Exception e)
            {
                if (IsConsoleOutputAllowed)
                {
                    PdH.Gdr.Xdf(L.T(101) + Melvorix.ExceptionHelper.Es9(e, false, true, true, 0), true);
                }

                // Shares writeErrorCount with FlushBufferToFile; on the 100th failure this path
                // sets L0_Disabled but leaves logBuffer as it is.
                if ((writeErrorCount = writeErrorCount + 1) == 100)
                {
                    if (IsConsoleOutputAllowed)
                    {
                        PdH.Gdr.Xdf(L.T(100), true);
                    }

                    wITl.qITv(ElvoRio.BFPublicEnums.BFLogLevelEnum.L0_Disabled);
                }
            }
        }

        /// <summary>
        /// Honors ForceMachineLevelLogging and, outside machine-level mode, always uses the
        /// AppDataLocal folder.
        /// </summary>
        public static string GetLogPath(BFData bfData, bool includeFileName)
        {
            return BuildLogPath(bfData, includeFileName, ForceMachineLevelLogging, true);
        }

        public static string GetLogPath(BFData bfData, bool includeFileName, bool machineLevel)
        {
            return BuildLogPath(bfData, includeFileName, machineLevel, true);
        }

        /// <summary>
        /// Machine-level mode takes ProgramDataCommon regardless of useLocalAppData; otherwise that
        /// flag picks AppDataLocal or AppDataRoaming. The file name is bfData.QIBC() followed by
        /// L.T(102).
        /// </summary>
        private static string BuildLogPath(BFData bfData, bool includeFileName, bool machineLevel, bool useLocalAppData)
        {
            string text;
            if (machineLevel)
            {
                text = MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.ProgramDataCommon, false, "", true);
            }
            else if (useLocalAppData)
            {
                text = MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.AppDataLocal, false, "", true);
            }
            else
            {
                text = MUK.DUB.XUw(bfData, ElvoRio.BFPublicEnums.GetSystemFolderModeEnum.AppDataRoaming, false, "", true);
            }

            if (!includeFileName)
            {
                return text;
            }

            return bIcc.lIcn.Combine(text, bfData.QIBC() + L.T(102));
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        /// <summary>
        /// Returns the static instance field as it stands, which may be null; IsInstanceNull tests
        /// the same field.
        /// </summary>
        internal static BFDataLogging GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Consecutive write or flush failures; any successful flush resets it to 0.
        /// </summary>
        internal static int writeErrorCount;
        internal static ThreadLocal<bool> isWriting;
        private static readonly UIiP.GIiG logLock;

        public static bool ForceMachineLevelLogging;

        /// <summary>
        /// Shared by all threads; every access in this file happens under logLock.
        /// </summary>
        private static readonly StringBuilder logBuffer;

        /// <summary>
        /// Set by Dispose and read once per pass by RunTHREAD to end its loop.
        /// </summary>
        private static bool stopRequested;

        internal static readonly oIyp.CIyw maxLogSizeSetting;

        /// <summary>
        /// Failed trims since the last successful one; TrimLogFile stops trying at 10.
        /// </summary>
        private static int trimFailureCount;

        /// <summary>
        /// Raw buffering flag behind IsLogBufferingEnabled, whose getter returns false whenever
        /// ForceMachineLevelLogging is set.
        /// </summary>
        private static bool logBufferingEnabled;

        private static BFDataLogging instance;
    }
}
