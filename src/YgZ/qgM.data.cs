namespace YgZ
{
    public static partial class qgM
    {
        /// <summary>KgV under the name ElvoRio.BFFunctions (through Maths, global.cs) calls: the value rounded to the nearest whole number.</summary>
        public static int MathsRoundDecimal(decimal value) => KgV(value);
    }
}
