namespace Jr1
{
    public static partial class Hrk
    {
        /// <summary>
        /// The byte that far from start to target, moved linearly and rounded; the target (isDone
        /// true) at or past the duration, or with a duration of 0 or less.
        /// </summary>
        public static byte GetTweenValueByte(byte start, byte target, decimal elapsed, decimal duration, out bool isDone)
        {
            if (duration <= 0m || elapsed >= duration)
            {
                isDone = true;
                return target;
            }
            isDone = false;
            return Step(start, target, Math.Max(0m, elapsed / duration));
        }

        /// <summary>
        /// The decimal that far from start to target, moved linearly (not rounded); the target
        /// (isDone true) at or past the duration, or with a duration of 0 or less.
        /// </summary>
        public static decimal GetTweenValueDecimal(decimal start, decimal target, decimal elapsed, decimal duration, out bool isDone)
        {
            if (duration <= 0m || elapsed >= duration)
            {
                isDone = true;
                return target;
            }
            isDone = false;
            return start + (target - start) * Math.Max(0m, elapsed / duration);
        }

        /// <summary>
        /// The rectangle that far from start to target, each edge value moved linearly and rounded;
        /// the target (isDone true) at or past the duration, or with a duration of 0 or less.
        /// </summary>
        public static ElvoRio.BFRectangle GetTweenValueRectangle(ElvoRio.BFRectangle start, ElvoRio.BFRectangle target, decimal elapsed, decimal duration, out bool isDone)
        {
            if (duration <= 0m || elapsed >= duration)
            {
                isDone = true;
                return target;
            }
            isDone = false;
            decimal fraction = Math.Max(0m, elapsed / duration);
            return new ElvoRio.BFRectangle(Step(start.X, target.X, fraction), Step(start.Y, target.Y, fraction), Step(start.Width, target.Width, fraction), Step(start.Height, target.Height, fraction));
        }

        private static int Step(int from, int to, decimal fraction)
        {
            return (int)Math.Round(from + (to - from) * fraction, 0, MidpointRounding.AwayFromZero);
        }
    }
}
