namespace ljZk
{
    public partial class XjZm
    {
        /// <summary>Shows the value, brought into the box's range (Minimum to Maximum) first.</summary>
        public void OjZw(decimal value)
        {
            Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }
}
