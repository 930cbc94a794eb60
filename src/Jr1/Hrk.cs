namespace Jr1
{
    /// <summary>
    /// Tweening: values part of the way from a start to a target, by elapsed time (or step) over
    /// a duration.
    /// </summary>
    public static partial class Hrk
    {
        /// <summary>
        /// The colour that far from start to target, each channel (alpha too) moved linearly and
        /// rounded. At or past the duration, or with a duration of 0 or less, it is the target and
        /// isDone is true.
        /// </summary>
        public static SkiaSharp.SKColor GetTweenValueColour(SkiaSharp.SKColor start, SkiaSharp.SKColor target, decimal elapsed, decimal duration, out bool isDone)
        {
            if (duration <= 0m || elapsed >= duration)
            {
                isDone = true;
                return target;
            }
            isDone = false;
            decimal fraction = Math.Max(0m, elapsed / duration);
            return new SkiaSharp.SKColor(
                Step(start.Red, target.Red, fraction),
                Step(start.Green, target.Green, fraction),
                Step(start.Blue, target.Blue, fraction),
                Step(start.Alpha, target.Alpha, fraction));
        }

        private static byte Step(byte from, byte to, decimal fraction)
        {
            return (byte)Math.Round(from + (to - from) * fraction, 0, MidpointRounding.AwayFromZero);
        }
    }
}
