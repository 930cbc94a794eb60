using System;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;

namespace Edc
{
    /// <summary>
    /// The folder dialog.
    /// </summary>
    public abstract partial class ydn
    {
        /// <summary>
        /// Shows the folder dialog over owner, starting in initialFolder when that is set. True
        /// when a folder was chosen; path is then that folder, otherwise "".
        /// </summary>
        public static bool BrowseForFolder(IWin32Window owner, string description, string initialFolder, out string path)
        {
            path = "";
            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = description;
                    dialog.ShowNewFolderButton = false;
                    if (!string.IsNullOrEmpty(initialFolder))
                        dialog.SelectedPath = initialFolder;
                    if (dialog.ShowDialog(owner) != DialogResult.OK || string.IsNullOrEmpty(dialog.SelectedPath))
                        return false;
                    path = dialog.SelectedPath;
                    return true;
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, "BrowseForFolder(IWin32Window owner, string description, string initialFolder, out string path)", "ydn.cs", 34);
                return false;
            }
        }
    }
}
