namespace hIql
{
    /// <summary>
    /// global.cs imports gIaz statically; its body is src/hIql/gIaz.cs.
    /// </summary>
    public partial class gIaz
    {
    }
}
