using System.Text;
using System.Text.RegularExpressions;

namespace JI7F
{
    public static partial class eI7g
    {
        /// <summary>
        /// A file pattern as a regular expression: "*" stands for any run of characters, "?" for
        /// one character and "|" separates alternatives; every other character stands for itself.
        /// The expression is not anchored, so "*\app.exe" finds any path that holds "\app.exe".
        /// </summary>
        public static string PatternToRegEx(string pattern)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in pattern ?? "")
            {
                switch (c)
                {
                    case '*': result.Append(".*"); break;
                    case '?': result.Append('.'); break;
                    case '|': result.Append('|'); break;
                    default: result.Append(Regex.Escape(c.ToString())); break;
                }
            }
            return result.ToString();
        }
    }
}
