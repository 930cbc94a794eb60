namespace oIni
{
    /// <summary>
    /// Marks a control that keeps its own font: the framework's font pass skips it and its children.
    /// </summary>
    public partial interface VIn3
    {
    }
}
