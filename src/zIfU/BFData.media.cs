namespace zIfU
{
    public partial class BFData
    {
        /// <summary>The synchronous handler of a hot key; it gets the data the key was added with.</summary>
        public delegate void zEpr(object data);
    }
}
