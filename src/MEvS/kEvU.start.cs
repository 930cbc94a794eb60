namespace MEvS
{
    public partial class kEvU
    {
        /// <summary>The size the item's image is drawn at (a menu's small icon).</summary>
        private const int ImageSize = 16;

        public kEvU()
        {
        }

        /// <summary>An item with the text and the image (drawn at the menu's icon size; none for null).</summary>
        public kEvU(string text, tImq.FIma image)
        {
            Text = text;
            if (image != null)
            {
                using (mIj5.gIjh rendered = image.oImV(ImageSize, out Size _, true, ElvoRio.BFPublicEnums.BFImageColourModeEnum.Normal, ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, null, tImq.FIma.FEer.BottomRight))
                {
                    if (rendered != null && !rendered.wIjp())
                    {
                        Image = new Bitmap(rendered.LIjm);
                    }
                }
            }
        }

        /// <summary>An item with the text and the image that runs onClick when clicked.</summary>
        public kEvU(string text, tImq.FIma image, System.EventHandler onClick) : this(text, image)
        {
            if (onClick != null)
            {
                Click += onClick;
            }
        }
    }
}
