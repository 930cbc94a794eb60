namespace dHj
{
    /// <summary>Where the update check stands: pending, in progress, or done with success.</summary>
    internal enum yEix
    {
        IsCheckPending,
        IsInProgress,
        IsSuccess
    }
}
