namespace uN7
{
    /// <summary>
    /// The open dialogs under the name their callers use; the body is
    /// FileDialogs.OpenFileDialogUtils.
    /// </summary>
    public abstract partial class ENO : FileDialogs.OpenFileDialogUtils
    {
    }
}
