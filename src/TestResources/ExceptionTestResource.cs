/*
 * Supplies one fixed integer test value in several forms: int and long offsets by it, geometry
 * structs filled with it, and a check that recognizes it or its negation. Exception tests can
 * plant the value and recognize it later.
 */
using ElvoRio;
using static ElvoRio.BFNativeStructs;
using Padding = System.Windows.Forms.Padding;
using Point = System.Drawing.Point;

namespace TestResources
{
    /// <summary>
    /// Test resource for use in exception tests.
    /// </summary>
    public abstract class ExceptionTestResource
    {
        #region Static methods

        /// <summary>
        /// Shifts by the same value GetTestValue returns, and SubtractTestOffset undoes the shift:
        /// SubtractTestOffset(AddTestOffset(5)) is 5.
        /// </summary>
        public static int AddTestOffset(int a)
        {
            return a + 987654;
        }
        public static int SubtractTestOffset(int a)
        {
            return a - 987654;
        }

        public static long AddTestOffsetLong(long a)
        {
            return a + 987654;
        }
        public static long SubtractTestOffsetLong(long a)
        {
            return a - 987654;
        }

        public static int GetTestValue()
        {
            return 987654;
        }

        public static BFPoint GetTestBFPoint()
        {
            return new BFPoint(GetTestValue(), GetTestValue());
        }
        public static Point GetTestPoint()
        {
            return new Point(GetTestValue(), GetTestValue());
        }

        public static Padding GetTestPadding()
        {
            return new Padding(GetTestValue());
        }

        /// <summary>
        /// All four RECT fields receive the test value.
        /// </summary>
        public static RECT GetTestRect()
        {
            return new RECT(GetTestValue(), GetTestValue(), GetTestValue(), GetTestValue());
        }


        /// <summary>
        /// Accepts the value and its negation, so SubtractTestOffset(0), which is -987654, also
        /// counts as a test value.
        /// </summary>
        public static bool IsTestValue(long a)
        {
            if (a == 987654) { return true; }
            else { return a == -987654; }
        }

        #endregion Static methods
    }
}
