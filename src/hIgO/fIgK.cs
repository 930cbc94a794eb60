using System.Drawing;
using ElvoRio;

namespace hIgO
{
    /// <summary>
    /// A monitor as the program enumerates it (or a split of one): its place on the desktop, its
    /// working area, whether it is active and primary, and its orientation. The fields are set by
    /// the enumeration (QueryDisplayConfig, or Screen.AllScreens as the fallback) and by the split
    /// and clone passes over the list; the work-area fields are plain fields because those passes
    /// trim them in place. The constructor and the identity, mode and scale members come with the
    /// enumeration classes that build monitors.
    /// </summary>
    public partial class fIgK
    {
        /// <summary>The monitor's bounds on the virtual desktop.</summary>
        public Rectangle zIvn;

        /// <summary>The working area (the bounds less the taskbar and app bars), trimmed by split padding.</summary>
        public Rectangle hIvc;

        /// <summary>The working area as Windows reports it, never wider or taller than the bounds.</summary>
        public Rectangle JIvY;

        /// <summary>The working area before split padding.</summary>
        public Rectangle wIvd;

        /// <summary>The bounds of the monitor this one was made from (itself, or the monitor a split divides).</summary>
        public Rectangle dIFb;

        /// <summary>The working area of the monitor this one was made from.</summary>
        public Rectangle WIFz;

        /// <summary>The bounds shared with another active monitor that shows the same picture; empty when not cloned.</summary>
        public Rectangle ClonedWithBounds;

        /// <summary>Whether the monitor is active (attached to the desktop).</summary>
        public bool QIFt;

        /// <summary>Whether the monitor is the primary one.</summary>
        public bool fIFV;

        /// <summary>Whether the monitor this one was made from is the primary one.</summary>
        public bool hIFP;

        /// <summary>Whether split padding has trimmed the working area.</summary>
        public bool PIv6;

        /// <summary>Whether this is a split: a part of a monitor that is treated as a monitor of its own.</summary>
        public bool xIFG;

        /// <summary>The id of the monitor this one was made from.</summary>
        public uint zIvl;

        /// <summary>The orientation, as the user sees it.</summary>
        public BFPublicEnums.BFMonitorOrientationEnum Orientation;

        /// <summary>The rotation the display path reports now.</summary>
        public BFNativeEnums.DisplayConfigRotationEnum OrientationRaw;

        /// <summary>The rotation the display path reported when the monitor was enumerated.</summary>
        public BFNativeEnums.DisplayConfigRotationEnum OrientationRawOriginal;
    }
}
