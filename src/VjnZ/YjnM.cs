namespace VjnZ
{
    /// <summary>
    /// Marks a control whose properties the framework sets at run time (theme, language, scale).
    /// </summary>
    public partial interface YjnM
    {
    }

    /// <summary>
    /// The same mark under the name the list view uses.
    /// </summary>
    public partial interface IRuntimePropertyController : YjnM
    {
    }
}
