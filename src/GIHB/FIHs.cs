namespace GIHB
{
    /// <summary>
    /// A refresh rate as the display modes give it: numerator over denominator in hertz (60/1,
    /// or 60000/1001 for 59.94), and whether the mode is interlaced.
    /// </summary>
    public readonly partial struct FIHs
    {
        public readonly int Numerator;
        public readonly int Denominator;
        public readonly bool Interlaced;

        public FIHs(int numerator, int denominator, bool interlaced)
        {
            Numerator = numerator;
            Denominator = denominator;
            Interlaced = interlaced;
        }
    }
}
