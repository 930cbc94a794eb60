using ElvoRio;

namespace RAo
{
    /// <summary>
    /// A scroll indicator of a context menu: a child window of the menu showing an arrow at its
    /// top (up) or bottom (down) while there are items scrolled out of view on that side. The
    /// menu places, shows and hides it.
    /// </summary>
    public partial class rAx : jI0Q.LayeredWindowBase
    {
        private readonly bool isTop;

        public rAx(yC6.kCY menu, bool isTop)
            : base(menu.aIu2, nameof(rAx), WindowStyleType.ChildControl, new BFRectangle(0, 0, 1, 1), menu, null, transparent: true)
        {
            this.isTop = isTop;
        }

        /// <summary>The arrow in the theme's text colour on the menu's background.</summary>
        protected override void DrawLayeredWindowWorker(VALLATRO.KYu.rE3p g, string reason)
        {
            g.Clear(U6d.d66.b6T(kW4.DWL.BW0(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)));
            g.DrawTriangle(U6d.d66.b6T(kW4.DWL.FWD(true, false, false, BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection)), new BFRectangle(0, 0, Width, Height), isTop ? VALLATRO.KYu.tE31.Up : VALLATRO.KYu.tE31.Down, 1);
        }
    }
}
