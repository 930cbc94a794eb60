namespace JISV
{
    /// <summary>
    /// The entries of a pick list (lI2P.BI2o): each entry carries its value, the text shown for it,
    /// and whether the user picked it, which the dialog writes back when a button is pressed or it
    /// closes.
    /// </summary>
    public partial class JISa<TValue>
    {
        public class kEkI
        {
            /// <summary>The text shown in the list and matched by the filter.</summary>
            public readonly string PEkE;

            public readonly TValue Value;

            /// <summary>Whether the entry is picked (checked in a multi-select list, selected otherwise).</summary>
            public bool NEkc;

            public kEkI(string text, TValue value, bool picked)
            {
                PEkE = text ?? "";
                Value = value;
                NEkc = picked;
            }
        }
    }
}
