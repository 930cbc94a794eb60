namespace DirectNCore
{
    public static partial class TextExtensions
    {
        /// <summary>The text, or "" for null.</summary>
        public static string OrEmpty(this string? text)
        {
            return text ?? "";
        }
    }
}
