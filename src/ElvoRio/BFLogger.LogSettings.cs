using System;

using static ElvoRio.BFPublicEnums;

namespace ElvoRio
{
    public partial class BFLogger
    {
        public partial class BFLogSettings
        {
            /// <summary>
            /// Toggles debugger attachment
            /// </summary>
            static private bool BFAttachDebuggerOnFail = false;
            
            /// <summary>
            /// Forces use of a valid temp file for writing logs, else bin\x64\debug
            /// </summary>
            static public string? BFSpecialLogPath { get; set; }
            
            /// <summary>
            /// Added on to the front of log files - helpful for hierarchical seperation of logging data
            /// </summary>
            static public string? BFLogAppFilePrefix { get; set; }

            public class BFLogSettingsImpl
            {
                /// <summary>
                /// Records whether the master mode came from the primary process
                /// </summary>
                /// <param name="isPrimaryProcess"></param>
                public void SetFromPrimaryProcess(bool isPrimaryProcess)
                {
                    MasterModeIsCameFromPrimaryProcess = isPrimaryProcess;
                }
            }
            public static readonly BFLogSettingsImpl BFLogSettings2 = new BFLogSettingsImpl();


            /// <summary>
            /// if false, we flush every 20 items - else, we wait for the timer from BFLogger to fire before writing, at risk of missing results 
            /// </summary>
            static public bool TimerToFlushToDisk = false;

            /// <summary>
            /// if false, we flush every 20 items - else, we wait for the timer from BFLogger to fire before writing, at risk of missing results 
            /// </summary>
            static public bool BFTimerToFlushToDisk
            {
                // Setting false flushes every thread logger at once. Setting true flushes once
                // only in a playback instance, so that a file exists before the timer runs.
                set
                {
                    TimerToFlushToDisk = value;
                    if (value == false)
                    {
                        FlushEvent?.Invoke(null, EventArgs.Empty);
                    }
                    else if (IsPlaybackInstance())
                    {
                        //since timer is effectively setting TimerToFlushToDisk = true, have to manually flush so something actually exists
                        FlushEvent?.Invoke(null, EventArgs.Empty);
                    }
                }
                get => TimerToFlushToDisk;
            }

            private static bool MasterModeIsCameFromPrimaryProcess;
            /// <summary>
            /// Kind of useful but mostly debug
            /// </summary>
            static public BFMasterModeEnum BFMasterModeBehavior { get; set; }
            
            /// <summary>
            /// Creates a directory based on value of SV_stringApplicationInstanceOrdinal if set to true
            /// </summary>
            static public bool AddInstanceIDToFriendlyName = false;
        }
    }
}
