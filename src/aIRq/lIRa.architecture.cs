using RuntimeArchitecture = System.Runtime.InteropServices.Architecture;

namespace aIRq
{
    public partial class lIRa
    {
        /// <summary>The architecture this process runs as (x86 for a 32-bit process on a 64-bit system).</summary>
        public static ElvoRio.BFPublicEnums.ArchitectureEnum GetProcessArchitectureCurrent(bool logErrors)
        {
            return ToArchitecture(() => RuntimeInformation.ProcessArchitecture, logErrors);
        }

        /// <summary>The operating system's architecture.</summary>
        public static ElvoRio.BFPublicEnums.ArchitectureEnum GetSystemArchitecture(bool logErrors)
        {
            return ToArchitecture(() => RuntimeInformation.OSArchitecture, logErrors);
        }

        /// <summary>
        /// The system's processor architecture as the system itself names it (the native
        /// PROCESSOR_ARCHITEW6432, else PROCESSOR_ARCHITECTURE, e.g. "AMD64", "ARM64"); "" when
        /// it names none.
        /// </summary>
        public static string GetSystemArchitectureRAW(bool logErrors)
        {
            try
            {
                string value = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                if (string.IsNullOrEmpty(value))
                {
                    value = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                }
                return value ?? "";
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                return "";
            }
        }

        private static ElvoRio.BFPublicEnums.ArchitectureEnum ToArchitecture(Func<RuntimeArchitecture> read, bool logErrors)
        {
            try
            {
                switch (read())
                {
                    case RuntimeArchitecture.X86: return ElvoRio.BFPublicEnums.ArchitectureEnum.x86;
                    case RuntimeArchitecture.X64: return ElvoRio.BFPublicEnums.ArchitectureEnum.x64;
                    case RuntimeArchitecture.Arm: return ElvoRio.BFPublicEnums.ArchitectureEnum.ARM;
                    case RuntimeArchitecture.Arm64: return ElvoRio.BFPublicEnums.ArchitectureEnum.ARM64;
                    default: return ElvoRio.BFPublicEnums.ArchitectureEnum.Unknown;
                }
            }
            catch (Exception ex)
            {
                if (logErrors)
                {
                    dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
                }
                return ElvoRio.BFPublicEnums.ArchitectureEnum.Unknown;
            }
        }

        /// <summary>
        /// How many other running processes have a main file matching the pattern (a regular
        /// expression; excludeCurrent leaves this process out). pauseState is what they report of
        /// a requested pause: this build has no channel for it, so 0 (not paused).
        /// </summary>
        public int KIRV(bool excludeCurrent, string mainFilePattern, out int pauseState)
        {
            pauseState = 0;
            int count = 0;
            uint currentId = GetProcessIdCurrent();
            Regex pattern = new Regex(mainFilePattern, RegexOptions.IgnoreCase);
            foreach (Process process in Process.GetProcesses())
            {
                using (process)
                {
                    if (excludeCurrent && (uint)process.Id == currentId)
                    {
                        continue;
                    }
                    string mainFile = GetProcessMainFileName((uint)process.Id);
                    if (mainFile.Length > 0 && pattern.IsMatch(mainFile))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>True when this process runs as a 64-bit process.</summary>
        public static bool IsProcessArchitectureCurrent64bit()
        {
            return Environment.Is64BitProcess;
        }
    }
}
