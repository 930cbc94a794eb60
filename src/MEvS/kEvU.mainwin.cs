using System.Drawing;

namespace MEvS
{
    public partial class kEvU
    {
        /// <summary>
        /// Colour overrides, as on the app's buttons: Color.Transparent means none is set, and the
        /// theme renderer (WmB.zms) draws the item in the theme colours.
        /// </summary>
        private Color backColorOverride = Color.Transparent;
        private Color foreColorOverride = Color.Transparent;

        /// <summary>The item's own back colour, drawn instead of the theme's menu colour.</summary>
        public Color EEvb
        {
            get => backColorOverride;
            set
            {
                backColorOverride = value;
                if (value != Color.Transparent)
                    BackColor = value;
            }
        }

        /// <summary>The item's own text colour, drawn instead of the theme's text colour.</summary>
        public Color YErl
        {
            get => foreColorOverride;
            set
            {
                foreColorOverride = value;
                if (value != Color.Transparent)
                    ForeColor = value;
            }
        }

        public bool BackColorIsOverridden => backColorOverride != Color.Transparent;

        public bool ForeColorIsOverridden => foreColorOverride != Color.Transparent;

        /// <summary>The item shows an image (the renderer then draws no check glyph over it).</summary>
        public bool HasImage => Image != null;
    }
}
