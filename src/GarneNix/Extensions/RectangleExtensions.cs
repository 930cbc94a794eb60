/*
 * Extension methods on System.Drawing.Rectangle and RectangleF for area, conversion to other
 * rectangle types, text output, overlap measurement, a reading-order comparison and a SHA-1 hash
 * of the four coordinates. Every method takes the rectangle by value, so none of them changes the
 * caller's variable. CompareTo passes its work to a private Compare. Compare orders overlapping
 * rectangles by exact edges and sizes. It orders non-overlapping rectangles by vertical position
 * with a five percent height tolerance, using the two private tolerance helpers.
 */
using ElvoRio;
using Melvorix;
using dITI;
using o5T;
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Wma;
using YgZ;
using InH5;
using JetBrains.Annotations;

namespace GarneNix.Extensions
{
    public static class RectangleExtensions
    {
        #region GENERAL

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static decimal Area(this Rectangle rect)
        {
            // The product is computed in int arithmetic and then widened to decimal, so 30 by 20
            // gives 600.
            return rect.Width * rect.Height;
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static int AreaAsInt(this Rectangle rect)
        {
            return qgM.KgV(Area(rect));
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        public static Rectangle SwapWidthAndHeight(this Rectangle rect)
        {
            // Rectangle is a struct, so the swap edits a local copy and the caller must use the
            // returned value. The location is kept: (5,5,30,10) becomes (5,5,10,30).
            var width = rect.Width;

            rect.Width = rect.Height;
            rect.Height = width;

            return rect;
        }

        #endregion GENERAL
        #region COORDINATE TESTS

        [UsedImplicitly]
        public static bool Contains(this Rectangle rect, BFPoint point) => rect.Contains(point.ToSystemDrawingPoint());

        #endregion COORDINATE TESTS
        #region CONVERTORS

        [UsedImplicitly]
        public static BFNativeStructs.RECT ToNativeRect(this Rectangle rect) => new BFNativeStructs.RECT(rect);

        /// <summary>
        /// Each float is cast to int, which truncates toward zero rather than rounding: (1.9, -1.9,
        /// 10.7, 4.2) becomes (1, -1, 10, 4).
        /// </summary>
        [UsedImplicitly]
        public static Rectangle ToRectangle(this RectangleF rect) => new Rectangle((int)(rect.X), (int)(rect.Y), (int)(rect.Width), (int)(rect.Height));

        [UsedImplicitly]
        public static RectangleF ToRectangleF(this Rectangle rect) => new RectangleF(rect.Location, rect.Size);

        [UsedImplicitly]
        public static BFRectangle ToBFRectangle(this Rectangle rect) => new BFRectangle(rect.X, rect.Y, rect.Width, rect.Height);

        #endregion CONVERTORS
        #region STRING

        [UsedImplicitly]
        public static string ToStringBF(this Rectangle rect) => Wma.tme.vkT(rect);

        [UsedImplicitly]
        public static string ToStringBF(this RectangleF rect) => Wma.tme.Ok2(rect);

        #endregion STRING
        #region COORDINATES

        [UsedImplicitly]
        public static int HalfWidth(this Rectangle rect)
        {
            // Integer division truncates toward zero, so a width of 7 gives 3 and -7 gives -3;
            // HalfHeight behaves the same way.
            return rect.Width / 2;
        }

        [UsedImplicitly]
        public static int HalfHeight(this Rectangle rect)
        {
            return rect.Height / 2;
        }

        #endregion COORDINATES
        #region OVERLAPPING

        [UsedImplicitly]
        public static int OverlapArea(this Rectangle rect, Rectangle other)
        {
            // IntersectsWith is false for rectangles that only touch or have no area, so those
            // return 0 without building an intersection.
            if (rect.IntersectsWith(other))
            {
                // Intersect changes its target in place, so it runs on a copy of rect. For
                // example, (0,0,10,10) and (5,5,10,10) leave (5,5,5,5) and an area of 25.
                var intersection = rect;
                intersection.Intersect(other);

                return intersection.Width * intersection.Height;
            }

            return 0;
        }

        #endregion OVERLAPPING
        #region COMPARE

        [UsedImplicitly]
        public static int CompareTo(this Rectangle rect, Rectangle other)
            => Compare(rect, other, out _);

        [UsedImplicitly]
        private static int Compare(Rectangle rect, Rectangle other, out string log)
        {
            if (rect == other)
            {
                log = AnHh.KnQX(-745913582 ^ -1165123258 ^ BnLs.inLf.pn4Q.lnWs);
                return 0;
            }

            if (rect.IntersectsWith(other))
            {
                if (rect.Top < other.Top)
                {
                    log = AnHh.KnQX(~-966571984 ^ 2135107102 ^ BnLs.inLf.pn4Q.Yn4U);
                    return -1;
                }

                if (rect.Top > other.Top)
                {
                    log = AnHh.KnQX(-680101930 << 1 ^ -1729989436 ^ BnLs.inLf.pn4Q.znWL);
                    return 1;
                }

                if (rect.Left < other.Left)
                {
                    log = AnHh.KnQX(921100232 ^ 1134354418 ^ BnLs.inLf.pn4Q.cn4i);
                    return -1;
                }

                if (rect.Left > other.Left)
                {
                    log = AnHh.KnQX(1771785018 ^ 1765956142 ^ BnLs.inLf.pn4Q.FnWl);
                    return 1;
                }

                if (rect.Width < other.Width)
                {
                    log = AnHh.KnQX(-1064210425 ^ -1947326434 ^ BnLs.inLf.pn4Q.Bn4X);
                    return -1;
                }

                if (rect.Width > other.Width)
                {
                    log = AnHh.KnQX(1219370206 >> 2 ^ 924806614 ^ BnLs.inLf.pn4Q.YnLz);
                    return 1;
                }

                if (rect.Height < other.Height)
                {
                    log = AnHh.KnQX(unchecked(459886330 + -286999969) ^ 173280405 ^ BnLs.inLf.pn4Q.VnWS);
                    return -1;
                }

                if (rect.Height > other.Height)
                {
                    log = AnHh.KnQX(-539085880 ^ -1605277272 ^ BnLs.inLf.pn4Q.UnLk);
                    return 1;
                }
            }

            // rect counts as below when its top, pushed down by the tolerance, reaches other's
            // bottom. Top 100 and Height 40 give 102, which is at or past a Bottom of 101, so the
            // result is 1.
            if (IsBelowWithTolerance(rect.Top, rect.Height, other.Bottom))
            {
                log = AnHh.KnQX(725043382 << 2 ^ -782037907 ^ BnLs.inLf.pn4Q.Wn4G);
                return 1;
            }

            // Mirrors the check above: when rect's bottom, pulled up by the tolerance, is at or
            // before other's top, rect sorts first.
            if (IsAboveWithTolerance(rect.Bottom, rect.Height, other.Top))
            {
                log = AnHh.KnQX(-997252079 << 5 ^ -1857308640 ^ BnLs.inLf.pn4Q.anLi);
                return -1;
            }

            // Applies to rectangles that share a location but did not intersect, such as empty
            // ones; width decides first, then height.
            if (rect.X == other.X && rect.Y == other.Y)
            {
                if (rect.Width != other.Width)
                {
                    log = AnHh.KnQX(-1425942415 ^ -1534915286 ^ BnLs.inLf.pn4Q.Fn4V);
                    return rect.Width.CompareTo(other.Width);
                }

                if (rect.Height != other.Height)
                {
                    log = AnHh.KnQX(921100232 ^ 1304452129 ^ BnLs.inLf.pn4Q.WnLy);
                    return rect.Height.CompareTo(other.Height);
                }
            }

            // Last rule for side-by-side rectangles: the one further right sorts later, and every
            // other case, including equal Left values, gives -1.
            if (rect.Left > other.Left)
            {
                log = AnHh.KnQX(-1491047622 ^ -1717898940 ^ BnLs.inLf.pn4Q.Gn4D);
                return 1;
            }

            log = AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -736682427 ^ BnLs.inLf.pn4Q.UnWX);
            return -1;
        }

        /// <summary>
        /// The tolerance is five percent of the height, truncated to int and made non-negative by
        /// Math.Abs. Heights under 20 give 0, which turns the test into a plain edge comparison;
        /// IsBelowWithTolerance uses the same tolerance.
        /// </summary>
        [UsedImplicitly]
        private static bool IsAboveWithTolerance(int edge, int height, int otherEdge) 
            => edge - Math.Abs((int)(height * (decimal)0.05)) <= otherEdge;

        [UsedImplicitly]
        private static bool IsBelowWithTolerance(int edge, int height, int otherEdge) 
            => edge + Math.Abs((int)(height * (decimal)0.05)) >= otherEdge;

        #endregion COMPARE
        #region HASH

        /// <summary>
        /// Joins the texts that o5T.t5X.e52 gives for X, Y, Width and Height, in that order, and
        /// hashes the result, so rectangles with equal coordinates get equal hashes.
        /// </summary>
        public static BFHashSha1 ToHashSha1(this Rectangle rect)
            => BFHashSha1.HashValue(o5T.t5X.e52(rect.X, null) + o5T.t5X.e52(rect.Y, null) + o5T.t5X.e52(rect.Width, null) + o5T.t5X.e52(rect.Height, null), null);

        #endregion HASH
    }
}
