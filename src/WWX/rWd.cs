namespace WWX
{
    /// <summary>A control that lays itself out: ThemedForm's right-to-left pass leaves it and its children alone.</summary>
    public partial class rWd : UserControl
    {
    }
}
