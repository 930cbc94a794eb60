namespace UTv.xTF
{
    /// <summary>Builds the dialog to be shown.</summary>
    public delegate ValtaRel.ThemedForm SEi4();
}
