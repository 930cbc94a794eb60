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
    
        /// <summary>
        /// One of the taskbar and start menu code's hidden texts (window class names, process names,
        /// registry paths and value names), by its name in the wIna.NTe table. Like InH5.AnHh.KnQX,
        /// the text itself is not part of this source: the result is a placeholder that carries the
        /// table's name and the entry.
        /// </summary>
        public static string CIc2(wIna.NTe text)
        {
            return InH5.AnHh.KnQX("wIna.NTe." + text.ToString());
        }
    }
}
