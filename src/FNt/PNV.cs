namespace FNt
{
    /// <summary>
    /// The save dialogs under the name their callers use; the body is
    /// FileDialogs.SaveFileDialogUtils.
    /// </summary>
    public abstract partial class PNV : FileDialogs.SaveFileDialogUtils
    {
    }
}
