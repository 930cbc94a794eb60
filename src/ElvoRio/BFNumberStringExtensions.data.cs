namespace ElvoRio
{
    public static partial class BFNumberStringExtensions
    {
        /// <summary>The number as invariant text (ToStringExtL).</summary>
        public static string ToInvariantString(this int value) => value.ToStringExtL();
    }
}
