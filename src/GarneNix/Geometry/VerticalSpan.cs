/*
 * Mutable pair of a vertical position and a height, printed as both numbers joined by a separator.
 */
namespace GarneNix.Geometry {
    public struct VerticalSpan
    {
        public int Y { readonly get => y; set => y = value; }
        public int Height { readonly get => height; set => height = value; }

        /// <summary>
        /// Both fields are zeroed first so the struct is fully assigned before the property setters
        /// run.
        /// </summary>
        public VerticalSpan(int Y, int Height) { y = 0; height = 0; this.Y = Y; this.Height = Height; }

        public override string ToString() => Y.ToString() + InH5.AnHh.KnQX(1640334930 ^ 2023786391 ^ BnLs.inLf.pn4Q.cnWU) + Height.ToString();
        int y;
        int height;
    }
}
