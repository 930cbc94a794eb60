namespace FileDialogs
{
    public abstract partial class FileDialogUtils
    {
        /// <summary>
        /// How a file dialog treats a chosen shortcut: AsymlinkWarning returns the link file
        /// itself; the other value follows it to its target.
        /// </summary>
        internal enum SEZf
        {
            NotAvailableChooseExplicitlyWithoutUsingThis = 0,
            AsymlinkWarning = 1
        }
    }
}
