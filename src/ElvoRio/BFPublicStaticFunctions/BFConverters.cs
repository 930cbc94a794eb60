namespace ElvoRio.BFPublicStaticFunctions
{
    /// <summary>Number conversions.</summary>
    public static partial class BFConverters
    {
        /// <summary>The value rounded to the nearest whole number, halves away from zero (6.5 gives 7).</summary>
        public static int RoundToInt(decimal value) => (int)Math.Round(value, MidpointRounding.AwayFromZero);
    }
}
