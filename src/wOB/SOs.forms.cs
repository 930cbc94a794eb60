namespace wOB
{
    public static partial class SOs
    {
        /// <summary>The whole number at or below the value (17.93 gives 17): how many whole items fit.</summary>
        public static int AOh(decimal value) => (int)decimal.Floor(value);
    }
}
