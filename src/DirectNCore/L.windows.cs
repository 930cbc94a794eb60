namespace DirectNCore
{
    public static partial class L
    {
        // The pieces of text the process tools build their command lines and log lines from.
        public const string space = " ";
        public const string dquote = "\"";
        public const string and = ", ";
        public const string fileExtensionApplicationAppx = ".appx";
        public const string fileExtensionApplicationAppxbundle = ".appxbundle";
        public const string fileExtensionConsoleApplicationCMD = ".cmd";
        public const string fileExtensionConsoleApplicationBAT = ".bat";

        /// <summary>The class of the frame window that hosts a universal app's window.</summary>
        public const string windowClassApplicationFrame = "ApplicationFrameWindow";

        /// <summary>The file of the process that hosts universal apps' frame windows.</summary>
        public const string processDirectiveUAP = "ApplicationFrameHost.exe";

        /// <summary>The reason text a shell start gives the thread apartment check, before the file.</summary>
        public const string nativeApplicationUwp = "Starting through the shell: ";
    }
}
