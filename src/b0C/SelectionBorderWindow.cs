/*
 * Draws a layered window as a border inside its bounds, coloured for an enabled, unpressed,
 * unhovered state with automatic theme detection.
 */
using System.Windows.Forms;
using DirectNCore;
using static VALLATRO.KYu;
using SkiaSharp;

namespace b0C
{
    public partial class SelectionBorderWindow : jI0Q.LayeredWindowBase
    {
        private readonly yC6.kCY borderStyle;

        protected override void DrawLayeredWindowWorker(rE3p g, string reason)
        {
            // The rectangle spans the whole window from the origin, so the border hugs its edges.
            g.DrawBorderInside( U6d.d66.b6T( kW4.DWL.tW9( enabled:true, pressed:false, hovered:false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection ) ), 
                new ElvoRio.BFRectangle( 0, 0, Width, Height ), borderStyle.RCz() ) ;
        }

        public override string ToString() 
        {
            return "Test" ;
        }
    }
};
