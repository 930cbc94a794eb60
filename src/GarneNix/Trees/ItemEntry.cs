/*
 * A leaf Entry with no children; its ToString joins strings from KnQX with the id and the full
 * path.
 */
using fmI;
using static InH5.AnHh;

namespace GarneNix.Trees;

public class ItemEntry : Entry
{
    internal ItemEntry(ushort a, GroupEntry b, string c) : base(a, b, c)
    {
    }

    public override string ToString()
    {
        return KnQX(1901625209 >> 3 ^ 57173581 ^ BnLs.inLf.pn4Q.Nn4J) + Wml.amj(Id, null) + KnQX(1640334930 ^ 1224676218 ^ BnLs.inLf.pn4Q.Tn48) + FullName;
    }
}
