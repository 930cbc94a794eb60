namespace OInB
{
    public partial interface DIns
    {
        /// <summary>The text last measured to size the font.</summary>
        string LastMeasuredForFontSizing_Text { get; set; }

        /// <summary>The width the text had to fit in at that measure.</summary>
        int LastMeasuredForFontSizing_MaxWidth { get; set; }

        /// <summary>The width left over when the text fitted at full size (0 once it was shrunk).</summary>
        int LastMeasuredForFontSizing_ExtraWidth { get; set; }

        /// <summary>The full-size font the shrinking starts from each time; null until one is stored.</summary>
        Font FontDefaultUnsized { get; set; }
    }
}
