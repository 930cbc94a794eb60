using System;
using System.Text.RegularExpressions;

namespace JI7F
{
    /// <summary>
    /// Regular-expression checks.
    /// </summary>
    public static partial class eI7g
    {
        /// <summary>True when the pattern compiles as a .NET regular expression; false for null or a bad pattern.</summary>
        public static bool IsPatternValid(string pattern)
        {
            if (pattern == null)
            {
                return false;
            }
            try
            {
                new Regex(pattern);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
