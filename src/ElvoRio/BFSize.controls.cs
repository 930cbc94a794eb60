namespace ElvoRio
{
    public partial struct BFSize
    {
        /// <summary>The width as text, in decimal digits.</summary>
        public string WidthString => o5T.t5X.e52(Width, null);

        /// <summary>The height as text, in decimal digits.</summary>
        public string HeightString => o5T.t5X.e52(Height, null);
    }
}
