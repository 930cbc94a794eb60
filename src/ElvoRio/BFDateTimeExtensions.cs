namespace ElvoRio
{
    /// <summary>Date helpers callable on the value.</summary>
    public static partial class BFDateTimeExtensions
    {
        /// <summary>True for the "no date" value, DateTime.MinValue (jOF.UOg.mO0).</summary>
        public static bool IsMinValue(this DateTime value) => jOF.UOg.mO0(value);
    }
}
