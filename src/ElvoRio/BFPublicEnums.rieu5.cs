namespace ElvoRio
{
    public partial class BFPublicEnums
    {
        /// <summary>Whether a bitmap read from a resource gets its alpha channel mended.</summary>
        public enum BFBitmapFixBitmapAlphaModeEnum
        {
            None = 0,
        }

        /// <summary>The resource type a bitmap is read from (the Windows RT_* number).</summary>
        public enum BFBitmapResourceTypeEnum
        {
            RT_ICON = 3,
        }
    }
}
