namespace IjFq
{
    public partial class GjFa
    {
        /// <summary>
        /// An image drawn in the header in place of its text.
        /// </summary>
        public tImq.FIma ImageSvg { get; set; }
    }
}
