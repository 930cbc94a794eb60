using SEOP;

namespace bE7Y
{
    /// <summary>
    /// The chromaticity coordinates of bytes 25-34: red, green, blue and white x and y, each ten bits
    /// (the high eight bits in bytes 27-34, the low two in bytes 25-26), as fractions of 1024.
    /// </summary>
    public partial class bE7c
    {
        private readonly SEOG data;

        public bE7c(SEOG data)
        {
            this.data = data;
        }

        private double Read(int highByte, int lowByte, int lowBit)
        {
            return ((data.nEOz(highByte) << 2) | (int)data.IE7I(lowByte, lowBit, 2)) / 1024.0;
        }

        public double RedX => Read(27, 25, 6);
        public double RedY => Read(28, 25, 4);
        public double GreenX => Read(29, 25, 2);
        public double GreenY => Read(30, 25, 0);
        public double BlueX => Read(31, 26, 6);
        public double BlueY => Read(32, 26, 4);
        public double WhiteX => Read(33, 26, 2);
        public double WhiteY => Read(34, 26, 0);
    }
}
