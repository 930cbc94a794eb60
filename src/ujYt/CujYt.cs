namespace ujYt
{
    /// <summary>
    /// The button's static members for files that import them with "using static ujYt.CujYt"
    /// (the dialogs BIUr.DIUv, BIUJ.dIU7); they call nothing of it yet.
    /// </summary>
    public static partial class CujYt
    {
    }
}
