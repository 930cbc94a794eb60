/*
 * Extension methods on System.Drawing.Size for conversion to BFSize and BFSizeD, text output,
 * orientation, and arithmetic resizing. Each transform returns a new Size and leaves the input
 * unchanged.
 */
using System.Drawing;
using ElvoRio;
using JetBrains.Annotations;
using Wma;

namespace GarneNix.Extensions
{
    public static class SizeExtensions
    {
        #region CONVERTORS

        [UsedImplicitly]
        public static BFSize ToBFSize(this Size size) => new BFSize(size);

        [UsedImplicitly]
        public static BFSizeD ToBFSizeD(this Size size) => new BFSizeD(size);

        #endregion CONVERTORS
        #region STRING

        [UsedImplicitly]
        public static string ToStringBF(this Size size) => tme.JkE(size);

        #endregion STRING
        #region GENERAL

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static BFPublicEnums.BFOrientationEnum GetOrientation(this Size size)
        {
            // Equal sides, including 0 by 0, count as square; otherwise the larger side decides
            // between landscape and portrait.
            if (size.Width == size.Height)
                return BFPublicEnums.BFOrientationEnum.Square;

            if (size.Width > size.Height)
                return BFPublicEnums.BFOrientationEnum.Landscape;

            return BFPublicEnums.BFOrientationEnum.Portrait;
        }

        #endregion GENERAL
        #region TRANSFORM

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        [Pure]
        public static Size Enlarge(this Size size, int width, int height)
        {
            return new Size(size.Width + width, size.Height + height);
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        [Pure]
        public static Size Shrink(this Size size, int width, int height)
        {
            // No clamping is applied, so shrinking 10 by 10 by (15, 0) gives -5 by 10.
            return new Size(size.Width - width, size.Height - height);
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static Size Scale(this Size size, decimal scale)
            => new Size((int)(size.Width * scale), (int)(size.Height * scale));

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static Size HalfSize(this Size size)
            => new Size(size.Width / 2, size.Height / 2);

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static Size DoubleSize(this Size size)
            => new Size(size.Width * 2, size.Height * 2);

        #endregion TRANSFORM
    }
}
