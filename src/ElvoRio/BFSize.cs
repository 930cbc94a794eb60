/*
 * Whole-pixel size, point and rectangle value types plus a decimal size, each convertible both
 * ways to its System.Drawing counterpart through implicit operators. Equality compares every field
 * exactly, and each hash code folds the same fields with a 397 multiplier, so equal values always
 * hash alike. A rectangle keeps left, top, width and height and derives its right and bottom
 * edges, which Contains and IntersectsWith treat as exclusive. ScaleSize fits one size inside
 * another, keeping its aspect ratio, and then applies a floor.
 */
using System.Drawing;

namespace ElvoRio
{
    /// <summary>
    /// A whole-pixel width and height, as the framework's Skia drawing code passes sizes.
    /// </summary>
    public partial struct BFSize : IEquatable<BFSize>
    {
        public static readonly BFSize Empty = new BFSize(0, 0);

        /// <summary>The smallest size a scaled image may have.</summary>
        public static readonly BFSize MinSize = new BFSize(1, 1);

        /// <summary>No limit: the largest size there is.</summary>
        public static readonly BFSize MaxSize = new BFSize(int.MaxValue, int.MaxValue);

        public int Width;

        public int Height;

        public BFSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>A square size.</summary>
        public BFSize(int widthAndHeight)
            : this(widthAndHeight, widthAndHeight)
        {
        }

        public BFSize(Size size)
            : this(size.Width, size.Height)
        {
        }

        /// <summary>
        /// Only 0x0 counts as empty; 0x5 or -1x-1 do not.
        /// </summary>
        public bool IsEmpty => Width == 0 && Height == 0;

        /// <summary>
        /// Integer division truncates toward zero: 7 gives 3, -7 gives -3.
        /// </summary>
        public int WidthHalf => Width / 2;

        public int HeightHalf => Height / 2;

        /// <summary>Width divided by height; 0 when the height is 0.</summary>
        public decimal WidthToHeightRatio => Height == 0 ? decimal.Zero : (decimal)Width / Height;

        /// <summary>
        /// This size scaled, keeping its aspect ratio, to the largest size that fits inside
        /// maxSize, and no smaller than minSize. For 400x200 inside 100x100 it is 100x50.
        /// </summary>
        public BFSize ScaleSize(BFSize minSize, BFSize maxSize)
        {
            // A size with no positive side has no ratio to keep, so the result is just minSize
            // with negative sides raised to 0.
            if (Width <= 0 || Height <= 0)
            {
                return new BFSize(Math.Max(minSize.Width, 0), Math.Max(minSize.Height, 0));
            }
            // The smaller ratio makes both sides fit, and it may exceed 1, so small sizes are
            // enlarged: 50x25 inside 100x100 gives scale 2 and 100x50.
            decimal scale = Math.Min((decimal)maxSize.Width / Width, (decimal)maxSize.Height / Height);
            // Math.Round on decimal rounds halves to even by default, so 2.5 becomes 2 and 3.5
            // becomes 4.
            int width = (int)Math.Round(Width * scale, 0);
            int height = (int)Math.Round(Height * scale, 0);
            // The floor is applied after scaling and can break the ratio: 100x10 with minSize
            // 20x20 gives 100x20.
            return new BFSize(Math.Max(minSize.Width, width), Math.Max(minSize.Height, height));
        }

        public Size ToSystemDrawingSize() => new Size(Width, Height);

        public static implicit operator Size(BFSize size) => new Size(size.Width, size.Height);

        public static implicit operator BFSize(Size size) => new BFSize(size.Width, size.Height);

        /// <summary>
        /// An exact match; BFRectangle.IsEqualWithDelta is the tolerant comparison for rectangles.
        /// </summary>
        public static bool operator ==(BFSize a, BFSize b) => a.Width == b.Width && a.Height == b.Height;

        public static bool operator !=(BFSize a, BFSize b) => !(a == b);

        public bool Equals(BFSize other) => this == other;

        public override bool Equals(object obj) => obj is BFSize other && this == other;

        /// <summary>
        /// Written as (Width * 397) ^ Height; unchecked lets the product wrap on overflow instead
        /// of throwing.
        /// </summary>
        public override int GetHashCode() => unchecked(Width * 397 ^ Height);

        public override string ToString() => Width + "x" + Height;
    }

    public static partial class BFSizeExtensions
    {
        /// <summary>The System.Drawing size as the framework's Skia drawing code takes it.</summary>
        public static BFSize ToBFClientToolsBFSize(this Size size) => new BFSize(size.Width, size.Height);
    }

    /// <summary>A width and height in fractions of a pixel, as text measuring gives them.</summary>
    public partial struct BFSizeD
    {
        public decimal Width;

        public decimal Height;

        public BFSizeD(decimal width, decimal height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Every int fits a decimal, so the values carry over exactly.
        /// </summary>
        public BFSizeD(BFSize size)
            : this(size.Width, size.Height)
        {
        }

        /// <summary>
        /// decimal.ToString uses the current culture, so the decimal separator may be a comma;
        /// SetLocalInvariantCulture fixes it to a point.
        /// </summary>
        public override string ToString() => Width + "x" + Height;
    }

    /// <summary>A whole-pixel point.</summary>
    public partial struct BFPoint : IEquatable<BFPoint>
    {
        public static readonly BFPoint Empty = new BFPoint(0, 0);

        public int X;

        public int Y;

        public BFPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public BFPoint(Point point)
            : this(point.X, point.Y)
        {
        }

        public static implicit operator Point(BFPoint point) => new Point(point.X, point.Y);

        public static implicit operator BFPoint(Point point) => new BFPoint(point.X, point.Y);

        public static bool operator ==(BFPoint a, BFPoint b) => a.X == b.X && a.Y == b.Y;

        public static bool operator !=(BFPoint a, BFPoint b) => !(a == b);

        public bool Equals(BFPoint other) => this == other;

        public override bool Equals(object obj) => obj is BFPoint other && this == other;

        /// <summary>
        /// Same scheme as BFSize, with X and Y in the roles of Width and Height.
        /// </summary>
        public override int GetHashCode() => unchecked(X * 397 ^ Y);

        public override string ToString() => X + "," + Y;
    }

    /// <summary>A whole-pixel rectangle: left, top, width and height.</summary>
    public partial struct BFRectangle : IEquatable<BFRectangle>
    {
        public static readonly BFRectangle Empty = new BFRectangle(0, 0, 0, 0);

        public int X;

        public int Y;

        public int Width;

        public int Height;

        public BFRectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public BFRectangle(BFPoint location, BFSize size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public BFRectangle(Rectangle rectangle)
            : this(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height)
        {
        }

        public int Left => X;

        public int Top => Y;

        /// <summary>
        /// One past the last column: X 10 and Width 5 give Right 15, and Contains(15, y) is false.
        /// </summary>
        public int Right => X + Width;

        public int Bottom => Y + Height;

        public BFSize Size
        {
            get => new BFSize(Width, Height);
            // Setting Size leaves the location alone, just as setting Location leaves the size.
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        public int WidthHalf => Width / 2;

        public int HeightHalf => Height / 2;

        public BFPoint Location
        {
            get => new BFPoint(X, Y);
            set
            {
                X = value.X;
                Y = value.Y;
            }
        }

        /// <summary>
        /// Stricter than BFSize.IsEmpty: a 0x0 rectangle at 5,5 is not empty here.
        /// </summary>
        public bool IsEmpty => Width == 0 && Height == 0 && X == 0 && Y == 0;

        /// <summary>
        /// Half-open on both axes, so a rectangle with zero width or height contains no point.
        /// </summary>
        public bool Contains(int x, int y) => x >= X && x < Right && y >= Y && y < Bottom;

        /// <summary>
        /// Rectangles that only share an edge do not intersect: 0,0 10x10 and 10,0 10x10 fail at
        /// other.X &lt; Right.
        /// </summary>
        public bool IntersectsWith(BFRectangle other) => other.X < Right && X < other.Right && other.Y < Bottom && Y < other.Bottom;

        /// <summary>The same rectangle as Skia takes it (left, top, right, bottom).</summary>
        public SkiaSharp.SKRect ToSkiaRectangle() => new SkiaSharp.SKRect(X, Y, Right, Bottom);

        public Rectangle ToRectangle() => new Rectangle(X, Y, Width, Height);

        public static implicit operator Rectangle(BFRectangle rect) => new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);

        public static implicit operator BFRectangle(Rectangle rect) => new BFRectangle(rect.X, rect.Y, rect.Width, rect.Height);

        public static bool operator ==(BFRectangle a, BFRectangle b) => a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;

        public static bool operator !=(BFRectangle a, BFRectangle b) => !(a == b);

        public bool Equals(BFRectangle other) => this == other;

        public override bool Equals(object obj) => obj is BFRectangle other && this == other;

        /// <summary>
        /// Folds all four fields in the order that == compares them.
        /// </summary>
        public override int GetHashCode() => unchecked(((X * 397 ^ Y) * 397 ^ Width) * 397 ^ Height);

        /// <summary>
        /// Location, then size, such as "10,20 300x200".
        /// </summary>
        public override string ToString() => X + "," + Y + " " + Width + "x" + Height;
    }
}
