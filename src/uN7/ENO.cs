namespace uN7
{
    /// <summary>
    /// The open dialogs under the name their callers use; the body is
    /// FileDialogs.OpenFileDialogUtils.
    /// </summary>
    public abstract partial class ENO : FileDialogs.OpenFileDialogUtils
    {
        /// <summary>Asks for one file of any kind (ShowOpenCommonFileDialog), as the support form's attachment button does.</summary>
        public static bool DNi(ValtaRel.ThemedForm owner, out string filename)
        {
            return ShowOpenCommonFileDialog(owner, out filename);
        }
    }
}
