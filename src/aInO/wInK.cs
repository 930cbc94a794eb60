namespace aInO
{
    /// <summary>
    /// Marks the custom list view controls (ojB9.TjB0).
    /// </summary>
    public partial interface wInK
    {
    }
}
