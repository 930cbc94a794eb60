using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElvoRio
{
    /// <summary>A monitor that the user split into parts: the monitor's bounds and its parts.</summary>
    public partial class BFMonitorEnumSplitBase
    {
        /// <summary>The bounds of the whole monitor the parts belong to.</summary>
        public Rectangle MonitorBounds { get; set; }

        /// <summary>The parts, each relative to the monitor's top left corner.</summary>
        public List<BFMonitorEnumSplitSub> Splits { get; set; } = new List<BFMonitorEnumSplitSub>();
    }

    /// <summary>One part of a split monitor: its bounds within the monitor and the padding kept free inside it.</summary>
    public partial class BFMonitorEnumSplitSub : IComparable<BFMonitorEnumSplitSub>
    {
        public Rectangle SplitBounds { get; set; }

        public Padding SplitPadding { get; set; }

        public BFMonitorEnumSplitSub()
        {
        }

        public BFMonitorEnumSplitSub(Rectangle splitBounds, Padding splitPadding)
        {
            SplitBounds = splitBounds;
            SplitPadding = splitPadding;
        }

        /// <summary>A part as vI6c.BI6n.uI66 writes it; missing values read as 0.</summary>
        public BFMonitorEnumSplitSub(BFJsonNode node)
        {
            SplitBounds = new Rectangle(node.ReadValueInt("x", 0), node.ReadValueInt("y", 0), node.ReadValueInt("width", 0), node.ReadValueInt("height", 0));
            SplitPadding = new Padding(node.ReadValueInt("paddingLeft", 0), node.ReadValueInt("paddingTop", 0), node.ReadValueInt("paddingRight", 0), node.ReadValueInt("paddingBottom", 0));
        }

        /// <summary>A new list of copies of the parts; null gives an empty list.</summary>
        public static List<BFMonitorEnumSplitSub> CopySplits(List<BFMonitorEnumSplitSub> splits)
        {
            List<BFMonitorEnumSplitSub> copies = new List<BFMonitorEnumSplitSub>();
            if (splits != null)
            {
                foreach (BFMonitorEnumSplitSub split in splits)
                {
                    copies.Add(new BFMonitorEnumSplitSub(split.SplitBounds, split.SplitPadding));
                }
            }
            return copies;
        }

        /// <summary>Parts sort in reading order: by top, then by left.</summary>
        public int CompareTo(BFMonitorEnumSplitSub other)
        {
            if (other == null) return 1;
            int byTop = SplitBounds.Y.CompareTo(other.SplitBounds.Y);
            return byTop != 0 ? byTop : SplitBounds.X.CompareTo(other.SplitBounds.X);
        }
    }
}
