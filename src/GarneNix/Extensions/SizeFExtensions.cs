/*
 * Floating-point counterparts of the Size helpers for SizeF: text output plus enlarge, shrink,
 * scale, half and double, each returning a new value.
 */
using System.Drawing;
using JetBrains.Annotations;
using Wma;

namespace GarneNix.Extensions
{
    public static class SizeFExtensions
    {
        #region STRING

        [UsedImplicitly]
        public static string ToStringBF(this SizeF size) => Wma.tme.mkn(size);

        #endregion STRING
        #region TRANSFORM

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers), Pure]
        public static SizeF Enlarge(this SizeF size, float width, float height)
        {
            return new SizeF(size.Width + width, size.Height + height);
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers), Pure]
        public static SizeF Shrink(this SizeF size, float width, float height)
        {
            return new SizeF(size.Width - width, size.Height - height);
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static SizeF Scale(this SizeF size, decimal scale)
            => new SizeF((float)((decimal)size.Width * scale), (float)((decimal)size.Height * scale));

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static SizeF HalfSize(this SizeF size)
            => new SizeF(size.Width / 2, size.Height / 2);

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static SizeF DoubleSize(this SizeF size)
            => new SizeF(size.Width * 2, size.Height * 2);

        #endregion TRANSFORM
    }
}
