namespace FS5
{
    public partial class cSh
    {
        /// <summary>The length as text, for the log (LgK).</summary>
        public string agT() => LgK();
    }
}
