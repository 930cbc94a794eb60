namespace UIiP
{
    public partial class GIiG
    {
        /// <summary>Takes the lock with no reason given, waiting up to the lock's own timeout.</summary>
        public IEeE Lock() => Lock("");
    }
}
