namespace Rendering
{
    // The drawing surface (src/Rendering/GraphicsTarget.cs); the two factories below are the names
    // its callers use for the paint-event and borrowed-Graphics cases.
    public partial class xIIa
    {
        /// <summary>A surface on the Graphics of a paint event; valid only while the event runs.</summary>
        public static xIIa PIIt(System.Windows.Forms.PaintEventArgs paintEventArgs, System.Nullable<System.Drawing.Color> colourBackground = null)
        {
            return FromPaintEventArgs(paintEventArgs, colourBackground);
        }

        /// <summary>A surface on a Graphics that stays with its creator.</summary>
        public static xIIa nIIV(System.Drawing.Graphics existingGraphics, System.Nullable<System.Drawing.Color> colourBackground = null)
        {
            return FromGraphics(existingGraphics, colourBackground);
        }
    }
}
