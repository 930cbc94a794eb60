namespace FS5
{
    public partial class cSh
    {
        /// <summary>Whether the span is longer than zero (an infinite span counts as positive).</summary>
        public bool IsPositive()
        {
            return span == System.Threading.Timeout.InfiniteTimeSpan || span > System.TimeSpan.Zero;
        }
    }
}
