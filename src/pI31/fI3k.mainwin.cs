namespace pI31
{
    public partial class fI3k
    {
        /// <summary>The time passed since the start as text, for the hash tooltip of a row.</summary>
        public string cIiY()
        {
            return WIid();
        }
    }
}
