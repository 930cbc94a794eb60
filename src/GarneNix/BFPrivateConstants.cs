namespace GarneNix
{
    /// <summary>
    /// The program's private constants; src/GarneNix/CommandLine/AppCommandLine.cs imports them
    /// for every file (global using static). No file reads one yet.
    /// </summary>
    public static partial class BFPrivateConstants
    {
    }
}
