namespace Wma
{
    public static partial class tme
    {
        /// <summary>
        /// The bytes as hex pairs joined by dashes ("0A-FF-10"); "null" for null, like the other
        /// ToString helpers here.
        /// </summary>
        [zcq.Gca]
        public static string hks(byte[] array)
        {
            return array == null ? "null" : System.BitConverter.ToString(array);
        }
    }
}
