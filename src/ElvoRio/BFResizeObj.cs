namespace ElvoRio
{
    /// <summary>
    /// One column while the list view sizes its columns to fit: its title, the width its content
    /// needs, its smallest width and the width it gets.
    /// </summary>
    public partial class BFResizeObj
    {
        public BFResizeObj(string titleTextLabel)
        {
            TitleTextLabel = titleTextLabel ?? "";
        }

        /// <summary>The column's header text, measured like its cells.</summary>
        public string TitleTextLabel { get; }

        /// <summary>The smallest width the column may have (its padding, already scaled).</summary>
        public int WidthMinimumPureBeforeScaling { get; set; }

        /// <summary>The widest text in the column, title included, without padding.</summary>
        public int WidthInnerContentIgnoringPadding { get; set; }

        /// <summary>The width the column gets.</summary>
        public int WidthCurrent { get; set; }

        /// <summary>
        /// A column takes part in growing when the list is too narrow if it has content to show;
        /// a blank column stays at its minimum.
        /// </summary>
        public bool IsResizable()
        {
            return WidthInnerContentIgnoringPadding > 0;
        }
    }
}
