namespace IjfX
{
    public partial class xjfd
    {
        /// <summary>
        /// Where the panel draws its border (QjfH): OnOverlapped a 1-pixel frame all round,
        /// OnAlignedAbove only the top edge. Both take 1 pixel off each side of the inner size.
        /// </summary>
        public enum Xn6T
        {
            OnOverlapped,
            OnAlignedAbove
        }
    }
}
