namespace Sjnp
{
    public partial interface zjnw
    {
        /// <summary>The image (an SVG icon or a bitmap) the control draws; null for none.</summary>
        tImq.FIma ImageSvg { get; set; }
    }
}
