namespace pI31
{
    public partial class fI3k
    {
        /// <summary>The milliseconds passed since the start.</summary>
        public long UIil()
        {
            return watch.ElapsedMilliseconds;
        }

        /// <summary>The time passed since the start as text for logs, e.g. "57ms".</summary>
        public string WIid()
        {
            return watch.ElapsedMilliseconds + "ms";
        }
    }
}
