namespace bIcc
{
    public static partial class lIcn
    {
        /// <summary>
        /// The full path of the Windows shell's program file (explorer.exe in the Windows folder),
        /// the process that hosts the taskbar, the desktop and the start menus.
        /// </summary>
        public static string CIc2()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows), "explorer.exe");
        }
    }
}
