namespace NiceMath
{
    /// <summary>Rounding for sizes measured in fractions of a pixel.</summary>
    public static partial class NiceMath
    {
        /// <summary>The smallest whole number not below the value: 15.3 gives 16, 16 stays 16, -1.5 gives -1.</summary>
        public static int RoundUpToNearestInteger(decimal value)
        {
            return (int)System.Math.Ceiling(value);
        }
    }
}
