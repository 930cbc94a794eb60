/*
 * Turns one fixed established-timing value into its width, height and refresh rate. The
 * constructor's switch sets all three once through Set, and afterwards they are only read, through
 * the properties and ToString.
 */
using cEh6;
using uEhR;

namespace zE7C
{
    /// <summary>An established timing: one of the fixed modes flagged in bytes 35-37.</summary>
    public class eE7D : fEhY
    {
        /// <summary>
        /// A timing missing from the switch leaves Width, Height and RefreshRate at zero, so
        /// ToString gives "0x0@0".
        /// </summary>
        public eE7D(hEh9 timing)
        {
            Timing = timing;
            switch (timing)
            {
                case hEh9.W800H600R60: Set(800, 600, 60); break;
                case hEh9.W800H600R56: Set(800, 600, 56); break;
                case hEh9.W640H480R75: Set(640, 480, 75); break;
                case hEh9.W640H480R72: Set(640, 480, 72); break;
                case hEh9.W640H480R67: Set(640, 480, 67); break;
                case hEh9.W640H480R60: Set(640, 480, 60); break;
                case hEh9.W720H400R88: Set(720, 400, 88); break;
                case hEh9.W720H400R70: Set(720, 400, 70); break;
                case hEh9.W1280H1024R75: Set(1280, 1024, 75); break;
                case hEh9.W1024H768R75: Set(1024, 768, 75); break;
                case hEh9.W1024H768R70: Set(1024, 768, 70); break;
                case hEh9.W1024H768R60: Set(1024, 768, 60); break;
                // Only the Timing value marks this mode as interlaced; the numbers stored match a
                // plain 1024x768 at 87.
                case hEh9.W1024H768R87Interlaced: Set(1024, 768, 87); break;
                case hEh9.W832H624R75: Set(832, 624, 75); break;
                case hEh9.W800H600R75: Set(800, 600, 75); break;
                case hEh9.W800H600R72: Set(800, 600, 72); break;
                case hEh9.W1152H870R75: Set(1152, 870, 75); break;
            }
        }

        public hEh9 Timing { get; }

        public uint Width { get; private set; }

        public uint Height { get; private set; }

        public double RefreshRate { get; private set; }

        private void Set(uint width, uint height, double refreshRate)
        {
            Width = width;
            Height = height;
            RefreshRate = refreshRate;
        }

        /// <summary>
        /// For example, W800H600R60 gives "800x600@60"; whole refresh rates print without decimals.
        /// </summary>
        public override string ToString() => $"{Width}x{Height}@{RefreshRate}";
    }
}
