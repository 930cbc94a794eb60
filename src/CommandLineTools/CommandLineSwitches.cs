namespace CommandLineTools
{
    /// <summary>
    /// The process's own command line, read afresh (GarneNix.CommandLine.AppCommandLine) for code that runs before the startup
    /// object holds its parsed copy.
    /// </summary>
    public static partial class CommandLineSwitches
    {
        /// <summary>True when the switch is on the command line (name without its leading - or /).</summary>
        public static bool HasSwitch(string name, bool throwIfMissing)
        {
            return GarneNix.CommandLine.AppCommandLine.oDR().bDN(name, throwIfMissing);
        }

        /// <summary>The first switch on the command line (the command), "" when there is none.</summary>
        public static string GetCommand()
        {
            string[] commands = GarneNix.CommandLine.AppCommandLine.oDR().Commands;
            return commands.Length > 0 ? commands[0] : "";
        }
    }
}
