// Stand-in for the regular-expression parse error type of later .NET versions, which the
// exception helper names. On .NET Framework a bad pattern throws a plain ArgumentException, so
// nothing here throws this type.
namespace System.Text.RegularExpressions
{
    public enum RegexParseError
    {
        Unknown = 0
    }

    public sealed class RegexParseException : ArgumentException
    {
        public RegexParseError Error { get; }
        public int Offset { get; }

        public RegexParseException(RegexParseError error, int offset, string message) : base(message)
        {
            Error = error;
            Offset = offset;
        }
    }
}
