namespace SEXZ
{
    /// <summary>
    /// The clear button that oEd7.BFTextBox puts beside its text (in the parent's controls); a click
    /// empties the box. It is the app's button ujYt.djYV; its cross image is missing art.
    /// </summary>
    public partial class eEXM : ujYt.djYV
    {
    }
}
