namespace rIjc
{
    /// <summary>
    /// The hash helpers under the name their callers use; the body is Hashing.HashGenerator.
    /// </summary>
    public abstract partial class XIjn : Hashing.HashGenerator
    {
    }
}
