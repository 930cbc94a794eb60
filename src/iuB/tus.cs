using System.Drawing;

namespace iuB
{
    /// <summary>The colours of the current theme by their use.</summary>
    public sealed class tus
    {
        /// <summary>The accent colour: marks that draw the eye, such as the badge on a page button.</summary>
        public readonly Color cuZ;

        private tus(Color accent)
        {
            cuZ = accent;
        }

        /// <summary>The colours of the theme in use now.</summary>
        public static tus Cux()
        {
            return new tus(kW4.DWL.kWR(true));
        }
    }
}
