using System.Drawing;

namespace xImb
{
    /// <summary>
    /// An image given as three bitmaps, for 16, 24 and 32 pixels. It is drawn from the largest one
    /// that fits the size asked for, or from the smallest when none fits.
    /// </summary>
    public partial class bImP : tImq.FIma
    {
        private readonly string name;
        private readonly string key;
        private readonly mIj5.gIjh[] images;

        public bImP(string name, string key, mIj5.gIjh image16, mIj5.gIjh image24, mIj5.gIjh image32)
        {
            this.name = name ?? "";
            this.key = key ?? "";
            images = new[] { image16, image24, image32 };
        }

        public override string GnWe() => name;

        public override string CnWa() => key;

        internal mIj5.gIjh Pick(int side)
        {
            mIj5.gIjh best = null;
            mIj5.gIjh smallest = null;
            foreach (mIj5.gIjh image in images)
            {
                if (image == null || !image.SIjV())
                    continue;
                if (smallest == null || image.Height < smallest.Height)
                    smallest = image;
                if (image.Height <= side && (best == null || image.Height > best.Height))
                    best = image;
            }
            return best ?? smallest ?? new mIj5.gIjh();
        }

        /// <summary>
        /// The chosen bitmap is shared: the returned wrapper does not own it.
        /// </summary>
        public override mIj5.gIjh RenderSvgToBitmapWorkerCoreDONOTUSE(Size size, out Size sizeReturnedImage, ElvoRio.BFPublicEnums.BFSvgColourModeEnum svgColourModeOverride = ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL, bool switchToLightIconForDarkTheme = false)
        {
            mIj5.gIjh image = Pick(System.Math.Min(size.Width, size.Height));
            sizeReturnedImage = image.Size;
            return new mIj5.gIjh(image.LIjm, false);
        }
    }
}
