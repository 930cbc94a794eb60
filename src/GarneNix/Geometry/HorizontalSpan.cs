/*
 * Mutable pair of a horizontal position and a width, printed as both numbers joined by a
 * separator.
 */
namespace GarneNix.Geometry {
    public struct HorizontalSpan
    {
        public int X { readonly get => x; set => x = value; }
        public int Width { readonly get => width; set => width = value; }

        /// <summary>
        /// Both fields are zeroed first because a struct constructor must assign every field before
        /// calling its own property setters.
        /// </summary>
        public HorizontalSpan(int X, int Width) { x = 0; width = 0; this.X = X; this.Width = Width; }

        public override string ToString() => X.ToString() + InH5.AnHh.KnQX(1884340331 ^ 2050551909 ^ BnLs.inLf.pn4Q.RnLG) + Width.ToString();
        int x;
        int width;
    }
}
