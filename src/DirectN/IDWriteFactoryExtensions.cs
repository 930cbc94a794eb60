using System;

namespace DirectN
{
    public static class IDWriteFactoryExtensions
    {
        /// <summary>
        /// Creates a text format of the family and size (in device-independent pixels) from the
        /// system fonts; weight, style and stretch default to normal, the locale to the user's.
        /// </summary>
        public static IComObject<T> CreateTextFormat<T>(this IDWriteFactory factory, string familyName, float fontSize,
            DWRITE_FONT_WEIGHT fontWeight = DWRITE_FONT_WEIGHT.DWRITE_FONT_WEIGHT_NORMAL,
            DWRITE_FONT_STYLE fontStyle = DWRITE_FONT_STYLE.DWRITE_FONT_STYLE_NORMAL,
            DWRITE_FONT_STRETCH fontStretch = DWRITE_FONT_STRETCH.DWRITE_FONT_STRETCH_NORMAL,
            string localeName = "") where T : class, IDWriteTextFormat
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));

            factory.CreateTextFormat(familyName, IntPtr.Zero, fontWeight, fontStyle, fontStretch, fontSize, localeName ?? "", out var format).ThrowOnError();
            return new ComObject<T>((T)format);
        }
    }
}
