namespace zIfU
{
    /// <summary>
    /// The key part that goes into the hidden string ids of the licence prompt's links, as
    /// BnLs.inLf.pn4Q's constants do: a plain 0.
    /// </summary>
    public static partial class Generators501100426
    {
        public static int Initialise() => 0;
    }
}
