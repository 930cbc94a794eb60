namespace VALLATRO
{
    /// <summary>The media files the image loaders tell apart by their file names.</summary>
    public static partial class BFMediaFile
    {
        public static partial class Extensions
        {
            /// <summary>SVG drawings, which are rendered to the size asked for rather than resized.</summary>
            public const string SvgSupportedNonResizable = ".svg";
        }
    }
}
