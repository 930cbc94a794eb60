namespace AI6e
{
    /// <summary>The base of the program's monitor description classes (the saved monitor identity, the adapter entries).</summary>
    public abstract partial class CI6p
    {
    }
}
