// Stands in for System.Runtime.CompilerServices.DefaultInterpolatedStringHandler of newer .NET
// (not part of .NET Framework 4.8), which files of the project build their text with. It collects
// the parts in a StringBuilder; each part is formatted as string.Format would format it.
using System.Text;

namespace System.Runtime.CompilerServices
{
    public struct DefaultInterpolatedStringHandler
    {
        private StringBuilder builder;
        private readonly IFormatProvider provider;

        public DefaultInterpolatedStringHandler(int literalLength, int formattedCount)
        {
            builder = new StringBuilder(literalLength + formattedCount * 11);
            provider = null;
        }

        public DefaultInterpolatedStringHandler(int literalLength, int formattedCount, IFormatProvider provider)
        {
            builder = new StringBuilder(literalLength + formattedCount * 11);
            this.provider = provider;
        }

        private StringBuilder Builder => builder ??= new StringBuilder();

        public void AppendLiteral(string value) => Builder.Append(value);

        public void AppendFormatted<T>(T value) => AppendFormatted(value, 0, null);

        public void AppendFormatted<T>(T value, string format) => AppendFormatted(value, 0, format);

        public void AppendFormatted<T>(T value, int alignment) => AppendFormatted(value, alignment, null);

        public void AppendFormatted<T>(T value, int alignment, string format)
        {
            string text;
            // A provider's ICustomFormatter is never consulted in this stub, unlike .NET, whose
            // handler formats every value through that formatter when the provider supplies one.
            if (value is IFormattable formattable)
            {
                text = formattable.ToString(format, provider);
            }
            else
            {
                text = value?.ToString() ?? "";
            }
            if (alignment > 0)
            {
                text = text.PadLeft(alignment);
            }
            else if (alignment < 0)
            {
                text = text.PadRight(-alignment);
            }
            Builder.Append(text);
        }

        public void AppendFormatted(string value) => Builder.Append(value);

        public void AppendFormatted(string value, int alignment = 0, string format = null) => AppendFormatted<string>(value, alignment, format);

        public void AppendFormatted(object value, int alignment = 0, string format = null) => AppendFormatted<object>(value, alignment, format);

        public override string ToString() => Builder.ToString();

        public string ToStringAndClear()
        {
            string text = Builder.ToString();
            builder = null;
            return text;
        }
    }
}
