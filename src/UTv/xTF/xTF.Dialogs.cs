namespace UTv.xTF
{
    /// <summary>Builds the dialog to be shown.</summary>
    public delegate ValtaRel.Mk7 SEi4();
}
