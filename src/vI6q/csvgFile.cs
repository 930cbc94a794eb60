namespace vI6q
{
    /// <summary>
    /// An SVG picture read from a file (a language file's flag): its name, and the SVG data already
    /// processed by aIks.uIkf.ProcessRawSvgData. It draws through TIkc.AIkn like the built-in icons,
    /// keeps the colours of its own SVG and has no fallback bitmaps.
    /// </summary>
    public partial class csvgFile : TIkc.AIkn
    {
        private readonly string name;
        private readonly string svgDataProcessed;

        public csvgFile(string name, string svgDataProcessed)
        {
            this.name = name;
            this.svgDataProcessed = svgDataProcessed;
        }

        public override string GnWe() => name;

        public override string CnWa() => name;

        public override string PnDP() => svgDataProcessed;

        public override ElvoRio.BFPublicEnums.BFSvgColourModeEnum onDb() => ElvoRio.BFPublicEnums.BFSvgColourModeEnum.NULL;

        public override System.Drawing.Bitmap DnDz => null;

        public override System.Drawing.Bitmap XnCl => null;

        public override System.Drawing.Bitmap DnCI => null;

        public override bool CnCj() => false;
    }
}
