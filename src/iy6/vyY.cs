/*
 * Maps a GDI+ StringFormat onto TIIC.xIID field by field: wrapping from the NoWrap flag and the
 * trimming, the hotkey prefix, right-to-left from DirectionRightToLeft, and both alignments
 * through ToAlignment. Nothing is stored between calls.
 */
namespace iy6
{
    /// <summary>
    /// Turns a GDI+ StringFormat into the framework's text placement (TIIC.xIID), the reverse of
    /// xIID.GetStringFormat, so code that builds a StringFormat can draw through the framework.
    /// </summary>
    public abstract partial class vyY
    {
        public static TIIC.xIID hyd(StringFormat format)
        {
            // A null format gives xIID's parameterless defaults rather than an exception.
            if (format == null)
                return new TIIC.xIID();
            TIIC.xIID.wEm7 wrap;
            // Wrapping wins whenever NoWrap is clear, even with ellipsis trimming set; only a
            // no-wrap format looks at Trimming, and Character, Word or None trimming there gives
            // plain SingleLine.
            if ((format.FormatFlags & StringFormatFlags.NoWrap) == 0)
                wrap = TIIC.xIID.wEm7.WrapTextIfNeeded;
            else if (format.Trimming == StringTrimming.EllipsisCharacter || format.Trimming == StringTrimming.EllipsisWord || format.Trimming == StringTrimming.EllipsisPath)
                wrap = TIIC.xIID.wEm7.SingleLineWithEllipsisEnd;
            else
                wrap = TIIC.xIID.wEm7.SingleLine;
            TIIC.xIID.cEmJ hotkeyPrefix;
            switch (format.HotkeyPrefix)
            {
                case HotkeyPrefix.Show:
                    hotkeyPrefix = TIIC.xIID.cEmJ.Show;
                    break;
                case HotkeyPrefix.Hide:
                    hotkeyPrefix = TIIC.xIID.cEmJ.Hide;
                    break;
                // HotkeyPrefix.None and any other value map to None.
                default:
                    hotkeyPrefix = TIIC.xIID.cEmJ.None;
                    break;
            }
            bool rightToLeft = (format.FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0;
            return new TIIC.xIID(ToAlignment(format.Alignment), ToAlignment(format.LineAlignment), wrap, hotkeyPrefix, rightToLeft);
        }

        private static TIIC.xIID.NEmO ToAlignment(StringAlignment alignment)
        {
            switch (alignment)
            {
                case StringAlignment.Center:
                    return TIIC.xIID.NEmO.Centre;
                case StringAlignment.Far:
                    return TIIC.xIID.NEmO.Far;
                // Near and any unlisted value map to Near.
                default:
                    return TIIC.xIID.NEmO.Near;
            }
        }
    }
}
