/*
 * Maps each EnumTextSize value to a string: Normal and PlainText each get a string built at
 * runtime from a numeric key, and None gets an empty string.
 */
using System;
using BFLink.Public.Enums;

namespace GarneNix.Extensions
{
    public static class TextSizeExtensions
    {
        public static string TextSizeToString(this EnumTextSize textSize)
        {
            switch (textSize)
            {
                case EnumTextSize.Normal:
                    return InH5.AnHh.KnQX(-1031070423 ^ -297673768 ^ BnLs.inLf.pn4Q.knWf);

                case EnumTextSize.None:
                    return "";

                case EnumTextSize.PlainText:
                    return InH5.AnHh.KnQX(~1698837438 ^ -1446240691 ^ BnLs.inLf.pn4Q.VnWg);

                default:
                    // Any other value, including one added to the enum later, throws, with the
                    // value's name appended to the message.
                    throw new Exception(InH5.AnHh.KnQX(1901625209 >> 3 ^ 195604696 ^ BnLs.inLf.pn4Q.LnL5) + textSize.ToString());
            }
        }
    }
}
