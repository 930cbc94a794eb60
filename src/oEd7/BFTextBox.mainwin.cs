using System;
using ElvoRio;

namespace oEd7
{
    /// <summary>
    /// The text box takes its themed colours through bul.BFColourControlsTools (its constructor wires itself).
    /// </summary>
    public partial class BFTextBox : bul.BFColourControlsBackColour, bul.BFColourControlsForeColour
    {
        /// <summary>
        /// Ties a handler to the box's input activity: it runs on every change of the text (the
        /// input dialog restarts its idle timer there).
        /// </summary>
        public void JEXC(EventHandler handler)
        {
            BFTextChanged += handler;
        }

        /// <summary>
        /// The box's own log call: every catch of the text box logs through the app's log.
        /// </summary>
        private static void WriteToLog(string message, Exception ex, BFPublicEnums.BFLogModeEnum logMode, BFPublicEnums.BFLogLevelEnum logLevel)
        {
            dITI.wITl.VITc(message, ex, logMode, logLevel, true, true);
        }
    }
}
