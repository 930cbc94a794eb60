namespace iUl
{
    public partial class C2z
    {
        /// <summary>
        /// A length in pixels at 100%, scaled to the monitor and rounded (IUE). The monitor has one
        /// scale for both directions, so useYReference (scale as a height) gives the same value.
        /// </summary>
        public int CalculateScaledWindowsSize(hIgO.fIgK monitorScale, int value, bool useYReference)
        {
            return IUE(monitorScale, value, true);
        }
    }
}
