/*
 * Sets up the logger once per process through the static constructor and gives every thread its
 * own LoggingFile, created lazily through a ThreadLocal. Init wires the callbacks and settings
 * that the per-thread loggers read, so it has to run before any thread's logger is first created.
 * FlushEvent reaches every logger created so far.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

using DirectN.Extensions.Utils;
using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        protected BFLogger()
        {
            // Instances are never made; the class is used through static members.
            throw new Exception("this function should never be called");
        }

        public static readonly HashSet<int> HandledThreadIDSet = new HashSet<int>();
        private static BFLogger.LoggingFile ThreadLog
        {
            get => tld.Value;
        }

        private static void Init()
        {
            OriginalThreadID = Environment.CurrentManagedThreadId;
            BFLogger.SetLastCommittedLogLineCallback = SetLastCommittedLogLine;
            BFLogger.GetLastCommittedLogLineCallback = GetLastCommittedLogLine;
            BFLogger.BFLogSettings.BFMasterModeBehavior = InternalFlags.Runtime.Local_BFMasterModeBehaviorDuringInit;
            BFLogger.BFLogSettings.BFTimerToFlushToDisk = InternalFlags.Runtime.Local_BFTimerToFlushToDiskDuringInit;
            BFLogger.LoggingFile.isPlayback = BFLogger.BFLogSettings.IsPlaybackInstance;
            // CreateNewLogger must be set before any thread reads ThreadLog, because
            // LoggingFile.Init returns false without it and CreateThreadLogger then throws.
            BFLogger.LoggingFile.CreateNewLogger = BFLogger.LoggingFile.CreateInFolder;

            BFLogger.BFLogSettings.BFSpecialLogPath = BasicPlatformInteract.BasicPlatformInteractClient.BasicAppPackageData!.AppTempDataDirectory;
            BFLogger.BFLogSettings.BFLogAppFilePrefix = AppDomain.CurrentDomain.FriendlyName;

            //generate spike so that the spike on startup can be removed if required
            void GenerateStartupSpike()
            {
                var blah = 3939;
                var r = new Random();
                for (var i = 0; i < 500000; i++)
                {
                    var d = r.NextDouble();
                    blah = Convert.ToInt32(Math.Round(d + blah));
                }
            }

            // The spike loop runs only when OperatingSystemTools.IsTLDOutsideLoginContext is true,
            // and its result is discarded.
            if (OperatingSystemTools.IsTLDOutsideLoginContext)
            {
                GenerateStartupSpike();
            }
        }

        static BFLogger()
        {
            Init();
        }

        /// <summary>
        /// Reading this property runs the static constructor, and so Init, if it has not run yet.
        /// </summary>
        public static bool IsBFLoaded => true;

        public static EventHandler FlushEvent;

        /// <summary>
        /// NEVER RETURNS NULL
        /// </summary>
        static private readonly ThreadLocal<LoggingFile> tld = new(valueFactory: CreateThreadLogger);

        static private LoggingFile CreateThreadLogger()
        {
            var ret = new LoggingFile();
            // The subscription is never removed, so each created logger stays on FlushEvent and
            // receives an empty record with trimming on at every flush; the handler runs on the
            // thread that raises the event.
            FlushEvent += (sender, e) =>
            {
                ret.TryWriteLine(new LoggingRecord(), true);
            };
            if (ret.Init(GetCurrentThreadDescription(), BFLogSettings.IsPlaybackInstance()) == false)
            {
                throw new Exception("failed to init logging file");
            }
            return ret;
        }
    }
}
