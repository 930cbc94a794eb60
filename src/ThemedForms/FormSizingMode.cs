namespace ThemedForms
{
    /// <summary>Whether a themed window can be resized by the user (ValtaRel.Mk7.SizingMode).</summary>
    public enum FormSizingMode
    {
        Sizable,
        Fixed
    }
}
