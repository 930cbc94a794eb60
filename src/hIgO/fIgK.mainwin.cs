namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor scale as log text (the same text Wma.tme.XmG gives).</summary>
        public string ToStringBF() => Wma.tme.XmG(this);
    }
}
