// Stands in for the String.Split overload that newer .NET added (one separator character with
// options) and that .NET Framework 4.8 lacks; files of the project call it. It does what the .NET
// one does.
namespace System
{
    public static partial class StringNet6
    {
        /// <summary>The parts of the text between the separator characters, as the options say.</summary>
        public static string[] Split(this string text, char separator, StringSplitOptions options)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return text.Split(new[] { separator }, options);
        }
    }
}
