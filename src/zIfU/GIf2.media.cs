namespace zIfU
{
    public partial class GIf2
    {
        /// <summary>The synchronous handler of a hot key; it gets the data the key was added with.</summary>
        public delegate void zEpr(object data);
    }
}
