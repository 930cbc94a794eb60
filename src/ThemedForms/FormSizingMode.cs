namespace ThemedForms
{
    /// <summary>Whether a themed window can be resized by the user (ValtaRel.ThemedForm.SizingMode).</summary>
    public enum FormSizingMode
    {
        Sizable,
        Fixed
    }
}
