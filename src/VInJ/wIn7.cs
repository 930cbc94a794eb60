namespace VInJ
{
    /// <summary>
    /// Marks a dialog window: ValtaRel.ThemedForm gives a form that carries it a taskbar button only
    /// while its taskbar flag is set.
    /// </summary>
    public partial interface wIn7
    {
    }
}
