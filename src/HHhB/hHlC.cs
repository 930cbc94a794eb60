namespace HHhB
{
    /// <summary>The reasons image loads give in their logs.</summary>
    public static partial class hHlC
    {
        /// <summary>An icon frame taken for an image of a given size.</summary>
        public const string GetImageInfoForFormat = nameof(GetImageInfoForFormat);
    }
}
